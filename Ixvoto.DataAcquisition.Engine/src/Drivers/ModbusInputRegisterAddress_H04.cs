/*
 * Input register runs read with function 0x04 through the base Modbus register class, because
 * RegisterType is Input. They report the orthodox 0x04 weight, give no writing command and allow
 * zero registers per write. GetANewInstance builds this class, so clones made through the base
 * keep the type.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A run of Modbus input registers (function 0x04); input registers can't be written.
    /// </summary>
    [Serializable]
    [ArchiveType(11013)]
    [XmlInclude(typeof(ModbusRegisterAddress_H16H04Workaround))]
    public class ModbusInputRegisterAddress_H04 : ModbusRegisterAddress
    {
        public ModbusInputRegisterAddress_H04()
        {
        }

        public ModbusInputRegisterAddress_H04(ushort startAddress, ushort numberOfRegisters)
            : base(startAddress, numberOfRegisters)
        {
        }

        public override CommandCodec GetWritingCommand(NetworkCoordinates networkCoordinates)
        {
            // Null means input registers have no write command, so callers must check for it
            // before sending.
            return null;
        }

        [XmlIgnore]
        public override int AddressWeight
        {
            get { return MODBUS_H04_ORTHODOX_ADDRESS_WEIGHT; }
        }

        [XmlIgnore]
        public override ModbusRegisterType RegisterType
        {
            get { return ModbusRegisterType.Input; }
        }

        protected override uint ComputeWritingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
        {
            // Zero registers per write, consistent with the null writing command.
            return 0;
        }

        protected override RegisterAddress GetANewInstance(ushort startAddress, ushort numberOfRegisters)
        {
            // Subclasses such as the orthodox variant override this so that their clones keep
            // their own class.
            return new ModbusInputRegisterAddress_H04(startAddress, numberOfRegisters);
        }
    }
}
