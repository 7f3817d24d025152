/*
 * Each setter stores the new beard or hair choice, reads the matching storage component from the
 * same object and asks the base ShowVariant to display it.
 */
using UnityEngine;

namespace Evvavo.Types.EduBot
{
    /// <summary>
    /// Body of the man EduBot: hair and beard variants shown from <see cref="ManHairStorage"/> and <see cref="ManBreadStorage"/>.
    /// </summary>
    public class EduBotManBodyEditor : EduBotBodyEditor
    {
        public enum BeardVariants
        {
            None,
            Short,
            Long
        }

        public enum HairVariants
        {
            None,
            Short,
            Long
        }

        public Color BreadColor;

        /// <summary>
        /// Writing these fields directly, as serialization does, skips ShowVariant; only the
        /// property setters update what is shown.
        /// </summary>
        [SerializeField] private BeardVariants _currentBeardVariant;
        [SerializeField] private HairVariants _currentHairVariant;

        public BeardVariants CurrentBeardVariant
        {
            get => _currentBeardVariant;
            set
            {
                _currentBeardVariant = value;
                // The storage must sit on this GameObject; CreateMan adds it to the same root.
                var storage = GetComponent<ManBreadStorage>();
                ShowVariant(storage.Variant, storage.BreadObject, value);
            }
        }

        public HairVariants CurrentHairVariant
        {
            get => _currentHairVariant;
            set
            {
                _currentHairVariant = value;
                var storage = GetComponent<ManHairStorage>();
                ShowVariant(storage.Variant, storage.HairObject, value);
            }
        }
    }
}
