using System;
using System.Collections.Generic;
using Ixvoto.DeviceManager.Persistence;

namespace Ixvoto.DeviceManager.Business
{
    public partial class DeviceManagerModel
    {
        /// <summary>
        /// A parameter of the model: where its value and protection sit in the device memory and
        /// in the multi function key map, and the raw value last read from the device.
        /// References have the form "type;address;size" (Micronet, decimal address) and
        /// "command;Hxxxx;size" (Modbus, hexadecimal register).
        /// </summary>
        public class Parameter
        {
            private const char REFERENCE_SEPARATOR = ';';
            private const char REFERENCE_HEX_PREFIX = 'H';

            private PMX.Parameter _pmxParameter = null;
            private ushort _binDeviceValue = 0;
            private ushort _binDeviceProtection = 0;

            public Parameter(PMX.Parameter pmxParameter)
            {
                _pmxParameter = pmxParameter;
            }

            /// <summary>
            /// Business parameters of the PMX parameters, keyed by id. A non-null list keeps only
            /// the parameters whose Micronet (or Modbus) read/write type it holds.
            /// </summary>
            public static Dictionary<int, Parameter> CreateBusinessParameterDictionary(Dictionary<int, PMX.Parameter> pmxParameterCollection, List<PMX.MicronetReadWriteType> micronetTypeCollection, List<PMX.ModbusReadWriteType> modbusTypeCollection)
            {
                Dictionary<int, Parameter> parameterCollection = new Dictionary<int, Parameter>();
                foreach (KeyValuePair<int, PMX.Parameter> pmxParameter in pmxParameterCollection)
                {
                    if (micronetTypeCollection != null && !micronetTypeCollection.Contains(pmxParameter.Value.GetMicronetReadWriteCommandType()))
                    {
                        continue;
                    }
                    if (modbusTypeCollection != null && !modbusTypeCollection.Contains(pmxParameter.Value.GetModbusReadWriteCommandType()))
                    {
                        continue;
                    }
                    parameterCollection.Add(pmxParameter.Key, new Parameter(pmxParameter.Value));
                }
                return parameterCollection;
            }

            /// <summary>
            /// Raw value read from the device: two bytes, high byte first.
            /// </summary>
            public void SetBinDeviceValueFromByteCollection(byte[] byteCollection)
            {
                _binDeviceValue = (ushort)((byteCollection[0] << 8) | byteCollection[1]);
            }

            /// <summary>
            /// Raw protection read from the device: two bytes, high byte first.
            /// </summary>
            public void SetBinDeviceProtectionFromByte(byte[] byteCollection)
            {
                _binDeviceProtection = (ushort)((byteCollection[0] << 8) | byteCollection[1]);
            }

            /// <summary>
            /// Address field of a reference, decimal or 'H' followed by hexadecimal digits; 0
            /// when the reference has none.
            /// </summary>
            internal static ushort GetReferenceAddress(string reference)
            {
                string[] fields = (reference ?? string.Empty).Split(REFERENCE_SEPARATOR);
                if (fields.Length < 2 || fields[1].Length == 0)
                {
                    return 0;
                }
                ushort address;
                if (fields[1][0] == REFERENCE_HEX_PREFIX)
                {
                    return ushort.TryParse(fields[1].Substring(1), System.Globalization.NumberStyles.HexNumber, null, out address) ? address : (ushort)0;
                }
                return ushort.TryParse(fields[1], out address) ? address : (ushort)0;
            }

            /// <summary>
            /// Size field of a reference, in bytes; 0 when the reference has none.
            /// </summary>
            internal static int GetReferenceSize(string reference)
            {
                string[] fields = (reference ?? string.Empty).Split(REFERENCE_SEPARATOR);
                int size;
                return (fields.Length >= 3 && int.TryParse(fields[2], out size)) ? size : 0;
            }

            #region Properties

            public int WordPosition
            {
                get { return _pmxParameter.WordPos; }
            }

            public int ProtectionWordPosition
            {
                get { return _pmxParameter.ProtectionWordPos; }
            }

            public string Dam_Categ
            {
                get { return _pmxParameter.DamCateg; }
            }

            public bool HasProtection
            {
                get { return _pmxParameter.HasProtection; }
            }

            public ushort MicronetAddress
            {
                get { return GetReferenceAddress(_pmxParameter.ValueReference); }
            }

            public ushort ModbusAddress
            {
                get { return GetReferenceAddress(_pmxParameter.ModbusValueReference); }
            }

            public int MicronetSize
            {
                get { return GetReferenceSize(_pmxParameter.ValueReference); }
            }

            public int ModbusSize
            {
                get { return GetReferenceSize(_pmxParameter.ModbusValueReference); }
            }

            internal ushort MicronetProtectionAddress
            {
                get { return GetReferenceAddress(_pmxParameter.ProtectionReference); }
            }

            internal ushort ModbusProtectionAddress
            {
                get { return GetReferenceAddress(_pmxParameter.ModbusProtectionReference); }
            }

            #endregion
        }
    }
}
