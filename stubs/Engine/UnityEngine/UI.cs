// Stand-in for UGUI (UnityEngine.UI, UnityEngine.Events) and TextMeshPro (TMPro): the components hold
// their values and a button's onClick calls its listeners; LayoutRebuilder runs the layout groups of a
// rect. Nothing is drawn. Not Unity: a small working replacement.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => _listeners.Add(call);

        public void RemoveListener(UnityAction call) => _listeners.Remove(call);

        public void Invoke() => _listeners.ToList().ForEach(x => x());
    }
}

namespace UnityEngine
{
    [System.Flags]
    public enum DrivenTransformProperties
    {
        None = 0,
        AnchoredPositionX = 1 << 1,
        AnchoredPositionY = 1 << 2,
        AnchorMinX = 1 << 8,
        AnchorMinY = 1 << 9,
        AnchorMaxX = 1 << 10,
        AnchorMaxY = 1 << 11,
        SizeDeltaX = 1 << 12,
        SizeDeltaY = 1 << 13,
        PivotX = 1 << 14,
        PivotY = 1 << 15
    }

    /// <summary>Marks properties as driven in Unity's inspector; there is no inspector here.</summary>
    public struct DrivenRectTransformTracker
    {
        public void Add(Object driver, RectTransform rectTransform, DrivenTransformProperties drivenProperties)
        {
        }

        public void Clear()
        {
        }
    }

    public class RectOffset
    {
        public RectOffset()
        {
        }

        public RectOffset(int left, int right, int top, int bottom) => (this.left, this.right, this.top, this.bottom) = (left, right, top, bottom);

        public int left { get; set; }
        public int right { get; set; }
        public int top { get; set; }
        public int bottom { get; set; }
        public int horizontal => left + right;
        public int vertical => top + bottom;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        [field: SerializeField] public Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
        [field: SerializeField] public Sprite sprite { get; set; }
    }

    /// <summary>
    /// Nothing here detects clicks, so onClick fires only when code calls Invoke, while Unity's
    /// Button invokes it on a pointer click while active and interactable.
    /// </summary>
    public class Button : MonoBehaviour
    {
        /// <summary>Called when the user clicks the button.</summary>
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public abstract class LayoutGroup : MonoBehaviour
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        protected DrivenRectTransformTracker m_Tracker;

        public RectOffset padding
        {
            get => m_Padding;
            set => SetProperty(ref m_Padding, value);
        }

        protected RectTransform rectTransform => (RectTransform)transform;

        protected List<RectTransform> rectChildren { get; } = new List<RectTransform>();

        public virtual void CalculateLayoutInputHorizontal()
        {
            rectChildren.Clear();
            rectChildren.AddRange(rectTransform.Children.OfType<RectTransform>().Where(x => x.gameObject.activeInHierarchy));
        }

        public abstract void CalculateLayoutInputVertical();
        public abstract void SetLayoutHorizontal();
        public abstract void SetLayoutVertical();

        /// <summary>The totals feed the layout of the parents, which the stand-in doesn't size.</summary>
        protected void SetLayoutInputForAxis(float totalMin, float totalPreferred, float totalFlexible, int axis)
        {
        }

        /// <summary>
        /// Always assigns, while Unity's version skips an equal value and otherwise marks the
        /// layout dirty.
        /// </summary>
        protected void SetProperty<T>(ref T currentValue, T newValue) => currentValue = newValue;
    }

    public static class LayoutRebuilder
    {
        /// <summary>
        /// Runs only the layout groups on the root itself, not on its descendants, and skips the
        /// fitters that Unity's rebuild also handles.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            foreach (var group in layoutRoot.GetComponents<LayoutGroup>())
            {
                group.CalculateLayoutInputHorizontal();
                group.SetLayoutHorizontal();
                group.CalculateLayoutInputVertical();
                group.SetLayoutVertical();
            }
        }
    }

    public class ContentSizeFitter : MonoBehaviour
    {
    }

    public class AspectRatioFitter : MonoBehaviour
    {
        [field: SerializeField] public float aspectRatio { get; set; } = 1f;
    }

    /// <summary>
    /// Not a LayoutGroup here, so LayoutRebuilder ignores it and it arranges no children, unlike
    /// Unity's.
    /// </summary>
    public class HorizontalLayoutGroup : MonoBehaviour
    {
    }

    public class VerticalLayoutGroup : MonoBehaviour
    {
    }

    public class CanvasScaler : MonoBehaviour
    {
    }

    public class GraphicRaycaster : MonoBehaviour
    {
    }

    public class Mask : MonoBehaviour
    {
    }
}

namespace TMPro
{
    [System.Flags]
    public enum FontStyles
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikethrough = 64
    }

    public enum HorizontalAlignmentOptions
    {
        Left = 1,
        Center = 2,
        Right = 4
    }

    public enum VerticalAlignmentOptions
    {
        Top = 256,
        Middle = 512,
        Bottom = 1024
    }

    public class TMP_Text : UnityEngine.UI.Graphic
    {
        [field: UnityEngine.SerializeField] public string text { get; set; }
        [field: UnityEngine.SerializeField] public FontStyles fontStyle { get; set; }
        [field: UnityEngine.SerializeField] public float fontSize { get; set; } = 36f;
        [field: UnityEngine.SerializeField] public HorizontalAlignmentOptions horizontalAlignment { get; set; } = HorizontalAlignmentOptions.Left;
        [field: UnityEngine.SerializeField] public VerticalAlignmentOptions verticalAlignment { get; set; } = VerticalAlignmentOptions.Top;
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
