/*
 * Wraps an AudioSource with play, pause and stop, and keeps two flags of its own, _isPlaying and
 * _isPaused, from which the stopped state is read. Update compares the flag with the source. When
 * playing was requested but the source has stopped, it clears the flag and raises OnComplete once.
 */
using System;
using Evvavo.Public;
using UnityEngine;

namespace Evvavo.Types.RenvaZa
{
    /// <summary>
    /// Plays the clip of its <see cref="AudioSource"/>; at the end it starts over when looped, else it stops and tells so.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class EvvavoAudio : VarwinObject
    {
        public enum SetLoopedOptions
        {
            Looped,
            NotLopped
        }

        [SerializeField] private AudioSource _audioSource;

        private bool _isPlaying;
        private bool _isPaused;

        public event Action OnComplete;

        public SetLoopedOptions SetLoopedOption
        {
            // Maps the enum to AudioSource.loop; a looping source keeps isPlaying true, so
            // OnComplete is not raised while it loops.
            get => _audioSource.loop ? SetLoopedOptions.Looped : SetLoopedOptions.NotLopped;
            set => _audioSource.loop = value == SetLoopedOptions.Looped;
        }

        public float Volume
        {
            get => _audioSource.volume;
            set => _audioSource.volume = value;
        }

        public float Speed
        {
            // AudioSource pitch changes speed and pitch together: 2 plays twice as fast and one
            // octave higher.
            get => _audioSource.pitch;
            set => _audioSource.pitch = value;
        }

        public bool IsMuted
        {
            get => _audioSource.mute;
            set => _audioSource.mute = value;
        }

        public double Length => _audioSource.clip.length;

        public double CurrentTime => _audioSource.time;

        private void Reset()
        {
            _audioSource = GetComponent<AudioSource>();
        }

        /// <summary>
        /// Reads the source itself, unlike IsPaused and IsStopped, which read the flags.
        /// </summary>
        public bool IsPlaying() => _audioSource.isPlaying;

        public bool IsPaused() => _isPaused;

        public bool IsStopped() => !_isPlaying && !_isPaused;

        public void Play()
        {
            // A paused source resumes with UnPause and a stopped one starts with Play; a call
            // while it is playing restarts nothing.
            if (_isPaused)
            {
                _audioSource.UnPause();
            }
            else if (!_isPlaying)
            {
                _audioSource.Play();
            }

            _isPlaying = true;
            _isPaused = false;
        }

        public void Pause()
        {
            // Pausing when not playing does nothing, so a stopped clip cannot become paused.
            if (!_isPlaying)
            {
                return;
            }

            _audioSource.Pause();
            _isPlaying = false;
            _isPaused = true;
        }

        public void Stop()
        {
            // Clearing _isPlaying keeps Update from reporting this stop as a completion.
            _audioSource.Stop();
            _isPlaying = false;
            _isPaused = false;
        }

        public void Seek(float time)
        {
            _audioSource.time = time;
        }

        private void Update()
        {
            if (!_isPlaying || _audioSource.isPlaying)
            {
                return;
            }

            _isPlaying = false;
            OnComplete?.Invoke();
        }
    }
}
