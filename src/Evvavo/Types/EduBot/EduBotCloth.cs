/*
 * Stores eight public colours for the bot's outfit: a main and two detail colours each for top and
 * bottom, and a main and one detail colour for shoes.
 */
using UnityEngine;

namespace Evvavo.Types.EduBot
{
    /// <summary>
    /// Colours of the EduBot cloth.
    /// </summary>
    public class EduBotCloth : MonoBehaviour
    {
        public enum ClothType
        {
            Top,
            Bottom,
            Shoes
        }

        public Color TopElementColor;
        public Color TopElementDetailColor1;
        public Color TopElementDetailColor2;
        public Color BottomElementColor;
        public Color BottomElementDetailColor1;
        public Color BottomElementDetailColor2;
        public Color ShoesColor;
        public Color ShoesDetailColor;
    }
}
