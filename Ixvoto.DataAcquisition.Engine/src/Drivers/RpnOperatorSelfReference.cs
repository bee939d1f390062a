using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Reference to a value of the device itself.
	/// </summary>
	[Serializable]
	[ArchiveType (15241)]
	public class RpnOperatorSelfReference : RpnOperatorAccessCoordinatesCrossReference
	{
		public RpnOperatorSelfReference ()
		{
		}
	}
}
