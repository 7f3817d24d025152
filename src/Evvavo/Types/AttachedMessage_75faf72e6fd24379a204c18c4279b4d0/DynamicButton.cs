/*
 * A pooled UI button that copies text color, background, font style, alignment and font size from
 * a DesignSettings object and updates them on its change events. Pointer callbacks recolor the
 * background for hover and press, and raise Clicked with the button's Id on release. Each frame
 * the BoxCollider is resized to the RectTransform so pointer hits match the laid-out size. Setting
 * Text rebuilds the layout of the button and its ancestors.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Evvavo.Public;

namespace Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0
{
    [RequireComponent(typeof(Button))]
    [RequireComponent(typeof(BoxCollider))]
    public class DynamicButton : MonoBehaviour, IPointerInAware, IVarwinInputAware, IPointerOutAware, IPointerDownAware, IPointerUpAware
    {
        [SerializeField] private Button _button;
        [SerializeField] private Image _image;
        [SerializeField] private RectTransform _rect;
        [SerializeField] private BoxCollider _collider;
        [SerializeField] private TextMeshProUGUI _text;
        [SerializeField] private ContentSizeFitter _sizeFitter;

        [SerializeField] private int _id;

        public event Action<int> Clicked;

        private DesignSettings _settings;

        private RectTransform[] _rects;

        public string Text
        {
            get => _text.text;
            set => SetText(value);
        }

        public int Id
        {
            get => _id;
            set => _id = value;
        }

        /// <summary>
        /// Subscribes to six change events, then applies each current value, converting the stored
        /// formatting and alignment into TextMeshPro types through DesignSettings helpers. Must run
        /// before any pointer callback, because those read _settings without a null check.
        /// </summary>
        public void SetupDesign(DesignSettings settings)
        {
            _settings = settings;
            
            _settings.MainColorUpdated += OnFontColorChanged;
            _settings.AccentColorUpdated += OnBackgroundColorChanged;
            _settings.TextFormattingUpdated += OnTextFormattingChanged;
            _settings.VerticalAlignmentUpdated += OnVerticalAlignmentUpdated;
            _settings.HorizontalAlignmentUpdated += OnHorizontalAlignmentUpdated;
            _settings.FontSizeChanged += OnFontSizeChanged;
            
            OnFontColorChanged(_settings.MainColor);
            OnBackgroundColorChanged(_settings.AccentColor);
            OnTextFormattingChanged(DesignSettings.ConvertFormattingToFontStyles(_settings.TextFormatting));
            OnVerticalAlignmentUpdated(DesignSettings.ConvertVerticalAlignmentToOptions(_settings.VerticalAlignment));
            OnHorizontalAlignmentUpdated(DesignSettings.ConvertHorizontalAlignmentToOptions(_settings.HorizontalAlignment));
            OnFontSizeChanged(_settings.FontSize);
        }

        private void OnBackgroundColorChanged(Color color)
        {
            _image.color = color;
        }

        private void OnFontColorChanged(Color color)
        {
            _text.color = color;
        }
        
        private void OnTextFormattingChanged(FontStyles style)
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
            // Toggling the ContentSizeFitter off and on makes it recompute the size for the new
            // font size.
            _sizeFitter.enabled = false;
            _sizeFitter.enabled = true;
        }
        
        private void Update()
        {
            Vector3 size = _rect.rect.size;
            // rect.size is two-dimensional, so z would be 0; a fixed depth of 100 gives the
            // collider thickness.
            size.z = 100;
            
            _collider.size =  size;
        }

        /// <summary>
        /// Unity calls Reset when the component is added or reset in the editor, filling the
        /// serialized references from this object and its children.
        /// </summary>
        private void Reset()
        {
            _button = GetComponent<Button>();
            _collider = GetComponent<BoxCollider>();
            _text = GetComponentInChildren<TextMeshProUGUI>();
            _rect = GetComponent<RectTransform>();
            _image = GetComponent<Image>();
            _sizeFitter = GetComponentInChildren<ContentSizeFitter>();
        }
        
        private void OnDestroy()
        {
            if (_settings is null)
            {
                return;
            }
        
            _settings.MainColorUpdated -= OnFontColorChanged;
            _settings.AccentColorUpdated -= OnBackgroundColorChanged;
            _settings.TextFormattingUpdated -= OnTextFormattingChanged;
            _settings.VerticalAlignmentUpdated -= OnVerticalAlignmentUpdated;
            _settings.HorizontalAlignmentUpdated -= OnHorizontalAlignmentUpdated;
            _settings.FontSizeChanged -= OnFontSizeChanged;
        }

        public void OnPointerIn()
        {
            _image.color = _settings.AdditionalColor;
        }

        public void OnPointerOut()
        {
            _image.color = _settings.AccentColor;
        }

        public void OnPointerDown()
        {
            // Dividing a Color scales all four channels, alpha included: (0.9, 0.6, 0.3, 1)
            // becomes (0.6, 0.4, 0.2, about 0.67), a darker and more transparent pressed shade.
            _image.color = _settings.AdditionalColor / 1.5f;
        }

        public void OnPointerUp()
        {
            _image.color = _settings.AdditionalColor;
            // The click fires on pointer release, after the hover color is restored.
            Clicked?.Invoke(_id);
        }

        private void SetText(string value)
        {
            if (_rects == null)
            {
                // Cached once; GetComponentsInParent returns this object's own RectTransform along
                // with every ancestor's.
                _rects = GetComponentsInParent<RectTransform>();
            }

            _text.text = value;
            // StartCoroutine needs an active GameObject, so the button must be active when Text is
            // set.
            StartCoroutine(RebuildRoutine());
        }

        private IEnumerator RebuildRoutine()
        {
            ForceRebuild();
            // A second pass one frame later picks up sizes that only settle after the first
            // rebuild.
            yield return null; // wait one frame
            ForceRebuild();
        }

        private void ForceRebuild()
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(_rect); // пересчитать свой layout
            foreach (var rectTransform in _rects)
            {
                LayoutRebuilder.ForceRebuildLayoutImmediate(rectTransform); // заставить всех родителей пересчитать layout
            }
        }
    }
}
