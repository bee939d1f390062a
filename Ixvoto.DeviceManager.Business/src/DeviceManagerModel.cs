using System;
using System.Collections.Generic;
using Ixvoto.DeviceManager.Persistence;

namespace Ixvoto.DeviceManager.Business
{
    /// <summary>
    /// The model of a device as the business layer sees it: the setup values of its PMX file
    /// (protocols, alarm area, multi function key map) as numbers, and its parameters and
    /// resources.
    /// </summary>
    public partial class DeviceManagerModel
    {
        /// <summary>
        /// Which memory block of a parameter an address refers to.
        /// </summary>
        public enum MemoryBlockCollectionType
        {
            Value,
            Protection
        }

        private PMX _pmx = null;
        private Dictionary<int, Parameter> _parameterCollection = null;

        public DeviceManagerModel(PMX pmx)
        {
            _pmx = pmx;
            _parameterCollection = Parameter.CreateBusinessParameterDictionary(pmx.ParameterCollection, null, null);
        }

        /// <summary>
        /// Names of the models found under the application root.
        /// </summary>
        public static string[] GetModelCollection(string applicationRoot)
        {
            return PMX.GetModelCollection(applicationRoot);
        }

        /// <summary>
        /// The parameters of the model, keyed by id. The model file holds no per-level
        /// visibility, so every level sees all of them.
        /// </summary>
        public Dictionary<int, Parameter> GetParameterCollection(NetworkInterfaceProxy.AuthorizationLevel authorizationLevel)
        {
            return _parameterCollection;
        }

        /// <summary>
        /// A setup value as a number; an empty or non-numeric value gives the default.
        /// </summary>
        internal static ushort ToUInt16(string value, ushort defaultValue)
        {
            ushort number;
            return ushort.TryParse(value, out number) ? number : defaultValue;
        }

        #region Properties

        public bool IsMicronetProtocolEnabled
        {
            get { return _pmx.IsMicronetProtocolEnabled; }
        }

        public bool IsModBusProtocolEnabled
        {
            get { return _pmx.IsModBusProtocolEnabled; }
        }

        public bool IsModBusProtocolTypeStandard
        {
            get { return _pmx.IsModBusProtocolTypeStandar; }
        }

        public ushort AlarmCountAddressMicronet
        {
            get { return ToUInt16(_pmx.AlarmCountAddressMicronet, 0); }
        }

        public ushort AlarmStartAddressMicronet
        {
            get { return ToUInt16(_pmx.AlarmStartAddressMicronet, 0); }
        }

        public ushort AlarmCountAddressModbus
        {
            get { return ToUInt16(_pmx.AlarmCountAddressModbus, 0); }
        }

        public ushort AlarmStartAddressModbus
        {
            get { return ToUInt16(_pmx.AlarmStartAddressModbus, 0); }
        }

        public int AlarmMaxNumber
        {
            get { return ToUInt16(_pmx.AlarmMaxNumber, 0); }
        }

        public ushort MultiFunctionKeyPCH
        {
            get { return ToUInt16(_pmx.MultiFunctionKeyPCH, MultiFunctionKeyProxy.PCH_UNDEFINED); }
        }

        public ushort MultiFunctionKeyMapStop
        {
            get { return ToUInt16(_pmx.MultiFunctionKeyMapStop, MultiFunctionKeyProxy.MAP_STOP_UNDEFINED); }
        }

        public string MultiFunctionKeySkipDamCategOnMFK
        {
            get { return _pmx.MultifunctionKeySkipDamCategOnMFK; }
        }

        public ushort MultiFunctionKeyAlarmStartAddress
        {
            get { return ToUInt16(_pmx.MultifunctionKeyAlarmStartAddress, MultiFunctionKeyProxy.ALARM_START_ADDRESS_UNDEFINED); }
        }

        public ushort MultiFunctionKeyModbusStandardWordMin
        {
            get { return ToUInt16(_pmx.MultifunctionKeyModbusStandardWordMin, MultiFunctionKeyProxy.MODBUS_STANDARD_WORD_MIN_DEFAULT); }
        }

        public ushort MultiFunctionKeyModbusStandardWordMax
        {
            get { return ToUInt16(_pmx.MultifunctionKeyModbusStandardWordMax, MultiFunctionKeyProxy.MODBUS_STANDARD_WORD_MAX_DEFAULT); }
        }

        /// <summary>
        /// Lowest word position a parameter value occupies (0 means no word position).
        /// </summary>
        public int MinWordPosition
        {
            get
            {
                int minWordPosition = int.MaxValue;
                foreach (Parameter parameter in _parameterCollection.Values)
                {
                    if (parameter.WordPosition > 0 && parameter.WordPosition < minWordPosition)
                    {
                        minWordPosition = parameter.WordPosition;
                    }
                }
                return (minWordPosition == int.MaxValue) ? 0 : minWordPosition;
            }
        }

        /// <summary>
        /// Highest word position a parameter value or protection occupies.
        /// </summary>
        public int MaxWordPosition
        {
            get
            {
                int maxWordPosition = 0;
                foreach (Parameter parameter in _parameterCollection.Values)
                {
                    maxWordPosition = Math.Max(maxWordPosition, Math.Max(parameter.WordPosition, parameter.ProtectionWordPosition));
                }
                return maxWordPosition;
            }
        }

        #endregion
    }
}
