/*
 * Holds the EduBot's animation inputs, two move speeds and a lying flag, which callers change only
 * through the two setter methods and read back through the read-only properties; no other logic
 * runs.
 */
using UnityEngine;

namespace Evvavo.Types.EduBot
{
    /// <summary>
    /// State of the EduBot animation: move speeds and lying.
    /// </summary>
    public class EduBotAnimationController : MonoBehaviour
    {
        public float VerticalSpeed { get; private set; }
        public float HorizontalSpeed { get; private set; }
        public bool IsLying { get; private set; }

        public void SetMoveParams(float verticalSpeed, float horizontalSpeed)
        {
            VerticalSpeed = verticalSpeed;
            HorizontalSpeed = horizontalSpeed;
        }

        public void SetLyingState(bool isLying)
        {
            IsLying = isLying;
        }
    }
}
