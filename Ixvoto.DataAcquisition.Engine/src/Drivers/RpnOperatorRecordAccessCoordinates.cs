/*
 * Coordinates operator whose memory address is a RecordAddress, configured from text of four
 * numbers: three for the address, then a bit mask.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Access coordinates on rows of a record, configured as "(record,row,rows,mask)".
	/// </summary>
	[Serializable]
	[ArchiveType(15221)]
	public class RpnOperatorRecordAccessCoordinates : RpnOperatorAccessCoordinates
	{
		public RpnOperatorRecordAccessCoordinates()
			: base()
		{
		}

		public override bool ConfigureFromString(string test)
		{
			// Same parenthesis stripping as ExtractCoordsFromString, but only commas separate, and
			// exactly four numbers are required, as in "(1,2,3,mask)".
			int open = test.IndexOf('(');
			int close = test.LastIndexOf(')');
			if (open >= 0 && close > open)
			{
				test = test.Substring(open + 1, close - open - 1);
			}
			string[] parts = test.Split(',');
			if (parts.Length != 4)
			{
				return false;
			}
			uint[] numbers = new uint[4];
			for (int index = 0; index < parts.Length; index++)
			{
				// Hexadecimal is tried first, with decimal as the fallback through ??.
				uint? number = Ixvoto.Common.StringConversions.FromHexToUInt32(parts[index].Trim()) ?? Ixvoto.Common.StringConversions.FromUnsignedDecimalToUInt32(parts[index].Trim());
				if (!number.HasValue)
				{
					return false;
				}
				numbers[index] = number.Value;
			}
			_accessCoordinates = new AccessCoordinates();
			// Casting to byte keeps only the low eight bits of each of the first three numbers.
			_accessCoordinates.MemoryAddress = new RecordAddress((byte)numbers[0], (byte)numbers[1], (byte)numbers[2]);
			// The coordinates are already replaced here, so a rejected mask returns false with the
			// new coordinates in place.
			return AddMask(numbers[3], _accessCoordinates);
		}
	}
}
