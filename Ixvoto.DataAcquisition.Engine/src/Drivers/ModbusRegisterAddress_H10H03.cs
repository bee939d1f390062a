using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Register address written with Modbus function 0x10, with the read side going by the H03 in
	/// its name.
	/// </summary>
	[Serializable]
	[ArchiveType(11008)]
	public class ModbusRegisterAddress_H10H03 : ModbusRegisterAddress
	{
		public ModbusRegisterAddress_H10H03() 
		{
		}
		

		public ModbusRegisterAddress_H10H03(ushort startAddress, ushort numberOfRegisters)
			: base(startAddress, numberOfRegisters)
		{
		}


		#region Methods
		

		public override CommandCodec GetWritingCommand(NetworkCoordinates networkCoordinates)
		{
			return (new ModbusRegisterWriteCommand_H10(networkCoordinates, this));
		}

		#endregion
		
		#region Properties


		[XmlIgnore]
		public override int AddressWeight
		{
			get
			{
				// Fixed weight for this address kind, used by the base class.
				return (6);
			}
		}


		[XmlIgnore]
		public override ModbusRegisterType RegisterType
		{
			get
			{
				return (ModbusRegisterType.Memory);
			}
		}


		#endregion
		
		#region Overrides.


		/// <summary>
		/// MAx number of registers for the writing request to fit in the Tx buffer available.
		/// </summary>
		protected override uint ComputeWritingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
		{
			// Frames with fewer than 8 bytes cannot carry even the header and CRC, so 0 is
			// returned, and this also keeps the unsigned subtraction from wrapping.
			if (txBufferSize < 8)
			{
				return 0;
			}
			// -7: Transmission: Address (1) + Function Code(1) + Start Addr (2) + Number of Registers (2) + Number of item (1) + CRC (2) = 9 - 1 (absolute beginning at 0) 
			// /2: Write - remove Address of data bytes...
			return ((txBufferSize - 7) / 2);
		}


		protected override RegisterAddress GetANewInstance(ushort startAddress, ushort numberOfRegisters)
		{
			return new ModbusRegisterAddress_H10H03(startAddress, numberOfRegisters);
		}


		#endregion
	}
}
