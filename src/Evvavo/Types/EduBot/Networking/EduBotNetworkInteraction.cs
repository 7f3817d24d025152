/*
 * Replicates which object each EduBot hand holds by sending an integer id per hand instead of the
 * object itself. The server reads the id from the ObjectId component on each hand's grabbed
 * object. It publishes that id at spawn and republishes it whenever it changes in a physics step.
 * Clients resolve each received id to a scene object and attach it to the matching hand, or detach
 * the hand when the id is 0.
 */
using System.Linq;
using UnityEngine;
using Unity.Netcode;
using Evvavo.Public;

namespace Evvavo.Types.EduBot.Networking
{
    public class EduBotNetworkInteraction : NetworkBehaviour
    {
        #region Private fields

        private EduBotInteraction _eduBotInteraction;

        private EduBotHand _rightHand;
        private EduBotHand _leftHand;

        /// <summary>
        /// 0 stands for an empty hand, matching what GetGrabbedObjectId returns when there is
        /// nothing to identify.
        /// </summary>
        private NetworkVariable<int> _leftHandGrabbedObjectId = new NetworkVariable<int>(0, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        private NetworkVariable<int> _rightHandGrabbedObjectId = new NetworkVariable<int>(0, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);

        #endregion

        public override void OnNetworkSpawn()
        {
            _eduBotInteraction = GetComponent<EduBotInteraction>();
            _leftHand = _eduBotInteraction.LeftHand;
            _rightHand = _eduBotInteraction.RightHand;

            if (IsServer)
            {
                _leftHandGrabbedObjectId.Value = GetGrabbedObjectId(_leftHand);
                _rightHandGrabbedObjectId.Value = GetGrabbedObjectId(_rightHand);
            }
            else
            {
                _leftHandGrabbedObjectId.OnValueChanged += OnLeftHandGrabbedObjectChanged;
                _rightHandGrabbedObjectId.OnValueChanged += OnRightHandGrabbedObjectChanged;

                // Applies the ids received at spawn, so objects already held when this client
                // joined appear in the hands.
                AttachToHand(_leftHand, _leftHandGrabbedObjectId.Value);
                AttachToHand(_rightHand, _rightHandGrabbedObjectId.Value);
            }
        }

        #region Network updating

        private void OnLeftHandGrabbedObjectChanged(int previousValue, int newValue)
        {
            AttachToHand(_leftHand, newValue);
        }

        private void OnRightHandGrabbedObjectChanged(int previousValue, int newValue)
        {
            AttachToHand(_rightHand, newValue);
        }

        private void FixedUpdate()
        {
            if (!IsServer) return;

            if (_leftHandGrabbedObjectId.Value != GetGrabbedObjectId(_leftHand))
            {
                _leftHandGrabbedObjectId.Value = GetGrabbedObjectId(_leftHand);
            }

            if (_rightHandGrabbedObjectId.Value != GetGrabbedObjectId(_rightHand))
            {
                _rightHandGrabbedObjectId.Value = GetGrabbedObjectId(_rightHand);
            }
        }

        /// <summary>
        /// Returns 0 both when the hand holds nothing and when the held object has no ObjectId
        /// component.
        /// </summary>
        private static int GetGrabbedObjectId(EduBotHand hand)
        {
            var objectId = hand.GrabbedObject ? hand.GrabbedObject.GetComponent<ObjectId>() : null;
            return objectId ? objectId.Id : 0;
        }

        private static void AttachToHand(EduBotHand hand, int objectId)
        {
            if (objectId == 0)
            {
                hand.Detach();
                return;
            }

            // Searches every ObjectId in the scene, inactive ones included, and takes the first
            // with this id; the object must exist on the client, as First throws when no id
            // matches.
            var grabbedObject = FindObjectsOfType<ObjectId>(true).First(x => x.Id == objectId).gameObject;
            hand.Attach(grabbedObject, grabbedObject.GetComponent<Rigidbody>(), hand.transform);
        }

        #endregion

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
