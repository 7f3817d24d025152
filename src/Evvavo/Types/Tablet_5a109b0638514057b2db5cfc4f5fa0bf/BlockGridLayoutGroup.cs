/*
 * Lays out active child RectTransforms left to right in rows of equal height and wraps to a new
 * row when the next child would cross the right padding. Row height divides the rect's inner
 * height into MaxRows rows with vertical spacing between them. CalculateLayoutInputHorizontal
 * collects the children, and SetCellsAlongAxis then places and sizes them, fits any BoxCollider to
 * each cell and stores NextElementPosition. Calculate runs both steps outside Unity's layout pass.
 * IsFilled and CanAddElement read NextElementPosition, so they reflect the most recent pass.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf
{
    [AddComponentMenu("Layout/Tablet/Block Grid Layout Group", 153)]
    public class BlockGridLayoutGroup : LayoutGroup
    {
        [SerializeField] private Vector2 _spacing = Vector2.zero;
        [SerializeField] private int _maxRows = 5;

        public Vector2 NextElementPosition { get; protected set; }

        /// <summary>
        /// The row that NextElementPosition lies on ends at -y + rowHeight. That bottom edge is
        /// compared with the usable height, with a small tolerance for float error.
        /// </summary>
        public bool IsFilled => (-NextElementPosition.y + GetRowHeight() > (rectTransform.rect.height - padding.bottom + 0.0001f));


        #region Properties

        /// <summary>
        /// The spacing to use between layout elements in the grid on both axes.
        /// </summary>
        public Vector2 Spacing
        {
            get => _spacing;

            set => SetProperty(ref _spacing, value);
        }

        public int MaxRows
        {
            get => _maxRows;

            set => SetProperty(ref _maxRows, value);
        }


        #endregion

        public BlockGridLayoutGroup()
        {
        }

        #region Unity lifecycle

        public void Calculate()
        {
            CalculateLayoutInputHorizontal();
            SetCellsAlongAxis();
        }

        public override void CalculateLayoutInputHorizontal()
        {
            rectChildren.Clear();
            // Clearing the tracker releases properties driven in the previous pass before
            // SetCellsAlongAxis registers them again.
            m_Tracker.Clear();
            for (int i = 0; i < rectTransform.childCount; i++)
            {
                var rect = rectTransform.GetChild(i) as RectTransform;
                if (rect == null || !rect.gameObject.activeInHierarchy)
                    continue;

                rectChildren.Add(rect);
            }

            // Reports zero min and preferred size and no flexible size, so parent layouts get no
            // size request from this group.
            SetLayoutInputForAxis(0f, 0f, -1, 0);
        }

        public override void CalculateLayoutInputVertical()
        {
            SetLayoutInputForAxis(0f, 0f, -1, 1);
        }

        public override void SetLayoutHorizontal()
        {
            SetCellsAlongAxis();
        }

        public override void SetLayoutVertical()
        {
            SetCellsAlongAxis();
        }

        #endregion


        private void SetCellsAlongAxis()
        {
            Vector2 currentPosition = new Vector2(padding.left, -padding.top);

            float rowHeight = GetRowHeight();
            bool isFirst = true;

            foreach (var rect in rectChildren)
            {
                DrivenTransformProperties properties = (DrivenTransformProperties.AnchoredPositionX | DrivenTransformProperties.AnchoredPositionY |
                                                        DrivenTransformProperties.AnchorMinX | DrivenTransformProperties.AnchorMinY |
                                                        DrivenTransformProperties.AnchorMaxX | DrivenTransformProperties.AnchorMaxY |
                                                        DrivenTransformProperties.SizeDeltaY |
                                                        DrivenTransformProperties.PivotX | DrivenTransformProperties.PivotY);
                float elementWidth = rect.sizeDelta.x;

                var blockGridElement = rect.GetComponent<BlockGridElement>();
                if (blockGridElement)
                {
                    // Width is driven only for BlockGridElement children; other children keep
                    // their own sizeDelta.x.
                    properties |= DrivenTransformProperties.SizeDeltaX;

                    elementWidth = blockGridElement.Size == BlockGridElement.SizeType.Normal ? GetElementWidth() : GetWideElementWidth();
                }

                var boxCollider = rect.GetComponent<BoxCollider>();
                if (boxCollider)
                {
                    // The pivot is top-left, so the cell extends right and down from the origin.
                    // The centre is half the size in that direction, and z = -5 places the depth
                    // of 10 in front.
                    boxCollider.center = 0.5f * new Vector3(elementWidth, -rowHeight, -10);
                    boxCollider.size = new Vector3(elementWidth, rowHeight, 10);
                }

                m_Tracker.Add(this, rect, properties);

                rect.anchorMin = Vector2.up;
                rect.anchorMax = Vector2.up;
                rect.pivot = new Vector2(0, 1);
                rect.sizeDelta = new Vector2(elementWidth, rowHeight);

                // isFirst keeps the first child on the first row even when it is wider than the
                // row.
                if (isFirst || (currentPosition.x + rect.sizeDelta.x) < rectTransform.rect.width - padding.right + Mathf.Epsilon)
                {
                    rect.anchoredPosition = currentPosition;
                    isFirst = false;
                }
                else
                {
                    currentPosition.x = padding.left;
                    currentPosition.y -= (rect.sizeDelta.y + Spacing.y);
                    rect.anchoredPosition = currentPosition;
                }

                // After the last child, currentPosition is where one more element would start; it
                // becomes NextElementPosition.
                currentPosition.x += rect.sizeDelta.x + Spacing.x;
            }

            NextElementPosition = currentPosition;
        }


        /// <summary>
        /// Получить высоту строки
        /// </summary>
        public float GetRowHeight()
        {
            // Example: height 500, no padding, Spacing.y 10 and 5 rows give (500 - 40) / 5 = 92.
            return (rectTransform.rect.height - padding.vertical - Spacing.y * (_maxRows - 1)) / _maxRows;
        }


        /// <summary>
        /// Проверка есть ли возможность добавить элемент
        /// </summary>
        public bool CanAddElement(float elementWidth)
        {
            // childCount also counts inactive children, so an empty grid with only inactive
            // children still runs Calculate.
            if (rectTransform.childCount == 0)
                return true;

            Calculate();

            if (NextElementPosition.x + elementWidth < rectTransform.rect.width - padding.right + Mathf.Epsilon)
                return true;

            float rowHeight = GetRowHeight();

            // The element does not fit on the current row, so it would start a new row one spacing
            // below. That new row ends at -y + rowHeight + Spacing.y + rowHeight.
            return (-NextElementPosition.y + 2 * rowHeight + Spacing.y) < (rectTransform.rect.height - padding.bottom + 0.0001f);
        }


        /// <summary>
        /// Проверка есть ли элементы в таблице
        /// </summary>
        public bool IsEmpty()
        {
            // Counts only the active children gathered in the last pass.
            return rectChildren.Count == 0;
        }


        /// <summary>
        /// Получить ширину обычного элемента
        /// </summary>
        public float GetElementWidth()
        {
            // The factor is just under half, so two normal elements plus spacing pass the strict <
            // width check. Example: width 410 and spacing 10 give about 199.96 each, and 409.92 <
            // 410.
            return (0.4999f - Mathf.Epsilon) * (rectTransform.rect.width - padding.horizontal - Spacing.x);
        }

        /// <summary>
        /// Получить ширину широкого элемента
        /// </summary>
        public float GetWideElementWidth()
        {
            // Spans the whole inner width, so a wide element takes a row to itself.
            return rectTransform.rect.width - padding.horizontal;
        }
    }
}
