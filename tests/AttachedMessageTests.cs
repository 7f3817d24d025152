/*
 * Tests an attached message wrapper that each test gets fresh from the constructor. A runner
 * MonoBehaviour starts the wrapper's coroutines, and Simulation advances frames and time between
 * assertions. Together the tests cover text and panel states, timed open and close animations with
 * their events, errors logged for bad arguments, button list editing and pointer colours,
 * placement against the camera, transparency and design reaching the text and each button, the
 * image, rounding, and the collider in each game mode.
 */
using System.Collections.Generic;
using System.Linq;
using Evvavo;
using Evvavo.Public;
using Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class AttachedMessageTests : World
    {
        private readonly MonoBehaviour _logic;
        private readonly AttachedMessageWrapper _message;

        public AttachedMessageTests()
        {
            // The wrapper's animation methods return IEnumerators, so they need a MonoBehaviour
            // such as this runner to run them.
            _logic = Runner();
            _message = (AttachedMessageWrapper)AttachedMessagePrefab.Create().GetWrapper();
            // One frame runs after creation, so each test starts from the message as it stands
            // after its first frame.
            Simulation.Frame();
        }

        /// <summary>
        /// This property is evaluated on every access, so each assertion sees the buttons as they
        /// are after the preceding call.
        /// </summary>
        private DynamicButton[] Buttons => Active<DynamicButton>(_message.ButtonsLists_0);

        [Fact]
        public void TextIsSetAndThePanelOpensAndCloses()
        {
            _message.BlocklyText = "Hello";
            Assert.Equal("Hello", _message.TextMeshProUGUI_0.text);

            _message.ClosePanel();
            Assert.True(_message.IsPanelClosed());
            Assert.False(_message.PanelAnimator_0.gameObject.activeSelf);
            _message.OpenPanel();
            Assert.True(_message.IsPanelOpened());
            Assert.True(_message.PanelAnimator_0.gameObject.activeSelf);
        }

        [Fact]
        public void AnimationScalesThePanelOverItsTimeAndTellsTheEnd()
        {
            var events = new List<string>();
            _message.PanelOpened += () => events.Add("opened");
            _message.PanelClosed += () => events.Add("closed");
            // Closing first matters because an animated open is refused unless the panel is
            // closed, as the next test shows with "Panel is not closed".
            _message.ClosePanel();

            // With a 1 s animation, 0.5 s in the panel is still opening and its x scale lies
            // between 0.4 and 0.6, so the scale follows elapsed time. Another 0.6 s brings the
            // total past 1 s, so the panel is opened at exactly full scale.
            _logic.StartCoroutine(_message.OpenPanelWithAnimation(1f));
            Simulation.Run(0.5f);
            Assert.True(_message.IsPanelOpening());
            Assert.InRange(_message.PanelAnimator_0.transform.localScale.x, 0.4f, 0.6f);
            Simulation.Run(0.6f);
            Assert.True(_message.IsPanelOpened());
            Assert.Equal(Vector3.one, _message.PanelAnimator_0.transform.localScale);

            // Closing over 0.5 s is already in progress one frame later. After 0.6 s more, which
            // exceeds 0.5, the panel is closed and the animator object is inactive.
            _logic.StartCoroutine(_message.ClosePanelWithAnimation(0.5f));
            Simulation.Frame();
            Assert.True(_message.IsPanelClosing());
            Simulation.Run(0.6f);
            Assert.True(_message.IsPanelClosed());
            Assert.False(_message.PanelAnimator_0.gameObject.activeSelf);
            // The list holds exactly these two entries, so the ClosePanel call made after
            // subscribing raised no PanelClosed event.
            Assert.Equal(new[] { "opened", "closed" }, events);
        }

        [Fact]
        public void AnimationRefusesANegativeTimeAWrongTypeAndASecondAnimation()
        {
            _message.ClosePanel();
            // A negative time and a non-numeric argument each log an error and leave the panel
            // closed.
            _logic.StartCoroutine(_message.OpenPanelWithAnimation(-1f));
            _logic.StartCoroutine(_message.OpenPanelWithAnimation("soon"));
            Assert.True(_message.IsPanelClosed());

            _logic.StartCoroutine(_message.OpenPanelWithAnimation(1f));
            // The first call has already moved the panel to opening when StartCoroutine runs it up
            // to its first yield, so this second call is refused. Both checks happen at once,
            // which is why all three errors are present without advancing a frame.
            _logic.StartCoroutine(_message.OpenPanelWithAnimation(1f));
            Assert.Equal(3, Errors.Count);
            Assert.Equal("Animation time can't be less then 0", Errors[0]);
            Assert.Contains("OpenPanelWithAnimation", Errors[1]);
            Assert.Equal("Panel is not closed", Errors[2]);
            Assert.True(_message.IsPanelOpening());
        }

        [Fact]
        public void ButtonsAreAddedInsertedRemovedAndCleared()
        {
            _message.AddButton("A");
            _message.AddButton("B");
            // Position 1 puts C first, so positions are 1-based: [A, B] becomes [C, A, B].
            _message.AddButtonOnPosition("C", 1);
            Assert.Equal(new[] { "C", "A", "B" }, Buttons.Select(x => x.Text));

            // Removal is 1-based too: index 2 drops A, the second button, leaving [C, B].
            _message.RemoveButton(2);
            Assert.Equal(new[] { "C", "B" }, Buttons.Select(x => x.Text));
            _message.ClearButtons();
            Assert.Empty(Buttons);
            // Adding after a clear starts the list over, so D is its only button.
            _message.AddButton("D");
            Assert.Equal(new[] { "D" }, Buttons.Select(x => x.Text));
        }

        [Fact]
        public void AButtonLightsUnderThePointerAndItsClickRaisesItsNumber()
        {
            var clicked = new List<int>();
            _message.ButtonClicked += clicked.Add;
            _message.AddButton("A");
            _message.AddButton("B");
            var image = Buttons[1].GetComponent<Image>();
            var design = _message.ButtonsSettings_0.Design;

            // The pointer path is: in gives AdditionalColor, down divides that colour by 1.5
            // (Unity's Color division scales all four channels, alpha included), up restores it,
            // and out returns to AccentColor.
            Buttons[1].OnPointerIn();
            Assert.Equal(design.AdditionalColor, image.color);
            Buttons[1].OnPointerDown();
            Assert.Equal(design.AdditionalColor / 1.5f, image.color);
            Buttons[1].OnPointerUp();
            Assert.Equal(design.AdditionalColor, image.color);
            Buttons[1].OnPointerOut();
            Assert.Equal(design.AccentColor, image.color);
            // Buttons[1] is the second button, so the clicked number is 1-based. One down and up
            // pair records exactly one click.
            Assert.Equal(new[] { 2 }, clicked);
        }

        [Fact]
        public void ButtonsOfAWrongTypeAreRefused()
        {
            // An int text, a string position and a string index each log one error and add
            // nothing.
            _message.AddButton(5);
            _message.AddButtonOnPosition("A", "first");
            _message.RemoveButton("last");

            Assert.Empty(Buttons);
            Assert.Equal(3, Errors.Count);
        }

        [Fact]
        public void ThePanelIsPlacedAgainstTheCameraWithTheImageAboveTheText()
        {
            _logic.transform.position = new Vector3(1f, 2f, 3f);
            _message.DistanceToPlayer = 2f;
            _message.OffsetX = 0.1f;
            _message.OffsetY = 0.2f;
            _message.BlocklyHorizontalAlignment = HorizontalAlignment.Left;
            _message.BlocklyVerticalAlignment = VerticalAlignment.Top;
            _message.ShowImage();
            Simulation.Frame();

            // This is the half-height of a 60-degree vertical view at distance 2: tan(30°)·2 ≈
            // 1.1547.
            var halfHeight = Mathf.Tan(30f * Mathf.Deg2Rad) * 2f;
            var text = _message.MainText_0.transform.parent;
            var image = _message.ImagePanel_0.transform;
            // Left alignment puts the pivot at the view's left edge, x = 1 − 1.1547·16/9 ≈
            // −1.0528, then adds 0.3 and the 0.1 X offset, giving ≈ −0.6528.
            Assert.Equal(1f - halfHeight * 16f / 9f + 0.3f + 0.1f, _message.PanelPivot_0.transform.position.x, 4);
            // Top alignment puts the image's top edge at the view's top minus the Y offset: 2 +
            // 1.1547 − 0.2 ≈ 2.9547.
            Assert.Equal(2f + halfHeight - 0.2f, Edge(image, 1f), 4);
            Assert.True(Edge(image, 0f) > Edge(text, 1f));

            _message.BlocklyHorizontalAlignment = HorizontalAlignment.Center;
            _message.BlocklyVerticalAlignment = VerticalAlignment.Center;
            Simulation.Frame();
            // Centred, the pivot sits at the camera's x plus the 0.1 offset, which is 1.1.
            Assert.Equal(1.1f, _message.PanelPivot_0.transform.position.x, 4);
            var collider = _message.PanelPivot_0.GetComponent<BoxCollider>();
            var pivotY = _message.PanelPivot_0.transform.position.y;
            // The collider spans from the text's bottom edge up to the image's top edge, covering
            // both canvases.
            Assert.Equal(Edge(text, 0f), pivotY + collider.center.y - collider.size.y / 2f, 4);
            Assert.Equal(Edge(image, 1f), pivotY + collider.center.y + collider.size.y / 2f, 4);
        }

        /// <summary>The world height of a canvas's bottom (0) or top (1) edge.</summary>
        private static float Edge(Transform canvas, float side)
        {
            // rect.y is the rect's bottom relative to its pivot in local units. For example, y
            // −50, height 100 and scale 0.01 put the top (side 1) 0.5 above the position. Rotation
            // is ignored.
            var rect = ((RectTransform)canvas).rect;
            return canvas.position.y + (rect.y + side * rect.height) * canvas.lossyScale.y;
        }

        [Fact]
        public void TransparencyAndDesignReachTheTextAndEveryButton()
        {
            _message.AddButton("A");
            _message.AddButton("B");
            // A transparency of 40 gives an alpha of 1 − 40/100 = 0.6 on the text and on each
            // existing button.
            _message.BlocklyTransparency = 40f;
            Assert.Equal(0.6f, _message.MainText_0.GetComponent<Image>().color.a, 4);
            Assert.All(Buttons, x => Assert.Equal(0.6f, x.GetComponent<Image>().color.a, 4));

            // Design changes reach the existing text and buttons without any further call or
            // frame.
            _message.TextSettings_0.Design.MainColor = Color.red;
            _message.ButtonsSettings_0.Design.FontSize = 50;
            Assert.Equal(Color.red, _message.TextMeshProUGUI_0.color);
            Assert.All(Buttons, x => Assert.Equal(50f, x.GetComponentInChildren<TextMeshProUGUI>().fontSize));
        }

        [Fact]
        public void ImageRoundingAndTheColliderOnlyInViewMode()
        {
            _message.ShowImage();
            Assert.True(_message.ImagePanel_0.gameObject.activeSelf);
            _message.HideImage();
            Assert.False(_message.ImagePanel_0.gameObject.activeSelf);

            // Rounding on gives the main text's Image a sprite, and rounding off removes it.
            _message.AttachedMessage_0.Rounding = true;
            Assert.NotNull(_message.MainText_0.GetComponent<Image>().sprite);
            _message.AttachedMessage_0.Rounding = false;
            Assert.Null(_message.MainText_0.GetComponent<Image>().sprite);

            // Switching the game mode alone toggles the collider, with no frame in between:
            // enabled in View, disabled in Edit.
            ProjectData.GameMode = GameMode.View;
            Assert.True(_message.PanelPivot_0.GetComponent<BoxCollider>().enabled);
            ProjectData.GameMode = GameMode.Edit;
            Assert.False(_message.PanelPivot_0.GetComponent<BoxCollider>().enabled);
        }
    }
}
