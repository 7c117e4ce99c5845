using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace SyveVo
{
    /// <summary>
    /// Deep-copies an object graph through reflection; shared and circular references are copied
    /// once and reused.
    /// </summary>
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

            // Value types and strings are returned as they are; fields inside structs are not
            // deep-copied.
            Type type = obj.GetType();

            if (type.IsValueType || type == typeof(string))
            {
                return obj;
            }
            else if (type.IsArray)
            {
                if (circular.ContainsKey(obj)) return circular[obj];
                // The element type is looked up in the array type's own assembly, so arrays of
                // types from other assemblies get a null type here.
                Type elementType = Type.GetType(type.FullName.Replace("[]", string.Empty) + ", " + type.Assembly.FullName);
                var array = obj as Array;
                Array copied = Array.CreateInstance(elementType, array.Length);
                // The copy is registered before the elements are copied, so an array that holds
                // itself points to the copy.
                circular[obj] = copied;
                for (int i = 0; i < array.Length; i++)
                {
                    var element = array.GetValue(i);
                    object data = null;
                    if (element != null && circular.ContainsKey(element))
                    {
                        data = circular[element];
                    }
                    else
                    {
                        data = Process(element, circular);
                    }
                    copied.SetValue(data, i);
                }
                return Convert.ChangeType(copied, obj.GetType());
            }
            else if (type.IsClass)
            {
                if (circular.ContainsKey(obj)) return circular[obj];
                // Needs a public parameterless constructor; constructors are not used to build
                // field values.
                object toRet = Activator.CreateInstance(obj.GetType());
                // Registered before the fields are copied, so cycles back to this object end at
                // the copy.
                circular[obj] = toRet;
                // Only fields declared on this type and public or protected inherited ones are
                // returned; private fields of base classes are not copied.
                FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (var field in fields)
                {
                    var fieldValue = field.GetValue(obj);
                    if (fieldValue == null) continue;
                    object clonedFieldValue = circular.ContainsKey(fieldValue) ? circular[fieldValue] : Process(fieldValue, circular);
                    field.SetValue(toRet, clonedFieldValue);
                }
                return toRet;
            }
            else
                throw new ArgumentException("Unknown type");
        }
    }
}
