// Stand-in for the Evvavo (formerly Varwin) SDK's constructor behaviours that the logics reach through
// Wrapper.GetBehaviour: motion, rotation and interaction. Not the SDK: a small working replacement
// written from the logics' calls.
using System;
using System.Collections;
using Evvavo.Public;
using UnityEngine;

namespace Evvavo.Core.Behaviours.ConstructorLib
{
    public class MotionBehaviour : MonoBehaviour
    {
        private int _movement;

        /// <summary>Moves the object to the target's position at the speed, in metres a second; a new movement ends the one before.</summary>
        public IEnumerator MoveToObjectAtSpeed(Wrapper target, float speed)
        {
            var movement = ++_movement;
            var destination = target.GetGameObject().transform;
            Debug.Log($"{ObjectId.Describe(gameObject)}: moves to {ObjectId.Describe(destination.gameObject)} at {speed} m/s");
            while (transform.position != destination.position)
            {
                if (movement != _movement)
                {
                    yield break;
                }

                transform.position = Vector3.MoveTowards(transform.position, destination.position, speed * Time.deltaTime);
                yield return null;
            }

            Debug.Log($"{ObjectId.Describe(gameObject)}: reached {ObjectId.Describe(destination.gameObject)}");
        }
    }

    public class RotateBehaviour : MonoBehaviour
    {
        public void SetRotation(Vector3 eulerAngles)
        {
            transform.rotation = Quaternion.Euler(eulerAngles);
            Debug.Log($"{ObjectId.Describe(gameObject)}: rotation set to {eulerAngles}");
        }
    }

    public class InteractionBehaviour : MonoBehaviour
    {
        public enum Hand
        {
            Left,
            Right
        }

        public event Action<Hand> OnObjectUsed;

        /// <summary>The user uses the object with a hand.</summary>
        public void Use(Hand hand)
        {
            Debug.Log($"{ObjectId.Describe(gameObject)}: used with the {hand} hand");
            OnObjectUsed?.Invoke(hand);
        }
    }
}
