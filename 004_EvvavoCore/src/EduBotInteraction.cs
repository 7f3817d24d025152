using UnityEngine;
using Unity.Netcode;

namespace Evvavo.Types.EduBot.Networking
{
    public class EduBotNetworkInteraction : NetworkBehaviour
    {
        #region Private fields

        private EduBotInteraction _eduBotInteraction;

        private EduBotHand _rightHand;
        private EduBotHand _leftHand;

        private NetworkVariable<int> _leftHandGrabbedObjectId = new NetworkVariable<int>(0, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        private NetworkVariable<int> _rightHandGrabbedObjectId = new NetworkVariable<int>(0, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);

        #endregion

        public override void OnNetworkSpawn()
        {

        }

        #region Network updating

        private void FixedUpdate()
        {

        }

        #endregion

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
