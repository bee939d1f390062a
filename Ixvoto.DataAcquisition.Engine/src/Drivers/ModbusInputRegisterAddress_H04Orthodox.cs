using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Input registers read with 0x04 exactly as the Modbus standard has them; they can't be written.
	/// </summary>
	[Serializable]
	[ArchiveType(11014)]
	public class ModbusInputRegisterAddress_H04Orthodox : ModbusInputRegisterAddress_H04
	{
		public ModbusInputRegisterAddress_H04Orthodox()
		{
		}

		public ModbusInputRegisterAddress_H04Orthodox(ushort startAddress, ushort numberOfRegisters)
			: base(startAddress, numberOfRegisters)
		{
		}

		[XmlIgnore]
		public override int AddressWeight
		{
			get { return MODBUS_H04_ORTHODOX_ADDRESS_WEIGHT; }
		}

		protected override RegisterAddress GetANewInstance(ushort startAddress, ushort numberOfRegisters)
		{
			return new ModbusInputRegisterAddress_H04Orthodox(startAddress, numberOfRegisters);
		}
	}
}
