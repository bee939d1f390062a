/*
 * Builds and serves three static lookup tables that map archive keys to types, types to keys, and
 * keys to binarization categories. Initialize registers types from two sources, and each
 * registration goes through AddEncodingPair so the three tables stay keyed in step. The first
 * source is attributed types in the assembly that defines Driver; the second is attributed public
 * static fields of TypeCodes. It then checks every registered type for clashing property ids.
 * Initialize replaces the dictionaries outright, so calling it again rebuilds everything from
 * scratch.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Common;
namespace Ixvoto.DataAcquisition.DriverGenerator.BinarizationTools
{
    /// <summary>
    /// This class provides methods that access run-time information
    /// about the types found in the assembly that contains the Driver class
    /// and about the basic types listed in TypeCodes.
    /// These types carry attributes that are used as keys for the encoding
    /// and decoding dictionaries.
    /// </summary>
    public static class TypeArchiveAnalyzer
    {
        /// <summary>
        /// Presizes only the two type dictionaries; the category dictionary grows on demand.
        /// </summary>
        internal const int InitialCapacity = 8192;
        private static Dictionary<uint, Type> m_decodingRef;
        private static Dictionary<Type, uint> m_encodingRef;
        private static Dictionary<uint, BinarizationCategory> m_categoryRef;
        /// <summary>
        /// This static constructor will be invoked right before the first access
        /// to any static member in this class. It builds the encoding, decoding
        /// and category dictionaries. When this constructor ends the class is ready for use.
        /// </summary>
        static TypeArchiveAnalyzer()
        {
            // Any exception thrown by Initialize here surfaces to callers as a
            // TypeInitializationException on first use of the class.
            TypeArchiveAnalyzer.Initialize();
        }
        public static bool ContainsEncodingKey(uint key)
        {
            // The decoding dictionary is keyed by the encoding keys, so it answers whether a key
            // is registered.
            return m_decodingRef.ContainsKey(key);
        }
        /// <summary>
        /// Returns null for an unknown key, whereas GetEncodingKey throws for an unknown type.
        /// </summary>
        public static Type GetType(uint key)
        {
            if (!TypeArchiveAnalyzer.ContainsEncodingKey(key))
            {
                return null;
            }
            return m_decodingRef[key];
        }
        public static bool ContainsType(Type type)
        {
            return m_encodingRef.ContainsKey(type);
        }
        /// <summary>
        /// Logs the missing type as an engine error before throwing, so the failure is recorded
        /// even if the exception is caught.
        /// </summary>
        public static uint GetEncodingKey(Type type)
        {
            if (!TypeArchiveAnalyzer.ContainsType(type))
            {
                string msg = string.Format("Type was not found: {0}.", type.ToString());
                EngineLog.AddMessage(EngineLogClass.Error, msg);
                throw new Exception(msg);
            }
            return m_encodingRef[type];
        }
        public static BinarizationCategory GetCategory(uint key)
        {
            // An unregistered key throws KeyNotFoundException from the dictionary indexer.
            return m_categoryRef[key];
        }
        //Reinitialize
        public static void Initialize()
        {
            //First, check the current driver assembly
            //and register every type decorated with an archive type attribute.
            m_decodingRef = new Dictionary<uint, Type>(InitialCapacity);
            m_encodingRef = new Dictionary<Type, uint>(InitialCapacity);
            m_categoryRef = new Dictionary<uint, BinarizationCategory>();
            Assembly asm = Assembly.GetAssembly(typeof(Driver));
            Type[] typesUD = asm.GetTypes();
            foreach (Type t in typesUD)
            {
                // A type may carry several of these attributes, and each one registers its own
                // key.
                object[] attribs = t.GetCustomAttributes(typeof(ArchiveTypeAttribute), true);
                foreach (object o in attribs)
                {
                    if (!(o is ArchiveTypeAttribute)) continue;
                    ArchiveTypeAttribute atab = (ArchiveTypeAttribute)o;
                    Type archiveType = atab.Type;
                    //if type is null, assign type here from t
                    if (archiveType == null)
                    {
                        // A null Type in the attribute means the decorated type itself is archived
                        // under that key.
                        archiveType = t;
                    }
                    // Both the key and the type must be new, so the two dictionaries stay exact
                    // inverses of each other.
                    if (m_decodingRef.ContainsKey(atab.Key) || m_encodingRef.ContainsKey(archiveType))
                    {
                        throw new Exception("Duplicate archive type key or type.");
                    }
                    AddEncodingPair(atab.Key, archiveType);
                }
            }
            //Second, assign the basic types
            Type theType = typeof(TypeCodes);
            FieldInfo[] fields = theType.GetFields(BindingFlags.Public | BindingFlags.Static);
            foreach (FieldInfo fi in fields)
            {
                object[] attribs = fi.GetCustomAttributes(typeof(ArchiveBasicTypeAttribute), true);
                foreach (Object o in attribs)
                {
                    if (!(o is ArchiveBasicTypeAttribute)) continue;
                    ArchiveBasicTypeAttribute atab = (ArchiveBasicTypeAttribute)o;
                    TypeCodes thisTC = new TypeCodes();
                    // GetValue ignores the instance for a static field, and the unboxing cast
                    // requires the field to be declared as uint. These pairs skip the duplicate
                    // check, so a clash with a driver key surfaces as an ArgumentException from
                    // Dictionary.Add.
                    AddEncodingPair((uint)fi.GetValue(thisTC), atab.BasicType);
                }
            }
            //Finally, run tests on all types registered to make sure
            //all properties decorated with ArchivePropertyAttribute have different keys.
            foreach (Type t in m_encodingRef.Keys)
            {
                // Validation covers basic types as well as driver types, because both are keys of
                // the encoding dictionary.
                if (!TypeValidator(t))
                {
                    string s = string.Format("Type contains properties without matching keys: {0}.", t.ToString());
                    throw new Exception(s);
                }
            }
        }
        public static Dictionary<uint, Type> DecodingDictionary
        {
            get { return m_decodingRef; }
        }
        private static void AddEncodingPair(uint k, Type t)
        {
            m_decodingRef.Add(k, t);
            m_encodingRef.Add(t, k);
            BinarizationCategory bc = GetCategoryFromType(t);
            m_categoryRef.Add(k, bc);
        }
        private static bool TypeValidator(Type t)
        {
            // Non-public instance properties are included, so their ids must also be unique.
            PropertyInfo[] properties = t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            Dictionary<uint, object> d = new Dictionary<uint, object>();
            foreach (PropertyInfo pi in properties)
            {
                object[] attribs = Attribute.GetCustomAttributes(pi, typeof(ArchivePropertyAttribute), true);
                foreach (object o in attribs)
                {
                    if (!(o is ArchivePropertyAttribute)) continue;
                    ArchivePropertyAttribute apa = o as ArchivePropertyAttribute;
                    // The dictionary serves only as a set of seen ids. A second property with the
                    // same id, or one property carrying two attributes with one id, fails the
                    // type.
                    if (d.ContainsKey(apa.Id))
                    {
                        return false;
                    }
                    else
                    {
                        d.Add(apa.Id, null);
                    }
                }
            }
            return true;
        }
        private static BinarizationCategory GetCategoryFromType(Type t)
        {
            // Order matters: enums derive from ValueType and arrays implement IList, so the
            // earlier tests win. For example, int[] becomes Vector rather than ArrayList, and a
            // type implementing both IDictionary and IList becomes Dictionary.
            if (IsSubClassTest(t, typeof(NullObject)))
                return BinarizationCategory.NullObject;
            if (IsSubClassTest(t, typeof(Enum)))
                return BinarizationCategory.Enumeration;
            if (IsSubClassTest(t, typeof(ValueType)))
                return BinarizationCategory.Value;
            if (IsSubClassTest(t, typeof(string)))
                return BinarizationCategory.String;
            if (IsSubClassTest(t, typeof(Type)))
                return BinarizationCategory.Type;
            if (IsSubClassTest(t, typeof(Array)))
                return BinarizationCategory.Vector;
            if (IsInterfaceTest(t, typeof(IDictionary)))
                return BinarizationCategory.Dictionary;
            if (IsInterfaceTest(t, typeof(IList)))
                return BinarizationCategory.ArrayList;
            return BinarizationCategory.Default;
        }
        private static bool IsSubClassTest(Type t1, Type t2)
        {
            // IsSubclassOf is false for the type itself, so equality is tested separately.
            if (t1.Equals(t2)) return true;
            if (t1.IsSubclassOf(t2)) return true;
            return false;
        }
        private static bool IsInterfaceTest(Type t1, Type t2)
        {
            // Only the non-generic interface matches exactly. A type implementing just
            // IDictionary<K,V> falls through to Default, as does the interface type IList itself,
            // since GetInterfaces does not list a type's own identity.
            Type[] interfaces = t1.GetInterfaces();
            for (int i = 0; i < interfaces.Length; i++)
            {
                if (interfaces[i].Equals(t2)) return true;
            }
            return false;
        }
    }
}
