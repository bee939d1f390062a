/*
 * Holds display names for fieldbus communication adapters, keyed by integer codes, plus display
 * names for network protocols. The full table maps codes 0 to 5, and the per-interface-type
 * methods return subsets that reuse the same codes, so a code means the same adapter in every
 * table. Each table is built on its first request and cached in a static field. Every later call
 * returns that same Dictionary instance, so a caller that changes it changes it for all callers.
 */
using System;
using System.Collections.Generic;

using Ixvoto.Enums;

namespace Ixvoto.Common
{
    public class EnglishDictionaryConstants
    {
        public const string BUS_ADAPTER = "BusAdapter";
        public const string RADIO_ADAPTER = "RadioAdapter";
        public const string SMART_ADAPTER = "SmartAdapter";
        public const string LAN_ADAPTER = "LanAdapter";
        public const string LAN_ADAPTER_WIFI = "LanAdapter WiFi";
        public const string LAN_ADAPTER_WITH_RADIO = "LanAdapter (RadioAdapter)";


        /// <summary>
        /// These static caches stay null until their getter first builds them. The ForDiscover
        /// caches are filled separately from the others, though each holds the same entries as its
        /// counterpart.
        /// </summary>
        private static Dictionary<int, string> _fieldBusCommunicationDictionary = null;
        private static Dictionary<int, string> _fieldBusCommunicationDictionaryForPCInterface = null;
        private static Dictionary<int, string> _fieldBusCommunicationDictionaryForLANAdapter = null;
        private static Dictionary<int, string> _fieldBusCommunicationDictionaryForLANAdapterWIFI = null;
        private static Dictionary<int, string> _fieldBusCommunicationDictionaryForDiscoverForPCInterface = null;
        private static Dictionary<int, string> _fieldBusCommunicationDictionaryForDiscoverForLANAdapter = null;
        private static Dictionary<int, string> _fieldBusCommunicationDictionaryForDiscoverForLANAdapterWIFI = null;

        public static Dictionary<int, string> FieldBusCommunicationDictionary
        {
            get
            {
                // Built once and then cached. Add would throw on a repeated key, but only these
                // six distinct codes are added.
                if (_fieldBusCommunicationDictionary == null)
                {
                    _fieldBusCommunicationDictionary = new Dictionary<int, string>();
                    _fieldBusCommunicationDictionary.Add(0, BUS_ADAPTER);
                    _fieldBusCommunicationDictionary.Add(1, RADIO_ADAPTER);
                    _fieldBusCommunicationDictionary.Add(2, SMART_ADAPTER);
                    _fieldBusCommunicationDictionary.Add(3, LAN_ADAPTER);
                    _fieldBusCommunicationDictionary.Add(4, LAN_ADAPTER_WIFI);
                    _fieldBusCommunicationDictionary.Add(5, LAN_ADAPTER_WITH_RADIO);
                }
                return _fieldBusCommunicationDictionary;
            }
        }
        

