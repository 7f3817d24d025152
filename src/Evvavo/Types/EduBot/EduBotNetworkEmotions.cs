/*
 * Mirrors five facial emotion values of an EduBotEmotions component across the network. The server
 * seeds server-written NetworkVariables at spawn and then, each FixedUpdate, rewrites any that
 * drift from the local value by more than a small tolerance. Clients subscribe to the variables
 * and trigger the matching emotion action whenever a value rises. At spawn, clients also replay
 * the current values so emotions already above zero show at once. The _emotions reference is
 * fetched in Awake, and every other method relies on it.
 */
using Unity.Netcode;
using UnityEngine;

namespace Evvavo.Types.EduBot
{
    public class EduBotNetworkEmotions : NetworkBehaviour
    {
        /// <summary>
        /// Differences at or below this value cause no write, so tiny float jitter does not produce
        /// network updates.
        /// </summary>
        private const float FloatTolerance = 0.01f; // Tolerance value for float comparison
        /// <summary>
        /// Taken from the same GameObject in Awake; all other methods dereference it, so the
        /// component must be present.
        /// </summary>
        private EduBotEmotions _emotions;

        /// <summary>
        /// Everyone can read, only the server writes; clients learn of changes through
        /// OnValueChanged.
        /// </summary>
        public NetworkVariable<float> Smile = new NetworkVariable<float>(0, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        public NetworkVariable<float> Angry = new NetworkVariable<float>(0, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        public NetworkVariable<float> Sad = new NetworkVariable<float>(0, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        public NetworkVariable<float> Surprise = new NetworkVariable<float>(0, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        public NetworkVariable<float> Fear = new NetworkVariable<float>(0, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);

        private void Awake()
        {
            _emotions = GetComponent<EduBotEmotions>();
        }


        public override void OnNetworkSpawn()
        {
            // Seeding on spawn lets clients receive the current state with the spawn instead of
            // waiting for a FixedUpdate.
            if (IsServer)
            {
                Smile.Value = _emotions.GetEmotionValue(EduBotEmotions.Emotion.Smile);
                Angry.Value = _emotions.GetEmotionValue(EduBotEmotions.Emotion.Angry);
                Sad.Value = _emotions.GetEmotionValue(EduBotEmotions.Emotion.Sad);
                Surprise.Value = _emotions.GetEmotionValue(EduBotEmotions.Emotion.Surprise);
                Fear.Value = _emotions.GetEmotionValue(EduBotEmotions.Emotion.Fear);
            }
            else
            {
                Smile.OnValueChanged += OnSmileValueChanged;
                Angry.OnValueChanged += OnAngryValueChanged;
                Sad.OnValueChanged += OnSadValueChanged;
                Surprise.OnValueChanged += OnSurpriseValueChanged;
                Fear.OnValueChanged += OnFearValueChanged;

                // Passing 0 as the previous value makes any positive value already set at spawn
                // fire its action; zero or negative values do nothing.
                OnSmileValueChanged(0, Smile.Value);
                OnAngryValueChanged(0, Angry.Value);
                OnSadValueChanged(0, Sad.Value);
                OnSurpriseValueChanged(0, Surprise.Value);
                OnFearValueChanged(0, Fear.Value);
            }
        }


        private void OnSmileValueChanged(float previousValue, float newValue)
        {
            // Only increases fire the action: 0.2 to 0.5 triggers it, while 0.5 to 0.2 or an
            // unchanged value does not.
            if (newValue <= previousValue) return;
            _emotions.SetEmotionAction(EduBotEmotions.Emotion.Smile);
        }

        private void OnAngryValueChanged(float previousValue, float newValue)
        {
            if (newValue <= previousValue) return;
            _emotions.SetEmotionAction(EduBotEmotions.Emotion.Angry);
        }

        private void OnSadValueChanged(float previousValue, float newValue)
        {
            if (newValue <= previousValue) return;
            _emotions.SetEmotionAction(EduBotEmotions.Emotion.Sad);
        }

        private void OnSurpriseValueChanged(float previousValue, float newValue)
        {
            if (newValue <= previousValue) return;
            _emotions.SetEmotionAction(EduBotEmotions.Emotion.Surprise);
        }

        private void OnFearValueChanged(float previousValue, float newValue)
        {
            if (newValue <= previousValue) return;
            _emotions.SetEmotionAction(EduBotEmotions.Emotion.Fear);
        }

        private void FixedUpdate()
        {
            // Clients only react to changes; only the server pushes values.
            if (!IsServer)
            {
                return;
            }

            SetNetworkVariableIfNotEqual(Smile, EduBotEmotions.Emotion.Smile);
            SetNetworkVariableIfNotEqual(Angry, EduBotEmotions.Emotion.Angry);
            SetNetworkVariableIfNotEqual(Sad, EduBotEmotions.Emotion.Sad);
            SetNetworkVariableIfNotEqual(Surprise, EduBotEmotions.Emotion.Surprise);
            SetNetworkVariableIfNotEqual(Fear, EduBotEmotions.Emotion.Fear);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Removing a handler that was never added, as on the server, has no effect.
            Smile.OnValueChanged -= OnSmileValueChanged;
            Angry.OnValueChanged -= OnAngryValueChanged;
            Sad.OnValueChanged -= OnSadValueChanged;
            Surprise.OnValueChanged -= OnSurpriseValueChanged;
            Fear.OnValueChanged -= OnFearValueChanged;


        }

        /// <summary>
        /// Writes only when the gap exceeds FloatTolerance: with 0.50 stored, a local 0.505 gives
        /// 0.005 and no write, while 0.52 gives 0.02 and writes 0.52, which clients see as a rise.
        /// </summary>
        private void SetNetworkVariableIfNotEqual(NetworkVariable<float> networkVariable, EduBotEmotions.Emotion emotion)
        {
            var emotionValue = _emotions.GetEmotionValue(emotion);
            if (Mathf.Abs(networkVariable.Value - emotionValue) > FloatTolerance)
            {
                networkVariable.Value = emotionValue;
            }
        }
    }
}
