/*
 * Copies a DefaultLook's stored variants and colours onto a bot's body editor, clothing and
 * headwear components, and strips extra ObjectId components from a GameObject hierarchy.
 * ApplyDefaultLook clears palette colours first, then sets type-specific hair and beard fields,
 * then the shared colours. Afterwards it refreshes the inspector only on request.
 */
using Evvavo.Public;

namespace Evvavo.Types.EduBot
{
    public static class BotHelper
    {
        public static void ApplyDefaultLook(DefaultLook defaultLook, EduBotCloth cloth, EduBotBodyEditor bodyEditor, EduBotHeadWear headWear, bool updateInspector)
        {
            // Runs first, ahead of every colour assignment below.
            bodyEditor.ClearPaletteColor();

            // Only the man and women editors take a hair variant, and only the man editor takes
            // beard fields; any other editor type goes straight to the shared colours.
            if (bodyEditor is EduBotManBodyEditor manBodyEditor)
            {
                manBodyEditor.CurrentBeardVariant = defaultLook.Beard;
                manBodyEditor.BreadColor = defaultLook.BeardColor;
                manBodyEditor.CurrentHairVariant = defaultLook.HairVariant;
            }
            else if (bodyEditor is EduBotWomenBodyEditor womenBodyEditor)
            {
                womenBodyEditor.CurrentHairVariant = defaultLook.WomenHairVariant;
            }

            bodyEditor.HairColor = defaultLook.HairColor;
            bodyEditor.SkinColor = defaultLook.SkinColor;
            bodyEditor.NailsColor = defaultLook.NailsColor;
            bodyEditor.EyesBrownColor = defaultLook.EyesBrownColor;
            bodyEditor.LipsColor = defaultLook.LipsColor;
            bodyEditor.EyesColor = defaultLook.EyesColor;

            cloth.TopElementColor = defaultLook.TopColor;
            cloth.TopElementDetailColor1 = defaultLook.TopDetail1;
            cloth.TopElementDetailColor2 = defaultLook.TopDetail2;
            cloth.BottomElementColor = defaultLook.Bottom;
            cloth.BottomElementDetailColor1 = defaultLook.BottomDetail1;
            cloth.BottomElementDetailColor2 = defaultLook.BottomDetail2;
            cloth.ShoesColor = defaultLook.Shoes;
            cloth.ShoesDetailColor = defaultLook.ShoesDetail1;

            headWear.HeadWearIsActive = defaultLook.HeadWearIsActive;
            headWear.MainColor = defaultLook.HeadWearMainColor;
            headWear.AccentColor = defaultLook.HeadWearAccent;

            // The refresh needs both the caller's flag and the desktop editor; the
            // null-conditional call skips it when no object controller is returned.
            if (updateInspector && ProjectData.IsDesktopEditor)
            {
                bodyEditor.gameObject.GetWrapper().GetObjectController()?.RefreshInspector(true);
            }
        }

        /// <summary>
        /// Keeps the root's own ObjectId and destroys all others in the hierarchy, inactive ones
        /// included because of the true argument; if the root has no ObjectId, nothing is removed.
        /// </summary>
        public static void RemoveChildObjectId(UnityEngine.GameObject root)
        {
            var idOnRoot = root.GetComponent<ObjectId>();
            var allIds = root.GetComponentsInChildren<ObjectId>(true);
            // GetComponentsInChildren also returns the root's component, so the loop skips it by
            // reference. For example, a root with one ObjectId and two children with one each
            // yields three hits and two removals.
            if (idOnRoot && allIds is {Length: > 0})
            {
                foreach (var id in allIds)
                {
                    if (id != idOnRoot)
                    {
                        // Removal happens at once rather than at the end of the frame.
                        UnityEngine.Object.DestroyImmediate(id);
                    }
                }
            }
        }
    }
}
