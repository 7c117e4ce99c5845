/*
 * Makes a deep copy of an object graph by reflection. DeepCopy starts Process with an empty map
 * from each original reference to its copy. Process returns value types and strings as they are,
 * rebuilds arrays element by element and rebuilds class instances field by field, recursing into
 * each reference it meets. Each copy is put in the map before its contents are filled, so shared
 * references stay shared and cycles end instead of recursing forever.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace SyveVo
{
    class CloneObject
    {
        public static T DeepCopy<T>(T obj)
        {
            if (obj == null) throw new ArgumentNullException("Object cannot be null");
            return (T)Process(obj, new Dictionary<object, object>());
        }

        private static object Process(object obj, Dictionary<object, object> circular)
        {
            if (obj == null) return null;

            Type type = obj.GetType();

            // Structs are returned unchanged, so a reference held in a struct's field is shared
            // with the source, not copied.
            if (type.IsValueType || type == typeof(string))
            {
                return obj;
            }
            else if (type.IsArray)
            {
                if (circular.ContainsKey(obj)) return circular[obj];
                // The copy keeps the element type, rank and lengths of the source array.
                Type elementType = type.GetElementType();
                var array = obj as Array;
                int[] lengths = new int[array.Rank];
                for (int d = 0; d < array.Rank; d++) lengths[d] = array.GetLength(d);
                Array copied = Array.CreateInstance(elementType, lengths);
                // Registered before the elements are copied, so an element that leads back to this
                // array gets the new array.
                circular[obj] = copied;
                for (int i = 0; i < array.Length; i++)
                {
                    int[] indices = IndicesOf(lengths, i);
                    var element = array.GetValue(indices);
                    object data = null;
                    if (element != null && circular.ContainsKey(element))
                    {
                        data = circular[element];
                    }
                    else
                    {
                        data = Process(element, circular);
                    }
                    copied.SetValue(data, indices);
                }
                return Convert.ChangeType(copied, obj.GetType());
            }
            else if (type.IsClass)
            {
                if (circular.ContainsKey(obj)) return circular[obj];
                // Activator.CreateInstance needs a public parameterless constructor and throws for
                // types without one.
                object toRet = Activator.CreateInstance(obj.GetType());
                circular[obj] = toRet;
                // Fields declared on this type and on every base class, private ones included,
                // are copied.
                for (Type current = type; current != null; current = current.BaseType)
                {
                    FieldInfo[] fields = current.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                    foreach (var field in fields)
                    {
                        var fieldValue = field.GetValue(obj);
                        if (fieldValue == null) continue;
                        object clonedFieldValue = circular.ContainsKey(fieldValue) ? circular[fieldValue] : Process(fieldValue, circular);
                        field.SetValue(toRet, clonedFieldValue);
                    }
                }
                return toRet;
            }
            else
                throw new ArgumentException("Unknown type");
        }

        /// <summary>
        /// Turns a flat index into row-major indices, with the last dimension varying fastest: for
        /// lengths [2, 3] and index 4, 4 % 3 = 1 for the last dimension, 4 / 3 leaves 1, and 1 % 2
        /// = 1 for the first, giving [1, 1].
        /// </summary>
        private static int[] IndicesOf(int[] lengths, int index)
        {
            int[] indices = new int[lengths.Length];
            for (int d = lengths.Length - 1; d >= 0; d--)
            {
                indices[d] = index % lengths[d];
                index /= lengths[d];
            }
            return indices;
        }
    }
}
