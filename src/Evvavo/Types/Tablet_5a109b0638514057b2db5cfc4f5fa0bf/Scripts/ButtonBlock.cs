/*
 * Extends the text block with a button that forwards each click as the Clicked event carrying this
 * block's ID, and with a box collider sized to the rect. Reset fills the references from child
 * objects, and the listener is attached only while the component is enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts
{
    public class ButtonBlock : TextBlock
    {
        public Button Button;
        public event Action<string> Clicked;
        public BoxCollider Collider;
        public string ID;

        protected override void Reset()
        {
            base.Reset();
            Button = GetComponentInChildren<Button>();
            Collider = GetComponentInChildren<BoxCollider>();
        }
        
        public void SetupCollider() 
        {
            // A sizeDelta of 200 by 50 gives center (100, -25, -5) and size (200, 50, 10), so the
            // box covers local x 0 to 200, y -50 to 0 and z -10 to 0.
            Collider.center = 0.5f * new Vector3(RectTransform.sizeDelta.x, -RectTransform.sizeDelta.y, -10f);
            Collider.size = new Vector3(RectTransform.sizeDelta.x, RectTransform.sizeDelta.y, 10f);
        }


        /// <summary>
        /// Button must be assigned before enabling. Adding here and removing in OnDisable means a
        /// disabled block raises no Clicked.
        /// </summary>
        protected void OnEnable()
        {
            Button.onClick.AddListener(OnClick);
        }

        protected void OnDisable()
        {
            Button.onClick.RemoveListener(OnClick);
        }

        /// <summary>
        /// OnClick event
        /// </summary>
        public void OnClick()
        {
            Clicked?.Invoke(ID);
        }
    }
}
