/*
 * Holds hair variants beside objects; Size counts only Variant entries.
 */
using UnityEngine;

namespace Evvavo.Types.EduBot
{
    public class ManHairStorage : MonoBehaviour
    {
        public EduBotManBodyEditor.HairVariants[] Variant;

        public GameObject[] HairObject;

        public int Size => Variant.Length;
    }
}
