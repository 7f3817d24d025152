/*
 * Copies a DefaultLook asset's beard, hair, skin, eye, clothing and headwear values onto three
 * sibling components when the object is enabled, then sets a flag so later enables leave the look
 * alone. The component references are filled in the editor by OnValidate, and again at runtime
 * before applying if any is still missing.
 */
using UnityEngine;
using Evvavo.Public;

namespace Evvavo.Types.EduBot
{
    public class EduBotManBase : VarwinObject
    {
        /// <summary>
        /// Once true, OnEnable no longer applies the default look, so edits made after the first
        /// application are kept.
        /// </summary>
        public bool DefaultLookApplied;
        public DefaultLook DefaultManLook;
        
        [SerializeField] protected EduBotCloth _cloth;
        [SerializeField] protected EduBotManBodyEditor _manBody;
        [SerializeField] protected EduBotHeadWear _headWear;

        protected void OnEnable()
        {
            // Also skips when no DefaultLook asset is assigned, since ApplyDefaultLook reads every
            // value from it.
            if (DefaultLookApplied || !DefaultManLook)
            {
                return;
            }
            
            ApplyDefaultLook();
        }

        protected void OnValidate()
        {
            // Only fills references while running in the editor.
            if (!Application.isEditor)
                return;

            if (!_cloth)
                _cloth = GetComponent<EduBotCloth>();

            if (!_manBody)
                _manBody = GetComponent<EduBotManBodyEditor>();

            if (!_headWear)
                _headWear = GetComponent<EduBotHeadWear>();
        }

        [ContextMenu("Apply Default Look")]
        protected void ApplyDefaultLook()
        {
            // The assignments below need all three components on this GameObject.
            if (!_cloth || !_manBody || !_headWear)
            {
                SetupComponents();
            }

            _manBody.CurrentBeardVariant = DefaultManLook.Beard;
            _manBody.BreadColor = DefaultManLook.BeardColor;
            _manBody.CurrentHairVariant = DefaultManLook.HairVariant;
            _manBody.HairColor = DefaultManLook.HairColor;
            _manBody.SkinColor = DefaultManLook.SkinColor;
            _manBody.NailsColor = DefaultManLook.NailsColor;
            _manBody.EyesBrownColor = DefaultManLook.EyesBrownColor;
            _manBody.LipsColor = DefaultManLook.LipsColor;
            _manBody.EyesColor = DefaultManLook.EyesColor;


            _cloth.TopElementColor = DefaultManLook.TopColor;
            _cloth.TopElementDetailColor1 = DefaultManLook.TopDetail1;
            _cloth.TopElementDetailColor2 = DefaultManLook.TopDetail2;
            _cloth.BottomElementColor = DefaultManLook.Bottom;
            _cloth.BottomElementDetailColor1 = DefaultManLook.BottomDetail1;
            _cloth.BottomElementDetailColor2 = DefaultManLook.BottomDetail2;
            _cloth.ShoesColor = DefaultManLook.Shoes;
            _cloth.ShoesDetailColor = DefaultManLook.ShoesDetail1;


            _headWear.HeadWearIsActive = DefaultManLook.HeadWearIsActive;
            _headWear.MainColor = DefaultManLook.HeadWearMainColor;
            _headWear.AccentColor = DefaultManLook.HeadWearAccent;
            // The context-menu entry does not check this flag, so it can reapply the look by hand.
            DefaultLookApplied = true;
        }

        /// <summary>
        /// Unlike OnValidate, this has no editor check, so it also fills the references at runtime.
        /// </summary>
        protected void SetupComponents()
        {
            if (!_cloth)
                _cloth = GetComponent<EduBotCloth>();

            if (!_manBody)
                _manBody = GetComponent<EduBotManBodyEditor>();

            if (!_headWear)
                _headWear = GetComponent<EduBotHeadWear>();
        }
    }
}
