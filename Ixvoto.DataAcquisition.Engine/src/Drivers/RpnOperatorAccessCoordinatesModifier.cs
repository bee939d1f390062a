using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	/// <summary>
	/// Access coordinates that only come from a compiled driver: they can't be configured from text.
	/// </summary>
	[Serializable]
	[ArchiveType(15212)]
	public class RpnOperatorAccessCoordinatesModifier : RpnOperatorAccessCoordinates
	{
		public RpnOperatorAccessCoordinatesModifier()
			: base()
		{
		}

		public override bool ConfigureFromString(string test)
		{
			return false;
		}
	}
}
