/*
 * Places a message panel in its parent's local space at DistanceToPlayer in front, pushed toward
 * the screen edge or center chosen by its two alignments, and keeps a box collider fitted to its
 * canvases. SnapPivot derives the visible half-height and half-width at that distance from the
 * camera's projection. It subtracts the panel's own scaled half-size so the panel stays in view,
 * and in stereo it also turns the panel along its view ray. Update refits the collider every frame
 * while it is enabled, and OnSwitchMode enables it only in GameMode.View.
 */
using UnityEngine;
using Evvavo.Public;

namespace Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0
{
    public class PanelPivot : MonoBehaviour, ISwitchModeSubscriber
    {
        /// <summary>
        /// Reads the interactive canvas's unscaled width; setting it resizes both canvases
        /// horizontally, keeping their current anchors.
        /// </summary>
        public float Width
        {
            get => _interactiveCanvasRect.rect.width;
            set => SetWidth(value);
        }

        /// <summary>
        /// Depth in parent-local units at which SnapPivot places the panel and at which the screen
        /// extents are measured.
        /// </summary>
        [field: SerializeField] public float DistanceToPlayer { get; set; } = 3f;
        [field: SerializeField] public float OffsetX { get; set; }
        [field: SerializeField] public float OffsetY { get; set; }

        public HorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => _horizontalAlignment = value;
        }

