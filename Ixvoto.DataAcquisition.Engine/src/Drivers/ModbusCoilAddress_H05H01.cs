/*
 * Coil runs read through the base Modbus boolean reading command and written with a single-coil
 * 0x05 command built from this address. GetANewInstance builds this class, so clones keep the
 * concrete type.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Coils read with 0x01 and written one at a time with 0x05.
	/// </summary>
	[Serializable]
	[ArchiveType(11018)]
	public class ModbusCoilAddress_H05H01 : ModbusBooleanAddress
	{
		public ModbusCoilAddress_H05H01() : base() { }

		public ModbusCoilAddress_H05H01(ushort startAddress, ushort numberOfRegisters)
			: base(startAddress, numberOfRegisters)
		{
		}

		public override CommandCodec GetWritingCommand(NetworkCoordinates networkCoordinates)
		{
			return new ModbusCoilWriteCommand_H05(networkCoordinates, this);
		}

		[XmlIgnore]
		public override int AddressWeight
		{
			get { return MODBUS_H05H01_COIL_ADDRESS_WEIGHT; }
		}

		[XmlIgnore]
		public override ModbusBooleanType BooleanType
		{
			get { return ModbusBooleanType.Coil; }
		}

		protected override RegisterAddress GetANewInstance(ushort startAddress, ushort numberOfRegisters)
		{
			return new ModbusCoilAddress_H05H01(startAddress, numberOfRegisters);
		}

		protected override uint ComputeWritingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
		{
			// Limits a write group to one coil, because a 0x05 request carries a single coil
			// value.
			return 1;
		}
	}
}
