/*
 * Mirrors the head wear state of an EduBotHeadWear on the same object across the network: whether
 * it is shown, its main colour and its accent colour. The server is the single writer. At spawn it
 * copies the local component into the three network variables, and each physics step it pushes any
 * value that has changed locally. Clients never write back: they take the replicated values at
 * spawn and then apply every later change through the value-changed handlers. Both sides rely on
 * the component found in Awake, so the object needs an EduBotHeadWear.
 */
using UnityEngine;
using Unity.Netcode;
using Evvavo.Types.EduBot.Networking;

namespace Evvavo.Types.EduBot
{
    public class NetworkEduBotHeadWear : NetworkBehaviour
    {
        #region Public fields

        /// <summary>
        /// has EduBot head wear
        /// </summary>
        public NetworkVariable<bool> HeadWearIsActive = new NetworkVariable<bool>(false, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);

        /// <summary>
        /// main EduBot head wear color
        /// </summary>
        public NetworkVariable<Color> MainColor = new NetworkVariable<Color>(default, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);

        /// <summary>
        /// accent color of EduBot head wear
        /// </summary>
        public NetworkVariable<Color> AccentColor = new NetworkVariable<Color>(default, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);

        #endregion

        #region Private fields

        /// <summary>
        /// Local component that holds the actual head wear state; the server reads it and clients
        /// write into it.
        /// </summary>
        private EduBotHeadWear _headWear;

        #endregion

        #region MonoBehaviour messages

        private void Awake()
        {
            _headWear = GetComponent<EduBotHeadWear>();
        }

        public override void OnNetworkSpawn()
        {
            if (IsServer)
            {
                HeadWearIsActive.Value = _headWear.HeadWearIsActive;
                MainColor.Value = _headWear.MainColor;
                AccentColor.Value = _headWear.AccentColor;
            }
            else
            {
                // Subscribing before copying sends later updates to the component, while the copy
                // below applies the values already received at spawn.
                HeadWearIsActive.OnValueChanged += OnHeadWearIsActiveChanged;
                MainColor.OnValueChanged += OnMainColorChanged;
                AccentColor.OnValueChanged += OnAccentColorChanged;

                _headWear.HeadWearIsActive = HeadWearIsActive.Value;
                _headWear.MainColor = MainColor.Value;
                _headWear.AccentColor = AccentColor.Value;
            }
        }

        #endregion

        #region Network updating

        private void OnHeadWearIsActiveChanged(bool oldValue, bool newValue)
        {
            _headWear.HeadWearIsActive = newValue;
        }

        private void OnMainColorChanged(Color oldValue, Color newValue)
        {
            _headWear.MainColor = newValue;
        }

        private void OnAccentColorChanged(Color oldValue, Color newValue)
        {
            _headWear.AccentColor = newValue;
        }

        private void FixedUpdate()
        {
            // Clients only receive, and only the server's variables are writable here.
            if(!IsServer) return;

            // Writing only on a difference leaves the variable untouched on steps where the local
            // state did not change.
            if (HeadWearIsActive.Value != _headWear.HeadWearIsActive)
            {
                HeadWearIsActive.Value = _headWear.HeadWearIsActive;
            }

            if (MainColor.Value != _headWear.MainColor)
            {
                MainColor.Value = _headWear.MainColor;
            }

            if (AccentColor.Value != _headWear.AccentColor)
            {
                AccentColor.Value = _headWear.AccentColor;
            }
        }

        #endregion

        public override void OnDestroy()
        {
            base.OnDestroy();
            // The server never subscribed, so only clients remove the handlers.
            if (IsServer) return;

            HeadWearIsActive.OnValueChanged -= OnHeadWearIsActiveChanged;
            MainColor.OnValueChanged -= OnMainColorChanged;
            AccentColor.OnValueChanged -= OnAccentColorChanged;
        }
    }
}
