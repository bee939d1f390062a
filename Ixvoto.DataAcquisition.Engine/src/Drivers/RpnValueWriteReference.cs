/*
 * Holds one reference string for an RPN value, stored in the archive under property id 1000 as
 * part of archive type 15301.
 */
using System;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Engine.Requests;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	[ArchiveType(15301)]
	[Serializable]
	public class RpnValueWriteReference: RpnValue
	{
		#region PIDs

		private const uint REFERENCE_PID = 1000;

		#endregion

		string _reference;

		/// <summary>
		/// Leaves Reference null until it is set.
		/// </summary>
		public RpnValueWriteReference()
		{
		}
		public RpnValueWriteReference(string reference)
		{
			_reference = reference;
		}

		[ArchiveProperty(REFERENCE_PID)]
		public string Reference
		{
			get { return _reference; }
			set { _reference = value; }
		}
	}
}
