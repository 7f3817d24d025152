/*
 * Replicates the EduBotMover's fall time, forward speed and rotate speed from the server to
 * clients. The server seeds the two speeds at spawn. Each physics step it writes any of the three
 * values that drifted from its network copy by more than 0.01. Clients register a handler per
 * variable and copy the values present at spawn into the mover. They then overwrite the mover's
 * property on each later change.
 */
using UnityEngine;
using Unity.Netcode;

namespace Evvavo.Types.EduBot.Networking
{
    public class EduBotNetworkMover : NetworkBehaviour
    {
        #region Private fields

        private EduBotMover _eduBotMover;
        /// <summary>
        /// Tolerance for the float comparisons: with 0.50 replicated, a local fall time of 0.505 is
        /// not sent, but 0.52 is.
        /// </summary>
        private const float FloatTolerance = 0.01f;

        /// <summary>
        /// Private, server-written variables; clients see them only through the mover properties
        /// the handlers set.
        /// </summary>
        private NetworkVariable<float> _fallTime = new NetworkVariable<float>(0, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        private NetworkVariable<float> _currentForwardSpeed = new NetworkVariable<float>(0, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        private NetworkVariable<float> _currentRotateSpeed = new NetworkVariable<float>(0, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);

        #endregion

        private void Awake()
        {
            _eduBotMover = GetComponent<EduBotMover>();
        }

        public override void OnNetworkSpawn()
        {
            if (IsServer)
            {
                _currentForwardSpeed.Value = _eduBotMover.CurrentForwardSpeed;
                _currentRotateSpeed.Value = _eduBotMover.CurrentRotateSpeed;
            }
            else
            {
                // Handlers are added before the copy so the mover receives both the spawn-time
                // state and each later update.
                _fallTime.OnValueChanged += OnFallTimeChanged;
                _currentForwardSpeed.OnValueChanged += OnCurrentForwardSpeedChanged;
                _currentRotateSpeed.OnValueChanged += OnCurrentRotateSpeedChanged;

                _eduBotMover.FallTime = _fallTime.Value;
                _eduBotMover.CurrentForwardSpeed = _currentForwardSpeed.Value;
                _eduBotMover.CurrentRotateSpeed = _currentRotateSpeed.Value;
            }
        }

        #region Network updating

        private void OnFallTimeChanged(float previousValue, float newValue)
        {
            _eduBotMover.FallTime = newValue;
        }

        private void OnCurrentForwardSpeedChanged(float previousValue, float newValue)
        {
            _eduBotMover.CurrentForwardSpeed = newValue;
        }

        private void OnCurrentRotateSpeedChanged(float previousValue, float newValue)
        {
            _eduBotMover.CurrentRotateSpeed = newValue;
        }

        private void FixedUpdate()
        {
            // Only the server may write these variables, so clients skip the sync.
            if(!IsServer) return;

            if (Mathf.Abs(_fallTime.Value - _eduBotMover.FallTime) > FloatTolerance)
            {
                _fallTime.Value = _eduBotMover.FallTime;
            }

            if (Mathf.Abs(_currentForwardSpeed.Value - _eduBotMover.CurrentForwardSpeed) > FloatTolerance)
            {
                _currentForwardSpeed.Value = _eduBotMover.CurrentForwardSpeed;
            }

            if (Mathf.Abs(_currentRotateSpeed.Value - _eduBotMover.CurrentRotateSpeed) > FloatTolerance)
            {
                _currentRotateSpeed.Value = _eduBotMover.CurrentRotateSpeed;
            }
        }

        #endregion

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Only clients registered handlers, so the server returns early.
            if (IsServer) return;

            _fallTime.OnValueChanged -= OnFallTimeChanged;
            _currentForwardSpeed.OnValueChanged -= OnCurrentForwardSpeedChanged;
            _currentRotateSpeed.OnValueChanged -= OnCurrentRotateSpeedChanged;
        }
    }
}
