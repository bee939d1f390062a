using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Reference to a value of a client of the device.
	/// </summary>
	[Serializable]
	[ArchiveType (15242)]
	public class RpnOperatorClientReference : RpnOperatorAccessCoordinatesCrossReference
	{
		public RpnOperatorClientReference ()
		{
		}
	}
}
