using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// Copies a business object into its service twin (a *4Service class) and back: each public
    /// property or field of the target takes the value of the source member of the same name.
    /// Values of the same type are assigned, enums and numbers are converted, lists, collections
    /// and arrays are rebuilt element by element, and other classes are copied the same way.
    /// Members the other side lacks (back links such as a device's network), or holds in another
    /// shape, stay unset.
    /// </summary>
    public static class DTOConverter
    {
        public static T Convert<T>(object source)
        {
            return (T)Convert(source, typeof(T));
        }

        public static object Convert(object source, Type targetType)
        {
            if (source == null)
            {
                return null;
            }
            Type sourceType = source.GetType();
            if (targetType.IsAssignableFrom(sourceType) && !IsList(targetType))
            {
                return source;
            }
            if (targetType.IsEnum)
            {
                return Enum.ToObject(targetType, System.Convert.ToInt64(source));
            }
            if (sourceType.IsEnum || source is IConvertible)
            {
                Type underlying = Nullable.GetUnderlyingType(targetType) ?? targetType;
                return System.Convert.ChangeType(sourceType.IsEnum ? System.Convert.ToInt64(source) : source, underlying);
            }
            if (typeof(IDictionary).IsAssignableFrom(targetType) && targetType.IsGenericType && source is IDictionary)
            {
                Type[] arguments = targetType.GetGenericArguments();
                IDictionary dictionary = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(arguments));
                foreach (DictionaryEntry entry in (IDictionary)source)
                {
                    dictionary.Add(Convert(entry.Key, arguments[0]), Convert(entry.Value, arguments[1]));
                }
                return dictionary;
            }
            if (IsList(targetType) && source is IEnumerable)
            {
                return ConvertList((IEnumerable)source, targetType, null);
            }
            if (targetType.IsPrimitive || targetType == typeof(string))
            {
                throw new InvalidCastException(sourceType.Name + " to " + targetType.Name);
            }
            object target = Create(targetType);
            CopyMembers(source, target);
            return target;
        }

        private static void CopyMembers(object source, object target)
        {
            Type sourceType = source.GetType();
            foreach (MemberInfo member in target.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                PropertyInfo targetProperty = member as PropertyInfo;
                FieldInfo targetField = member as FieldInfo;
                if ((targetProperty == null && targetField == null) || (targetProperty != null && targetProperty.GetIndexParameters().Length > 0))
                {
                    continue;
                }
                object value;
                if (!TryRead(source, sourceType, member.Name, out value))
                {
                    continue;
                }
                Type memberType = targetProperty != null ? targetProperty.PropertyType : targetField.FieldType;
                if (targetProperty != null && !targetProperty.CanWrite)
                {
                    // A read-only collection (e.g. a DTO's Instruments) is filled in place.
                    IList existing = targetProperty.CanRead ? targetProperty.GetValue(target, null) as IList : null;
                    if (existing != null && value is IEnumerable)
                    {
                        ConvertList((IEnumerable)value, memberType, existing);
                    }
                    continue;
                }
                object converted;
                try
                {
                    converted = Convert(value, memberType);
                }
                catch (InvalidCastException)
                {
                    // A member of another shape on each side (e.g. resources as objects on one,
                    // as ids on the other) is left to the caller.
                    continue;
                }
                if (targetProperty != null)
                {
                    targetProperty.SetValue(target, converted, null);
                }
                else
                {
                    targetField.SetValue(target, converted);
                }
            }
        }

        private static bool TryRead(object source, Type sourceType, string name, out object value)
        {
            PropertyInfo property = sourceType.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
            {
                value = property.GetValue(source, null);
                return true;
            }
            FieldInfo field = sourceType.GetField(name, BindingFlags.Public | BindingFlags.Instance);
            if (field != null)
            {
                value = field.GetValue(source);
                return true;
            }
            value = null;
            return false;
        }

        private static bool IsList(Type type)
        {
            return type != typeof(string) && (type.IsArray || typeof(IEnumerable).IsAssignableFrom(type)) && ElementType(type) != null;
        }

        private static Type ElementType(Type listType)
        {
            if (listType.IsArray)
            {
                return listType.GetElementType();
            }
            if (listType.IsGenericType && listType.GetGenericArguments().Length == 1)
            {
                return listType.GetGenericArguments()[0];
            }
            foreach (Type face in listType.GetInterfaces())
            {
                if (face.IsGenericType && face.GetGenericTypeDefinition() == typeof(IList<>))
                {
                    return face.GetGenericArguments()[0];
                }
            }
            return null;
        }

        private static object ConvertList(IEnumerable source, Type listType, IList into)
        {
            Type elementType = ElementType(listType);
            List<object> items = new List<object>();
            foreach (object item in source)
            {
                items.Add(Convert(item, elementType));
            }
            if (into != null)
            {
                into.Clear();
                foreach (object item in items) into.Add(item);
                return into;
            }
            if (listType.IsArray)
            {
                Array array = Array.CreateInstance(elementType, items.Count);
                for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                return array;
            }
            Type concrete = listType.IsInterface ? typeof(List<>).MakeGenericType(elementType) : listType;
            IList list = (IList)Activator.CreateInstance(concrete);
            foreach (object item in items) list.Add(item);
            return list;
        }

        /// <summary>
        /// A new object of the type, through its parameterless constructor or, for types that
        /// only take their content at construction, without one (the members are set next).
        /// </summary>
        private static object Create(Type type)
        {
            if (type.GetConstructor(Type.EmptyTypes) != null)
            {
                return Activator.CreateInstance(type);
            }
            return System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
        }
    }
}
