/*
 * Gives a list of BlackboardBinarizationItem its own serializable type, tagged with archive type
 * 9006.
 */
using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine
{
	[Serializable()]
	[ArchiveType(9006)]
	public class BlackboardBinarizationList : List<BlackboardBinarizationItem>
	{
		public BlackboardBinarizationList() : base() { }
	}
}
