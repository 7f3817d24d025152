/*
 * Marks a grid child as normal or wide; BlockGridLayoutGroup reads Size to pick the child's width.
 */
using UnityEngine;

namespace Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf
{
    [AddComponentMenu("Layout/Tablet/Block Grid Element", 154)]
    public class BlockGridElement : MonoBehaviour
    {
        public enum SizeType
        {
            Normal,
            Wide,
        }

        public SizeType Size;
    }
}
