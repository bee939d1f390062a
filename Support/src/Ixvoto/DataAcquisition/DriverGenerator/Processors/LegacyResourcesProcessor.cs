namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
	using Ixvoto.DataAcquisition.Common;
	using Ixvoto.DataAcquisition.DriverGenerator.Common;
	using Ixvoto.DataAcquisition.DriverGenerator.Excel;
	using Ixvoto.DataAcquisition.Engine.Binarization;
	using Ixvoto.DataAcquisition.Engine.Drivers;
	
	/// <summary>
	/// Processor that creates legacy resources.
	/// </summary>
	public class LegacyResourcesProcessor : ResourcesProcessor
	{
		/// <summary>
		/// Create a new <see cref="LegacyResourcesProcessor"/>
		/// </summary>
		public LegacyResourcesProcessor()
		{
		}
		
		/// <summary>
		/// Name of the main sheet.
		/// </summary>
		protected override string MainSheetName
		{
			// The legacy variant differs from ResourcesProcessor only in reading the legacy
			// resource-assignment sheet.
			get { return ResourceDescriptions.LegacyResAssignSheetName; }
		}
	}
}
