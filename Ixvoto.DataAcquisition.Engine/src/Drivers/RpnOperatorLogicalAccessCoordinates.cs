/*
 * Parses a coordinate string into logical access coordinates. The first value becomes the area,
 * the second the offset, the size is fixed at 2, and the third is added as a mask.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	[Serializable]
	[ArchiveType(15213)]
	public class RpnOperatorLogicalAccessCoordinates : RpnOperatorAccessCoordinates
	{
		public RpnOperatorLogicalAccessCoordinates()
			: base()
		{
		}

		public override bool ConfigureFromString(string test)
		{
			_accessCoordinates = new AccessCoordinates();

			LogicalAddress la = new LogicalAddress();

			uint[] coordinates = ExtractCoordsFromString(test);
			if (coordinates == null)
				return (false);

			// The byte casts keep only the low 8 bits; for example, 300 becomes 44.
			la.Area = (byte)coordinates[0];
			la.Offset = (byte)coordinates[1];

			// force to 2 (not useful for logical address)
			la.SingleSize = 2;

			_accessCoordinates.MemoryAddress = la;

			// Mask
			return (AddMask(coordinates[2], _accessCoordinates));
		}
	}
}
