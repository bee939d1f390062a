/*
 * Holds numeric layout details in a small value type, and converts unsigned integers to and from a
 * big-endian form whose first byte announces the total length. ToVarIntBytes sizes the value by
 * 7-bit groups and sets a marker bit. ReadVarInt recovers the length from the high nibble of the
 * first element, clears the marker and folds in the remaining elements.
 */
using System;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using Ixvoto.Common;

namespace BinaryConversion
{
	internal struct DataValueBinaryInfo
	{
		internal DataValueBinaryInfo(
			NumericDataValueBinarySize denominations,
			int amount,
			byte header
			)
		{
			_binSize = denominations;
			_hexSize = amount;
			_msb = header;
		}
		NumericDataValueBinarySize _binSize;
		int _hexSize;
		byte _msb;

		internal NumericDataValueBinarySize BinarySize
		{
			get
			{
				return _binSize;
			}
			set
			{
				_binSize = value;
			}
		}

		internal int Length
		{
			get
			{
				return _hexSize;
			}
			set
			{
				_hexSize = value;
			}
		}

		internal byte Precision
		{
			get
			{
				return _msb;
			}
			set
			{
				_msb = value;
			}
		}
	}

	internal static class VarIntEncoder
	{
		/// <summary>
		/// Indexed by the high nibble of the first element: 0x8–0xF mean one byte, 0x4–0x7 two,
		/// 0x2–0x3 three, 0x1 four and 0x0 five.
		/// </summary>
		private static readonly int[] ByteNumberMapping = new int[]{
			5,
			4,
			3,
			3,
			2,
			2,
			2,
			2,
			1,
			1,
			1,
			1,
			1,
			1,
			1,
			1
		};
		internal static unsafe uint ReadVarInt(int** buffer)
		{
			int byteNumber = GetEncodedLength(*buffer);
			byte mask = (byte)(0x7F >> (byteNumber - 1));
			// Example: elements 0x41, 0x2C give length 2 and mask 0x3F, so result starts as 0x01,
			// then becomes 0x01 << 8 plus 0x2C = 300.
			int result = ((*buffer)[0]) & mask;
			(*buffer) += 1;
			while (--byteNumber > 0)
			{
				result <<= 8;
				result += ((*buffer)[0]);
				(*buffer) += 1;
			}
			return (uint) result;
		}

		internal static byte[] ToVarIntBytes(uint value)
		{
			int size;
			size = GetEncodedLength(value);
			byte[] output = ByteConversions.FromUInt32(value, size, Endianness.BigEndian);
			// For 300, two 7-bit groups give size 2 and bytes 0x01 0x2C; the mask is 0x40, so the
			// output is 0x41 0x2C.
			byte mask = (byte)(0x80 >> (size - 1));
			output[0] += mask;
			return output;
		}

		internal static int GetEncodedLength(uint value)
		{
			uint val = value;
			int size = 1;
			while (true)
			{
				val >>= 7;
				if (val == 0)
				{
					break;
				}
				size++;
			}
			return size;
		}

		private static unsafe int GetEncodedLength(int* buffer)
		{
			int mostSigByte = *buffer;
			mostSigByte >>= 4;
			int num = ByteNumberMapping[mostSigByte];
			if (num == 5 && (mostSigByte & 0xF) != 0)
			{
				throw new Exception("Error in BER decoding: more than 4 bytes are too large.");
			}
			return num;
		}
	}
}
