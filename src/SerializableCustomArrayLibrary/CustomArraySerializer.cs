/*
 * Converts between an array of model objects of type T and a MonoBehaviour of type U that holds
 * one parallel array for each model field. ReloadModels fills each public array field of U with
 * the values of the same-named T field, one element per model. GetArrayOfModels goes the other
 * way, building each model from element i of every U array. Both directions pair U arrays with T
 * fields purely by field name, through reflection.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace SerializableCustomArrayLibrary
{
    public class CustomArraySerializer<T, U> where U : MonoBehaviour
    {
        private readonly U _storageObject;
        private readonly Type _gameObjectType;
        private readonly Type _modelType;

        public CustomArraySerializer(U storageObject)
        {
            _storageObject = storageObject;
            _gameObjectType = typeof(U);
            _modelType = typeof(T);
        }

        //Первый параметр - модели, хранящиеся в объекте
        public void ReloadModels(T[] models)
        {
            // Type.GetFields returns only public fields; any that is not an array is logged and
            // skipped.
            var fields = _gameObjectType.GetFields();
            foreach (var field in fields)
            {
                // GetElementType yields null for a type that is not an array, which is how
                // non-array fields are detected.
                var type = field.FieldType.GetElementType();
                if (type == null)
                {
                    Debug.LogError($"Field {field} is not an array for some reason. Get rid of it.");
                    continue;
                }
                // On any failure the helper returns null, and that null is still assigned, leaving
                // the storage field null.
                var value = GetArrayForType(type, field.Name, models);
                field.SetValue(_storageObject, value);
            }
        }

        //Параметр - размер создаваемого массива
        public T[] GetArrayOfModels(int size)
        {
            // size must not exceed the length of any storage array, because element i is read from
            // each one.
            var result = new T[size];
            for (int i = 0; i < size; i++)
            {
                var fields = typeof(U).GetFields();
                dynamic model = Activator.CreateInstance(_modelType);
                foreach (var field in fields)
                {
                    var type = field.FieldType.GetElementType();
                    // Every array field of U needs a public field of the same name on T to receive
                    // the value.
                    var modelField = _modelType.GetField(field.Name);
                    if (type == null)
                    {
                        Debug.LogError($"Field {field} is not an array for some reason. Get rid of it.");
                        continue;
                    }
                    var value = (Array)field.GetValue(_storageObject);
                    modelField.SetValue(model, value.GetValue(i));
                }
                result[i] = model;
            }

            return result;
        }

        private object GetArrayForType(Type type, string name, T[] models)
        {
            // A null or empty models array is logged and yields null instead of a zero-length
            // array.
            if (models == null || models.Length == 0)
            {
                Debug.LogError("Array is empty!");
                return null;
            }

            var property = typeof(T).GetField(name);
            if (property == null)
            {
                Debug.LogError($"There is no property named {name}");
                return null;
            }

            var returnType = property.FieldType;
            // The element type must match exactly; for example, an int[] Index storage field needs
            // an int Index field on T.
            if (returnType != type)
            {
                Debug.LogError($"Missing type for property {name}");
                return null;
            }
            
            var result = Array.CreateInstance(returnType, models.Length);
            for (var i = 0; i < result.Length; i++)
            {
                var model = models[i];
                dynamic value = property.GetValue(model);
                // Null values are skipped, leaving that slot at the element type's default.
                if (value != null)
                    result.SetValue(value, i);
            }

            return result;
        }
    }
}
