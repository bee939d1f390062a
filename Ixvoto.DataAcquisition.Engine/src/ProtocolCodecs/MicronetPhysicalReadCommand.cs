using System;
using BinaryConversion;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
	/// <summary>
	/// Micronet physical read that tags each request with a sequence number and accepts only a
	/// reply echoing that number with exactly the requested data length.
	/// </summary>
	public class MicronetPhysicalReadCommand : MicronetPhysicalCommand
	{
		private const ushort RESERVED = 0;

		private ushort _requestSequenceNumber;


		public MicronetPhysicalReadCommand(NetworkCoordinates networkCoordinates, PhysicalAddress physicalAddress)
			: base(networkCoordinates, physicalAddress)
		{
			// The static counter is shared by all instances, wraps from 65535 back to 0, and is
			// not synchronized across threads.
			this._requestSequenceNumber = _sequenceNumber++;
		}


		private static ushort _sequenceNumber = 0;


		#region Overrides

		protected override byte GetRequestCommandCode()
		{
			return 0x12;
		}


		protected override byte[] GetReplyCommandCode()
		{
			return new byte[] { 0x13 };
		}


		/// <summary>
		/// A read carries no payload, so any outgoing data is rejected. Layout: start address
		/// big-endian (2 bytes), register count (1 byte, truncated to 8 bits), sequence number
		/// big-endian (2 bytes).
		/// </summary>
		protected override byte[] GetCommandData(byte[] outgoingDatas)
		{
			if (outgoingDatas != null)
			{
				throw new Exception(StringTable.GetString(3949));
			}

			byte[] rawData = new byte[5];
			int index = 0;

			rawData[index++] = (byte)(this.PhysicalAddress.StartAddress >> 8);
			rawData[index++] = (byte)(this.PhysicalAddress.StartAddress & 0xFF);
			rawData[index++] = (byte)(this.PhysicalAddress.NumberOfRegisters);

			rawData[index++] = (byte)(this._requestSequenceNumber >> 8);
			rawData[index++] = (byte)(this._requestSequenceNumber & 0xFF);

			return (rawData);
		}


		/// <summary>
		/// Check whether the read sequence number in the response is equal to the sequence number set in the request.
		/// </summary>
		protected override byte[] ExtractData(byte[] incomingBytes)
		{
			byte[] readSequenceNumberArray = new byte[2];

			readSequenceNumberArray[0] = (byte)(this._requestSequenceNumber >> 8);
			readSequenceNumberArray[1] = (byte)(this._requestSequenceNumber & 0xFF);

			// shift index after apdu then skip the read sequence number in the response packet.
			int index = 5;
			// Assumes the reply is at least 7 bytes long; a shorter array throws
			// IndexOutOfRangeException instead of returning null.
			for (int i = 0; i < readSequenceNumberArray.Length; i++)
			{
				if (incomingBytes[index++] != readSequenceNumberArray[i])
				{
					return (null);
				}
			}

			// Whatever follows the sequence number, minus the 2 trailing CRC bytes, is the data.
			// Example: a 12-byte reply gives 12 - 7 - 2 = 3 data bytes.
			int dataSize = incomingBytes.Length - index - 2;
			// NumberOfRegisters is compared with a byte count, so each register here stands for
			// one byte.
			if (this.PhysicalAddress.NumberOfRegisters != dataSize)
			{
				return (null);
			}

			// get only one cluster of data (thanks to the read sequence number)
			byte[] datas = new byte[dataSize];
			for (int i = 0; i < dataSize; i++)
			{
				datas[i] = incomingBytes[index++];
			}

			return (datas);
		}
		#endregion
	}
}
