/*
 * Stores the chosen hair variant and shows it through the base ShowVariant, using the variant list
 * and objects of the WomenHairStorage on the same object; writing the serialized field alone does
 * not update the display.
 */
using UnityEngine;

namespace Evvavo.Types.EduBot
{
    /// <summary>
    /// Body of the woman EduBot: hair variants shown from <see cref="WomenHairStorage"/>.
    /// </summary>
    public class EduBotWomenBodyEditor : EduBotBodyEditor
    {
        public enum HairVariants
        {
            None,
            Short,
            Long
        }

        [SerializeField] private HairVariants _currentHairVariant;

        public HairVariants CurrentHairVariant
        {
            get => _currentHairVariant;
            set
            {
                _currentHairVariant = value;
                var storage = GetComponent<WomenHairStorage>();
                ShowVariant(storage.Variant, storage.HairObject, value);
            }
        }
    }
}
