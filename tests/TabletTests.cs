/*
 * Tests the tablet's paged block layout, its timer and its test scene logic on a tablet made fresh
 * for each test. The constructor also creates a runner with a camera to act as the player and runs
 * one frame, so the tablet is set up before a test acts. Blocks added through the content
 * behaviour fill page 0 in a grid until it can take no more, then go on to the next page. Blocks
 * and Positions read a page's children in sibling order, which is the order the blocks were added.
 */
using System.Collections.Generic;
using System.Linq;
using Evvavo;
using Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf;
using Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts;
using UnityEngine;
using Xunit;
using static Evvavo.Types.Tablet_5a109b0638514057b2db5cfc4f5fa0bf.Scripts.ContentBehaviour.SizeType;

namespace Tests
{
    public class TabletTests : World
    {
        private readonly MonoBehaviour _player;
        private readonly TabletWrapper _tablet;

        public TabletTests()
        {
            _player = Runner();
            _tablet = (TabletWrapper)TabletPrefab.Create().GetWrapper();
            Simulation.Frame();
        }

        private RectTransform[] Blocks(int page)
        {
            var transform = _tablet.ContentBehaviour_0.Pages[page].transform;
            return Enumerable.Range(0, transform.childCount).Select(x => (RectTransform)transform.GetChild(x)).ToArray();
        }

        private Vector2[] Positions(int page) => Blocks(page).Select(x => x.anchoredPosition).ToArray();

        [Fact]
        public void BlocksAreLaidOutOnThePageAndAClickTellsItsIdAndSounds()
        {
            var clicks = new List<string>();
            _tablet.ContentBehaviour_0_OnClick += clicks.Add;
            _tablet.ContentBehaviour_0_AddButtonBlock("one", "One", Normal);
            _tablet.ContentBehaviour_0.AddTextBlock("Two", Normal);
            _tablet.ContentBehaviour_0.AddEmptyBlock(Normal);
            _tablet.ContentBehaviour_0_AddButtonBlock("four", "Four", Wide);

            var grid = _tablet.Page_0.Grid;
            // A column step is an element width plus 10 of spacing, and a row step is a row height
            // plus 10.
            var column = grid.GetElementWidth() + 10f;
            var row = grid.GetRowHeight() + 10f;
            // Two normal blocks fill a row, so the empty block starts row two, and the Wide block
            // does not fit beside it and starts row three, at the wide width.
            Assert.Equal(new[] { (0f, 0f), (column, 0f), (0f, -row), (0f, -2 * row) }, Positions(0).Select(x => (x.x, x.y)));
            Assert.Equal(grid.GetWideElementWidth(), Blocks(0)[3].sizeDelta.x);
            // The empty block has no text, so only three texts show.
            Assert.Equal(new[] { "One", "Two", "Four" }, _tablet.Page_0.GetComponentsInChildren<TextBlock>().Select(x => x.Text.text));

            var four = Blocks(0)[3].GetComponent<ButtonBlock>();
            // A click raises OnClick with the block's id rather than its label and plays the
            // block's sound.
            four.Button.onClick.Invoke();
            Assert.Equal(new[] { "four" }, clicks);
            Assert.True(four.GetComponent<AudioSource>().isPlaying);
        }

        [Fact]
        public void AFullPageSendsBlocksToTheNextAndClearEmptiesThePages()
        {
            // Ten normal blocks fill page 0: another normal block fits there neither with the
            // spacing of 10 nor with zero spacing, while page 1 still has room for a wide one, and
            // that is where the next block goes.
            for (var i = 0; i < 10; i++)
            {
                _tablet.ContentBehaviour_0_AddButtonBlock($"b{i}", "B", Normal);
            }

            Assert.Equal(10, Blocks(0).Length);
            Assert.False(_tablet.Page_0.Grid.CanAddElement(_tablet.Page_0.Grid.GetElementWidth()));
            Assert.True(_tablet.Page_1.Grid.CanAddElement(_tablet.Page_1.Grid.GetWideElementWidth()));
            _tablet.Page_0.Grid.Spacing = Vector2.zero;
            Assert.False(_tablet.Page_0.Grid.CanAddElement(_tablet.Page_0.Grid.GetElementWidth()));
            _tablet.ContentBehaviour_0_AddButtonBlock("next", "Next", Wide);
            Assert.Single(Blocks(1));

            // Clear empties every page; a frame runs before the checks because destroyed objects
            // are removed at the end of a frame.
            _tablet.ContentBehaviour_0.Clear();
            Simulation.Frame();
            Assert.Empty(Blocks(0));
            Assert.Empty(Blocks(1));
            Assert.Empty(Object.FindObjectsOfType<ButtonBlock>());
        }

