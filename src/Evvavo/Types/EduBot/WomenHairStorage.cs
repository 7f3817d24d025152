/*
 * Holds women hair variants beside objects; Size counts only Variant.
 */
using UnityEngine;

namespace Evvavo.Types.EduBot
{
    public class WomenHairStorage : MonoBehaviour
    {
        public EduBotWomenBodyEditor.HairVariants[] Variant;
        public GameObject[] HairObject;

        public int Size => Variant.Length;
    }
}
