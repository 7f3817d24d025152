/*
 * Builds the tablet in code: a scaled screen with three grid pages, hidden button and text block
 * templates, and content, timer and test components registered on the descriptor with the wrapper
 * type.
 */
using Evvavo.Public;
using Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf
{
    /// <summary>
    /// The Tablet prefab: three pages on its screen and the prefabs of the button and text blocks.
    /// </summary>
    public static class TabletPrefab
    {
        public static GameObject Create() => Prefab.Build(() =>
        {
            var root = new GameObject("Tablet", typeof(VarwinObjectDescriptor), typeof(Tablet), typeof(ContentBehaviour), typeof(TimerBehaviour));
            var descriptor = root.GetComponent<VarwinObjectDescriptor>();
            var screen = Prefab.Child(root, "Screen", typeof(RectTransform));
            // At scale 0.001, each 400×500 page is 0.4×0.5 world units.
            screen.transform.localScale = Vector3.one * 0.001f;
            var pages = new Page[3];
            for (var i = 0; i < pages.Length; i++)
            {
                var page = Prefab.Child(screen, $"Page{i}", typeof(RectTransform), typeof(CanvasGroup), typeof(BlockGridLayoutGroup), typeof(Page));
                ((RectTransform)page.transform).sizeDelta = new Vector2(400f, 500f);
                // 10 units between blocks, which is 0.01 in world space at this scale.
                page.GetComponent<BlockGridLayoutGroup>().Spacing = new Vector2(10f, 10f);
                pages[i] = page.GetComponent<Page>();
                // Registered as Page_0, Page_1 and Page_2.
                descriptor.Components.Add(new ComponentReference($"Page_{i}", pages[i]));
            }

            var templates = Prefab.Child(root, "Templates");
            var buttonBlock = Prefab.Child(templates, "ButtonBlock", typeof(RectTransform), typeof(BlockGridElement), typeof(Image), typeof(Button), typeof(BoxCollider), typeof(ButtonSoundClick));
            Prefab.Child(buttonBlock, "Text", typeof(RectTransform), typeof(TextMeshProUGUI));
            // 4410 samples at 44100 Hz in one channel make a 0.1 s clip.
            buttonBlock.GetComponent<AudioSource>().clip = AudioClip.Create("Click", 4410, 1, 44100, false);
            var textBlock = Prefab.Child(templates, "TextBlock", typeof(RectTransform), typeof(BlockGridElement));
            Prefab.Child(textBlock, "Text", typeof(RectTransform), typeof(TextMeshProUGUI));

            var content = root.GetComponent<ContentBehaviour>();
            content.Pages = pages;
            // The block components are added to the templates themselves; ContentBehaviour clones
            // them into the pages.
            content.ButtonBlockPrefab = buttonBlock.AddComponent<ButtonBlock>();
            content.TextBlockPrefab = textBlock.AddComponent<TextBlock>();
            // Hiding the parent hides the templates while the blocks themselves stay active, so
            // clones placed under a page show.
            templates.SetActive(false);
            // TestBlockly is given the content component to act on.
            var testBlockly = root.AddComponent<TestBlockly>();
            testBlockly.Content = content;

            descriptor.WrapperType = typeof(TabletWrapper);
            descriptor.Components.Add(new ComponentReference("ContentBehaviour_0", content));
            descriptor.Components.Add(new ComponentReference("TimerBehaviour_0", root.GetComponent<TimerBehaviour>()));
            descriptor.Components.Add(new ComponentReference("TestBlockly_0", testBlockly));
            descriptor.Components.Add(new ComponentReference("ButtonBlock_0", content.ButtonBlockPrefab));
            descriptor.Components.Add(new ComponentReference("TextBlock_0", content.TextBlockPrefab));
            return root;
        });
    }
}
