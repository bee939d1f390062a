/*
 * Holds an instrument name, a parameter manager name and a parameters visibility summary as a
 * serializable record. Each of the three properties carries its own archive property id.
 */
using System;

using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	[Serializable]
	[ArchiveType(20051)]  
	public class AnagraphicRecord
	{
		#region Private Constants
		/// <summary>
		/// Ids given to ArchiveProperty on the three properties below, one distinct id per
		/// property.
		/// </summary>
		private const uint INSTRUMENT_NAME_PID = 1;
		private const uint PARAM_MANAGER_NAME_PID = 2;
		private const uint PARAMETERS_VISIBILITY_SUMMARY_PID = 3;
		#endregion

		private String _instrumentName;
		private String _paramManagerName;
		private ParametersVisibilitySummary _parametersVisibilitySummmary;

		public AnagraphicRecord(String instrumentName, String paramManagerName)
		{
			this._instrumentName = instrumentName;
			this._paramManagerName = paramManagerName;
		}

		/// <summary>
		/// Leaves all three fields null. The visibility summary can only be set through its
		/// property, since neither constructor takes it.
		/// </summary>
		public AnagraphicRecord()

		{
		}

		#region Properties

		[ArchiveProperty(INSTRUMENT_NAME_PID)]
		public String InstrumentName
		{
			get { return _instrumentName; }
			set { _instrumentName = value; }
		}

		[ArchiveProperty(PARAM_MANAGER_NAME_PID)]
		public String ParamManagerName
		{
			get { return _paramManagerName; }
			set { _paramManagerName = value; }
		}

		[ArchiveProperty(PARAMETERS_VISIBILITY_SUMMARY_PID)]
		public ParametersVisibilitySummary ParametersVisibilitySummary
		{
			get { return _parametersVisibilitySummmary; }
			set { _parametersVisibilitySummmary = value; }
		}
		#endregion
	}
}
