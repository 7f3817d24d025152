/*
 * Text panel that adds text styling to the accent-tinted background. Init stores the same
 * DesignSettings again and subscribes five text handlers, applying each once immediately.
 * OnDestroy drops these handlers after the base class unsubscribes its background handler.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;


namespace Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0
{
    public class MainTextPanel : AttachedMessagePanel
    {
        [SerializeField] private TextMeshProUGUI _text;
        [SerializeField] private ContentSizeFitter _sizeFitter;

        private DesignSettings _design;

        public string Text
        {
            get => _text.text;
            // Setting Text replaces the string directly, without the layout rebuild that
            // DynamicButton performs.
            set => _text.text = value;
        }

        public override void Init(DesignSettings design)
        {
            // Base Init must run first; it sets Settings and tints the background, which this
            // override does not do itself.
            base.Init(design);

            _design = design;

            _design.MainColorUpdated += OnTextColorUpdated;
            _design.TextFormattingUpdated += OnTextFormattingUpdated;
            _design.VerticalAlignmentUpdated += OnVerticalAlignmentUpdated;
            _design.HorizontalAlignmentUpdated += OnHorizontalAlignmentUpdated;
            _design.FontSizeChanged += OnFontSizeChanged;

            OnTextColorUpdated(_design.MainColor);
            // Formatting and alignment are stored in DesignSettings form and converted to
            // TextMeshPro types before being applied.
            OnTextFormattingUpdated(DesignSettings.ConvertFormattingToFontStyles(_design.TextFormatting));
            OnVerticalAlignmentUpdated(DesignSettings.ConvertVerticalAlignmentToOptions(_design.VerticalAlignment));
            OnHorizontalAlignmentUpdated(DesignSettings.ConvertHorizontalAlignmentToOptions(_design.HorizontalAlignment));
            OnFontSizeChanged(_design.FontSize);
        }
        
        private void OnTextColorUpdated(Color color)
        {
            _text.color = color;
        }

        private void OnTextFormattingUpdated(FontStyles style)
        {
            _text.fontStyle = style;
        }

        private void OnVerticalAlignmentUpdated(VerticalAlignmentOptions alignment)
        {
            _text.verticalAlignment = alignment;
        }

        private void OnHorizontalAlignmentUpdated(HorizontalAlignmentOptions alignment)
        {
            _text.horizontalAlignment = alignment;
        }

        private void OnFontSizeChanged(int fontSize)
        {
            _text.fontSize = fontSize;
            // Re-enabling the ContentSizeFitter forces it to recalculate the panel size for the
            // new font size.
            _sizeFitter.enabled = false;
            _sizeFitter.enabled = true;
        }

        protected override void OnDestroy()
        {
            // Calling the base first removes the accent color handler even when this override
            // returns early.
            base.OnDestroy();

            // _design is null only when Init never ran, in which case no text handlers were
            // subscribed.
            if (_design is null)
            {
                return;
            }
        
            _design.MainColorUpdated -= OnTextColorUpdated;
            _design.TextFormattingUpdated -= OnTextFormattingUpdated;
            _design.VerticalAlignmentUpdated -= OnVerticalAlignmentUpdated;
            _design.HorizontalAlignmentUpdated -= OnHorizontalAlignmentUpdated;
            _design.FontSizeChanged -= OnFontSizeChanged;
        }
    }
}
