/*
 * Base for message panels that tint a background Image with the accent color of a shared
 * DesignSettings object and follow its changes until destroyed.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0
{
    public abstract class AttachedMessagePanel : MonoBehaviour
    {
        [field: SerializeField] protected Image Background { get; set; }
        protected DesignSettings Settings { get; set; }

        public virtual void Init(DesignSettings settings)
        {
            Settings = settings;

            Settings.AccentColorUpdated += OnBackgroundColorUpdated;

            // Applies the current color now rather than waiting for a change event.
            OnBackgroundColorUpdated(Settings.AccentColor);
        }

        private void OnBackgroundColorUpdated(Color color)
        {
            Background.color = color;
        }

        /// <summary>
        /// Do not make it private. Needs in inheritors
        /// </summary>
        protected virtual void OnDestroy()
        {
            // Null when Init never ran, so there is nothing to unsubscribe.
            if (Settings is null)
            {
                return;
            }
        
            Settings.AccentColorUpdated -= OnBackgroundColorUpdated;
        }
    }
}
