/*
 * Editor test harness that fills a ContentBehaviour with button, text and empty blocks through
 * context-menu commands, and attaches or detaches the parent Tablet. The id field numbers new
 * blocks and is shared by every add method, but only the button adds advance it. While the
 * component is enabled, a click reported by Content with ENTER or EXIT clears the content and adds
 * one fresh button.
 */
using UnityEngine;

namespace Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts
{
    public class TestBlockly : MonoBehaviour
    {
        public int id;
        public ContentBehaviour Content;

        /// <summary>
        /// Pairing this with the removal in OnDisable keeps the handler from being subscribed twice
        /// and stops a disabled component from reacting to clicks.
        /// </summary>
        protected void OnEnable()
        {
            Content.OnClick += OnClick;
        }

        protected void OnDisable()
        {
            Content.OnClick -= OnClick;
        }

        /// <summary>
        /// This string parameter shadows the id field.
        /// </summary>
        private void OnClick(string id)
        {
            if (id == "ENTER" || id == "EXIT")
            {
                Content.Clear();
                AddButton();
            }
        }

        [ContextMenu("Tablet Attach")]
        public void Attach()
        {
            var tablet = GetComponentInParent<Tablet>();
            tablet.AttachToPlayer();
        }

        [ContextMenu("Tablet Detach")]
        public void Detach()
        {
            var tablet = GetComponentInParent<Tablet>();
            tablet.DetachFromPlayer();
        }

        [ContextMenu("Content Setup1")]
        public void Setup()
        {
            AddEmpty();
            AddButton();
            AddWideText();
            AddButton();
            AddWideButton();
            AddEmpty();
            AddText();
        }

        [ContextMenu("Content Setup2")]
        public void Setup2()
        {
            Setup();
            AddWideButton();
            AddEmpty();
            AddText();

            // Setup adds 7 blocks, 3 of them buttons, so Setup2 adds 17 blocks and advances id by
            // 7.
            Setup();
        }

        [ContextMenu("Content Setup3")]
        public void Setup3()
        {
            for (int i = 0; i < 24; i++)
            {
                AddButton();
            }
        }

        [ContextMenu("Content Add normal button")]
        public void AddButton()
        {
            // id is incremented afterwards so each button gets a distinct key; for example, id 3
            // yields "test3" and leaves id at 4.
            Content.AddButtonBlock($"test{id}", $"Button {id}\n{Time.time}", ContentBehaviour.SizeType.Normal);
            id++;
        }

        [ContextMenu("Content Add wide button")]
        public void AddWideButton()
        {
            Content.AddButtonBlock($"test{id}", $"Button {id}\n{Time.time}", ContentBehaviour.SizeType.Wide);
            id++;
        }

        [ContextMenu("Content Add normal text")]
        public void AddText()
        {
            // Text blocks take no key and leave id unchanged, so the number shown is the one the
            // next button will use.
            Content.AddTextBlock($"Text {id}\n{Time.time}", ContentBehaviour.SizeType.Normal);
        }

        [ContextMenu("Content Add wide text")]
        public void AddWideText()
        {
            Content.AddTextBlock($"Text\n{Time.time}", ContentBehaviour.SizeType.Wide);
        }


        [ContextMenu("Content Add empty")]
        public void AddEmpty()
        {
            Content.AddEmptyBlock(ContentBehaviour.SizeType.Normal);
        }

        [ContextMenu("Content Add wide empty")]
        public void AddWideEmpty()
        {
            Content.AddEmptyBlock(ContentBehaviour.SizeType.Wide);
        }
    }
}
