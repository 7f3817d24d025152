// Stand-in for the Evvavo (formerly Varwin) SDK's object model: Wrapper (the logic editor's handle on a
// spawned object), VarwinObjectDescriptor, VarwinObject, ObjectId, ObjectController, ObjectManager,
// ProjectData, the input and mode interfaces, and the plain component types the project names.
// Not the SDK: a small working replacement written from the project's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Evvavo.Public;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Evvavo
{
    public class Wrapper
    {
        private readonly GameObject _gameObject;
        private bool _isEnabled = true;
        private ObjectController _objectController;

        public Wrapper(GameObject gameObject)
        {
            _gameObject = gameObject;
        }

        public GameObject GetGameObject() => _gameObject;

        public void Enable() => SetEnabled(true);

        public void Disable() => SetEnabled(false);

        public bool IsEnabled() => _isEnabled;

        public bool IsDisabled() => !_isEnabled;

        public void Activate() => SetActive(true);

        public void Deactivate() => SetActive(false);

        public T GetBehaviour<T>() => _gameObject.GetComponent<T>();

        public ObjectController GetObjectController() => _objectController ??= new ObjectController(_gameObject);

        private void SetEnabled(bool value)
        {
            _isEnabled = value;
            Debug.Log($"{ObjectId.Describe(_gameObject)}: {(value ? "Enable" : "Disable")}");
        }

        private void SetActive(bool value)
        {
            Debug.Log($"{ObjectId.Describe(_gameObject)}: {(value ? "Activate" : "Deactivate")}");
            _gameObject.SetActive(value);
        }
    }

    /// <summary>What an object without a descriptor answers to.</summary>
    public class NullWrapper : Wrapper
    {
        public NullWrapper(GameObject gameObject) : base(gameObject)
        {
        }
    }

    public static class WrapperExtensions
    {
        /// <summary>The wrapper of the object's descriptor up the parents, else a NullWrapper.</summary>
        public static Wrapper GetWrapper(this GameObject gameObject)
        {
            var descriptor = gameObject.GetComponentInParent<VarwinObjectDescriptor>(true);
            return descriptor ? descriptor.GetWrapper() : new NullWrapper(gameObject);
        }
    }

    /// <summary>The controller of a spawned object in the desktop editor.</summary>
    public class ObjectController
    {
        private readonly GameObject _gameObject;

        public ObjectController(GameObject gameObject) => _gameObject = gameObject;

        /// <summary>Asks the editor's inspector to show the object's values anew; the host has no inspector, so it logs.</summary>
        public void RefreshInspector(bool force) => Debug.Log($"{ObjectId.Describe(_gameObject)}: inspector refreshed");
    }

    public static class ObjectManager
    {
        public static GameObject Instantiate(GameObject original, Transform parent) => Object.Instantiate(original, parent);
    }

    public static class ProjectData
    {
        private static GameMode _gameMode = GameMode.Edit;

        public static bool IsDesktopEditor { get; set; }

        /// <summary>The host switches the mode; every ISwitchModeSubscriber is told.</summary>
        public static GameMode GameMode
        {
            get => _gameMode;
            set
            {
                var oldMode = _gameMode;
                _gameMode = value;
                foreach (var subscriber in Object.FindObjectsOfType<MonoBehaviour>(true).OfType<ISwitchModeSubscriber>())
                {
                    subscriber.OnSwitchMode(value, oldMode);
                }
            }
        }
    }

    public class DefaultHighlighter : MonoBehaviour
    {
    }

    public class LocalizedTMPText : MonoBehaviour
    {
    }
}

namespace Evvavo.Public
{
    public class VarwinObject : MonoBehaviour
    {
    }

    public class VarwinObjectDescriptor : MonoBehaviour
    {
        /// <summary>The components the generated wrapper reads by name.</summary>
        public List<ComponentReference> Components = new List<ComponentReference>();

        /// <summary>The generated wrapper of the object type.</summary>
        public Type WrapperType;

        private Wrapper _wrapper;

        public Wrapper GetWrapper() => _wrapper ??= WrapperType != null ? (Wrapper)Activator.CreateInstance(WrapperType, new object[] { gameObject }) : new NullWrapper(gameObject);
    }

    public class ComponentReference
    {
        public ComponentReference(string name, Component component)
        {
            Name = name;
            Component = component;
        }

        public string Name { get; }
        public Component Component { get; }
    }

    /// <summary>The object's id in its scene, by which logics and clients find it.</summary>
    public class ObjectId : MonoBehaviour
    {
        public int Id;

        public static string Describe(GameObject gameObject)
        {
            var id = gameObject.GetComponent<ObjectId>();
            return id ? $"{gameObject.name} #{id.Id}" : gameObject.name;
        }
    }

    public class InteractableObjectBehaviour : MonoBehaviour
    {
    }

    public enum GameMode
    {
        Edit,
        Preview,
        View
    }

    public interface ISwitchModeSubscriber
    {
        void OnSwitchMode(GameMode newMode, GameMode oldMode);
    }

    public interface IVarwinInputAware
    {
    }

    public interface IPointerInAware : IVarwinInputAware
    {
        void OnPointerIn();
    }

    public interface IPointerOutAware : IVarwinInputAware
    {
        void OnPointerOut();
    }

    public interface IPointerDownAware : IVarwinInputAware
    {
        void OnPointerDown();
    }

    public interface IPointerUpAware : IVarwinInputAware
    {
        void OnPointerUp();
    }
}

namespace Evvavo.Core.UI.VarwinCanvas
{
    public class VarwinButton : MonoBehaviour
    {
    }
}

public class GrabSettings : MonoBehaviour
{
}
