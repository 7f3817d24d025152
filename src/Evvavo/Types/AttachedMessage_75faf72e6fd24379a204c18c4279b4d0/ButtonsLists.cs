/*
 * Keeps a pooled, ordered list of DynamicButton children. AddButton takes a button from the queue
 * or instantiates one and numbers it by position, and Clear parks every active button back under
 * the pool transform. Each button's click is forwarded as ButtonClicked with that number. Init
 * styles the buttons already pooled, and buttons created later pick up the same design in
 * CreateButton.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Evvavo.Types.AttachedMessage_75faf72e6fd24379a204c18c4279b4d0
{
    public class ButtonsLists : MonoBehaviour
    {
        [SerializeField] private Transform _buttonsPool;
        [SerializeField] private DynamicButton _buttonPrefab;

        private List<DynamicButton> _activeButtons;
        private Queue<DynamicButton> _pooledButtons;

        public event Action<int> ButtonClicked;

        private DesignSettings _design;
    
        private void Awake()
        {
            _activeButtons = new List<DynamicButton>();
            _pooledButtons = new Queue<DynamicButton>();
        }

        public void Init(DesignSettings design)
        {
            _design = design;
        
            foreach (var pooledButton in _pooledButtons)
            {
                pooledButton.SetupDesign(_design);
            }
        }

        public void AddButton(string text)
        {
            if (!_pooledButtons.TryDequeue(out var button))
            {
                button = CreateButton();
            }

            button.transform.SetParent(transform);
            button.transform.SetAsLastSibling();
            // Activated before Text is set, because the button's Text setter starts a coroutine.
            button.gameObject.SetActive(true);
            // SetParent keeps the world scale by default, so the local scale is reset to one after
            // reparenting.
            button.transform.localScale = Vector3.one;

            button.Text = text;
            // Id is the index in the active list. Adding "Yes" then "No" gives 0 and 1; after
            // Clear, "OK" gets 0 again.
            button.Id = _activeButtons.Count;
            _activeButtons.Add(button);
        }

        public void Clear()
        {
            // Walks backward so RemoveAt never shifts an entry that has not been visited yet.
            for (int i = _activeButtons.Count - 1; i >= 0; i--)
            {
                var button = _activeButtons[i];
            
                button.transform.SetParent(_buttonsPool);
                button.gameObject.SetActive(false);
                _activeButtons.RemoveAt(i);
                _pooledButtons.Enqueue(button);
            }
        }

        private DynamicButton CreateButton()
        {
            var buttonInstance = ObjectManager.Instantiate(_buttonPrefab.gameObject, transform)
                .GetComponent<DynamicButton>();
            buttonInstance.SetupDesign(_design);
            buttonInstance.Clicked += OnButtonClicked;

            return buttonInstance;
        }

        private void OnButtonClicked(int id)
        {
            ButtonClicked?.Invoke(id);
        }
    }
}
