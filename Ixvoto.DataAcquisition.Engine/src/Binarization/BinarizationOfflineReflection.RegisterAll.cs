/*
 * Builds the binarization's lookup tables by reflection: type ids to types and back, a category
 * per id, a constructor delegate per constructible type, and getter and setter delegates per
 * archived property keyed by ComputeMixedKey. RegisterAll feeds RegisterType the basic types from
 * the TypeCodes constants first, then the attributed types of this assembly. Because RegisterType
 * skips an id or type already present, the first registration wins, so the basic types keep their
 * ids. Each id also gets a sorted list of the property ids that are written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using BinaryConversion;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
    public static partial class BinarizationOfflineReflection
    {
        /// <summary>
        /// Fills the tables: the basic types named by the <see cref="TypeCodes"/> constants, then
        /// every type of this assembly carrying <see cref="ArchiveTypeAttribute"/>, with the
        /// properties carrying <see cref="ArchivePropertyAttribute"/>.
        /// </summary>
        private static void RegisterAll()
        {
            foreach (FieldInfo field in typeof(TypeCodes).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                foreach (ArchiveBasicTypeAttribute attribute in field.GetCustomAttributes(typeof(ArchiveBasicTypeAttribute), false))
                {
                    // The constant is unboxed straight to uint, so a TypeCodes field of another
                    // numeric type throws InvalidCastException here.
                    RegisterType((uint)field.GetValue(null), attribute.Type);
                }
            }

            foreach (Type type in typeof(BinarizationOfflineReflection).Assembly.GetTypes())
            {
                foreach (ArchiveTypeAttribute attribute in type.GetCustomAttributes(typeof(ArchiveTypeAttribute), false))
                {
                    // The attribute's Type, when set, is registered under the id in place of the
                    // type that carries it.
                    RegisterType(attribute.Id, attribute.Type ?? type);
                }
            }
        }

        private static void RegisterType(uint typeId, Type type)
        {
            // Either key already present skips the whole registration, properties included, which
            // keeps the two maps one-to-one.
            if (typesById.ContainsKey(typeId) || idsByType.ContainsKey(type))
            {
                return;
            }
            typesById.Add(typeId, type);
            idsByType.Add(type, typeId);
            categoriesById.Add(typeId, CategoryOf(type));

            if (type.IsArray)
            {
                Type elementType = type.GetElementType();
                // The delegate takes one length per dimension: lengths {3} gives a three-element
                // array of the element type.
                constructors.Add(typeId, delegate(int[] lengths) { return Array.CreateInstance(elementType, lengths); });
            }
            else if (!type.IsAbstract && !type.IsInterface && type != typeof(string) && type != typeof(Type)
                && (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null))
            {
                // Other types are built only from an empty, non-null argument array; anything else
                // yields null. Passing true to Activator lets a non-public parameterless
                // constructor be used.
                constructors.Add(typeId, delegate(int[] arguments)
                {
                    if (arguments == null || arguments.Length != 0)
                    {
                        return null;
                    }
                    return Activator.CreateInstance(type, true);
                });
            }

            List<uint> propertyIds = new List<uint>();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Inherit is true, so an attribute on an overridden base property also counts.
                ArchivePropertyAttribute attribute = (ArchivePropertyAttribute)Attribute.GetCustomAttribute(property, typeof(ArchivePropertyAttribute), true);
                if (attribute == null || attribute.Id == ArchivePropertyAttribute.DONT_INCLUDE_PROPERTY_ID)
                {
                    continue;
                }
                // For type 9007 and property 2 the key is (9007 << 16) ^ 2 = 590282754. A property
                // id of 65536 or more reaches into the type bits.
                uint mixedKey = BinarizationHelpers.ComputeMixedKey(typeId, attribute.Id);
                // A property whose key is already taken is skipped, so the first property
                // reflection returns for a key keeps it.
                if (propertySetters.ContainsKey(mixedKey) || propertyGetters.ContainsKey(mixedKey))
                {
                    continue;
                }
                // Each delegate captures this local, so it reads and writes its own property.
                PropertyInfo archived = property;
                if (archived.GetSetMethod(true) != null)
                {
                    // A setter, private ones included, is registered even for legacy properties,
                    // so reading can fill them.
                    propertySetters.Add(mixedKey, delegate(object target, object value) { archived.SetValue(target, value, null); });
                }
                // Legacy properties are only read from old archives, never written.
                if (archived.GetGetMethod(true) != null && !attribute.IsLegacy)
                {
                    propertyGetters.Add(mixedKey, delegate(object target) { return archived.GetValue(target, null); });
                    // Only properties with a getter land in the id list, so the list names exactly
                    // what is written.
                    propertyIds.Add(attribute.Id);
                }
            }
            // Sorting fixes the written order by id, whatever order reflection gives: ids 3, 1, 2
            // become 1, 2, 3.
            propertyIds.Sort();
            // Every registered type gets a list, empty when it has no written properties.
            propertyListsById.Add(typeId, propertyIds.ToArray());
        }

        /// <summary>
        /// The order of checks matters: enums are value types, and arrays implement IList, so each
        /// must be tested before the broader case.
        /// </summary>
        private static BinarizationCategory CategoryOf(Type type)
        {
            if (type == typeof(NullObject))
            {
                return BinarizationCategory.NullObject;
            }
            if (type == typeof(string))
            {
                return BinarizationCategory.String;
            }
            if (typeof(Type).IsAssignableFrom(type))
            {
                return BinarizationCategory.Type;
            }
            if (type.IsEnum)
            {
                return BinarizationCategory.Enum;
            }
            if (type.IsValueType)
            {
                return BinarizationCategory.ValueType;
            }
            if (type.IsArray)
            {
                return BinarizationCategory.Array;
            }
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                return BinarizationCategory.IDictionary;
            }
            if (typeof(IList).IsAssignableFrom(type))
            {
                return BinarizationCategory.IList;
            }
            return BinarizationCategory.DefaultObject;
        }
    }
}
