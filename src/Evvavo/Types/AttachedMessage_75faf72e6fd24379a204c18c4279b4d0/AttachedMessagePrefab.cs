/*
 * Builds the AttachedMessage object in code. The root holds both settings components and a pivot
 * with the animated panel. Under the panel sit an interactive canvas (main text over a button
 * list) and an image canvas. Child references are set by field name, and a hidden pool holds the
 * button template that the list clones from. Last, the AttachedMessage component is added, and the
 * descriptor gets its wrapper type and its named component references.
 */
using Evvavo.Public;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0
{
    /// <summary>
    /// The AttachedMessage prefab: the pivot with the animated panel (main text, buttons, image), the buttons' pool with the button prefab.
    /// </summary>
    public static class AttachedMessagePrefab
    {
        public static GameObject Create() => Prefab.Build(() =>
        {
            // ButtonsSettings derives from TextSettings, so the root carries two designs of the
            // same shape: one for the text and one for the buttons.
            var root = new GameObject("AttachedMessage", typeof(VarwinObjectDescriptor), typeof(TextSettings), typeof(ButtonsSettings));
            var pivot = Prefab.Child(root, "Pivot", typeof(BoxCollider), typeof(PanelPivot));
            var panel = Prefab.Child(pivot, "Panel", typeof(PanelAnimator));
            var interactiveCanvas = Prefab.Child(panel, "InteractiveCanvas", typeof(RectTransform), typeof(CanvasScaler), typeof(GraphicRaycaster), typeof(VerticalLayoutGroup), typeof(ContentSizeFitter));
            var mainText = Prefab.Child(interactiveCanvas, "MainText", typeof(RectTransform), typeof(Image), typeof(PanelRounding), typeof(MainTextPanel));
            var text = Prefab.Child(mainText, "Text", typeof(RectTransform), typeof(TextMeshProUGUI), typeof(ContentSizeFitter));
            var buttons = Prefab.Child(interactiveCanvas, "Buttons", typeof(RectTransform), typeof(VerticalLayoutGroup), typeof(ButtonsLists));
            var imageCanvas = Prefab.Child(panel, "ImageCanvas", typeof(RectTransform), typeof(Image), typeof(PanelRounding), typeof(AspectRatioFitter), typeof(ImagePanel));
            var picture = Prefab.Child(imageCanvas, "Picture", typeof(RectTransform), typeof(Image));
            var pool = Prefab.Child(root, "Pool");
            var button = Prefab.Child(pool, "Button", typeof(RectTransform), typeof(Image), typeof(Button), typeof(BoxCollider));
            Prefab.Child(button, "Text", typeof(RectTransform), typeof(TextMeshProUGUI), typeof(ContentSizeFitter));
            button.AddComponent<DynamicButton>();
            // The inactive pool keeps the button template out of view; the image canvas starts
            // hidden until ShowImage activates it.
            pool.SetActive(false);
            imageCanvas.SetActive(false);

            var interactiveRect = (RectTransform)interactiveCanvas.transform;
            var imageRect = (RectTransform)imageCanvas.transform;
            // At scale 0.001, a 600×300 canvas is 0.6×0.3 world units and the image canvas is
            // 0.6×0.4.
            interactiveRect.sizeDelta = new Vector2(600f, 300f);
            imageRect.sizeDelta = new Vector2(600f, 400f);
            interactiveRect.localScale = imageRect.localScale = Vector3.one * 0.001f;
            // The image canvas pivots on its bottom edge, placed 0.05 above the interactive
            // canvas's top-edge pivot. The image therefore sits above the text with a 0.05 gap,
            // and the interactive canvas extends downward as its fitter sizes it.
            imageRect.localPosition = new Vector3(0f, 0.05f, 0f);
            interactiveRect.pivot = new Vector2(0.5f, 1f);
            imageRect.pivot = new Vector2(0.5f, 0f);

            var panelPivot = pivot.GetComponent<PanelPivot>();
            // Each string selects the field of the target component that receives the value.
            Prefab.Set(panelPivot, "_interactiveCanvasRect", interactiveRect);
            Prefab.Set(panelPivot, "_imageCanvasRect", imageRect);
            Prefab.Set(panelPivot, "_boxCollider", pivot.GetComponent<BoxCollider>());
            Prefab.Set(panelPivot, "_horizontalAlignment", HorizontalAlignment.Center);
            Prefab.Set(panelPivot, "_verticalAlignment", VerticalAlignment.Center);
            var mainTextPanel = mainText.GetComponent<MainTextPanel>();
            Prefab.Set(mainTextPanel, "Background", mainText.GetComponent<Image>());
            Prefab.Set(mainTextPanel, "_text", text.GetComponent<TextMeshProUGUI>());
            Prefab.Set(mainTextPanel, "_sizeFitter", text.GetComponent<ContentSizeFitter>());
            var imagePanel = imageCanvas.GetComponent<ImagePanel>();
            Prefab.Set(imagePanel, "Background", imageCanvas.GetComponent<Image>());
            Prefab.Set(imagePanel, "_image", picture.GetComponent<Image>());
            Prefab.Set(imagePanel, "_ratioFitter", imageCanvas.GetComponent<AspectRatioFitter>());
            var buttonsLists = buttons.GetComponent<ButtonsLists>();
            Prefab.Set(buttonsLists, "_buttonsPool", pool.transform);
            Prefab.Set(buttonsLists, "_buttonPrefab", button.GetComponent<DynamicButton>());
            // Passing true includes the inactive image canvas; the two PanelRounding components
            // found belong to the main text and the image canvas, in hierarchy order.
            var roundings = root.GetComponentsInChildren<PanelRounding>(true);
            foreach (var rounding in roundings)
            {
                // Each rounding gets its own 64×64 sprite, pivoted at its centre.
                Prefab.Set(rounding, "_roundingSprite", Sprite.Create(new Texture2D(64, 64), new Rect(0f, 0f, 64f, 64f), new Vector2(0.5f, 0.5f)));
            }

            root.AddComponent<AttachedMessage>();
            var descriptor = root.GetComponent<VarwinObjectDescriptor>();
            descriptor.WrapperType = typeof(AttachedMessageWrapper);
            descriptor.Components.Add(new ComponentReference("ButtonsSettings_0", root.GetComponent<ButtonsSettings>()));
            descriptor.Components.Add(new ComponentReference("TextSettings_0", root.GetComponent<TextSettings>()));
            descriptor.Components.Add(new ComponentReference("PanelAnimator_0", panel.GetComponent<PanelAnimator>()));
            descriptor.Components.Add(new ComponentReference("PanelPivot_0", panelPivot));
            // Indexes 0 and 1 depend on exactly two PanelRounding components, the ones added
            // above.
            descriptor.Components.Add(new ComponentReference("PanelRounding_0", roundings[0]));
            descriptor.Components.Add(new ComponentReference("PanelRounding_1", roundings[1]));
            descriptor.Components.Add(new ComponentReference("ImagePanel_0", imagePanel));
            descriptor.Components.Add(new ComponentReference("MainText_0", mainTextPanel));
            descriptor.Components.Add(new ComponentReference("TextMeshProUGUI_0", text.GetComponent<TextMeshProUGUI>()));
            descriptor.Components.Add(new ComponentReference("ButtonsLists_0", buttonsLists));
            return root;
        });
    }
}
