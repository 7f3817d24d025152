/*
 * Replicates the six body colours of an EduBotBodyEditor (hair, skin, nails, eyes brown, lips,
 * eyes) from the server to every client. The server seeds the six network variables from the
 * editor at spawn. Each physics step it writes any colour that differs from its replicated value.
 * Clients subscribe one handler per colour and copy the spawn-time values into the editor. They
 * then overwrite the matching editor field on every later change.
 */
using UnityEngine;
using Unity.Netcode;

namespace Evvavo.Types.EduBot.Networking
{
    public class EduBotNetworkBody : NetworkBehaviour
    {
        #region Public fields

        /// <summary>
        /// Each colour is writable only by the server and readable by all; clients keep the type's
        /// default until the server's value arrives.
        /// </summary>
        public NetworkVariable<Color> HairColor = new NetworkVariable<Color>(default, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        public NetworkVariable<Color> SkinColor = new NetworkVariable<Color>(default, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        public NetworkVariable<Color> NailsColor = new NetworkVariable<Color>(default, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        public NetworkVariable<Color> EyesBrownColor = new NetworkVariable<Color>(default, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        public NetworkVariable<Color> LipsColor = new NetworkVariable<Color>(default, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        public NetworkVariable<Color> EyesColor = new NetworkVariable<Color>(default, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);

        #endregion

        #region Private fields

        /// <summary>
        /// Editor on the same object whose public colour fields are the source on the server and
        /// the target on clients.
        /// </summary>
        private EduBotBodyEditor _body;

        #endregion

        private void Awake()
        {
            _body = GetComponent<EduBotBodyEditor>();
        }

        public override void OnNetworkSpawn()
        {
            if (IsServer)
            {
                HairColor.Value = _body.HairColor;
                SkinColor.Value = _body.SkinColor;
                NailsColor.Value = _body.NailsColor;
                EyesBrownColor.Value = _body.EyesBrownColor;
                LipsColor.Value = _body.LipsColor;
                EyesColor.Value = _body.EyesColor;
            }
            else
            {
                // Subscribing first, then copying the current values, covers both the state
                // already received at spawn and every change after it.
                HairColor.OnValueChanged += OnHairChanged;
                SkinColor.OnValueChanged += OnSkinChanged;
                NailsColor.OnValueChanged += OnNailsChanged;
                EyesBrownColor.OnValueChanged += OnEyesBrownChanged;
                LipsColor.OnValueChanged += OnLipsChanged;
                EyesColor.OnValueChanged += OnEyesChanged;

                _body.HairColor = HairColor.Value;
                _body.SkinColor = SkinColor.Value;
                _body.NailsColor = NailsColor.Value;
                _body.EyesBrownColor = EyesBrownColor.Value;
                _body.LipsColor = LipsColor.Value;
                _body.EyesColor = EyesColor.Value;
            }
        }

        #region Network update

        /// <summary>
        /// Each handler replaces one field and ignores the previous value, so the editor holds the
        /// last colour received.
        /// </summary>
        private void OnHairChanged(Color oldValue, Color newValue)
        {
            _body.HairColor = newValue;
        }

        private void OnSkinChanged(Color previousValue, Color newValue)
        {
            _body.SkinColor = newValue;
        }

        private void OnNailsChanged(Color previousValue, Color newValue)
        {
            _body.NailsColor = newValue;
        }

        private void OnEyesBrownChanged(Color previousValue, Color newValue)
        {
            _body.EyesBrownColor = newValue;
        }

        private void OnLipsChanged(Color previousValue, Color newValue)
        {
            _body.LipsColor = newValue;
        }

        private void OnEyesChanged(Color previousValue, Color newValue)
        {
            _body.EyesColor = newValue;
        }

        private void FixedUpdate()
        {
            // The extra check stops the sync when the editor is missing or has been destroyed,
            // since Unity's boolean test on a component is false in both cases.
            if (!IsServer || !_body) return;

            // A colour is written only when it differs from the replicated one, so a step with no
            // edits changes none of the six variables.
            if (HairColor.Value != _body.HairColor)
            {
                HairColor.Value = _body.HairColor;
            }

            if (SkinColor.Value != _body.SkinColor)
            {
                SkinColor.Value = _body.SkinColor;
            }

            if (NailsColor.Value != _body.NailsColor)
            {
                NailsColor.Value = _body.NailsColor;
            }

            if (EyesBrownColor.Value != _body.EyesBrownColor)
            {
                EyesBrownColor.Value = _body.EyesBrownColor;
            }

            if (LipsColor.Value != _body.LipsColor)
            {
                LipsColor.Value = _body.LipsColor;
            }

            if (EyesColor.Value != _body.EyesColor)
            {
                EyesColor.Value = _body.EyesColor;
            }
        }

        #endregion

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Only clients subscribed in OnNetworkSpawn, so the server has nothing to remove.
            if (IsServer) return;

            HairColor.OnValueChanged -= OnHairChanged;
            SkinColor.OnValueChanged -= OnSkinChanged;
            NailsColor.OnValueChanged -= OnNailsChanged;
            EyesBrownColor.OnValueChanged -= OnEyesBrownChanged;
            LipsColor.OnValueChanged -= OnLipsChanged;
            EyesColor.OnValueChanged -= OnEyesChanged;
        }
    }
}
