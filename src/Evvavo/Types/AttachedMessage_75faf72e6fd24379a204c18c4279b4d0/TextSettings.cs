/*
 * Holds a design's defaults as serialized fields and builds one DesignSettings from them the first
 * time Design is read.
 */
using UnityEngine;

namespace Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0
{
    /// <summary>
    /// Design of the main text: text colour, background colour, colour under the pointer, formatting, font size and alignment.
    /// </summary>
    public class TextSettings : MonoBehaviour
    {
        [SerializeField] private Color _mainColor = Color.black;
        [SerializeField] private Color _accentColor = Color.white;
        [SerializeField] private Color _additionalColor = Color.gray;
        [SerializeField] private TextFormatting _textFormatting = TextFormatting.Normal;
        [SerializeField] private int _fontSize = 36;
        [SerializeField] private HorizontalAlignment _horizontalAlignment = HorizontalAlignment.Center;
        [SerializeField] private VerticalAlignment _verticalAlignment = VerticalAlignment.Center;

        private DesignSettings _design;

        /// <summary>
        /// Built once and cached, so later changes to the serialized fields do not reach it.
        /// Changes made on the returned object, such as AttachedMessage's transparency, are seen by
        /// every holder of it.
        /// </summary>
        public DesignSettings Design => _design ??= new DesignSettings
        {
            MainColor = _mainColor,
            AccentColor = _accentColor,
            AdditionalColor = _additionalColor,
            TextFormatting = _textFormatting,
            FontSize = _fontSize,
            HorizontalAlignment = _horizontalAlignment,
            VerticalAlignment = _verticalAlignment
        };
    }
}
