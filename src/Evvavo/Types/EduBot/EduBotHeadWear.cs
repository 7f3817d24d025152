using UnityEngine;

namespace Evvavo.Types.EduBot
{
    /// <summary>
    /// Head wear of the EduBot: shown or hidden, with its colours.
    /// </summary>
    public class EduBotHeadWear : MonoBehaviour
    {
        [SerializeField] private GameObject _headWear;

        public Color MainColor;
        public Color AccentColor;

        /// <summary>
        /// This reads and sets activeSelf of the head wear object only, not whether it is visible
        /// in the hierarchy.
        /// </summary>
        public bool HeadWearIsActive
        {
            get => _headWear.activeSelf;
            set => _headWear.SetActive(value);
        }
    }
}
