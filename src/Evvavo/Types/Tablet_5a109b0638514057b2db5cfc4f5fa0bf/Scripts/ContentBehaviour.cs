/*
 * Adds button, text and empty blocks to the tablet's pages. Each add finds the first page whose
 * grid has room for the block's width, parents the block there, sets its size and recalculates
 * that grid. Clicks on button blocks are forwarded with the block's id through OnClick.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts
{
    /// <summary>
    /// Content of the tablet: blocks placed on the first page whose grid can take them.
    /// </summary>
    public class ContentBehaviour : MonoBehaviour
    {
        public enum SizeType
        {
            Normal,
            Wide
        }

        public Page[] Pages;
        public ButtonBlock ButtonBlockPrefab;
        public TextBlock TextBlockPrefab;

        /// <summary>
        /// A button block is clicked, with its ID.
        /// </summary>
        public event Action<string> OnClick;

        public void AddButtonBlock(string id, string text, SizeType size)
        {
            var page = FindPage(size);
            var block = Instantiate(ButtonBlockPrefab, page.transform);
            block.ID = id;
            block.Text.text = text;
            block.Clicked += OnBlockClicked;
            Place(page, block.gameObject, size);
            // Runs after Place, once the grid has been recalculated with the block's size.
            block.SetupCollider();
        }

        public void AddTextBlock(string text, SizeType size)
        {
            var page = FindPage(size);
            var block = Instantiate(TextBlockPrefab, page.transform);
            block.Text.text = text;
            Place(page, block.gameObject, size);
        }

        public void AddEmptyBlock(SizeType size)
        {
            var page = FindPage(size);
            var block = new GameObject("Empty", typeof(RectTransform), typeof(BlockGridElement));
            // Passing false keeps the new block's local values instead of its world pose.
            block.transform.SetParent(page.transform, false);
            Place(page, block, size);
        }

        public void Clear()
        {
            foreach (var page in Pages)
            {
                page.Clear();
            }
        }

        private Page FindPage(SizeType size)
        {
            // Wide blocks are checked against the grid's wide width. First throws
            // InvalidOperationException when no page has room.
            return Pages.First(x => x.Grid.CanAddElement(size == SizeType.Wide ? x.Grid.GetWideElementWidth() : x.Grid.GetElementWidth()));
        }

        private static void Place(Page page, GameObject block, SizeType size)
        {
            // Casts by numeric value, with Normal as 0 and Wide as 1, so BlockGridElement.SizeType
            // must use the same values.
            block.GetComponent<BlockGridElement>().Size = (BlockGridElement.SizeType)size;
            page.Grid.Calculate();
        }

        private void OnBlockClicked(string id)
        {
            OnClick?.Invoke(id);
        }
    }
}
