// Stand-in for the Evvavo (formerly Varwin) SDK's runtime of generated scene logics: SceneLogic and its
// Collection, LogicUtils, BlocklyLogger, Scene, DynamicValueDictionary, DynamicCast, VCompare, VMath and
// LogicVariable. Not the SDK: a small working replacement written from the logics' calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Evvavo.Public;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Evvavo
{
    /// <summary>A scene's logic: once added, it runs PrepareScene to its end, then Events and Setup.</summary>
    public abstract class SceneLogic : MonoBehaviour
    {
        protected readonly WrappersCollection Collection = new WrappersCollection();

        protected abstract IEnumerator PrepareScene();
        protected abstract void OnPlatformModeChangedToVr();
        protected abstract void OnPlatformModeChangedToDesktop();
        protected abstract void Setup();
        protected abstract void Events();

        private IEnumerator Start()
        {
            yield return PrepareScene();
            Events();
            Setup();
        }
    }

    public class WrappersCollection
    {
        /// <summary>The wrapper of the scene's object with that id.</summary>
        public dynamic Get(int id) => Object.FindObjectsOfType<ObjectId>(true).FirstOrDefault(x => x.Id == id)?.gameObject.GetWrapper();
    }

    public static class LogicUtils
    {
        /// <summary>On the named event of a wrapper or behaviour, starts the logic's named handler as a coroutine
        /// with the event's arguments and then the sender's wrapper.</summary>
        public static void AddEventHandler(object logic, object target, string eventName, string handlerName)
        {
            var owner = (MonoBehaviour)logic;
            var eventInfo = target.GetType().GetEvent(eventName);
            var handler = logic.GetType().GetMethod(handlerName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var sender = target as Wrapper ?? ((Component)target).gameObject.GetWrapper();
            Action<object[]> start = args => owner.StartCoroutine((IEnumerator)handler.Invoke(logic, args.Append(sender).ToArray()));

            var parameters = eventInfo.EventHandlerType.GetMethod("Invoke").GetParameters().Select(x => Expression.Parameter(x.ParameterType, x.Name)).ToArray();
            var args = Expression.NewArrayInit(typeof(object), parameters.Select(x => Expression.Convert(x, typeof(object))));
            eventInfo.AddEventHandler(target, Expression.Lambda(eventInfo.EventHandlerType, Expression.Invoke(Expression.Constant(start), args), parameters).Compile());
        }
    }

    public interface IBlocklyLogger
    {
        void Log(string blockId);
    }

    /// <summary>Feeds the logic editor's highlight of the running blocks; the host has no editor, so a scope keeps its last block.</summary>
    public static class BlocklyLogger
    {
        public static IBlocklyLogger EnterScope(string scopeId) => new Scope();

        public static void ExitScope(IBlocklyLogger logger) => ((Scope)logger).LastBlock = null;

        private sealed class Scope : IBlocklyLogger
        {
            public string LastBlock;

            public void Log(string blockId) => LastBlock = blockId;
        }
    }

    public static class Scene
    {
        /// <summary>Raised when a logic asks the host to load a scene.</summary>
        public static event Action<string> LoadRequested;

        public static void Load(string sceneId)
        {
            Debug.Log($"Scene.Load {sceneId}");
            LoadRequested?.Invoke(sceneId);
        }
    }

    /// <summary>The values of the object types' enums, under the keys that wrappers set and logics read.</summary>
    public static class DynamicValueDictionary
    {
        private static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public static void Set(string key, object value) => Values[key] = value;

        public static dynamic Get(string key)
        {
            if (Values.TryGetValue(key, out var value))
            {
                return value;
            }

            Debug.LogError($"No value under the key {key}");
            return null;
        }
    }

    public static class DynamicCast
    {
        public static float ConvertToFloat(object value) => Convert.ToSingle(value, CultureInfo.InvariantCulture);

        public static Vector3 ConvertToVector3(object x, object y, object z) => new Vector3(ConvertToFloat(x), ConvertToFloat(y), ConvertToFloat(z));
    }

    public static class VCompare
    {
        public static bool NotEmpty(object value) => value is bool flag ? flag : value is string text ? text.Length > 0 : value != null;

        /// <summary>Numbers compare by value whatever their types; anything else by object.Equals.</summary>
        public static new bool Equals(object a, object b) => VMath.IsNumber(a) && VMath.IsNumber(b) ? Convert.ToDouble(a) == Convert.ToDouble(b) : object.Equals(a, b);
    }

    public static class VMath
    {
        public static double Sum(object a, object b) => Convert.ToDouble(a, CultureInfo.InvariantCulture) + Convert.ToDouble(b, CultureInfo.InvariantCulture);

        internal static bool IsNumber(object value) => value is sbyte or byte or short or ushort or int or uint or long or ulong or float or double or decimal;
    }

    /// <summary>A variable of a logic; its ValueChanged handlers run as coroutines of the logic that subscribed them.</summary>
    public class LogicVariable
    {
        public delegate IEnumerator ValueChangedHandler(dynamic oldValue, dynamic newValue);

        public event ValueChangedHandler ValueChanged;

        private object _value;

        public dynamic Value
        {
            get => _value;
            set
            {
                var oldValue = _value;
                _value = value;
                if (Equals(oldValue, _value) || ValueChanged == null)
                {
                    return;
                }

                foreach (ValueChangedHandler handler in ValueChanged.GetInvocationList())
                {
                    ((MonoBehaviour)handler.Target).StartCoroutine(handler(oldValue, _value));
                }
            }
        }
    }
}
