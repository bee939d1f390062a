namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    using System.Collections.Generic;
    using Ixvoto.DataAcquisition.Common;
    using Ixvoto.DataAcquisition.DriverGenerator.Common;
    using Ixvoto.DataAcquisition.DriverGenerator.Excel;
    using Ixvoto.DataAcquisition.Engine.Drivers;
    
	/// <summary>
	/// Processor that load Map Structure information.
	/// </summary>
	public class MapStructureAnalyzerProcessor : MapBasedProcessor
	{
		/// <summary>
		/// Create a new <see cref="MapStructureAnalyzerProcessor"/>
		/// </summary>
		public MapStructureAnalyzerProcessor()
		{
		}

		/// <summary>
		/// Main method of processors.
		/// This methof fills the structures of the dictionary.
		/// </summary>
		/// <param name="sheetCollection">On return, contains the main sheet.</param>
		/// <param name="driver">unused.</param>
		public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver)
		{
			// The analysis is skipped, and counted as a success, unless
			// ForceParametersStructureAnalysis is set. A null FixTimeParametersMadness is treated
			// as false.
			bool fix = false;
			if(!CompilerConfiguration.ForceParametersStructureAnalysis)
				return true;

			if(CompilerConfiguration.FixTimeParametersMadness.HasValue)
				fix = CompilerConfiguration.FixTimeParametersMadness.Value;

			string parMgrName = P0435Translator.GetSheet(P0435Functions.SHEET_4_PARAM_MANAGER, P0435Version);
			// Fails if the parameter-manager sheet for this P0435 version was not loaded by an
			// earlier processor.
			if(!sheetCollection.ContainsKey(parMgrName))
				return false;
			ExcelSheet parMgr = sheetCollection[parMgrName];
			MapStructure parMap;
			// Only the success flag is used here. The map structure that comes back is discarded.
			return GetMapStructure(parMgr, P0435Version, fix, out parMap);
		}
	}
}
