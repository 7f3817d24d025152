using SharedSources.SharedLibs.CustomArraySerializer;
using UnityEngine;

namespace Evvavo.Types.EduBot
{
    /// <summary>
    /// Colours of the EduBot body.
    /// </summary>
    public class EduBotBodyEditor : MonoBehaviour
    {
        public enum BodyPart
        {
            Hair,
            Skin,
            Nails,
            EyesBrown,
            Lips,
            Eyes
        }

        public Color HairColor;
        public Color SkinColor;
        public Color NailsColor;
        public Color EyesBrownColor;
        public Color LipsColor;
        public Color EyesColor;

        /// <summary>
        /// Forgets the palette colours chosen for the body parts (index -1: none), so that the colours set directly stay.
        /// </summary>
        public void ClearPaletteColor()
        {
            var storage = GetComponent<BodyPartIndexesStorage>();
            if (!storage)
            {
                return;
            }

            // In the prefab, Index is allocated with Size entries, so this loop covers every body
            // part.
            for (var i = 0; i < storage.Size; i++)
            {
                storage.Index[i] = -1;
            }
        }

        /// <summary>
        /// Shows the object of the chosen variant and hides the others: variants[i] pairs with objects[i].
        /// </summary>
        protected static void ShowVariant<T>(T[] variants, GameObject[] objects, T variant)
        {
            // The loop runs over variants, so objects must hold at least as many entries. Each
            // object is shown only when its variant equals the chosen one; if none matches, all
            // are hidden.
            for (var i = 0; i < variants.Length; i++)
            {
                objects[i].SetActive(variants[i].Equals(variant));
            }
        }
    }
}