        public VerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => _verticalAlignment = value;
        }

        private static readonly Quaternion TargetRotation = Quaternion.Euler(0f, 180, 0f);

        [Header("Components")] 
        [SerializeField] private RectTransform _interactiveCanvasRect;
        [SerializeField] private RectTransform _imageCanvasRect;
        [SerializeField] private BoxCollider _boxCollider;

        [Header("Settings")] 
        [SerializeField] private HorizontalAlignment _horizontalAlignment;
        [SerializeField] private VerticalAlignment _verticalAlignment;

        private bool IsImageEnabled => _imageCanvasRect.gameObject.activeSelf;

        private void Update()
        {
            // The collider takes the scaled canvas width and the combined height with a fixed thin
            // depth. Its center moves down by the same Y correction used for placement, so it
            // follows the visible panel after any resize.
            if (_boxCollider.enabled == false)
            {
                return;
            }

            float height = GetColliderHeight();
            float width = GetColliderWidth();
            _boxCollider.size = new Vector3(width, height, 0.025f);
            _boxCollider.center = new Vector3(0f, -GetYCorrection(), 0f);
        }

        public void SnapPivot(Camera playerCamera)
        {
            // Rotation is reset first so that in mono, where RotateToPlayer is skipped, the panel
            // ends with identity rotation.
            transform.localRotation = Quaternion.identity;

            var (x, y) = GetOffsets(playerCamera);

            transform.localPosition = new Vector3(x, y, DistanceToPlayer);

            if (!playerCamera.stereoEnabled)
            {
                return;
            }

            RotateToPlayer();
        }

        private (float x, float y) GetOffsets(Camera playerCamera)
        {
            float xCorrection = GetXCorrection();
            float yCorrection = GetYCorrection();
            // Half the visible height at DistanceToPlayer. For example, a 60° field of view at
            // distance 3 gives tan(30°)·3 ≈ 1.73, and with aspect 16/9 the half-width is about
            // 3.08.
            float screenCenterY = Mathf.Tan((GetFov(playerCamera)) / 2) * DistanceToPlayer;
            float screenCenterX = screenCenterY * playerCamera.aspect;

            // For Right, the center sits half the panel's scaled width inside the right edge, then
            // OffsetX further inward; e.g. 3.08 − 0.4 − 0 = 2.68. Left mirrors this, Center uses
            // OffsetX alone, and any other value gives zero.
            float x = HorizontalAlignment switch
            {
                HorizontalAlignment.Right => screenCenterX - xCorrection - OffsetX,
                HorizontalAlignment.Left => -screenCenterX + xCorrection + OffsetX,
                HorizontalAlignment.Center => OffsetX,
                _ => 0f
            };

            //При просмотре в VR - смещаем панель ближе к взгляду, чтобы не было эффекта расхождения панели на правом и левом глазу
            //Для моно смещение не требуется
            float stereoOffset = playerCamera.stereoEnabled ? 0.3f : 0f;

            // Top and Bottom move inward from the edge by the Y correction and OffsetY, and Top
            // also drops by the stereo offset; any other alignment, including Center, uses the
            // correction plus OffsetY.
            float y = VerticalAlignment switch
            {
                VerticalAlignment.Top => screenCenterY - yCorrection - OffsetY - stereoOffset,
                VerticalAlignment.Bottom => -screenCenterY + yCorrection + OffsetY,
                _ => yCorrection + OffsetY
            };

            return (x, y);
        }

        private float GetXCorrection()
        {
            return _interactiveCanvasRect.rect.width * _interactiveCanvasRect.transform.localScale.x / 2f;
        }

        /// <summary>
        /// The shift depends on alignment and on whether the image canvas is active. It is used for
        /// placement and, negated, for the collider center. Bottom uses the full scaled main
        /// height.
        /// </summary>
        private float GetYCorrection()
        {
            float mainHeight = _interactiveCanvasRect.rect.height  * _interactiveCanvasRect.transform.localScale.y;
            float imageHeight = _imageCanvasRect.rect.height * _imageCanvasRect.transform.localScale.y;
            float correction = 0f;
            
            return VerticalAlignment switch
            {
                VerticalAlignment.Top => GetTopYCorrection(correction, imageHeight),
                VerticalAlignment.Center => GetCenterYCorrection(mainHeight, imageHeight),
                VerticalAlignment.Bottom => mainHeight,
                _ => correction
            };
        }

        /// <summary>
        /// When the image is inactive the passed-in correction is returned unchanged (zero from the
        /// caller). Otherwise it is the image's scaled height plus its local Y position.
        /// </summary>
        private float GetTopYCorrection(float correction, float imageHeight)
        {
            if (IsImageEnabled)
            {
                correction = imageHeight + _imageCanvasRect.localPosition.y;
            }

            return correction;
        }

        /// <summary>
        /// Example: main height 0.6 and image height 0.2 at local Y 0.05 give (0.6 − 0.25) / 2 =
        /// 0.175; without the image the result is 0.3.
        /// </summary>
        private float GetCenterYCorrection(float mainHeight, float imageHeight)
        {
            return IsImageEnabled 
                ? (mainHeight - (imageHeight + _imageCanvasRect.localPosition.y)) / 2f 
                : mainHeight / 2f;
        }

        /// <summary>
        /// A panel centered on both axes keeps facing straight ahead. Otherwise its forward axis
        /// points along the line from the parent's origin through the panel, so an off-center panel
        /// faces along its view ray.
        /// </summary>
        private void RotateToPlayer()
        {
            if (HorizontalAlignment == HorizontalAlignment.Center && VerticalAlignment == VerticalAlignment.Center)
            {
                transform.localRotation = Quaternion.identity;
                return;
            }
            
            transform.localRotation = Quaternion.LookRotation(transform.localPosition.normalized);
        }

        /// <summary>
        /// projectionMatrix[1,1] is the cotangent of half the vertical field of view, so atan(1 /
        /// h) · 2 gives that angle in radians, as Mathf.Tan expects. In stereo, Left or Right
        /// alignment uses that eye's matrix, and the doubled h narrows the angle, pulling edge
        /// panels toward the center.
        /// </summary>
        private float GetFov(Camera playerCamera)
        {
            var projectionMatrix = playerCamera.projectionMatrix;

            if (playerCamera.stereoEnabled)
            {
                projectionMatrix = HorizontalAlignment switch
                {
                    HorizontalAlignment.Left => playerCamera.GetStereoProjectionMatrix(Camera.StereoscopicEye.Left),
                    HorizontalAlignment.Right => playerCamera.GetStereoProjectionMatrix(Camera.StereoscopicEye.Right),
                    _ => projectionMatrix
                };
            }

            var h = projectionMatrix[1, 1];
            if (playerCamera.stereoEnabled)
            {
                //для очков дополнительно x2
                h *= 2f;
            }

            return Mathf.Atan(1f / h) * 2f;
        }

        /// <summary>
        /// With the image active, its scaled height and local Y position are added to the
        /// interactive height; e.g. 0.6 + (0.2 + 0.05) = 0.85.
        /// </summary>
        private float GetColliderHeight()
        {
            var interactiveHeight = _interactiveCanvasRect.rect.height * _interactiveCanvasRect.transform.localScale.y;
            var imageHeight = _imageCanvasRect.rect.height * _imageCanvasRect.transform.localScale.y;
            float height;
            if (IsImageEnabled)
            {
                height = interactiveHeight + (imageHeight + _imageCanvasRect.localPosition.y);
            }
            else
            {
                height = interactiveHeight;
            }

            return height;
        }

        private float GetColliderWidth()
        {
            return _interactiveCanvasRect.rect.width  * _interactiveCanvasRect.transform.localScale.x;
        }

        private void SetWidth(float value)
        {
            _interactiveCanvasRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, value);
            _imageCanvasRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, value);
        }

        /// <summary>
        /// The collider is on only in GameMode.View; while it is off, Update also stops refitting
        /// it.
        /// </summary>
        public void OnSwitchMode(GameMode newMode, GameMode oldMode)
        {
            _boxCollider.enabled = newMode == GameMode.View;
        }
    }
}
