/*
 * Keeps references to this object's RectTransform and its first child TMP text, filled by Reset.
 */
using TMPro;
using UnityEngine;

namespace Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts
{
    public class TextBlock : MonoBehaviour
    {
        public RectTransform RectTransform;
        public TMP_Text Text;

        protected virtual void Reset()
        {
            // The cast throws if the object has a plain Transform.
            RectTransform = (RectTransform) transform;
            Text = GetComponentInChildren<TMP_Text>();
        }
    }
}
