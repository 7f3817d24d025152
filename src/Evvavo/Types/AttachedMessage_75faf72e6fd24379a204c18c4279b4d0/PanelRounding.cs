/*
 * Sets the Image's sprite to the rounding sprite or to none, following the Rounding flag of the
 * nearest AttachedMessage on this object or a parent.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0
{
    public class PanelRounding : MonoBehaviour
    {
        [SerializeField] private Image _image;
        [SerializeField] private Sprite _roundingSprite;

        /// <summary>
        /// The current value is applied once after subscribing. An AttachedMessage must exist on
        /// this object or a parent.
        /// </summary>
        private void Start()
        {
            var attachedMessage = GetComponentInParent<AttachedMessage>();
            attachedMessage.RoundingChanged += OnRoundingChanged;
            OnRoundingChanged(attachedMessage.Rounding);
        }

        private void OnDestroy()
        {
            var attachedMessage = GetComponentInParent<AttachedMessage>();
            if (attachedMessage) attachedMessage.RoundingChanged -= OnRoundingChanged;
        }

        private void OnRoundingChanged(bool isEnabled)
        {
            _image.sprite = isEnabled ? _roundingSprite : null;
        }

        /// <summary>
        /// Unity editor callback that fills the Image reference from the same object.
        /// </summary>
        private void Reset()
        {
            _image = GetComponent<Image>();
        }
    }
}
