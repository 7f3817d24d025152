/*
 * Keeps a message panel in front of the main camera and gives scripts its text, image, buttons,
 * placement and fades. Each LateUpdate the object takes the camera's pose, and the pivot then
 * places the panel. Button texts live in _buttons, and each edit pushes that list into
 * _shownButtons, whose Changed event rebuilds the whole button list. Fade events and the list's
 * 0-based clicks come back out as public events, with the click index shifted to start at 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Evvavo.Public;
using UnityEngine;

namespace Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0
{
    /// <summary>
    /// A message panel attached to the player's view: text, buttons, image, placement and fade animation.
    /// Buttons are numbered from 1, both for their positions and for the clicked button.
    /// </summary>
    public class AttachedMessage : VarwinObject
    {
        public delegate void ButtonEvent(int index);

        public delegate void PanelEvent();

        public event ButtonEvent ButtonClicked;
        public event PanelEvent PanelOpened;
        public event PanelEvent PanelClosed;
        /// <summary>
        /// Raised on every set of Rounding, even when the value does not change.
        /// </summary>
        public event Action<bool> RoundingChanged;

        [SerializeField] private MainTextPanel _mainText;
        [SerializeField] private ImagePanel _imagePanel;
        [SerializeField] private ButtonsLists _buttonsLists;
        [SerializeField] private PanelAnimator _panelAnimator;
        [SerializeField] private PanelPivot _panelPivot;
        [SerializeField] private TextSettings _textSettings;
        [SerializeField] private ButtonsSettings _buttonsSettings;
        [SerializeField] private bool _rounding;

        /// <summary>
        /// Button texts in display order; index 0 is position 1.
        /// </summary>
        private readonly List<string> _buttons = new List<string>();
        /// <summary>
        /// Only its Changed event is used here; the rebuild itself reads _buttons.
        /// </summary>
        private readonly ObservableList<string> _shownButtons = new ObservableList<string>();

        public bool Rounding
        {
            get => _rounding;
            set
            {
                _rounding = value;
                RoundingChanged?.Invoke(value);
            }
        }

        public float DistanceToPlayer
        {
            get => _panelPivot.DistanceToPlayer;
            set => _panelPivot.DistanceToPlayer = value;
        }

        public float OffsetX
        {
            get => _panelPivot.OffsetX;
            set => _panelPivot.OffsetX = value;
        }

        public float OffsetY
        {
            get => _panelPivot.OffsetY;
            set => _panelPivot.OffsetY = value;
        }

        public HorizontalAlignment BlocklyHorizontalAlignment
        {
            set => _panelPivot.HorizontalAlignment = value;
        }

        public VerticalAlignment BlocklyVerticalAlignment
        {
            set => _panelPivot.VerticalAlignment = value;
        }

        /// <summary>
        /// Transparency of the backgrounds, 0..100%.
        /// </summary>
        public float BlocklyTransparency
        {
            set
            {
                // Both designs get the same alpha; SetTransparency does the mapping.
                SetTransparency(_textSettings.Design, value);
                SetTransparency(_buttonsSettings.Design, value);
            }
        }

        public string BlocklyText
        {
            set => _mainText.Text = value;
        }

        /// <summary>
        /// Unity editor callback that finds the parts, including inactive children such as the
        /// hidden image canvas, and the two settings components on this object.
        /// </summary>
        private void Reset()
        {
            _mainText = GetComponentInChildren<MainTextPanel>(true);
            _imagePanel = GetComponentInChildren<ImagePanel>(true);
            _buttonsLists = GetComponentInChildren<ButtonsLists>(true);
            _panelAnimator = GetComponentInChildren<PanelAnimator>(true);
            _panelPivot = GetComponentInChildren<PanelPivot>(true);
            _textSettings = GetComponent<TextSettings>();
            _buttonsSettings = GetComponent<ButtonsSettings>();
        }

        /// <summary>
        /// The image panel gets the same DesignSettings instance as the main text, so later changes
        /// to that design reach both.
        /// </summary>
        private void Start()
        {
            _mainText.Init(_textSettings.Design);
            _imagePanel.Init(_textSettings.Design);
            _buttonsLists.Init(_buttonsSettings.Design);

            _buttonsLists.ButtonClicked += OnButtonClicked;
            _panelAnimator.FadedIn += OnFadedIn;
            _panelAnimator.FadedOut += OnFadedOut;
            _shownButtons.Changed += OnButtonsChanged;
        }

        /// <summary>
        /// Runs after the frame's Update calls, so the panel follows the camera's final pose for
        /// the frame before the pivot places it relative to the camera.
        /// </summary>
        private void LateUpdate()
        {
            var playerCamera = Camera.main;
            transform.position = playerCamera.transform.position;
            transform.rotation = playerCamera.transform.rotation;
            _panelPivot.SnapPivot(playerCamera);
        }

        public bool IsPanelOpening() => _panelAnimator.State == PanelAnimatorState.FadingIn;

        public bool IsPanelClosing() => _panelAnimator.State == PanelAnimatorState.FadingOut;

        public bool IsPanelClosed() => _panelAnimator.State == PanelAnimatorState.Closed;

        public bool IsPanelOpened() => _panelAnimator.State == PanelAnimatorState.Opened;

        public void ShowImage() => _imagePanel.gameObject.SetActive(true);

        public void HideImage() => _imagePanel.gameObject.SetActive(false);

        /// <summary>
        /// Appends at the last position; with two buttons, the new one becomes position 3.
        /// </summary>
        public void AddButton(string text)
        {
            _buttons.Add(text);
            _shownButtons.Update(_buttons);
        }

        public void AddButtonOnPosition(string text, int position)
        {
            // Position is 1-based, so position 1 inserts at the front; List.Insert throws when
            // position - 1 is outside 0..Count.
            _buttons.Insert(position - 1, text);
            _shownButtons.Update(_buttons);
        }

        public void RemoveButton(int position)
        {
            // Throws for positions outside 1..Count.
            _buttons.RemoveAt(position - 1);
            _shownButtons.Update(_buttons);
        }

        public void ClearButtons()
        {
            _buttons.Clear();
            _shownButtons.Update(_buttons);
        }

        public void OpenPanel() => _panelAnimator.SetIsOpened(true);

        public void ClosePanel() => _panelAnimator.SetIsOpened(false);

        /// <summary>
        /// Hands the caller the animator's enumerator to run, for example with StartCoroutine.
        /// </summary>
        public IEnumerator OpenPanelWithAnimation(float time) => _panelAnimator.FadeIn(time);

        public IEnumerator ClosePanelWithAnimation(float time) => _panelAnimator.FadeOut(time);

        /// <summary>
        /// Rebuilds from scratch: it clears every shown button, then adds one per text in _buttons
        /// order.
        /// </summary>
        private void OnButtonsChanged()
        {
            _buttonsLists.Clear();
            foreach (var text in _buttons)
            {
                _buttonsLists.AddButton(text);
            }
        }

        /// <summary>
        /// Converts the list's 0-based id to the 1-based position used by the public members; id 0
        /// raises ButtonClicked(1).
        /// </summary>
        private void OnButtonClicked(int id) => ButtonClicked?.Invoke(id + 1);

        private void OnFadedIn() => PanelOpened?.Invoke();

        private void OnFadedOut() => PanelClosed?.Invoke();

        private static void SetTransparency(DesignSettings design, float transparency)
        {
            // The design is the instance cached by TextSettings.Design, so the change lands on the
            // object the panels got in Start. Alpha is 1 - t/100, so 25 gives 0.75 and 100 gives
            // 0.
            var color = design.AccentColor;
            color.a = 1f - transparency / 100f;
            design.AccentColor = color;
        }
    }
}
