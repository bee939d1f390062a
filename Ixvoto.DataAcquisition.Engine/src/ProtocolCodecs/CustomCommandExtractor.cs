using System;
using Ixvoto.Constants;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
	public partial class CustomCommandExtractor
	{
		public CustomCommandExtractor ()
		{
		}

		/// <summary>
		/// Tokens are tried in this order and the first item whose Parse returns a brick wins. If
		/// one pattern is a prefix of another, moving it earlier would change which brick a field
		/// becomes.
		/// </summary>
		private static readonly RawAccessCoordinatesBuilderItem [] _rawAccessCoordinatesBuilderItems =
		{
			new RawAccessCoordinatesBuilderItem (typeof (CpbCrcMicronet), MicronetRS + CC_CRC, "", null),
			new RawAccessCoordinatesBuilderItem (typeof (CpbCrcModbus), ModbusRS + CC_CRC, "", null),
			new RawAccessCoordinatesBuilderItem (typeof (CpbIgnoreSize), IS_PATTERN, "", null),
			new RawAccessCoordinatesBuilderItem (typeof (CpbLengthMicronet), MicronetRS + CC_LENGTH, "", null),
			new RawAccessCoordinatesBuilderItem (typeof (CpbDataExtraction), DM_PATTERN, EXTRACT_DATA_FORMAT, data_extraction_process),
			new RawAccessCoordinatesBuilderItem (typeof (CpbIgnoreByte), IB_PATTERN, EXTRACT_DATA_FORMAT, ignore_byte_process),
			new RawAccessCoordinatesBuilderItem (typeof (CpbMicronetSourceAddress), MicronetRS + CC_SOURCE, "", null),
			new RawAccessCoordinatesBuilderItem (typeof (CpbMicronetTargetAddress), MicronetRS + CC_TARGET, "", null),
			new RawAccessCoordinatesBuilderItem (typeof (CpbModbusTargetAddress), ModbusRS + CC_TARGET, "", null),
		};

		public static VirtualMemoryAddress GetVirtualMemoryAddress (NetworkProtocol protocol, string [] sendingPatternStrings, string [] receivePatterStrings)
		{
			// At most two pattern pairs are allowed, and the send and receive arrays must have the
			// same length. Index 0 is for reads and index 1 for writes.
			if (sendingPatternStrings == null || receivePatterStrings == null || receivePatterStrings.Length != sendingPatternStrings.Length || sendingPatternStrings.Length > 2)
				return null;

			// Here we have exactly two patterns for sending and two for receiving 
			// The first is for reads, the second is for Writes.
			// HOWEVER, the writes are not suppoete at the time of this writing so only parse that
			// if it's actually present.

			CustomPattern [] sendingPatterns = new CustomPattern [2], receivePatterns = new CustomPattern [2];
			bool [] hasOne = new bool [2];

			for (int i = 0; i < sendingPatternStrings.Length; i++)
			{
				// A slot where both strings are null is skipped. A slot with only one of them null
				// makes the whole call return null.
				if (sendingPatternStrings [i] == null && receivePatterStrings [i] == null)
					continue;

				sendingPatterns [i] = GetCustomPatternFromString (sendingPatternStrings [i]);
				receivePatterns [i] = GetCustomPatternFromString (receivePatterStrings [i]);

				if (sendingPatterns [i] == null || receivePatterns [i] == null)
					return null;
				hasOne [i] = true;
			}

			// For Mbrtu the result is null even after both patterns parsed.
			if (protocol == NetworkProtocol.Mbrtu)
				return null;

			// When both a read and a write pattern are present, no address is produced.
			if (hasOne [0] && hasOne [1])
				// In the future, when we support on one sniffer device input for both read and write,
				// then we will return the appropriate Main High address, but not now
				return null;
			if (hasOne [0])
				return new ReadOnlyVirtualMemoryAddress (protocol, sendingPatterns [0], receivePatterns [0].GetValidationPattern (), receivePatterns [0].GetDataPattern ());
			if (hasOne [1])
				return new WriteOnlyVirtualMemoryAddress (protocol, sendingPatterns [1], receivePatterns [1].GetValidationPattern (), receivePatterns [1].GetDataPattern ());

			return null;
		}

		private static CustomPattern GetCustomPatternFromString (string text)
		{
			if (text == null)
				return null;

			// The pattern is comma separated, and every field must parse or the whole pattern is
			// null. An empty field goes through the same brick parsing.
			string [] items = text.Split (new char [] { ',' });
			string [] fields = items;
			CustomPattern customPattern = new CustomPattern ();
			foreach (string field in fields)
			{
				CustomPatternBrick cpb = GetCustomPatternBrickFromString (field);

				if (cpb == null)
					return null;

				customPattern.Add (cpb);
			}

			return customPattern;
		}

		private static CustomPatternBrick GetCustomPatternBrickFromString (string field)
		{
			// A field that reads as hex is taken as a literal byte. Values above 0xFF reject the
			// field, so "1FF" fails while "FF" gives 255.
			uint? unsignedAsHex = StringConversions.FromHexToUInt32 (field);
			CustomPatternBrick cpb = null;

			if (unsignedAsHex.HasValue)
			{
				uint fixedByte = (uint)unsignedAsHex.Value;

				uint value = unsignedAsHex.Value;

				if (value > 0xFF)
					return null;

				cpb = new CpbFixedByte () { FixedByte = (byte)fixedByte };
			}
			else
			{
				foreach (RawAccessCoordinatesBuilderItem bi in _rawAccessCoordinatesBuilderItems)
				{
					// Falls through to the builder items only when the field is not hex.
					cpb = bi.Parse (field);

					// If we found one, or it was not valid, then stop anyway.
					// If we didn't find one then continue - try to find one
					// in the list.

					if (cpb != null)
						break;
				}
			}

			return cpb;
		}


		/// <summary>
		/// Takes the decimal text after the data marker as the extraction index. A non-numeric
		/// suffix makes the field invalid.
		/// </summary>
		private static bool data_extraction_process (CustomPatternBrick extractor, string dataNumber)
		{
			uint? dataIndex = StringConversions.FromUnsignedDecimalToUInt32 (dataNumber);

			if (dataIndex == null)
				return false;

			((CpbDataExtraction)extractor).DataIndex = (int)dataIndex.Value;

			return true;
		}

		/// <summary>
		/// Takes the decimal count of bytes to skip. Values above int.MaxValue go negative through
		/// the cast.
		/// </summary>
		private static bool ignore_byte_process (CustomPatternBrick cpb, string numberOfDataBytesToIgnore)
		{
			uint? ignoreByteCount = StringConversions.FromUnsignedDecimalToUInt32 (numberOfDataBytesToIgnore);

			if (ignoreByteCount == null)
				return false;

			((CpbIgnoreByte)cpb).NumberOfIgnoredBytes = (int)ignoreByteCount.Value;

			return true;
		}
	}
}
