/*
 * Parses a brace-delimited text into raw access coordinates made of a sending pattern, a receiving
 * pattern and a mask. Each pattern is a comma-separated list of bricks: a hex value up to 0xFF
 * becomes a fixed byte, and other text is matched against the named brick builders in MAP.
 * Subclasses turn the protocol and both patterns into a memory address through
 * GetNewVirtualMemoryAddress.
 */
using System;
using System.Collections.Generic;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Super-class of each operator that needs the raw user pattern and masks to be specified.
	/// </summary>
	[ArchiveType(15215)]
	[Serializable]
	[System.Xml.Serialization.XmlInclude(typeof(RpnOperatorRawWriteAccessCoordinates))]
	[System.Xml.Serialization.XmlInclude(typeof(RpnOperatorRawReadAccessCoordinates))]
	public abstract class RpnOperatorRawAccessCoordinates: RpnOperatorAccessCoordinates
	{
		/// <summary>
		/// Positions after splitting on both braces. For "P{Modbus}S{01,03}R{01,Extract
		/// data4bytes}Mask=FF" the pieces are P, Modbus, S, 01,03, R, the receive list and Mask=FF,
		/// so the mask is the text after the third closing brace.
		/// </summary>
		private const int PROTOCOL_ELEMENT_INDEX = 1;
		private const int SEND_PATTERN_ELEMENT_INDEX = 3;
		private const int RECEIVE_PATTERN_ELEMENT_INDEX = 5;
		private const int MASK_ELEMENT_INDEX = 6;

		protected RpnOperatorRawAccessCoordinates()
		{
		}

		protected abstract VirtualMemoryAddress GetNewVirtualMemoryAddress(
			NetworkProtocol protocol,
			CustomPattern sendingPattern,
			CustomPattern receivingPattern
			);

		/// <summary>
		/// Searched in order; the first builder whose Parse returns a brick wins. Entries with no
		/// function accept any text after their prefix.
		/// </summary>
		static readonly RawAccessCoordinatesBuilderItem[] MAP = new RawAccessCoordinatesBuilderItem[]
		{
			new RawAccessCoordinatesBuilderItem(
				typeof(CpbCrcModbus),
				@"CRC-16 Modbus",
				"",
				null
			),
			new RawAccessCoordinatesBuilderItem(
				typeof(CpbCrcMicronet),
				@"CRC-16 Micronet",
				"",
				null
			),
			new RawAccessCoordinatesBuilderItem(
				typeof(CpbIgnoreSize),
				@"Ignore up to",
				"",
				null
			),
			new RawAccessCoordinatesBuilderItem(
				typeof(CpbLengthMicronet),
				@"Length (Micronet conv.)",
				"",
				null
			),
			new RawAccessCoordinatesBuilderItem(
				typeof(CpbDataExtraction),
				@"Extract data",
				"bytes",
				delegate(CustomPatternBrick brick, string test)
				{
					// For "Extract data4bytes" the prefix and the "bytes" suffix are stripped,
					// leaving "4", so DataIndex becomes 4; non-decimal text rejects the brick.
					uint? index = StringConversions.FromUnsignedDecimalToUInt32(test);
					if (!index.HasValue)
					{
						return false;
					}
					((CpbDataExtraction)brick).DataIndex = (int)index.Value;
					return true;
				}
			),
			new RawAccessCoordinatesBuilderItem(
				typeof(CpbIgnoreByte),
				@"Ignore",
				"bytes",
				delegate(CustomPatternBrick brick, string test)
				{
					uint? bytesNumber = StringConversions.FromUnsignedDecimalToUInt32(test);
					if (!bytesNumber.HasValue)
					{
						return false;
					}
					((CpbIgnoreByte)brick).NumberOfIgnoredBytes = (int)bytesNumber.Value;
					return true;
				}
			),
			new RawAccessCoordinatesBuilderItem(
				typeof(CpbMicronetSourceAddress),
				@"MicroNet Source Addrss",
				"",
				null
			),
			new RawAccessCoordinatesBuilderItem(
				typeof(CpbMicronetTargetAddress),
				@"MicroNet Target Address",
				"",
				null
			)
		};

		/// <summary>
		/// Tries to configure this operator using the given string.
		/// </summary>
		/// <param name="test">The string expected to contain the access coordinates of this operator.</param>
		/// <returns>True if the string was successfully parsed, else false. If false, it is likely
		/// that the access coordinates field has not been modified.</returns>
		public override bool ConfigureFromString(string test)
		{
			string[] split = test.Split(new char[]{'{', '}'});
			// Fewer than seven pieces leaves AccessCoordinates untouched; once past this check, a
			// new object is assigned even when a part fails to parse.
			if (split.Length <= MASK_ELEMENT_INDEX)
			{
				return false;
			}
			bool parsed = true;
			AccessCoordinates ac = new AccessCoordinates();
			// &= does not short-circuit, so the mask is still parsed and added when the patterns
			// failed.
			parsed &= ParseRawCoordinates(
				split[PROTOCOL_ELEMENT_INDEX],
				split[SEND_PATTERN_ELEMENT_INDEX],
				split[RECEIVE_PATTERN_ELEMENT_INDEX],
				ac
				);
			parsed &= ParseMask(split[MASK_ELEMENT_INDEX], ac);
			// Raw coordinates allow skipping readback and carry no emulation filling data.
			ac.CanISkipReadback = true;
			ac.ReadbackEmulationFillingData = null;
			this.AccessCoordinates = ac;
			return parsed;
		}

		private bool ParseRawCoordinates(
			string firstVal,
			string secondVal,
			string thirdVal,
			AccessCoordinates writingAccessCoordinates
			)
		{
			// The protocol text is not read; the protocol is always Modbus.
			NetworkProtocol picked = NetworkProtocol.Modbus;
			CustomPattern pattern1 = ParseCustomPattern(secondVal);
			CustomPattern pattern2 = ParseCustomPattern(thirdVal);
			if (picked == NetworkProtocol.Undefined || pattern1 == null || pattern2 == null)
			{
				return false;
			}
			writingAccessCoordinates.MemoryAddress = GetNewVirtualMemoryAddress(picked, pattern1, pattern2);
			return true;
		}

		private static CustomPattern ParseCustomPattern(string thisString)
		{
			string[] split = thisString.Split(new char[]{','});
			CustomPattern pattern = new CustomPattern();
			foreach (string component in split)
			{
				CustomPatternBrick brick = ParseCustomPatternBrick(component);
				if (brick == null)
				{
					// One unparsable component discards the whole pattern.
					return null;
				}
				pattern.Add(brick);
			}
			return pattern;
		}

		private static CustomPatternBrick ParseCustomPatternBrick(string bodyPart)
		{
			uint? value = StringConversions.FromHexToUInt32(bodyPart);
			CustomPatternBrick brick = null;
			if (value.HasValue)
			{
				uint patternValue = value.Value;
				// A hex value above 0xFF produces no brick and is not tried against MAP, so the
				// component fails.
				if (value <= 0xFF)
				{
					brick = new CpbFixedByte();
					((CpbFixedByte)brick).FixedByte = (byte)patternValue;
				}
			}
			else
			{
				foreach (RawAccessCoordinatesBuilderItem item in MAP)
				{
					brick = item.Parse(bodyPart);
					if (brick != null)
					{
						break;
					}
				}
			}
			return brick;
		}

		private static bool ParseMask(string input, AccessCoordinates writingAccessCoordinates)
		{
			// The element must begin with the literal "Mask="; the rest is read as hex.
			if (!input.StartsWith(@"Mask="))
			{
				return false;
			}
			input = input.Remove(0, @"Mask=".Length);
			uint? mask = StringConversions.FromHexToUInt32(input);
			if (!mask.HasValue)
			{
				return false;
			}
			return AddMask(mask.Value, writingAccessCoordinates);
		}
	}
}
