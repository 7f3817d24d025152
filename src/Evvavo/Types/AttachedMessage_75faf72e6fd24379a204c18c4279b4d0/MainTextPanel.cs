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
            set => _text.text = value;
        }

        public override void Init(DesignSettings design)
        {
            base.Init(design);

            _design = design;

            _design.MainColorUpdated += OnTextColorUpdated;
            _design.TextFormattingUpdated += OnTextFormattingUpdated;
            _design.VerticalAlignmentUpdated += OnVerticalAlignmentUpdated;
            _design.HorizontalAlignmentUpdated += OnHorizontalAlignmentUpdated;
            _design.FontSizeChanged += OnFontSizeChanged;

            OnTextColorUpdated(_design.MainColor);
            OnTextFormattingUpdated(DesignSettings.ConvertFormattingToFontStyles(_design.TextFormatting));
            OnVerticalAlignmentUpdated(DesignSettings.ConvertVerticalAlignmentToOptions(_design.VerticalAlignment));
            OnHorizontalAlignmentUpdated(DesignSettings.ConvertHorizontalAlignmentToOptions(_design.HorizontalAlignment));
            OnFontSizeChanged(_design.FontSize);
        }
        
        private void OnTextColorUpdated(Color obj)
        {
            _text.color = obj;
        }

        private void OnTextFormattingUpdated(FontStyles obj)
        {
            _text.fontStyle = obj;
        }

        private void OnVerticalAlignmentUpdated(VerticalAlignmentOptions obj)
        {
            _text.verticalAlignment = obj;
        }

        private void OnHorizontalAlignmentUpdated(HorizontalAlignmentOptions obj)
        {
            _text.horizontalAlignment = obj;
        }

        private void OnFontSizeChanged(int obj)
        {
            _text.fontSize = obj;
            _sizeFitter.enabled = false;
            _sizeFitter.enabled = true;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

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
