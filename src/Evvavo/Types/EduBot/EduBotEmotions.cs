using UnityEngine;

namespace Evvavo.Types.EduBot
{
    /// <summary>
    /// Emotions of the EduBot face: the chosen one is shown fully, the others not at all.
    /// </summary>
    public class EduBotEmotions : MonoBehaviour
    {
        public enum Emotion
        {
            Smile,
            Angry,
            Sad,
            Surprise,
            Fear
        }

        /// <summary>
        /// One slot per Emotion, indexed by its int value. Adding an emotion needs this size raised
        /// too.
        /// </summary>
        private readonly float[] _values = new float[5];

        public float GetEmotionValue(Emotion emotion)
        {
            return _values[(int)emotion];
        }

        public void SetEmotionAction(Emotion emotion)
        {
            for (var i = 0; i < _values.Length; i++)
            {
                // Values are only ever 0 or 1, so exactly one emotion is set at a time.
                _values[i] = i == (int)emotion ? 1f : 0f;
            }
        }
    }
}
