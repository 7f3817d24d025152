/*
 * Moves the tablet between its place in the scene and the main camera. Attaching saves the parent
 * and local pose and reparents the tablet to the camera, and detaching restores them; the flag
 * makes repeated calls do nothing.
 */
using Evvavo.Public;
using UnityEngine;

namespace Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf
{
    /// <summary>
    /// The tablet: attached to the player's view it follows it, detached it goes back where it was.
    /// </summary>
    public class Tablet : VarwinObject
    {
        /// <summary>
        /// Local offset under the camera: 0.2 below it and 0.5 ahead along its forward axis.
        /// </summary>
        private static readonly Vector3 AttachedPosition = new Vector3(0f, -0.2f, 0.5f);

        private Transform _parent;
        private Vector3 _localPosition;
        private Quaternion _localRotation;
        private bool _isAttached;

        public void AttachToPlayer()
        {
            if (_isAttached)
            {
                return;
            }

            _isAttached = true;
            _parent = transform.parent;
            _localPosition = transform.localPosition;
            _localRotation = transform.localRotation;
            // Passing false keeps local values, so the next lines set the pose relative to the
            // camera.
            transform.SetParent(Camera.main.transform, false);
            transform.localPosition = AttachedPosition;
            transform.localRotation = Quaternion.identity;
        }

        public void DetachFromPlayer()
        {
            if (!_isAttached)
            {
                return;
            }

            _isAttached = false;
            transform.SetParent(_parent, false);
            transform.localPosition = _localPosition;
            transform.localRotation = _localRotation;
        }
    }
}
