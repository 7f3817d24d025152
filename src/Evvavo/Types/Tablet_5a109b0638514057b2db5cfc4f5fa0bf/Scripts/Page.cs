/*
 * Represents one page of the block grid: it reports whether its BlockGridLayoutGroup is filled,
 * and it can empty itself and then have the grid recalculate.
 */
using UnityEngine;

namespace Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts
{
    public class Page : MonoBehaviour
    {
        public BlockGridLayoutGroup Grid;
        public CanvasGroup CanvasGroup;

        private void Reset()
        {
            Grid = GetComponentInChildren<BlockGridLayoutGroup>();
            CanvasGroup = GetComponentInChildren<CanvasGroup>();
        }

        public bool IsFilled()
        {
            return Grid.IsFilled;
        }

        public void Clear()
        {
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                var child = transform.GetChild(i);
                // Destroy only takes effect at the end of the frame, so detaching first is what
                // keeps Calculate from still counting the children.
                child.SetParent(null);
                Destroy(child.gameObject);
            }

            Grid.Calculate();
        }
    }
}
