/*
 * Maps numeric type and property ids to constructors, property setters and getters, types,
 * categories and property id lists, all held in static dictionaries filled once when the class is
 * first used. The Invoke, Set and Get methods return false when no entry exists. The direct
 * lookups throw for unknown ids. Property entries are keyed by one value derived from the type id
 * and property id together.
 */
using BinaryConversion;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using System;
using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
    public static partial class BinarizationOfflineReflection
    {
        private static Dictionary<uint, ArgumentsInvoker> constructors;
        private static Dictionary<uint, ValueSetter> propertySetters;
        private static Dictionary<uint, ValueGetter> propertyGetters;
        private static Dictionary<uint, Type> typesById;
        private static Dictionary<Type, uint> idsByType;
        private static Dictionary<uint, BinarizationCategory> categoriesById;
        private static Dictionary<uint, uint[]> propertyListsById;

        /// <summary>
        /// Every dictionary is allocated before RegisterAll is called, and the capacities only
        /// presize the tables so they need not grow while being filled.
        /// </summary>
        static BinarizationOfflineReflection() {
            constructors = new Dictionary<uint, ArgumentsInvoker>(3040);
            propertySetters = new Dictionary<uint, ValueSetter>(3040);
            propertyGetters = new Dictionary<uint, ValueGetter>(3040);
            typesById = new Dictionary<uint, Type>(1060);
            idsByType = new Dictionary<Type, uint>(1060);
            categoriesById = new Dictionary<uint, BinarizationCategory>(1060);
            propertyListsById = new Dictionary<uint, uint[]>(1060);
            RegisterAll();
        }

        /// <summary>
        /// Returns false and leaves obj null when typeId has no registered constructor; otherwise
        /// the stored invoker builds the object from the int arguments.
        /// </summary>
        public static bool InvokeConstructor(uint typeId, Int32[] args, out Object obj)
        {
            obj = null;
            if (constructors.ContainsKey(typeId))
            {
                obj = constructors[typeId](args);

                return true;
            }
            return false;
        }

        public static bool SetProperty(uint typeId, uint propId, Object mainObj, Object valueObj)
        {
            // Setters and getters both use this combined key, so both lookups take the same pair
            // of ids.
            uint mixedKey = BinarizationHelpers.ComputeMixedKey(typeId, propId);
            if (propertySetters.ContainsKey(mixedKey))
            {
                propertySetters[mixedKey](mainObj, valueObj);

                return true;
            }
            return false;
        }

        public static bool GetProperty(uint typeId, uint propId, Object mainObj, out Object valueObj)
        {
            uint mixedKey = BinarizationHelpers.ComputeMixedKey(typeId, propId);
            valueObj = null;
            if (propertyGetters.ContainsKey(mixedKey))
            {
                valueObj = propertyGetters[mixedKey](mainObj);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null, not an empty array, for an unregistered type id.
        /// </summary>
        public static uint[] GetPropertyList(uint typeId)
        {
            if (propertyListsById.ContainsKey(typeId))
            {
                return propertyListsById[typeId];
            }
            return null;
        }

        public static bool ContainsTypeId(uint typeId) { return typesById.ContainsKey(typeId); }

        public static bool ContatinsType(Type type) { return idsByType.ContainsKey(type); }

        /// <summary>
        /// These index directly and throw KeyNotFoundException for an unknown id or type, so check
        /// with ContainsTypeId or ContatinsType first.
        /// </summary>
        public static Type GetType(uint typeId) { return typesById[typeId]; }

        public static uint GetTypeId(Type type) { return idsByType[type]; }

        public static BinarizationCategory GetTypeCategory(uint typeId) { return categoriesById[typeId]; }
    }
}
