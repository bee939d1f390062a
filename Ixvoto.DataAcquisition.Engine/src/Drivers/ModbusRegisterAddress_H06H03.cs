/*
 * Holding register runs read with 0x03 and written with a single-register 0x06 command built from
 * this address. A RegisterType of Memory makes the base class choose READ_HOLDING_REGISTERS,
 * because only Input selects 0x04.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Holding registers read with 0x03 and written one at a time with 0x06.
	/// </summary>
	[Serializable]
	[ArchiveType(11007)]
	public class ModbusRegisterAddress_H06H03 : ModbusRegisterAddress
	{
		public ModbusRegisterAddress_H06H03()
		{
		}

		public ModbusRegisterAddress_H06H03(ushort startAddress, ushort numberOfRegisters)
			: base(startAddress, numberOfRegisters)
		{
		}

		public override CommandCodec GetWritingCommand(NetworkCoordinates networkCoordinates)
		{
			return new ModbusRegisterWriteCommand_H06(networkCoordinates, this);
		}

		[XmlIgnore]
		public override int AddressWeight
		{
			get { return MODBUS_H06H03_ADDRESS_WEIGHT; }
		}

		[XmlIgnore]
		public override ModbusRegisterType RegisterType
		{
			get { return ModbusRegisterType.Memory; }
		}

		protected override uint ComputeWritingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
		{
			// Limits a write group to one register, because a 0x06 request writes a single
			// register.
			return 1;
		}

		protected override RegisterAddress GetANewInstance(ushort startAddress, ushort numberOfRegisters)
		{
			return new ModbusRegisterAddress_H06H03(startAddress, numberOfRegisters);
		}
	}
}
