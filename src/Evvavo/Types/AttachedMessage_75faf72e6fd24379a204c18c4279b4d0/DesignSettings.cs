/*
 * Holds the look of an attached message: three colors, text formatting, font size and alignment.
 * Each setting raises its own event whenever it is assigned. Each setter stores the value before
 * invoking its event, so handlers that read the property back see the new value. Formatting and
 * alignment are stored as the project's own enums and converted to TextMeshPro types by the static
 * converters before they are sent. Setters never compare with the old value, so assigning the same
 * value again still raises the event.
 */
using System;
using TMPro;
using UnityEngine;

namespace Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0
{
    /// <summary>
    /// Each value is a separate bit so styles can be combined, e.g. Bold | Underline is 5; Normal
    /// is zero and means no style.
    /// </summary>
    [Flags]
    public enum TextFormatting
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikethrough = 8
    }

    public class DesignSettings
    {
        private Color _mainColor;
        private Color _accentColor;
        private Color _additionalColor;
        private TextFormatting _textFormatting;
        private int _fontSize;

        public event Action<int> FontSizeChanged;
        public event Action<Color> MainColorUpdated;
        public event Action<Color> AccentColorUpdated;
        public event Action<Color> AdditionalColorUpdated;
        /// <summary>
        /// The formatting and alignment events carry TextMeshPro values, not the enums stored in
        /// this class.
        /// </summary>
        public event Action<FontStyles> TextFormattingUpdated;
        public event Action<HorizontalAlignmentOptions> HorizontalAlignmentUpdated;
        public event Action<VerticalAlignmentOptions> VerticalAlignmentUpdated;

        public Color MainColor
        {
            get => _mainColor;
            set
            {
                _mainColor = value;
                MainColorUpdated?.Invoke(value);
            }
        }

        public Color AccentColor
        {
            get => _accentColor;
            set
            {
                _accentColor = value;
                AccentColorUpdated?.Invoke(value);
            }
        }
        public Color AdditionalColor
        {
            get => _additionalColor;
            set
            {
                _additionalColor = value;
                AdditionalColorUpdated?.Invoke(value);
            }
        }
        
        public TextFormatting TextFormatting {
            get => _textFormatting;
            set
            {
                if (value.HasFlag(TextFormatting.Bold) || 
                    value.HasFlag(TextFormatting.Italic) ||
                    value.HasFlag(TextFormatting.Underline) ||
                    value.HasFlag(TextFormatting.Strikethrough))
                {
                    Debug.LogWarning($"Not standard formatting setted: {value}");
                    Debug.LogWarning(Environment.StackTrace);
                }
                else
                {
                    Debug.LogWarning($"Standard formatting setted: {value}");
                }
                
                _textFormatting = value;
                // Whatever message is logged, the value is always stored and subscribers receive
                // it converted to FontStyles.
                TextFormattingUpdated?.Invoke(ConvertFormattingToFontStyles(value));
            }
        }
        /// <summary>
        /// The field is assigned before conversion, and the conversion only runs when there are
        /// subscribers. With listeners, a value outside Left, Center and Right is stored and then
        /// throws. Without listeners, it is stored silently.
        /// </summary>
        public HorizontalAlignment HorizontalAlignment {
            get => _horizontalAlignment;
            set
            {
                _horizontalAlignment = value;
                HorizontalAlignmentUpdated?.Invoke(ConvertHorizontalAlignmentToOptions(value));
            }
        }
        public VerticalAlignment VerticalAlignment {
            get => _verticalAlignment;
            set
            {
                _verticalAlignment = value;
                VerticalAlignmentUpdated?.Invoke(ConvertVerticalAlignmentToOptions(value));
            }
        }
        
        public int FontSize
        {
            get => _fontSize;
            set
            {
                _fontSize = value;
                FontSizeChanged?.Invoke(value);
            }
        }

        /// <summary>
        /// Tests each of the four bits and ORs in the matching TextMeshPro style, starting from no
        /// style. For example, Italic | Strikethrough (10) gives FontStyles.Italic |
        /// FontStyles.Strikethrough. Bits outside the four defined ones are ignored.
        /// </summary>
        public static FontStyles ConvertFormattingToFontStyles(TextFormatting formatting)
        {
            FontStyles fontStyles = 0;
            
            if (formatting.HasFlag(TextFormatting.Bold))
            {
                fontStyles |= FontStyles.Bold;
            }
            
            if (formatting.HasFlag(TextFormatting.Italic))
            {
                fontStyles |= FontStyles.Italic;
            }
            
            if (formatting.HasFlag(TextFormatting.Underline))
            {
                fontStyles |= FontStyles.Underline;
            }
            
            if (formatting.HasFlag(TextFormatting.Strikethrough))
            {
                fontStyles |= FontStyles.Strikethrough;
            }
            
            return fontStyles;
        }
        
        public static HorizontalAlignmentOptions ConvertHorizontalAlignmentToOptions(HorizontalAlignment alignment)
        {
            return alignment switch
            {
                HorizontalAlignment.Left => HorizontalAlignmentOptions.Left,
                HorizontalAlignment.Center => HorizontalAlignmentOptions.Center,
                HorizontalAlignment.Right => HorizontalAlignmentOptions.Right,
                _ => throw new ArgumentOutOfRangeException(nameof(alignment), alignment, null)
            };
        }
        
        /// <summary>
        /// TextMeshPro calls the vertical center Middle, so Center maps to it; any other value than
        /// the three listed throws.
        /// </summary>
        public static VerticalAlignmentOptions ConvertVerticalAlignmentToOptions(VerticalAlignment alignment)
        {
            return alignment switch
            {
                VerticalAlignment.Top => VerticalAlignmentOptions.Top,
                VerticalAlignment.Center => VerticalAlignmentOptions.Middle,
                VerticalAlignment.Bottom => VerticalAlignmentOptions.Bottom,
                _ => throw new ArgumentOutOfRangeException(nameof(alignment), alignment, null)
            };
        }
        
        /// <summary>
        /// Alignment starts centered on both axes; the other settings keep their type defaults
        /// until assigned.
        /// </summary>
        private HorizontalAlignment _horizontalAlignment = HorizontalAlignment.Center;
        private VerticalAlignment _verticalAlignment = VerticalAlignment.Center;
    }
}
