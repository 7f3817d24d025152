using UnityEngine;

namespace Evvavo.Types.EduBot
{
    /// <summary>
    /// State of the EduBot movement.
    /// </summary>
    public class EduBotMover : MonoBehaviour
    {
        /// <summary>
        /// This is plain state with public setters; nothing here keeps the values in range.
        /// </summary>
        public float FallTime { get; set; }
        public float CurrentForwardSpeed { get; set; }
        public float CurrentRotateSpeed { get; set; }
    }
}
