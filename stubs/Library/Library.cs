// Stand-ins for the Evvavo platform's library objects that the scene logics command and this project
// doesn't hold: the player, the trigger zone (built on the project's CollisionBehaviour), the progress bar,
// the sound and the animated model. Each is a component with its wrapper; each prints what it does, with
// its id. Not the platform's objects: small working replacements written from the logics' calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Evvavo.Public;
using UnityEngine;
using ZoneBehaviour.v1;

namespace Evvavo.Library
{
    public class LibraryObject : VarwinObject
    {
        private readonly Dictionary<string, string> _said = new Dictionary<string, string>();

        /// <summary>Prints what the object does; on a topic, a line is printed again only once it changes.</summary>
        public void Say(string topic, string text)
        {
            if (_said.TryGetValue(topic, out var said) && said == text)
            {
                return;
            }

            _said[topic] = text;
            Debug.Log($"{ObjectId.Describe(gameObject)}: {text}");
        }
    }

    public class Player : LibraryObject
    {
        public enum AllowedStates
        {
            Allowed,
            Prohibited
        }

        public enum Gravity
        {
            GravityOn,
            GravityOff
        }

        public enum RotationTypes
        {
            SameAsObject
        }
    }

    public class PlayerWrapper : Wrapper
    {
        private const string Key = "Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.";
        private readonly Player _player;

        public PlayerWrapper(GameObject gameObject) : base(gameObject)
        {
            _player = gameObject.GetComponent<Player>();
            Array.ForEach(Enum.GetValues<Player.AllowedStates>(), x => DynamicValueDictionary.Set($"{Key}AllowedStates.{x}", x));
            Array.ForEach(Enum.GetValues<Player.Gravity>(), x => DynamicValueDictionary.Set($"{Key}Gravity.{x}", x));
            Array.ForEach(Enum.GetValues<Player.RotationTypes>(), x => DynamicValueDictionary.Set($"{Key}RotationTypes.{x}", x));
        }

        public Player.AllowedStates IsTeleportationAllowed { set => _player.Say("teleportation", $"teleportation {value}"); }
        public Player.AllowedStates IsWasdMovementAllowed { set => _player.Say("movement", $"WASD movement {value}"); }
        public Player.AllowedStates IsMouseLookEnabled { set => _player.Say("look", $"mouse look {value}"); }
        public Player.Gravity GravitySetter { set => _player.Say("gravity", $"gravity {value}"); }

        public IEnumerator SetRotation(Vector3 rotation)
        {
            _player.transform.rotation = Quaternion.Euler(rotation);
            _player.Say("rotation", $"turns to {rotation}");
            yield break;
        }

        public void TeleportToObject(Wrapper target)
        {
            _player.transform.position = target.GetGameObject().transform.position;
            _player.Say("position", $"teleports to {ObjectId.Describe(target.GetGameObject())}");
        }

        public void RotateTo(Player.RotationTypes rotationType, Wrapper target)
        {
            _player.transform.rotation = target.GetGameObject().transform.rotation;
            _player.Say("rotation", $"turns {rotationType} {ObjectId.Describe(target.GetGameObject())}");
        }
    }

    public class TriggerZoneWrapper : Wrapper
    {
        public readonly CollisionBehaviour Zone_0;

        public TriggerZoneWrapper(GameObject gameObject) : base(gameObject)
        {
            Zone_0 = gameObject.GetComponent<CollisionBehaviour>();
            Zone_0.OnCollisionEnter += Zone_0_ObjectEnteredInvoke;
        }

        public event CollisionBehaviour.WrapperEventHandler Zone_0_ObjectEntered;

        public void Zone_0_ObjectEnteredInvoke(Wrapper wrapper)
        {
            Debug.Log($"{ObjectId.Describe(GetGameObject())}: {ObjectId.Describe(wrapper.GetGameObject())} entered");
            Zone_0_ObjectEntered?.Invoke(wrapper);
        }
    }

    public class ProgressBar : LibraryObject
    {
        public float Duration = 3f;

        public event Action OnComplete;

        public void Play()
        {
            Say("bar", "progress bar plays");
            StartCoroutine(Fill());
        }

        private IEnumerator Fill()
        {
            yield return new WaitForSecondsRealtime(Duration);
            Say("bar", "progress bar complete");
            OnComplete?.Invoke();
        }
    }

    public class ProgressBarWrapper : Wrapper
    {
        private readonly ProgressBar _progressBar;

        public ProgressBarWrapper(GameObject gameObject) : base(gameObject)
        {
            _progressBar = gameObject.GetComponent<ProgressBar>();
            _progressBar.OnComplete += OnCompleteInvoke;
        }

        public event Action OnComplete;

        public void OnCompleteInvoke() => OnComplete?.Invoke();

        public void Play() => _progressBar.Play();
    }

    [RequireComponent(typeof(AudioSource))]
    public class Sound : LibraryObject
    {
    }

    public class SoundWrapper : Wrapper
    {
        private readonly Sound _sound;
        private readonly AudioSource _audioSource;

        public SoundWrapper(GameObject gameObject) : base(gameObject)
        {
            _sound = gameObject.GetComponent<Sound>();
            _audioSource = gameObject.GetComponent<AudioSource>();
        }

        /// <summary>Plays the sound to its end.</summary>
        public IEnumerator PlaySound()
        {
            _audioSource.Play();
            _sound.Say("sound", "sound plays");
            while (_audioSource.isPlaying)
            {
                yield return null;
            }

            _sound.Say("sound", "sound stopped");
        }

        public IEnumerator StopCoroutine()
        {
            _audioSource.Stop();
            _sound.Say("sound", "sound stopped");
            yield break;
        }
    }

    public class AnimatedModel : LibraryObject
    {
    }

    public class AnimatedModelWrapper : Wrapper
    {
        private readonly AnimatedModel _model;

        public AnimatedModelWrapper(GameObject gameObject) : base(gameObject)
        {
            _model = gameObject.GetComponent<AnimatedModel>();
        }

        public void PlayAnimation() => _model.Say("animation", "animation plays");

        public void StopAnimation() => _model.Say("animation", "animation stopped");

        public void SetAnimationByIndex(int index) => _model.Say("clip", $"animation #{index} set");
    }
}
