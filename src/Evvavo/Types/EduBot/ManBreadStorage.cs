/*
 * Holds beard variants beside objects; Size counts only Variant entries.
 */
using UnityEngine;

namespace Evvavo.Types.EduBot
{
    public class ManBreadStorage : MonoBehaviour
    {
        public EduBotManBodyEditor.BeardVariants[] Variant;
        public GameObject[] BreadObject;

        public int Size => Variant.Length;
    }
}
