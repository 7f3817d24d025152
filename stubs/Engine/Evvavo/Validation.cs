// Stand-in for the Evvavo (formerly Varwin) SDK's support of generated wrappers: Validation (converts a
// block's value to the member's type or says no), TypeValidationUtils (the error text), DebugUtils (runs a
// member, logging an exception with the object's name) and the attributes of the logic editor's blocks
// (data only). Not the SDK: a small working replacement written from the wrappers' calls.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

namespace Evvavo
{
    public static class Validation
    {
        /// <summary>A value of the type passes; a number converts to another number type; anything else is refused.</summary>
        public static bool ValidateAndConvert(object value, Type type, out object result)
        {
            result = null;
            if (type.IsInstanceOfType(value))
            {
                result = value;
                return true;
            }

            if (!VMath.IsNumber(value) || !type.IsValueType || !VMath.IsNumber(Activator.CreateInstance(type)))
            {
                return false;
            }

            try
            {
                result = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                return true;
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        public static bool ValidateAndConvert<T>(object value, Type type, ref T result)
        {
            if (!ValidateAndConvert(value, type, out var converted))
            {
                return false;
            }

            result = (T)converted;
            return true;
        }
    }

    public static class TypeValidationUtils
    {
        public static string GetSetterValidateError(Wrapper wrapper, object value, string propertyName) =>
            $"{wrapper.GetGameObject().name}: {propertyName} can't be set to {Describe(value)}";

        public static string GetMethodValidateError(Wrapper wrapper, object value, string methodName, int argumentIndex) =>
            $"{wrapper.GetGameObject().name}: {methodName} can't take {Describe(value)} as argument {argumentIndex + 1}";

        private static string Describe(object value) => value == null ? "null" : $"{value} ({value.GetType().Name})";
    }

    public static class DebugUtils
    {
        public static void ExecuteActionWithTryCatch(Action action, GameObject gameObject)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                LogError(e, gameObject);
            }
        }

        public static T ExecuteFunctionWithTryCatch<T>(Func<T> function, GameObject gameObject)
        {
            try
            {
                return function();
            }
            catch (Exception e)
            {
                LogError(e, gameObject);
                return default;
            }
        }

        public static IEnumerator StartCoroutineWithTryCatch(IEnumerator routine, GameObject gameObject)
        {
            while (true)
            {
                try
                {
                    if (!routine.MoveNext())
                    {
                        yield break;
                    }
                }
                catch (Exception e)
                {
                    LogError(e, gameObject);
                    yield break;
                }

                yield return routine.Current;
            }
        }

        private static void LogError(Exception e, GameObject gameObject) => Debug.LogError($"{gameObject.name}: {e.GetType().Name}: {e.Message}");
    }
}

namespace Evvavo.Public
{
    /// <summary>The localized texts of a block, one per language.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public abstract class BlockTextAttribute : Attribute
    {
        protected BlockTextAttribute(string[] texts) => Texts = texts;

        public string[] Texts { get; }
    }

    public sealed class ActionAttribute : BlockTextAttribute
    {
        public ActionAttribute(params string[] texts) : base(texts) { }
    }

    public sealed class ArgsFormatAttribute : BlockTextAttribute
    {
        public ArgsFormatAttribute(params string[] texts) : base(texts) { }
    }

    public sealed class CheckerAttribute : BlockTextAttribute
    {
        public CheckerAttribute(params string[] texts) : base(texts) { }
    }

    public sealed class LogicEventAttribute : BlockTextAttribute
    {
        public LogicEventAttribute(params string[] texts) : base(texts) { }
    }

    public sealed class VariableAttribute : BlockTextAttribute
    {
        public VariableAttribute(params string[] texts) : base(texts) { }
    }

    public sealed class EventCustomSenderAttribute : BlockTextAttribute
    {
        public EventCustomSenderAttribute(params string[] texts) : base(texts) { }
    }

    public sealed class ActionGroupAttribute : BlockTextAttribute
    {
        public ActionGroupAttribute(string group) : base(new[] { group }) { }
    }

    public sealed class CheckerGroupAttribute : BlockTextAttribute
    {
        public CheckerGroupAttribute(string group) : base(new[] { group }) { }
    }

    public sealed class EventGroupAttribute : BlockTextAttribute
    {
        public EventGroupAttribute(string group) : base(new[] { group }) { }
    }

    public sealed class VariableGroupAttribute : BlockTextAttribute
    {
        public VariableGroupAttribute(string group) : base(new[] { group }) { }
    }

    public sealed class UseValueListAttribute : BlockTextAttribute
    {
        public UseValueListAttribute(string listName) : base(new[] { listName }) { }
    }

    public sealed class LocaleAttribute : BlockTextAttribute
    {
        public LocaleAttribute(SystemLanguage language, params string[] texts) : base(texts) => Language = language;

        public SystemLanguage Language { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class IgnoreLogicEditorGetterAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class SourceTypeContainerAttribute : Attribute
    {
        public SourceTypeContainerAttribute(Type type) => Type = type;

        public Type Type { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ProtectComponentAttribute : Attribute
    {
        public ProtectComponentAttribute(Type type) => Type = type;

        public Type Type { get; }
    }
}
