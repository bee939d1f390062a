/*
 * Discrete input runs read through the base Modbus boolean class with function 0x02. Writing gives
 * no command and a writing group of zero, so callers must handle a null writing command.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Discrete inputs read with 0x02; they can't be written.
	/// </summary>
	[Serializable]
	[ArchiveType(11017)]
	public class ModbusDiscreteInputAddress_H02 : ModbusBooleanAddress
	{
		public ModbusDiscreteInputAddress_H02() : base() { }

		public ModbusDiscreteInputAddress_H02(ushort startAddress, ushort numberOfRegisters)
			: base(startAddress, numberOfRegisters)
		{
		}

		public override CommandCodec GetWritingCommand(NetworkCoordinates networkCoordinates)
		{
			// Null stands for "no write command"; nothing can be sent to write discrete inputs.
			return null;
		}

		[XmlIgnore]
		public override int AddressWeight
		{
			get { return MODBUS_H02_DISCRETE_ADDRESS_WEIGHT; }
		}

		[XmlIgnore]
		public override ModbusBooleanType BooleanType
		{
			get { return ModbusBooleanType.Dirscrete; }
		}

		protected override RegisterAddress GetANewInstance(ushort startAddress, ushort numberOfRegisters)
		{
			return new ModbusDiscreteInputAddress_H02(startAddress, numberOfRegisters);
		}

		protected override uint ComputeWritingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
		{
			// A writing group of zero means no run of discrete inputs fits in a write.
			return 0;
		}
	}
}
