// Stand-in for Unity's object model: Object (with Unity's null), GameObject, Component, Behaviour,
// MonoBehaviour, ScriptableObject, Transform and RectTransform. Not Unity: a small working replacement
// that keeps the hierarchy, the components and their messages (see Simulation.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool IsDestroyed;

        public virtual string name { get => _name; set => _name = value; }

        public static implicit operator bool(Object obj) => obj is not null && !obj.IsDestroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aAlive = a, bAlive = b;
            return aAlive && bAlive ? ReferenceEquals(a, b) : aAlive == bAlive;
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object obj ? this == obj : other is null && !this;

        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

        /// <summary>
        /// Returns only the name, while Unity's ToString gives the name followed by the type in
        /// parentheses.
        /// </summary>
        public override string ToString() => name;

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj) => Simulation.DestroyLater(obj);

        public static void DestroyImmediate(Object obj) => Simulation.DestroyNow(obj);

        /// <summary>Copies the original's hierarchy with its serialized fields; references inside it point at the copies.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Simulation.Clone(original, parent);

        /// <summary>
        /// Searches only Simulation.Components, so asking for GameObject finds nothing here, while
        /// Unity returns the active game objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object =>
            Simulation.Components.OfType<T>().Where(x => includeInactive || ((Component)(object)x).gameObject.activeInHierarchy).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        private bool _activeSelf = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            foreach (var type in components.Where(x => !typeof(Transform).IsAssignableFrom(x)))
            {
                AddComponent(type);
            }
        }

        public Transform transform { get; }

        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy => _activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }

            var wasActive = activeInHierarchy;
            _activeSelf = value;
            Simulation.ActivityChanged(this, wasActive);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds what [RequireComponent] names first, then calls Reset as the editor does.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (var requiredType in required.Types.Where(x => x != null && !GetComponent(x)))
                {
                    AddComponent(requiredType);
                }
            }

            var component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            // Reset is sent on every add, during play as well, while Unity sends it only in the
            // editor outside play mode.
            Simulation.Send(component, "Reset");
            if (activeInHierarchy)
            {
                Simulation.Awaken(component);
            }

            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            Components.Add(component);
            Simulation.Components.Add(component);
        }

        public Component GetComponent(Type type) => Components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => Components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            CollectInChildren(this, found, includeInactive);
            return found.ToArray();
        }

        public T GetComponentInParent<T>(bool includeInactive = false) => GetComponentsInParent<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            for (var current = transform; current; current = current.parent)
            {
                if (includeInactive || current.gameObject.activeInHierarchy)
                {
                    found.AddRange(current.gameObject.Components.OfType<T>());
                }
            }

            return found.ToArray();
        }

        private static void CollectInChildren<T>(GameObject gameObject, List<T> found, bool includeInactive)
        {
            if (!includeInactive && !gameObject.activeInHierarchy)
            {
                return;
            }

            found.AddRange(gameObject.Components.OfType<T>());
            foreach (var child in gameObject.transform.Children.ToList())
            {
                CollectInChildren(child.gameObject, found, includeInactive);
            }
        }
    }

    public class Component : Object
    {
        internal bool Awoken;
        internal bool Started;
        internal bool EnableSent;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>(bool includeInactive = false) => gameObject.GetComponentInParent<T>(includeInactive);
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => gameObject.GetComponentsInParent<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        [SerializeField] private bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value)
                {
                    return;
                }

                _enabled = value;
                Simulation.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled => _enabled && Awoken && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{name}' is inactive!");
                return null;
            }

            return Simulation.Start(new Coroutine(this, routine));
        }

        public void StopAllCoroutines() => Simulation.Coroutines.Where(x => x.Owner == this).ToList().ForEach(x => x.Done = true);
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Only constructs the instance: no Awake or OnEnable is sent, while Unity's CreateInstance
        /// calls both.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject => Activator.CreateInstance<T>();
    }

    public class Transform : Component
    {
        [SerializeField] private Vector3 _localPosition;
        [SerializeField] private Quaternion _localRotation = Quaternion.identity;
        [SerializeField] private Vector3 _localScale = Vector3.one;
        private Transform _parent;
        internal readonly List<Transform> Children = new List<Transform>();

        public Transform parent
        {
            get => _parent;
            set => SetParent(value);
        }

        public int childCount => Children.Count;

        public Transform GetChild(int index) => Children[index];

        /// <summary>
        /// Does nothing for an object without a parent, while Unity also reorders root objects in
        /// the scene.
        /// </summary>
        public void SetAsLastSibling()
        {
            if (_parent)
            {
                _parent.Children.Remove(this);
                _parent.Children.Add(this);
            }
        }

        internal void Detach()
        {
            _parent?.Children.Remove(this);
            _parent = null;
        }

        /// <summary>
        /// No check stops a transform from becoming a child of itself or of its own descendant,
        /// which Unity refuses.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            var wasActive = gameObject.activeInHierarchy;
            var (worldPosition, worldRotation, worldScale) = (position, rotation, lossyScale);
            _parent?.Children.Remove(this);
            _parent = newParent;
            _parent?.Children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                var parentScale = _parent ? _parent.lossyScale : Vector3.one;
                _localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
            }

            Simulation.ActivityChanged(gameObject, wasActive);
        }

        public Vector3 localPosition { get => _localPosition; set => _localPosition = value; }
        public Quaternion localRotation { get => _localRotation; set => _localRotation = value; }
        public Vector3 localScale { get => _localScale; set => _localScale = value; }

        public Vector3 position
        {
            get => _parent ? _parent.TransformPoint(_localPosition) : _localPosition;
            set => _localPosition = _parent ? _parent.InverseTransformPoint(value) : value;
        }

        public Quaternion rotation
        {
            get => _parent ? _parent.rotation * _localRotation : _localRotation;
            set => _localRotation = _parent ? Quaternion.Inverse(_parent.rotation) * value : value;
        }

        public Vector3 lossyScale => _parent ? Vector3.Scale(_parent.lossyScale, _localScale) : _localScale;

        public Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(lossyScale, point);

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            var local = Quaternion.Inverse(rotation) * (point - position);
            var scale = lossyScale;
            return new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
        }
    }

    public class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal,
            Vertical
        }

        [field: SerializeField] public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        [field: SerializeField] public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        [field: SerializeField] public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        [field: SerializeField] public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        /// <summary>
        /// Kept apart from localPosition and position, which it never moves, while in Unity
        /// anchoredPosition and the local position are linked.
        /// </summary>
        [field: SerializeField] public Vector2 anchoredPosition { get; set; }

        /// <summary>The size is sizeDelta plus the share of the parent's rect that the anchors span.</summary>
        public Rect rect
        {
            get
            {
                var size = sizeDelta + Vector2.Scale(anchorMax - anchorMin, ParentSize);
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            var index = (int)axis;
            var delta = sizeDelta;
            delta[index] = size - (anchorMax[index] - anchorMin[index]) * ParentSize[index];
            sizeDelta = delta;
        }

        private Vector2 ParentSize => parent is RectTransform rectParent ? rectParent.rect.size : Vector2.zero;
    }
}
