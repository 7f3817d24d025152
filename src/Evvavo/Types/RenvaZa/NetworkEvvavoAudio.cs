/*
 * Keeps an EvvavoAudio component on the same object in step across a Netcode session, with the
 * server's component as the source. On spawn the server copies the looped option, volume and speed
 * into server-written network variables. Clients instead subscribe to changes in those variables
 * and push the values into their local component. Each physics step the server publishes changed
 * settings, sends play, pause, stop and mute transitions as client RPCs, and seeks clients when
 * playback time jumps.
 */
using UnityEngine;
using Unity.Netcode;

namespace Evvavo.Types.RenvaZa
{
    public class NetworkEvvavoAudio : NetworkBehaviour
    {
        public NetworkVariable<EvvavoAudio.SetLoopedOptions> SetLoopedOption = new NetworkVariable<EvvavoAudio.SetLoopedOptions>(EvvavoAudio.SetLoopedOptions.Looped, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        public NetworkVariable<float> Volume = new NetworkVariable<float>(default, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        public NetworkVariable<float> Speed = new NetworkVariable<float>(default, NetworkVariableReadPermission.Everyone, NetworkVariableWritePermission.Server);
        private EvvavoAudio _targetBehaviour;
        /// <summary>
        /// Last play, pause and mute states the server sent, so an RPC goes out only on a
        /// transition.
        /// </summary>
        private bool _isPlaying = false;
        private bool _isPaused = false;
        private bool _isMuted = false;
        /// <summary>
        /// Playback time the server read in the previous FixedUpdate, used to detect jumps.
        /// </summary>
        private double _time;

        public override void OnNetworkSpawn()
        {
            _targetBehaviour = GetComponent<EvvavoAudio>();

            if (IsServer)
            {
                SetLoopedOption.Value = _targetBehaviour.SetLoopedOption;
                Volume.Value = _targetBehaviour.Volume;
                Speed.Value = _targetBehaviour.Speed;
                // The server returns before subscribing, which is why OnNetworkDespawn skips
                // unsubscribing on the server.
                return;
            }

            SetLoopedOption.OnValueChanged += OnSetLoopedOptionChanged;
            Volume.OnValueChanged += OnVolumeChanged;
            Speed.OnValueChanged += OnSpeedChanged;

            // The handlers are attached only now, so the values already received are applied by
            // hand.
            _targetBehaviour.SetLoopedOption = SetLoopedOption.Value;
            _targetBehaviour.Volume = Volume.Value;
            _targetBehaviour.Speed = Speed.Value;
        }

        private void OnSetLoopedOptionChanged(EvvavoAudio.SetLoopedOptions oldValue, EvvavoAudio.SetLoopedOptions newValue)
        {
            _targetBehaviour.SetLoopedOption = newValue;
        }

        private void OnVolumeChanged(float oldValue, float newValue)
        {
            _targetBehaviour.Volume = newValue;
        }

        private void OnSpeedChanged(float oldValue, float newValue)
        {
            _targetBehaviour.Speed = newValue;
        }

        void FixedUpdate()
        {
            if(IsServer == false)
            {
                return;
            }
            
            if (_targetBehaviour.SetLoopedOption != SetLoopedOption.Value)
            {
                SetLoopedOption.Value = _targetBehaviour.SetLoopedOption;
            }

            // The 0.001 tolerance keeps tiny float differences from being resent; 0.5 against
            // 0.5004 sends nothing.
            if (Mathf.Abs(_targetBehaviour.Volume - Volume.Value) > 0.001f)
            {
                Volume.Value = _targetBehaviour.Volume;
            }

            if (Mathf.Abs(_targetBehaviour.Speed - Speed.Value) > 0.001f)
            {
                Speed.Value = _targetBehaviour.Speed;
            }
            
            if (_targetBehaviour.IsPlaying() != _isPlaying || _targetBehaviour.IsPaused() != _isPaused)
            {
                _isPlaying = _targetBehaviour.IsPlaying();
                _isPaused = _targetBehaviour.IsPaused();
                // Playing takes precedence over paused, and a component that is neither is told to
                // stop.
                if(_isPlaying)
                    PlayClientRpc();
                else if(_targetBehaviour.IsPaused())
                    PauseClientRpc();
                else
                    StopClientRpc();
            }

            if (_targetBehaviour.IsMuted != _isMuted)
            {
                _isMuted = _targetBehaviour.IsMuted;
                SetMutedClientRpc(_isMuted);
            }

            // Compares against the previous step's time, so steady playback that advances under
            // 0.5 s per step sends nothing, while a jump from 3.0 to 10.0 (or backwards, as on a
            // loop restart) seeks clients to 10.0.
            if (Mathf.Abs((float)(_time - _targetBehaviour.CurrentTime)) > 0.5f)
            {
                SeekClientRpc((float)_targetBehaviour.CurrentTime);
            }
            // Stored after the check so the next step measures against this one.
            _time = _targetBehaviour.CurrentTime;
        }

        [ClientRpc]
        private void PlayClientRpc()
        {
            _targetBehaviour.Play();
        }

        [ClientRpc]
        private void PauseClientRpc()
        {
            _targetBehaviour.Pause();
        }

        [ClientRpc]
        private void StopClientRpc()
        {
            _targetBehaviour.Stop();
        }

        [ClientRpc]
        private void SeekClientRpc(float time)
        {
            _targetBehaviour.Seek(time);
        }

        [ClientRpc]
        private void SetMutedClientRpc(bool value)
        {
            _targetBehaviour.IsMuted = value;
        }

        public override void OnNetworkDespawn()
        {
            // Only clients attached the change handlers in OnNetworkSpawn.
            if (IsServer == true)
                return;

            SetLoopedOption.OnValueChanged -= OnSetLoopedOptionChanged;
            Volume.OnValueChanged -= OnVolumeChanged;
            Speed.OnValueChanged -= OnSpeedChanged;
        }
    }
}
