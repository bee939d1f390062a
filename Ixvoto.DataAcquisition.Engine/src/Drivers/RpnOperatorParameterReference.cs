/*
 * Archivable parameter reference whose behavior comes entirely from
 * RpnOperatorAccessCoordinatesCrossReference.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	[Serializable]
	[ArchiveType (15243U)]
	public class RpnOperatorParameterReference : RpnOperatorAccessCoordinatesCrossReference
	{
		public RpnOperatorParameterReference ()
		{
		}
	}
}
