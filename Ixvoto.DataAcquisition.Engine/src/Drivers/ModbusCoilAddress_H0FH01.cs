/*
 * Describes a range of Modbus coils as a boolean address whose writes go through
 * ModbusCoilWriteCommand_H0F. It also works out how many coils one write can carry for a given
 * transmit buffer size.
 */
using System;

using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	// Modbus Coil Register
	[Serializable]
	[ArchiveType(11019)]
	public class ModbusCoilAddress_H0FH01 : ModbusBooleanAddress
	{
		public ModbusCoilAddress_H0FH01() : base() { }
		public ModbusCoilAddress_H0FH01(ushort startAddress, ushort numberOfRegisters)
			: base(startAddress, numberOfRegisters)
		{
		}
		public override CommandCodec GetWritingCommand(NetworkCoordinates networkCoordinates)
		{
			return new ModbusCoilWriteCommand_H0F(networkCoordinates, this);
		}

		#region propertyes
		[System.Xml.Serialization.XmlIgnore]
		public override int AddressWeight
		{
			get
			{
				return 14;
			}
		}
		[System.Xml.Serialization.XmlIgnore]
		public override ModbusBooleanType BooleanType
		{
			get
			{
				return ModbusBooleanType.Coil;
			}
		}
		#endregion

		/// <summary>
		/// Returns a coil address of this same type for the given start and count.
		/// </summary>
		protected override Drivers.RegisterAddress GetANewInstance(ushort startAddress, ushort numberOfRegisters)
		{
			return new ModbusCoilAddress_H0FH01(startAddress, numberOfRegisters);
		}

		/// <summary>
		/// The result counts coils, i.e. bits: txBufferSize times 8, minus a fixed overhead of 79.
		/// rxBufferSize is not used. For example, txBufferSize 64 gives 512 − 79 = 433.
		/// txBufferSize 8 gives 64 − 79 = −15, which is clamped to 0. Anything below 8 returns 0 at
		/// once.
		/// </summary>
		protected override uint ComputeWritingBiggestAddressGroup(uint rxBufferSize, uint txBufferSize)
		{
			if (txBufferSize < 8)
				return 0;
			int retVal = (int)txBufferSize * 8;
			const int someOtherParameters = 8 /*common data*/ + 2 /* CRC */ + 1 /* byte couting */ + 2 /* output start address */ + 2 /* register num */ + 64 /* Unelegible approximation*/;
			retVal -= someOtherParameters;
			if (retVal < 0)
				return 0;
			return (uint) retVal;
		}
	}
}
