using System;
using System.Collections.Generic;
using System.Linq;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{

	/// <summary>
	/// The generator for a pattern of bytes modelled as a list of CustomPatternBrick's
	/// </summary>
	[Serializable()]
	[ArchiveType(16000)]
	public class CustomPattern : List<CustomPatternBrick>, IEquatable<CustomPattern>
	{
		private const string DESCRIPTION_SEPARATOR = ",";

		public CustomPattern() : base() { }

		
		/// <summary>
		/// Create a byte array for sending commands using a given collection of additional parameters
		/// </summary>
		/// <param name="envArgs"></param>
		/// <returns></returns>
		public byte[] ProcessSend (CustomCommandEnvironmentArgs envArgs) {
			// A single variable-width brick makes the whole command unbuildable, so null is
			// returned before any byte is written.
			int? outgoingLength = this.getOutgoingStreamLength();

			if (! outgoingLength.HasValue) {
				return null;
			}

			byte[] underConstructionStream = new byte[outgoingLength.Value];
			int position = 0;
			foreach (CustomPatternBrick brick in this) {
				// Bricks write in list order and advance position by their own length; the first
				// brick that fails aborts the whole command.
				if (! brick.AddByte(underConstructionStream, ref position, envArgs)) {
					return null;
				}
			}
			return underConstructionStream;
		}

		/// <summary>
		/// Verify a response from the device using a given pattern. This verification assumes that only DataExtraction bricks have a variable width, meaning 
		/// that extra-data of variable size must be put at the beginning or end of the response only.
		/// </summary>
		/// <param name="envArgs">The additional parameters used</param>
		/// <param name="incomingBytes">The current stream of bytes</param>
		/// <returns>A byte array of data. If the incoming stream does not follow the pattern, null is returned.</returns>
		public byte[] ProcessReceive(CustomCommandEnvironmentArgs envArgs, byte[] incomingBytes) {

			int? dataBytesLength = getDataExtractionLength();

			if (! dataBytesLength.HasValue) {
				return null;
			}

			// The buffer is sized only from DataExtraction bricks, and bricks are expected to fill
			// it through envArgs.Data while they are checked.
			byte[] dataBytes = new byte[dataBytesLength.Value];
			envArgs.Data = dataBytes;

			int queryHead = 0;
			int startPattern = 0;
			int queryTail = incomingBytes.Length;
			int endPattern = this.Count;

			//start from the beginning; stop when the first variable-width-field is found
			while (startPattern < this.Count) {
				// On the first variable-width brick the head is parked at the end of the stream,
				// so the forward scan stops and the rest is matched from the tail.
				if (!base[startPattern].BrickLength.HasValue) {
					queryHead = incomingBytes.Length;
					break;
				}

				// Running out of input before the fixed-width prefix is fully matched counts as a
				// mismatch.
				if (queryHead >= incomingBytes.Length || !base[startPattern].CheckByte(incomingBytes, ref queryHead, envArgs)) {
					return null;
				}
				startPattern++;
			}

			//start from the end; stop when any variable-width-field is found
			while (endPattern > startPattern) {
				// The tail is walked backwards with its own cursor; checkPosition is a copy so
				// CheckByte can advance it without moving queryTail.
				endPattern--;
				if (!base[endPattern].BrickLength.HasValue) {
					break;
				}
				queryTail -= base[endPattern].BrickLength.Value;
				int checkPosition = queryTail;
				// A negative tail means the fixed-width suffix is longer than the reply itself.
				if (queryTail < 0 || queryTail >= incomingBytes.Length || !base[endPattern].CheckByte(incomingBytes, ref checkPosition, envArgs)) {
					return null;
				}
			}
			//if start==end (ie, there are no more variable-width fields) then all went fine
			if (startPattern == endPattern) {
				return dataBytes;
			} else {
				return null;
			}
		}

		#region IEquatable<CustomPattern> Members

		/// <summary>
		/// Equality is element by element in order, so the same bricks in a different order are not
		/// equal.
		/// </summary>
		public bool Equals(CustomPattern other) {
			if (this.Count != other.Count) {
				return false;
			}
			for (int i = 0; i < this.Count; i++) {
				if (! this[i].Equals(other[i])) {
					return false;
				}
			}
			return true;
		}

		#endregion

		/// <summary>
		/// Extracts the part of the pattern containing data bricks
		/// </summary>
		/// <returns>A sub-pattern</returns>
		public CustomPattern GetDataPattern() {
			return GetPattern(BrickType.DataPatternRequired);
		}

		/// <summary>
		/// Extracts the part of the pattern containing validation params
		/// </summary>
		/// <returns>A sub-pattern</returns>
		public CustomPattern GetValidationPattern() {
			return GetPattern(BrickType.ValidationPatternRequired);
		}

		/// <summary>
		/// Computes the maximum index of the data bricks
		/// </summary>
		/// <returns>The maximum index value</returns>
		public int MaximumDataPosition() {
			// Returns 0 both for a pattern with no data bricks and for one whose only data byte is
			// at offset 0.
			int[] dataPositions = GetDataPositions();
			if (dataPositions == null) {
				return 0;
			}
			int max = 0;
			for (int i = 0; i < dataPositions.Length; i++) {
				if (dataPositions[i] > max) {
					max = dataPositions[i];
				}
			}
			return max;
		}

		/// <summary>
		/// Computes the array of positions of the octets containing a string.
		/// </summary>
		/// <returns>An array of integers</returns>
		public int[] GetDataPositions() {
			//at the end of this method, positions will contain result[i] as the i-th displacement of a data byte
			int position = 0;
			Dictionary<int, int> positions = new Dictionary<int, int>();
			foreach(CustomPatternBrick brick in this) {
				int? length = brick.BrickLength;
				//if the brick length is not fixed, we're in trouble
				if (! length.HasValue) {
					// Offsets past a variable-width brick cannot be known, so data bricks after it
					// are not counted.
					break;
				}
				//otherwise, just count the length of bricks until we stop in a block containing a string
				int brickLength = length.Value;

				CpbDataExtraction dataBrick = brick as CpbDataExtraction;

				if (dataBrick != null) {
					int id = dataBrick.DataIndex;
					if (positions.ContainsKey(id)) {
						Common.EngineLog.AddMessage(EngineLogClass.CustomPatternUnsupported, "GetDataPositions: Two identical identifiers are present");
						return null;
					}
					positions.Add(id, position);
				}
				position += brickLength;
			}
			//empty function
			if (positions.Count == 0) return null;

			//we now verify that there are no missing strings
			int[] currentPositions = new int[positions.Count];
			// Data indexes must form the sequence 0..n-1; for example indexes {0, 2} give Count 2,
			// index 1 is missing and null is returned.
			for (int i = positions.Count - 1; i >= 0; i--) {
				if (! positions.ContainsKey(i)) {
					Common.EngineLog.AddMessage(EngineLogClass.CustomPatternUnsupported, "GetDataPositions: Some identifiers are missing from the sequence");
					return null;
				} else {
					currentPositions[i] = positions[i];
				}
			}
			return currentPositions;
		}

		/// <summary>
		/// Concentrates consecutive bricks of JustIgnoreABitOfBytes
		/// </summary>
		public void Pack() {
			//iterate all bricks from 0 to length-1, 
			int i = 0;
			// The bound is re-read each pass because RemoveAt shrinks the list, and i stays put
			// after a merge so three or more runs collapse into one.
			while (i < this.Count - 1 ) {
				//if current and next are Ignored...
				if (this[i] is CpbIgnoreByte && this[i+1] is CpbIgnoreByte) {
					//merge them
					CpbIgnoreByte brick1 = (CpbIgnoreByte) this[i];
					CpbIgnoreByte brick2 = (CpbIgnoreByte) this[i+1];
					// The first brick is changed in place, so Pack must only run on a pattern
					// whose bricks are not shared; GetPattern calls it on its own new list.
					brick1.NumberOfIgnoredBytes += brick2.NumberOfIgnoredBytes;
					//remove next
					this.RemoveAt(i + 1);
				} else {
					i++;
				}
			}
		}

		/// <summary>
		/// Compute hashcode based on fixed bytes
		/// </summary>
		/// <returns>A unique value if no two inscriptions are present</returns>
		public override int GetHashCode() {
			int result = 0;
			foreach (CustomPatternBrick brick in this) {
				CpbFixedByte fb = brick as CpbFixedByte;
				if (fb != null) {
					// Only the last four fixed bytes count: each shift by 8 drops the oldest byte
					// out of the 32-bit value. Example: fixed bytes 0x01, 0x02 give 0x0102.
					result <<= 8;
					result += fb.FixedByte;
				}
			}
			return result;
		}


		public override string ToString() {
			String description = string.Empty;
			foreach (CustomPatternBrick brick in this) {
				description += brick.BrickType.ToString() + DESCRIPTION_SEPARATOR;
			}
			return description;
		}



		#region static methods


		/// <summary>
		/// The result holds maximumPosition + 1 data bricks, because the loop includes the maximum
		/// itself. For example, maxima 3 and 5 give indexes 0..5.
		/// </summary>
		public static CustomPattern GetDataPatternsForVirtualMemoryAddressMerging(CustomPattern a, CustomPattern b) {
			int[] maximumDataPositions = new int[] { a.MaximumDataPosition(), b.MaximumDataPosition() };
			//compute the maximum between the extrema in the patterns
			int maximumPosition = 0;
			for (int i = 0; i < maximumDataPositions.Length; i++) {
				if (maximumDataPositions[i] > maximumPosition) {
					maximumPosition = maximumDataPositions[i];
				}
			}
			//create a pattern with all data bricks organized 0..max-1 and put it in the virtual memory address
			CustomPattern virtualMemoryAddressData = new CustomPattern();

			// The bound is inclusive, so even two patterns without data bricks yield one data
			// brick with index 0.
			for (int i = 0; i <= maximumPosition; i++) {
				CpbDataExtraction dataPattern = new CpbDataExtraction();
				dataPattern.DataIndex = i;
				virtualMemoryAddressData.Add(dataPattern);
			}
			return virtualMemoryAddressData;
		}
		#endregion

		private int? getOutgoingStreamLength() {
			int totalLength = 0;
			foreach (CustomPatternBrick brick in this) {
				int? brickLength = brick.BrickLength;
				if (!brickLength.HasValue) {
					return null;
				}
				totalLength += brickLength.Value;
			}
			return totalLength;
		}

		/// <summary>
		/// Only DataExtraction widths are summed; a variable-width data brick makes the data size
		/// unknown and null is returned.
		/// </summary>
		private int? getDataExtractionLength() {
			int totalLength = 0;
			foreach (CustomPatternBrick brick in this) {
				//we're interested only in DataExtraction fields
				if (brick is CpbDataExtraction) {
					int? brickLength = brick.BrickLength;
					if (!brickLength.HasValue) {
						return null;
					}
					totalLength += brickLength.Value;
				}
			}
			return totalLength;
		}

		/// <summary>
		/// Create a sub-pattern based on which bricks are selected within the user-mask.
		/// Split bricks to make intersecting partial bricks with the brickType
		/// </summary>
		/// <param name="brickType">User mask</param>
		/// <returns>A new pattern</returns>
		public CustomPattern GetPattern(BrickType brickType) {
			var result = new CustomPattern();

			foreach (CustomPatternBrick brick in this) {
				
				//if the brick is "contained" in the mask
				if ((brick.BrickType & brickType) == brickType) {
					result.Add(brick.Clone());
				} else {
					int? brickLength = brick.BrickLength;

					CustomPatternBrick newBrick;

					// The replacement keeps the original width so the offsets of the bricks that
					// are kept do not move.
					if (brickLength.HasValue) {
						newBrick = new CpbIgnoreByte() {
							NumberOfIgnoredBytes = brickLength.Value
						};
					} else {
						newBrick = new CpbIgnoreSize();
					}
					result.Add(newBrick);
				}
			}
			// Neighbouring ignored runs produced above are merged into single bricks.
			result.Pack();
			return result;
		}



	}

}
