/*
 * Checks that GenericSettings.Initialize reads its values through an in-memory
 * IGenericSettingsPersister. The test fills a case-insensitive dictionary, including some
 * unparsable values, initializes, then asserts both the typed values and what Initialize wrote
 * back into the dictionary.
 */
using System;
using System.Collections.Generic;
using Ixvoto.BusinessObjects;
using Xunit;

namespace Ixvoto.Tests.Business
{
    public class GenericSettingsTests
    {
        private class MemoryPersister : IGenericSettingsPersister
        {
            public readonly Dictionary<string, string> Stored = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            public string GetGenericSetting(string key) { string value; return Stored.TryGetValue(key, out value) ? value : null; }
            /// <summary>
            /// The cast expects Initialize to pass string values; any other type throws
            /// InvalidCastException.
            /// </summary>
            public void SaveGenericSetting(string key, object value) { Stored[key] = (string)value; }
            public void Reload() { }
            /// <summary>
            /// The copy uses the default comparer, so it loses the case-insensitive lookup of
            /// Stored.
            /// </summary>
            public IDictionary<string, string> GetAllGenericSettings() { return new Dictionary<string, string>(Stored); }
        }

        [Fact]
        public void StoredValuesAreReadByKeyAnyCaseAndBadOnesLeaveTheDefault()
        {
            var persister = new MemoryPersister();
            persister.Stored["taskschedulergranularity"] = "00:00:05";
            persister.Stored["RestartAfterTime"] = "2.00:00:00";
            persister.Stored["WEBSERVERPORT"] = "eighty";
            persister.Stored["SocksVersion"] = "socks4a";

            // Initialize must run before any setting is read.
            GenericSettings.Initialize(persister);

            Assert.Equal(TimeSpan.FromSeconds(5), GenericSettings.TaskSchedulerGranularity.Value);
            Assert.Equal(TimeSpan.FromHours(5), GenericSettings.RestartAfterTime.Value);
            // The unparsable "eighty" is expected to leave the port at 80.
            Assert.Equal(80, (int)GenericSettings.WebServerPort);
            // The lower-case "socks4a" is expected to parse to the enum member.
            Assert.Equal(Ixvoto.BusinessObjects.Connections.ESocksType.Socks4a, GenericSettings.SocksVersion.Value);
            // Keys the store (case-insensitive, as the database) did not hold get their default written.
            Assert.Equal("0", persister.Stored["DefaultAlarmDelay"]);
            // A key already held keeps its stored spelling and value; Initialize writes only the
            // missing ones.
            Assert.Equal("00:00:05", persister.Stored["taskschedulergranularity"]);
        }
    }
}
