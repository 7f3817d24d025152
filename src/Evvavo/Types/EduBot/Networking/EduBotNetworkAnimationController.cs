/*
 * Replicates the EduBotAnimationController's two move speeds and lying flag from server to
 * clients. On the server, spawn seeds the network variables from the local controller, and each
 * physics step copies across any speed that drifted by more than 0.01 or a changed lying flag.
 * Clients subscribe to the variables and apply the values present at spawn. They then feed every
 * later change back through SetMoveParams and SetLyingState.
 */
using Unity.Netcode;
using UnityEngine;

namespace Evvavo.Types.EduBot.Networking
{
    public class EduBotNetworkAnimationController : NetworkBehaviour
    {
        #region Public fields

        public NetworkVariable<float> VerticalSpeed = new NetworkVariable<float>(0, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        public NetworkVariable<float> HorizontalSpeed = new NetworkVariable<float>(0, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        public NetworkVariable<bool> IsLying = new NetworkVariable<bool>(false, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);

        #endregion

        #region Private fields

        /// <summary>
        /// Speed changes of this size or less are not sent: with 2.000 replicated, a local 2.008 is
        /// skipped while 2.02 is written.
        /// </summary>
        private const float  FloatTolerance = 0.01f;
        private EduBotAnimationController _eduBotAnimation;

        #endregion

        private void Awake()
        {
            _eduBotAnimation = GetComponent<EduBotAnimationController>();
        }

        public override void OnNetworkSpawn()
        {
            if (IsServer)
            {
                VerticalSpeed.Value = _eduBotAnimation.VerticalSpeed;
                HorizontalSpeed.Value = _eduBotAnimation.HorizontalSpeed;
                IsLying.Value = _eduBotAnimation.IsLying;
            }
            else
            {
                VerticalSpeed.OnValueChanged += OnVerticalSpeedChanged;
                HorizontalSpeed.OnValueChanged += OnHorizontalSpeedChanged;
                IsLying.OnValueChanged += OnIsLyingChanged;

                _eduBotAnimation.SetMoveParams(VerticalSpeed.Value, HorizontalSpeed.Value);
                _eduBotAnimation.SetLyingState(IsLying.Value);
            }
        }

        #region Network updating

        /// <summary>
        /// SetMoveParams takes both speeds, so each handler pairs its new value with the other
        /// variable's current replicated value.
        /// </summary>
        private void OnVerticalSpeedChanged(float previousValue, float newValue)
        {
            _eduBotAnimation.SetMoveParams(newValue, HorizontalSpeed.Value);
        }

        private void OnHorizontalSpeedChanged(float previousValue, float newValue)
        {
            _eduBotAnimation.SetMoveParams(VerticalSpeed.Value, newValue);
        }

        private void OnIsLyingChanged(bool previousValue, bool newValue)
        {
            _eduBotAnimation.SetLyingState(newValue);
        }

        private void FixedUpdate()
        {
            if (!IsServer) return;

            // Float comparison uses the tolerance so tiny per-step jitter does not cause a write;
            // the lying flag below compares exactly.
            if (Mathf.Abs(VerticalSpeed.Value - _eduBotAnimation.VerticalSpeed) > FloatTolerance)
            {
                VerticalSpeed.Value = _eduBotAnimation.VerticalSpeed;
            }

            if (Mathf.Abs(HorizontalSpeed.Value - _eduBotAnimation.HorizontalSpeed) > FloatTolerance)
            {
                HorizontalSpeed.Value = _eduBotAnimation.HorizontalSpeed;
            }

            if (IsLying.Value != _eduBotAnimation.IsLying)
            {
                IsLying.Value = _eduBotAnimation.IsLying;
            }
        }

        #endregion

        /// <summary>
        /// Handlers are removed on every instance; on the server none were added, and removing an
        /// absent handler changes nothing.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            VerticalSpeed.OnValueChanged -= OnVerticalSpeedChanged;
            HorizontalSpeed.OnValueChanged -= OnHorizontalSpeedChanged;
            IsLying.OnValueChanged -= OnIsLyingChanged;
        }
    }
}
