using UnityEngine;

namespace Evvavo.Types.EduBot
{
    /// <summary>
    /// Hands of the EduBot that hold objects.
    /// </summary>
    public class EduBotInteraction : MonoBehaviour
    {
        /// <summary>
        /// The prefab fills both from the LeftHand and RightHand children.
        /// </summary>
        public EduBotHand LeftHand;
        public EduBotHand RightHand;
    }
}
