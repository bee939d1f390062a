/*
 * Turns a type signature plus a numeric address and index into a concrete MemoryAddress, and turns
 * a semicolon-separated list of custom entries into a VirtualMemoryAddress. GetMemoryAddress
 * upper-cases the signature and scans the static builderMap table, where each row pairs a
 * signature read from StringTable with one of the private Fill_ builder delegates. The matching
 * delegate casts the two uint values into the fields of its address type. GetVirtualMemoryAddress
 * parses the custom entries into two aligned lists and hands them to CustomCommandExtractor. The
 * table is built once when the type is initialized and is not changed afterwards.
 */
using System.Collections.Generic;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Drivers.MemoryAddresses;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using System;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Each instance is one row of the lookup table: a signature string and the delegate that
    /// builds the address for it, both fixed by the constructor and exposed only through read-only
    /// properties.
    /// </summary>
    public class MemoryAddressBuilderFunctionMap
    {
        public const string FILTER_VALUE_FOR_EXTENDED_LOGICAL = "S[4]";
        public const string LOGICAL_ID = "L"; // 0x4c
        public const string EXTENDED_LOGICAL_ID = "L+";
        public const string CUSTOM_ID = "C"; // 0x43
        private const string PHYSICAL_ID = "F"; // 0x46
        private const string PHYSICAL_MULTI_ID = "M"; // 0x4d
        private const string DRVOS_PHYSICAL_ID = "D"; // 0x44
        private const string MODBUS_COIL_STATUS_H01H05ID = "S"; // 0x53
        private const string MODBUS_INPUT_STATUS_H02ID = "P"; // 0x50
        private const string MODBUS_HOLDING_REGISTER_H03H06ID = "A"; // 0x41
        private const string MODBUS_INPUT_REGISTER_H04ID = "R"; // 0x52
        private const string MODBUS_COIL_STATUS_H0FH01ID = "O"; // 0x4f
        private const string MODBUS_VARIANT_HOLDING_REGISTER_H10H03ID = "N"; // 0x4e
        private const string MODBUS_VARIANT_INPUT_REGISTER_H04WKRNDID = "W"; // 0x57
        private const int PHYSICAL_REGISTER_ITEMCOUNT = 5;
        private const int LOGICAL_REGISTER_ITEMCOUNT = 1;
        private const int CUSTOM_REGISTER_ITEMCOUNT = 3;
        private const string CUSTOM_PREFIX = "RAW(";
        private const string NONE_STRING = "NONE";
        private string _typeSignature;
        private MemoryAddressBuilderFunction _builderFunction;
 
        public string TypeSignature { get { return _typeSignature; } }
        public MemoryAddressBuilderFunction BuilderFunction { get { return _builderFunction; } }

        public MemoryAddressBuilderFunctionMap(string typeSiganture, MemoryAddressBuilderFunction builderFunction)
        {
            _typeSignature = typeSiganture;
            _builderFunction = builderFunction;
        }

            /// <summary>
            /// GetMemoryAddress searches this array from top to bottom, so if two rows ever read
            /// the same signature the earlier one wins. Signatures come from
            /// StringTable.ReadString, which returns either Empty or a decoded string and never
            /// null, so a null signature passed in matches no row.
            /// </summary>
            private static MemoryAddressBuilderFunctionMap[] builderMap = new MemoryAddressBuilderFunctionMap[]
		{
			new MemoryAddressBuilderFunctionMap(StringTable.ReadString(1720),
                    new MemoryAddressBuilderFunction(Fill_PHYSICAL)
				),
			new MemoryAddressBuilderFunctionMap(StringTable.ReadString(1723),
                    new MemoryAddressBuilderFunction(Fill_LOGICAL)
				),
			new MemoryAddressBuilderFunctionMap(StringTable.ReadString(1726),
                    new MemoryAddressBuilderFunction(Fill_PHYSICAL_MULTI)
				),
			new MemoryAddressBuilderFunctionMap(StringTable.ReadString(1731), new MemoryAddressBuilderFunction(Fill_DRVOS_PHYSICAL)),
			new MemoryAddressBuilderFunctionMap(StringTable.ReadString(1734),
                    new MemoryAddressBuilderFunction(Fill_RECORD)
			),
			new MemoryAddressBuilderFunctionMap(StringTable.ReadString(1737),
                    new MemoryAddressBuilderFunction(Fill_MODBUS_INPUT_PHYSICAL_STATUS_H02)
				),

			new MemoryAddressBuilderFunctionMap(StringTable.ReadString(1740),
                    new MemoryAddressBuilderFunction(Fill_MODBUS_HOLDING_REGISTER_H10H03)
				),
			new MemoryAddressBuilderFunctionMap(StringTable.ReadString(1743), new MemoryAddressBuilderFunction(Fill_MODBUS_INPUT_REGISTER_H04ORTHODOX)),
			new MemoryAddressBuilderFunctionMap(StringTable.ReadString(1746),
                    new MemoryAddressBuilderFunction(Fill_MODBUS_COIL_STATUS_H01H05)
                ),
			new MemoryAddressBuilderFunctionMap(StringTable.ReadString(1749),
                    new MemoryAddressBuilderFunction(Fill_MODBUS_COIL_STATUS_H0FH01)
				),
			new MemoryAddressBuilderFunctionMap(StringTable.ReadString(1752),
                    new MemoryAddressBuilderFunction(Fill_MODBUS_HOLDING_REGISTER_H03H06)
				),
			new MemoryAddressBuilderFunctionMap(StringTable.ReadString(1755),
                    new MemoryAddressBuilderFunction(Fill_MODBUS_HOLDING_REGISTER_H16H04WKRND)
				)
		};
            /// <summary>
            /// Returns null on success and an Error naming the signature when no row matches,
            /// leaving memoryAddress null in that case. Because the input is upper-cased before the
            /// == comparison, a row whose signature holds lower-case letters can never be matched.
            /// </summary>
            public static Error GetMemoryAddress(string typeSignature, uint address, uint index, out MemoryAddress memoryAddress)
            {
                // Null is passed through unchanged rather than upper-cased, so it ends in the
                // not-found Error.
                if (typeSignature != null)
                {
                    typeSignature = typeSignature.ToUpper();
                }
                memoryAddress = null;
                for (int i = 0; i < builderMap.Length; i++)
                {
                    if (builderMap[i].TypeSignature == typeSignature)
                    {
                        // Only the first matching row's delegate is called; builder functions
                        // report no errors and simply truncate out-of-range values.
                        memoryAddress = builderMap[i].BuilderFunction(
                            address,
                            index);
                        return null;
                    }
                }
                return new Error(StringTable.ReadString(1653), typeSignature);
            }

            #region VIRTUAL_MEMORY_ADDRESS
            /// <summary>
            /// Gets a VirtualMemoryAddress object for the specified protocol and custom address entries
            /// </summary>
            /// <param name="protocol">The network protocol</param>
            /// <param name="test">The semicolon separated custom address entries</param>
            /// <returns>A valid VirtualMemoryAddress object or null.</returns>
            public static VirtualMemoryAddress GetVirtualMemoryAddress(NetworkProtocol protocol, string test)
            {
                string s = test;
                // Each ';'-separated entry fills one slot in both lists, so positions in the
                // identifier and expression arrays stay aligned with positions in the input.
                string[] strArray = s.Split(new char[] { ';' });
                System.Collections.Generic.List<string> arrayOfIdentifiers = new System.Collections.Generic.List<string>();
                System.Collections.Generic.List<string> arrayOfExpressions = new System.Collections.Generic.List<string>(); ;
                foreach (string str2 in strArray)
                {
                    // An empty entry, or one equal to the placeholder string from StringTable,
                    // keeps its position as a null pair instead of being dropped; two valid
                    // entries around an empty one, as in X;;Y, give three slots with the middle
                    // one null.
                    if ((str2 == StringTable.ReadString(1702)) || string.IsNullOrEmpty(str2))
                    {
                        arrayOfIdentifiers.Add(null);
                        arrayOfExpressions.Add(null);
                    }
                    else
                    {
                        // A single entry without the required prefix rejects the whole input with
                        // null, not just that entry.
                        if (!str2.StartsWith(StringTable.ReadString(1711)))
                        {
                            return null;
                        }

                        // Splitting on both braces with empty pieces removed must give exactly
                        // five pieces: leading text, identifier, text between, expression and
                        // trailing text. An entry shaped prefix{id}sep{expr}tail passes; one with
                        // nothing between the braces or nothing after the last brace yields four
                        // pieces and is rejected.
                        string[] strArrayIdentifier = str2.Split(new char[] { '{', '}' }, StringSplitOptions.RemoveEmptyEntries);
                        if (strArrayIdentifier.Length != CUSTOM_REGISTER_ITEMCOUNT + 2)
                        {
                            return null;
                        }

                        arrayOfIdentifiers.Add(strArrayIdentifier[1]);
                        arrayOfExpressions.Add(strArrayIdentifier[3]);
                    }

                }
                // Null slots are passed on in input order, so the extractor sees one pair per
                // original entry.
                return CustomCommandExtractor.GetVirtualMemoryAddress(protocol,arrayOfIdentifiers.ToArray(), arrayOfExpressions.ToArray());

            }
            #endregion
            private static MemoryAddress Fill_PHYSICAL(uint address, uint index)
            {
                // The casts cut the address to 16 bits and the index to 8 bits, so an index of 260
                // becomes 4.
                PhysicalAddress physicalAddr = new PhysicalAddress((ushort)address, (byte)index);
                return physicalAddr;
            }
            private static MemoryAddress Fill_LOGICAL(uint address, uint index)
            {
                // Both values are cut to 8 bits here, so an address of 300 wraps to 44.
                LogicalAddress logicalAddr = new LogicalAddress((byte)address, (byte)index);
                return logicalAddr;
            }
            private static MemoryAddress Fill_PHYSICAL_MULTI(uint address, uint index)
            {
                // Builds a list of two consecutive bytes starting at index: index 7 gives [7, 8],
                // and index 255 gives [255, 0] because the second value wraps when cast to a byte.
                List<byte> nextPhysical = new List<byte>();
                nextPhysical.Add((byte)index);
                nextPhysical.Add((byte)(index + 1));
                MultiLogicalAddress multiLogicalAddr = new MultiLogicalAddress((byte)address, nextPhysical);
                return multiLogicalAddr;
            }
            private static MemoryAddress Fill_RECORD(uint address, uint index)
            {
                RecordAddress recordAddr = new RecordAddress((byte)address, (byte)index);
                return recordAddr;
            }
            private static MemoryAddress Fill_DRVOS_PHYSICAL(uint address, uint index)
            {
                // The low 16 bits of address hold two bytes: address 0x0312 gives node 3 and slot
                // 0x12. Bits above 16 are ignored, and the address type passed on is always 2.
                byte node = (byte)((address & 0xFF00) >> 8);
                byte slot = (byte)(address & 0xFF);
                byte point = (byte)index;
                int addressType = 2;

                DRVOSAddress DrvosAddr = new DRVOSAddress(node, slot, point, (byte)addressType);
                return DrvosAddr;
            }
            private static MemoryAddress Fill_MODBUS_INPUT_PHYSICAL_STATUS_H02(uint address, uint index)
            {
                // The register-style builders pass the index through GetRegisterIndex, whereas the
                // coil builders below pass it unchanged.
                ModbusDiscreteInputAddress_H02 modbusCoilAddr = new ModbusDiscreteInputAddress_H02((ushort)address, GetRegisterIndex(index));
                return modbusCoilAddr;
            }
            private static MemoryAddress Fill_MODBUS_HOLDING_REGISTER_H10H03(uint address, uint index)
            {
                ModbusRegisterAddress_H10H03 modbusVariantHoldingRegisterAddr = new ModbusRegisterAddress_H10H03((ushort)address, GetRegisterIndex(index));
                return modbusVariantHoldingRegisterAddr;
            }
            private static MemoryAddress Fill_MODBUS_HOLDING_REGISTER_H16H04WKRND(uint address, uint index)
            {
                ModbusRegisterAddress_H16H04Workaround modbusVariantInputRegisterAddr = new ModbusRegisterAddress_H16H04Workaround((ushort)address, GetRegisterIndex(index));
                return modbusVariantInputRegisterAddr;
            }
            private static MemoryAddress Fill_MODBUS_INPUT_REGISTER_H04ORTHODOX(uint address, uint index)
            {
                ModbusInputRegisterAddress_H04Orthodox modbusNonStandardInputRegisterAddr = new ModbusInputRegisterAddress_H04Orthodox((ushort)address, GetRegisterIndex(index));
                return modbusNonStandardInputRegisterAddr;
            }
            private static MemoryAddress Fill_MODBUS_COIL_STATUS_H01H05(uint address, uint index)
            {
                // Unlike the register builders, this one only cuts the index to 16 bits and does
                // not halve it.
                ModbusCoilAddress_H05H01 modbusCoilAddr = new ModbusCoilAddress_H05H01((ushort)address, (ushort)index);
                return modbusCoilAddr;
            }
            private static MemoryAddress Fill_MODBUS_COIL_STATUS_H0FH01(uint address, uint index)
            {
                ModbusCoilAddress_H0FH01 modbusCoilAddr = new ModbusCoilAddress_H0FH01((ushort)address, (ushort)index);
                return modbusCoilAddr;
            }
            private static MemoryAddress Fill_MODBUS_HOLDING_REGISTER_H03H06(uint address, uint index)
            {
                ModbusRegisterAddress_H06H03 modbusHoldingRegisterAddr = new ModbusRegisterAddress_H06H03((ushort)address, GetRegisterIndex(index));
                return modbusHoldingRegisterAddr;
            }
            private static ushort GetRegisterIndex(uint index)
            {
                // Rounds half up: index 0 gives 0, 1 and 2 give 1, 3 and 4 give 2. At
                // uint.MaxValue the sum index + 1 wraps to 0, so the result is 0.
                return (ushort)((index + 1) / 2);
            }
    }
}
