/*
 * Panel that shows a sprite and sets its AspectRatioFitter ratio from the sprite's texture rect,
 * on top of the accent-tinted background.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0
{
    public class ImagePanel : AttachedMessagePanel
    {
        [SerializeField] private Image _image;
        [SerializeField] private Sprite _sprite;
        [SerializeField] private AspectRatioFitter _ratioFitter;

        private DesignSettings _settings;

        public Sprite Sprite
        {
            get => _sprite;
            set
            {
                _sprite = value;
                _image.sprite = value;
                // A 200 by 100 rect gives a ratio of 2.
                _ratioFitter.aspectRatio = _sprite.textureRect.width / _sprite.textureRect.height;
            }
        }
    }
}
