using System;
using System.Linq;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
	[Serializable()]
	[ArchiveType(16107)]
	public class CpbLengthMicronet : CustomPatternBrick
	{

		private const int SIZE_OF_MICRONET_LENGTH = 1;

		public CpbLengthMicronet() : base() {
		}
		
		/// <summary>
		/// Copy semantics
		/// </summary>
		/// <returns></returns>
		public override CustomPatternBrick Clone() {
			return new CpbLengthMicronet();
		}

		/// <summary>
		/// Append the interval between the current position and the end of stream represented by the underConstructionStream itself
		/// </summary>
		/// <param name="underConstructionStream">The stream to append the bytes</param>
		/// <param name="position">Initial position in the stream; should be modified according with the appending process</param>
		/// <param name="args">Not used in this implementation</param>
		/// <returns>False if any error occurs; True otherwise</returns>
		public override bool AddByte(byte[] underConstructionStream, ref int position, CustomCommandEnvironmentArgs args) {
			int lengthAvailable = underConstructionStream.Length;
			// The value written is the number of bytes after this length byte, not counting 2 more
			// bytes at the end of the stream. Example: a 10-byte stream with the length at
			// position 1 gives 10 - 1 - 2 - 1 = 6.
			int byteToBeIgnored = lengthAvailable - position - 2 - SIZE_OF_MICRONET_LENGTH;
			// Zero or a negative count makes the command fail. Values above 255 do not fail: the
			// byte cast keeps only the low 8 bits.
			if (byteToBeIgnored <= 0) {
				return false;
			}
			underConstructionStream[position++] = (byte) byteToBeIgnored;
			return true;
		}

		/// <summary>
		/// Check the length (in Micronet) of a stream of bytes
		/// </summary>
		/// <param name="underEvaluationStream">The stream to be analyzed</param>
		/// <param name="position">Position from where to start the checking. Should be changed accordingly.</param>
		/// <param name="args">Not used in this implementation</param>
		/// <returns>True if the length of the stream matches the value in the position pointed by position</returns>
		public override bool CheckByte(byte[] underEvaluationStream, ref int position, CustomCommandEnvironmentArgs args) {
			// Uses the same formula as AddByte, so a reply matches only if the byte read equals
			// the remaining length minus 2 trailing bytes.
			int lengthCalculated = underEvaluationStream.Length - position - 2 - SIZE_OF_MICRONET_LENGTH;
			int lengthRead = underEvaluationStream[position++];
			return lengthCalculated == lengthRead;
		}

		/// <summary>
		/// Category of this stream of bytes in an enumeration 
		/// </summary>
		[XmlIgnore]
		public override BrickType BrickType {
			get {
				return BrickType.ValidationPatternRequired;
			}
		}

		/// <summary>
		/// The number of bytes needed to be inserted
		/// </summary>
		[XmlIgnore]
		public override int? BrickLength {
			get {
				return SIZE_OF_MICRONET_LENGTH;
			}
		}

		/// <summary>
		/// The brick has no settings, so any two instances are equal.
		/// </summary>
		protected override bool SpecializedEquals(CustomPatternBrick other) {
			return true;
		}
	}
}
