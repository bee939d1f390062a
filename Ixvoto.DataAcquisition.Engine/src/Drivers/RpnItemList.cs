/*
 * Serializable, archivable list of RpnItem that otherwise behaves exactly like List<RpnItem>.
 */
using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	[Serializable]
	[ArchiveType (15500U)]
	public class RpnItemList : List<RpnItem>
	{
		public RpnItemList ()
		{
		}

		public RpnItemList (int capacity)
			: base (capacity)
		{
		}
	}
}