        [Fact]
        public void AGridIsFilledOnlyOnceItsRowsRunPastThePage()
        {
            var page = _tablet.Page_0;
            // Adding children one at a time and recalculating shows the page counts as filled only
            // at the eleventh block, once its rows run past the page; with no spacing, the same
            // eleven still fill it.
            for (var i = 0; i < 11; i++)
            {
                Prefab.Child(page.gameObject, "Block", typeof(RectTransform), typeof(BlockGridElement));
                page.Grid.Calculate();
                Assert.Equal(i == 10, page.IsFilled());
            }

            page.Grid.Spacing = Vector2.zero;
            page.Grid.Calculate();
            Assert.True(page.IsFilled());
        }

        [Fact]
        public void ABlockOfAWrongSizeIsRefused()
        {
            // A size of 1 and a label of 1 are each refused with one error, and no block is added.
            _tablet.ContentBehaviour_0_AddButtonBlock("one", "One", 1);
            _tablet.ContentBehaviour_0_AddButtonBlock("one", 1, Normal);

            Assert.Empty(Blocks(0));
            Assert.Equal(2, Errors.Count);
        }

        [Fact]
        public void TheTimerFinishesOnceAfterItsTimeAndNotOnceDisabled()
        {
            var finished = 0;
            _tablet.TimerBehaviour_0_TimerFinished += () => finished++;
            // The timer fires once between 3659.9 and 3660.1 seconds and not again; with (0, 1) it
            // would end at 60 seconds, but disabling it at 30 keeps the count at 1.
            _tablet.TimerBehaviour_0_EnableTimer(1, 1);
            Simulation.Run(3659.9f);
            Assert.Equal(0, finished);
            Simulation.Run(0.2f);
            Assert.Equal(1, finished);
            Simulation.Run(60f);
            Assert.Equal(1, finished);

            _tablet.TimerBehaviour_0_EnableTimer(0, 1);
            Simulation.Run(30f);
            _tablet.TimerBehaviour_0_DisableTimer();
            Simulation.Run(40f);
            Assert.Equal(1, finished);

            // A time that does not convert logs a single error.
            _tablet.TimerBehaviour_0_EnableTimer("one", 1);
            Assert.Single(Errors);
        }

        [Fact]
        public void TestBlocklyFillsTheFirstPageThatCanTakeEachBlock()
        {
            // Each block goes to the first page that can take it: Setup2 leaves 7, 8 and 2 blocks
            // on pages 0 to 2, and Setup3 after a Clear leaves 10, 10 and 4.
            _tablet.TestBlockly_0.Setup2();
            Assert.Equal(new[] { 7, 8, 2 }, new[] { 0, 1, 2 }.Select(x => Blocks(x).Length));

            _tablet.ContentBehaviour_0.Clear();
            _tablet.TestBlockly_0.Setup3();
            Assert.Equal(new[] { 10, 10, 4 }, new[] { 0, 1, 2 }.Select(x => Blocks(x).Length));
        }

        [Fact]
        public void TestBlocklyResetsTheContentOnEnterOrExitAndAttachesTheTablet()
        {
            // Clicking a block whose id is not ENTER changes nothing; clicking ENTER replaces the
            // content with a single block of id test0.
            _tablet.ContentBehaviour_0_AddButtonBlock("other", "Other", Normal);
            _tablet.ContentBehaviour_0_AddButtonBlock("ENTER", "Enter", Normal);
            Blocks(0)[0].GetComponent<ButtonBlock>().Button.onClick.Invoke();
            Assert.Equal(2, Blocks(0).Length);
            Blocks(0)[1].GetComponent<ButtonBlock>().Button.onClick.Invoke();
            Assert.Equal(new[] { "test0" }, Blocks(0).Select(x => x.GetComponent<ButtonBlock>().ID));

            // Attach places the tablet at the player's position offset by (0, -0.2, 0.5), here
            // giving (1, 1.8, 3.5), and Detach returns it to the origin.
            _player.transform.position = new Vector3(1f, 2f, 3f);
            _tablet.TestBlockly_0.Attach();
            Assert.Equal(new Vector3(1f, 1.8f, 3.5f), _tablet.Tablet_0.transform.position);
            _tablet.TestBlockly_0.Detach();
            Assert.Equal(Vector3.zero, _tablet.Tablet_0.transform.position);
        }
    }
}
