/*
 * Asset holding a bot's default look: beard and hair variants, skin, face, clothing and head wear
 * colours.
 */
using UnityEngine;

namespace Evvavo.Types.EduBot
{
    /// <summary>
    /// CreateAssetMenu lets designers create instances from Unity's Create menu.
    /// </summary>
    [CreateAssetMenu(fileName = "Bot Look", menuName = "Evvavo/Education Bots/Default Bot Look")]
    public class DefaultLook : ScriptableObject
    {
        [Header("Hair")] 
        public EduBotManBodyEditor.BeardVariants Beard;
        public Color BeardColor;
        public EduBotManBodyEditor.HairVariants HairVariant;
        /// <summary>
        /// Women hair uses the women body editor's own variant enum, separate from HairVariant.
        /// </summary>
        public EduBotWomenBodyEditor.HairVariants WomenHairVariant;
        public Color HairColor;

        [Header("Body")] public Color SkinColor;
        public Color NailsColor;
        public Color EyesBrownColor;
        public Color LipsColor;
        public Color EyesColor;

        [Header("Cloth")] public Color TopColor;
        public Color TopDetail1;
        public Color TopDetail2;
        public Color Bottom;
        public Color BottomDetail1;
        public Color BottomDetail2;
        public Color Shoes;
        public Color ShoesDetail1;

        [Header("Head Wear")]
        public bool HeadWearIsActive;
        public Color HeadWearMainColor;
        public Color HeadWearAccent;
    }
}