        /// <summary>
        /// Matching ignores case. "lan adapter" gives codes 3 and 5, "Lan Adapter WiFi" gives code
        /// 4, and any other text, for example "USB", gives the PC interface set of codes 0 to 2.
        /// </summary>
        public static Dictionary<int, string> FieldBusCommunicationDictionaryByInterfaceType(string type)
        {
            // The compared text contains a space, so the LAN_ADAPTER constant "LanAdapter"
            // upper-cases to "LANADAPTER", does not match, and gets the PC interface set.
            if ((StringHelper.ToUpperInvariant(type)) == "LAN ADAPTER")
            {
                if (_fieldBusCommunicationDictionaryForLANAdapter == null)
                {
                    _fieldBusCommunicationDictionaryForLANAdapter = new Dictionary<int, string>();
                    _fieldBusCommunicationDictionaryForLANAdapter.Add(3, LAN_ADAPTER);
                    _fieldBusCommunicationDictionaryForLANAdapter.Add(5, LAN_ADAPTER_WITH_RADIO);
                }
                return _fieldBusCommunicationDictionaryForLANAdapter;
            }
            else if (StringHelper.ToUpperInvariant(type) == "LAN ADAPTER WIFI")
            {
                if (_fieldBusCommunicationDictionaryForLANAdapterWIFI == null)
                {
                    _fieldBusCommunicationDictionaryForLANAdapterWIFI = new Dictionary<int, string>();
                    _fieldBusCommunicationDictionaryForLANAdapterWIFI.Add(4, LAN_ADAPTER_WIFI);
                }
                return _fieldBusCommunicationDictionaryForLANAdapterWIFI;
            }

            else
            {
                if (_fieldBusCommunicationDictionaryForPCInterface == null)
                {
                    _fieldBusCommunicationDictionaryForPCInterface = new Dictionary<int, string>();
                    _fieldBusCommunicationDictionaryForPCInterface.Add(0, BUS_ADAPTER);
                    _fieldBusCommunicationDictionaryForPCInterface.Add(1, RADIO_ADAPTER);
                    _fieldBusCommunicationDictionaryForPCInterface.Add(2, SMART_ADAPTER);
                }
                return _fieldBusCommunicationDictionaryForPCInterface;
            }
        }

        /// <summary>
        /// Protocol and display-text pairs are passed to Map in turn, and Invalid is shown as
        /// "???".
        /// </summary>
        public static readonly Map<NetworkProtocol, string> NETWORK_PROTOCOL =
            new Map<NetworkProtocol, string>(
                NetworkProtocol.Invalid, "???",
                NetworkProtocol.Micronet, "Micronet",
                NetworkProtocol.Modbus, "Modbus");

        /// <summary>
        /// Matching here is case-sensitive and nothing is upper-cased. Only exactly "LAN ADAPTER"
        /// or "LAN ADAPTER WiFi" selects a LAN table. "LAN ADAPTER WIFI", which the method above
        /// accepts, gets codes 0 to 2 here.
        /// </summary>
        public static Dictionary<int, string> FieldBusCommunicationDictionaryForDiscoverByInterfaceType(string type)
        {
            if (type == "LAN ADAPTER")
            {
                if (_fieldBusCommunicationDictionaryForDiscoverForLANAdapter == null)
                {
                    _fieldBusCommunicationDictionaryForDiscoverForLANAdapter = new Dictionary<int, string>();
                    _fieldBusCommunicationDictionaryForDiscoverForLANAdapter.Add(3, LAN_ADAPTER);
                    _fieldBusCommunicationDictionaryForDiscoverForLANAdapter.Add(5, LAN_ADAPTER_WITH_RADIO);
                }
                return _fieldBusCommunicationDictionaryForDiscoverForLANAdapter;
            }
            else if (type == "LAN ADAPTER WiFi")
            {
                if (_fieldBusCommunicationDictionaryForDiscoverForLANAdapterWIFI == null)
                {
                    _fieldBusCommunicationDictionaryForDiscoverForLANAdapterWIFI = new Dictionary<int, string>();
                    _fieldBusCommunicationDictionaryForDiscoverForLANAdapterWIFI.Add(4, LAN_ADAPTER_WIFI);
                }
                return _fieldBusCommunicationDictionaryForDiscoverForLANAdapterWIFI;
            }
            else
            {
                // Every other string falls through to this table of codes 0, 1 and 2.
                if (_fieldBusCommunicationDictionaryForDiscoverForPCInterface == null)
                {
                    _fieldBusCommunicationDictionaryForDiscoverForPCInterface = new Dictionary<int, string>();
                    _fieldBusCommunicationDictionaryForDiscoverForPCInterface.Add(0, BUS_ADAPTER);
                    _fieldBusCommunicationDictionaryForDiscoverForPCInterface.Add(1, RADIO_ADAPTER);
                    _fieldBusCommunicationDictionaryForDiscoverForPCInterface.Add(2, SMART_ADAPTER);
                }
                return _fieldBusCommunicationDictionaryForDiscoverForPCInterface;
            }
        }
    }
}
