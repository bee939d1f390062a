/*
 * Binds the declared settings to storage and keeps them in step with it. Initialize stores the
 * persister, finds every public static setting field by reflection, keys it by its labelled key
 * property in lowercase and registers it in Internal. It then persists each setting, loads all
 * stored key/value text and finally applies any forced-settings file, passing each value to the
 * setting's labelled one-string method. Reload asks the persister to refresh and repeats discovery
 * and loading without persisting. Until a persister is supplied, Persister yields an empty
 * DummyRetriever.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Ixvoto.Common;
using Ixvoto.Constants;
using Ixvoto.Dictionary;
using Ixvoto.Trace;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// They represent system settings from here.
    /// </summary>
    public static partial class GenericSettings
    {
        #region private methods
        private static string DataTransferPortClashValidator(int value, string cultureCode)
        {
            // The current WebServerPort value is read at call time. A clash yields the translated
            // message, and null means no error.
            if (value == WebServerPort) return Translate(cultureCode, Ixvoto.Constants.DictionaryConstants.DATA_TRANSFER_SERVICE_PORT_CANT_BE_THE_SAME_ASSIGNED_FOR_THE_WEB_SERVER);
            return null;
        }

        private static string ServerAddressValidator(string value, string cultureCode)
        {
            return null;
        }

        /// <summary>
        /// The dictionary text of a module-and-key entry.
        /// </summary>
        private static string Translate(string cultureCode, TranslationEntry entry)
        {
            return DictionaryFacade.GetDictionaryItem(cultureCode, entry.Module.Value, entry.Key);
        }

        private static string WebServerPortClashValidator(int value, string cultureCode)
        {
            // Mirror of the data transfer check: the value is compared with
            // DataTransferPullModeServerPort's current value.
            if (value == DataTransferPullModeServerPort) return Translate(cultureCode, Ixvoto.Constants.DictionaryConstants.WEB_SERVER_PORT_CANT_BE_THE_SAME_ASSIGNED_FOR_THE_DATA_TRANSFER_SERVICE);
            return null;
        }
        #endregion private methods
    }

    public static partial class GenericSettings
    {
        #region public properties
        /// <summary>
        /// It contains public GenericSettings.
        /// </summary>
        public static IEnumerable<AbstractGenericSetting> Public { get { return Internal.Where(s => s.IsPublic); } }

        /// <summary>
        /// It contains backup GenericSettings.
        /// </summary>
        public static IEnumerable<AbstractGenericSetting> ToBackup { get { return Internal.Where(s => s.ToBackup); } }

        /// <summary>
        /// It (re-)links keys to GenericSettings.
        /// </summary>
        public static void Initialize(IGenericSettingsPersister persister)
        {
            // The persister must be set before the parameterless Initialize reads stored values
            // through it.
            Persister = persister;
            Initialize();
        }

        /// <summary>
        /// It reloads options from database.
        /// Persister must have been setup prior to this invocation.
        /// </summary>
        public static void Reload()
        {
            // Refreshes the persister first, then rebuilds the key map instead of reusing an
            // earlier one. Unlike Initialize, it calls Persist on no setting.
            Persister.Reload();
            FieldInfo[] fields = typeof(GenericSettings).GetFields();
            var keyFields = FindKeyFields(fields);
            var keyValues = Persister.GetAllGenericSettings();
            InvokeFromStringMethods(keyFields, keyValues);
            // The forced file is applied last, so for the same key its value overrides the stored
            // one.
            AddForcedSettingsFromFile(keyFields);
        }
        #endregion public properties

        #region internal properties
        /// <summary>
        /// Both labels appear in the trace messages of FindKeyFields and InvokeFromStringMethods.
        /// </summary>
        internal const string FromStringMethodLabel = "FromString";
        internal const string KeyPropertyLabel = "Key";

        internal static IGenericSettingsPersister Persister
        {
            // Without a persister, the first read creates and keeps a DummyRetriever, which a
            // later Initialize replaces. The lock covers both the check and the assignment.
            get { lock (PersisterSynchronization) return _persister ?? (_persister = new DummyRetriever()); }
            private set { lock (PersisterSynchronization) _persister = value; }
        }

        private sealed class DummyRetriever : IGenericSettingsPersister
        {
            public string GetGenericSetting(string key)
            {
                return null;
            }

            public void SaveGenericSetting(string key, object value) { }

            public void Reload() { }

            public IDictionary<string, string> GetAllGenericSettings()
            {
                return new Dictionary<string, string>();
            }
        }
        #endregion internal properties

        #region private methods
        /// <summary>
        /// Reads key/value lines from the forced-settings file, applies them, then moves the file
        /// aside.
        /// </summary>
        private static void AddForcedSettingsFromFile(IDictionary<string, FieldInfo> keyFields)
        {
            // Read the key/value pairs from file
            try
            {
                if (File.Exists(Paths.ForcedSettingsFilePath))
                {
                    using (StreamReader file = new StreamReader(Paths.ForcedSettingsFilePath))
                    {
                        IDictionary<string, string> keyValues = new Dictionary<string, string>();

                        while (!file.EndOfStream)
                        {
                            string line = file.ReadLine();
                            if (line == null) continue;
                            // A line starting with '*' is a comment, and a line with no colon is
                            // ignored.
                            if (CommentRegex.IsMatch(line)) continue;
                            if (!LineRegex.IsMatch(line)) continue;

                            // Key is the lowercased text before the first colon, and value is the
                            // trimmed rest. For example, " WebServerPort : 8080 " gives key
                            // webserverport and value 8080, and a value may itself contain colons.
                            int firstColoncharacterPosition = line.IndexOf(':');
                            string key = line.Left(firstColoncharacterPosition).Trim().ToLower();
                            string value = line.Right(line.Length - firstColoncharacterPosition - 1).Trim();
                            // The first occurrence of a key wins, and later duplicates are
                            // dropped.
                            if (!keyValues.ContainsKey(key))
                            {
                                keyValues.Add(key, value);
                            }
                        }

                        InvokeFromStringMethods(keyFields, keyValues);
                    }
                }
            }
            catch (Exception exc)
            {
                // A read failure is caught here, so the rename step below still runs.
                SolviZa.Break(exc);
            }

            // Rename the existing forced settings file
            try
            {
                // The old backup is deleted first because File.Move throws when the destination
                // exists. The forced file is then moved away, so it is applied only once.
                if (File.Exists(Paths.ForcedSettingsBackupFilePath)) File.Delete(Paths.ForcedSettingsBackupFilePath);
                if (File.Exists(Paths.ForcedSettingsFilePath)) File.Move(Paths.ForcedSettingsFilePath, Paths.ForcedSettingsBackupFilePath);
            }
            catch (Exception exc)
            {
                SolviZa.Break(exc);
            }

            return;
        }

        private static Dictionary<string, FieldInfo> FindKeyFields(ICollection<FieldInfo> fields)
        {
            Dictionary<string, FieldInfo> keyFields = new Dictionary<string, FieldInfo>(fields.Count);
            foreach (FieldInfo field in fields)
            {
                // GetFields() already returns only public fields, and this check also drops
                // instance fields.
                if (!field.IsStatic || !field.IsPublic) continue;
                // IsSubclassOf excludes AbstractGenericSetting itself, so fields declared as the
                // abstract base are skipped.
                if (!field.FieldType.IsSubclassOf(typeof (AbstractGenericSetting))) continue;

                object value = field.GetValue(null);
                PropertyInfo keyProperty = null;

                // If several string properties carry MemberLabelAttribute, the last one enumerated
                // becomes the key property.
                foreach (PropertyInfo property in field.FieldType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (property.PropertyType != typeof (string)) continue;
                    MemberLabelAttribute attribute = property.GetAttribute<MemberLabelAttribute>();
                    if (attribute == null) continue;
                    keyProperty = property;
                }

                if (keyProperty != null)
                {
                    // The key is lowercased, so keys that differ only in case collide. The second
                    // one is traced as a warning and not registered.
                    string key = ((string) keyProperty.GetValue(value, null)).ToLower();
                    if (!keyFields.ContainsKey(key))
                    {
                        keyFields.Add(key, field);
                        Internal.Add(value as AbstractGenericSetting);
                    }
                    else
                    {
                        SolviZa.Break();
                        Trace.Tracer.Trace(TraceLevel.Warning, typeof(GenericSettings), "FindKeyFields(ICollection<FieldInfo> fields)", new object[] {fields},
                            string.Format("{0}'s retrieved key matches in lowercase with {1}'s one ({2})", field.Name, keyFields[key].Name, key));
                    }
                }
                else
                {
                    SolviZa.Break();
                    Trace.Tracer.Trace(TraceLevel.Warning, typeof(GenericSettings), "FindKeyFields(ICollection<FieldInfo> fields)", new object[] {fields},
                        string.Format("{0} lacks a {1}({2}) decorated {3} property", field.Name, typeof (MemberLabelAttribute).Name, KeyPropertyLabel, typeof (string).Name));
                }
            }
            return keyFields;
        }

        private static void Initialize()
        {
            FieldInfo[] fields = typeof(GenericSettings).GetFields();
            var keyFields = FindKeyFields(fields);
            // Every registered setting is persisted before stored values are read back.
            foreach (AbstractGenericSetting setting in Internal)
            {
                string serializedValue = setting.SerializedValue;
                setting.Persist();
            }
            var keyValues = Persister.GetAllGenericSettings();
            InvokeFromStringMethods(keyFields, keyValues);
            AddForcedSettingsFromFile(keyFields);
        }

        private static void InvokeFromStringMethods(IDictionary<string, FieldInfo> keyFields, IEnumerable<KeyValuePair<string, string>> keyValues)
        {
            foreach (KeyValuePair<string, string> pair in keyValues)
            {
                // Stored keys are lowercased to match FindKeyFields, and pairs with unknown keys
                // are skipped without a trace.
                string key = pair.Key.ToLower();
                if (!keyFields.ContainsKey(key)) continue;
                FieldInfo keyField = keyFields[key];
                AbstractGenericSetting setting = keyField.GetValue(null) as AbstractGenericSetting;
                if (setting == null) continue;

                MethodInfo fromStringMethod = null;
                // The parser is the last instance method found on the declared field type that
                // takes a single string and carries MemberLabelAttribute.
                foreach (MethodInfo method in keyField.FieldType.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (method.GetParameters().Length != 1) continue;
                    if (method.GetParameters()[0].ParameterType != typeof (string)) continue;
                    MemberLabelAttribute attribute = method.GetAttribute<MemberLabelAttribute>();
                    if (attribute == null) continue;
                    fromStringMethod = method;
                }

                if (fromStringMethod != null)
                {
                    try
                    {
                        // A parse failure is caught per key and traced as an error, and loading
                        // continues with the next pair.
                        fromStringMethod.Invoke(setting, new object[] {pair.Value});
                    }
                    catch (Exception exc)
                    {
                        SolviZa.Break();
                        Trace.Tracer.Trace(TraceLevel.Error, typeof(GenericSettings), "InvokeFromStringMethods(IDictionary<String, FieldInfo> keyFields, IEnumerable<KeyValuePair<String, String>> keyValues)", new object[] {keyFields, keyValues},
                            string.Format("{0} threw an {1} while invoking the {2} method.", pair.Value, exc, fromStringMethod.Name));
                    }
                }
                else
                {
                    // With no labelled method, the value is left as it was and an error is traced.
                    SolviZa.Break();
                    Trace.Tracer.Trace(TraceLevel.Error, typeof(GenericSettings), "InvokeFromStringMethods(IDictionary<String, FieldInfo> keyFields, IEnumerable<KeyValuePair<String, String>> keyValues)", new object[] {keyFields, keyValues},
                        string.Format("{0} lacks a {1}({2}) decorated {3} MethodName({4} textValue) method", keyField.Name, typeof (MemberLabelAttribute).Name, FromStringMethodLabel, "GenericSettings<T>", typeof (string).Name));
                }
            }
        }
        #endregion private methods
    }
}
