/*
 * Coordinates operator whose memory address is a DRVOSAddress, configured from text of three
 * numbers: the two parts of the address, then a bit mask.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Access coordinates on a DRVOS address, configured as "(multiArea,offset,mask)".
	/// </summary>
	[Serializable]
	[ArchiveType(15214)]
	public class RpnOperatorDRVOSAccessCoordinates : RpnOperatorAccessCoordinates
	{
		public RpnOperatorDRVOSAccessCoordinates()
			: base()
		{
		}

		public override bool ConfigureFromString(string test)
		{
			// A wrong count or an unreadable number returns false and leaves the current
			// coordinates unchanged.
			uint[] coordinates = ExtractCoordsFromString(test);
			if (coordinates == null)
			{
				return false;
			}
			_accessCoordinates = new AccessCoordinates();
			// Casting to byte keeps only the low eight bits of each number.
			_accessCoordinates.MemoryAddress = new DRVOSAddress((byte)coordinates[0], (byte)coordinates[1]);
			// The coordinates have already been replaced at this point, so a rejected mask returns
			// false with the new coordinates in place.
			return AddMask(coordinates[2], _accessCoordinates);
		}
	}
}
