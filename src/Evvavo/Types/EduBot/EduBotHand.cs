using UnityEngine;

namespace Evvavo.Types.EduBot
{
    /// <summary>
    /// It holds any <see cref="GameObject"/> with a <see cref="Rigidbody"/>. <br/>
    /// <br/>
    /// It keeps the held object at the hand by moving it in the <see cref="LateUpdate"/> and <see cref="FixedUpdate"/> methods.
    /// </summary>
    public class EduBotHand : MonoBehaviour
    {
        //It's magic number which has been chosen due by experimental way.
        private const float PhysicSolverMagicNumber = 10f;
	
        private GameObject _grabbedObject;
        private Rigidbody _grabbedRigidbody;
        private Transform _grabAttachPoint;
        private Vector3 _attachDeltaPosition;
        private Quaternion _attachDeltaRotation;

        public GameObject GrabbedObject => _grabbedObject;
	
        /// <summary>
        /// Attach object <see cref="GameObject"/> to hand palm <see cref="Transform"/>. <br/>
        /// <br/>
        /// Result is depends <see cref="_grabbedRigidbody"/>.isKinematic param state.
        /// </summary>
        /// <param name="contextGameObject">Holding object.</param>
        /// <param name="grabbedRigidBody">Holding object <see cref="Rigidbody"/>.</param>
        /// <param name="attachPoint">Hand palm <see cref="Transform"/>.</param>
        public void Attach(GameObject contextGameObject, Rigidbody grabbedRigidBody, Transform attachPoint)
        {
            // The offset of the object from the palm is kept in palm-local space, so it follows
            // the palm's rotation later. Without an attach point the object snaps onto the hand
            // with no offset.
            _attachDeltaPosition = attachPoint ? Quaternion.Inverse(attachPoint.rotation) * (contextGameObject.transform.position - attachPoint.position) : Vector3.zero;
            _attachDeltaRotation = attachPoint ? Quaternion.Inverse(attachPoint.rotation) * (contextGameObject.transform.rotation) : Quaternion.identity;
		
            _grabbedObject = contextGameObject;
            _grabbedRigidbody = grabbedRigidBody;
            // The body is kinematic while held, so gravity and collisions do not pull it off the
            // hand. Detach turns physics back on.
            _grabbedRigidbody.isKinematic = true;
		
            MoveWithTransform();
        }

        /// <summary>
        /// Detach <see cref="_grabbedObject"/> from hand palm <see cref="Transform"/>. <br/>
        /// <br/>
        /// It turns on <see cref="_grabbedRigidbody"/> physic simulation.
        /// </summary>
        public void Detach()
        {
            // Physics is restored only while an object is held; a second call just clears the
            // fields again.
            if (_grabbedObject)
            {
                _grabbedRigidbody.isKinematic = false;
            }

            _grabbedObject = null;
            _grabbedRigidbody = null;
        }
	
        void LateUpdate()
        {
            if (!_grabbedObject)
            {
                return;
            }
		
            // A kinematic body is also placed after the frame's updates, so it matches the hand's
            // final pose for that frame.
            if (_grabbedRigidbody.isKinematic)
            {
                MoveWithTransform();
            }
        }
	
        void FixedUpdate()
        {
            if (!_grabbedRigidbody)
            {
                return;
            }

            // This runs every physics step while a body is held, whether it is kinematic or not.
            MoveWithRigidbody();
        }
	
        /// <summary>
        /// Synchronize <see cref="_grabbedObject"/> position vector with hand palm <see cref="Transform"/>.
        /// </summary>
        void MoveWithTransform()
        {
            // World position is the palm position plus the palm-local offset turned by the palm
            // rotation. MoveWithRigidbody uses the same formula.
            _grabbedObject.transform.position = transform.position + transform.rotation * _attachDeltaPosition;
            _grabbedObject.transform.rotation = transform.rotation * _attachDeltaRotation;
        }
	
        /// <summary>
        /// Synchronize <see cref="_grabbedObject"/> position vector with hand palm <see cref="Transform"/> with <see cref="Rigidbody"/>.
        /// </summary>
        void MoveWithRigidbody()
        {
            var newPosition = transform.position + transform.rotation * _attachDeltaPosition;
            var newRotation = transform.rotation * _attachDeltaRotation;

            _grabbedRigidbody.MovePosition(newPosition);
            _grabbedRigidbody.MoveRotation(newRotation);
        }
	
        /// <summary>
        /// Gets angle between two <see cref="Quaternion"/> values.
        /// </summary>
        /// <param name="sourceQuaternion">First <see cref="Quaternion"/>.</param>
        /// <param name="targetQuaternion">Second <see cref="Quaternion"/></param>
        /// <returns>Angle in <see cref="Vector3"/> format.</returns>
        private Vector3 GetAngle(Quaternion sourceQuaternion, Quaternion targetQuaternion)
        {
            var deltaQuaternion = targetQuaternion * Quaternion.Inverse(sourceQuaternion);
            var deltaRotate = deltaQuaternion.eulerAngles;
		
            return new Vector3(
                deltaRotate.x > 180f ? deltaRotate.x - 360f : deltaRotate.x,
                deltaRotate.y > 180f ? deltaRotate.y - 360f : deltaRotate.y,
                deltaRotate.z > 180f ? deltaRotate.z - 360f : deltaRotate.z);
        }
    }
}
