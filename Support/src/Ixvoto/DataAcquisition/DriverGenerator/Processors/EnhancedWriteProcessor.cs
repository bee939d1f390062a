namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    using Ixvoto.DataAcquisition.DriverGenerator.Common;
    using Ixvoto.DataAcquisition.Engine.Drivers;
    using Ixvoto.DataAcquisition.DriverGenerator.Excel;
	
	/// <summary>
	/// Processor that extracts enhanced write commands.
	/// </summary>
	public class EnhancedWriteProcessor : WriteProcessor
	{
		/// <summary>
		/// Marker for enhanced commands; it is not referenced in the code shown here.
		/// </summary>
		private const string EnhancedId = "command";
		
		/// <summary>
		/// Create a new <see cref="EnhancedWriteProcessor"/>.
		/// </summary>
		public EnhancedWriteProcessor()
		{
		}
		
		/// <summary>
		/// Retrieves a basic item (no specializations).
		/// </summary>
		/// <param name="mainSheet">The main sheet.</param>
		/// <param name="itemId">The id (used as the shortname) of the required item.</param>
		/// <param name="itemObject">On return, the object with retrieved field.</param>
		/// <returns>True on success.</returns>
		protected override bool GetItemObject(ExcelSheet mainSheet, string itemId, out WriteSpecification itemObject)
		{
			// Rows whose form is not the enhanced one give a null item but still return true,
			// which tells the caller to skip the row rather than fail.
			string type = mainSheet.GetElement(P0435FieldsWrite.Form, itemId);
			if(type!=P0435FieldsWrite.FormEnhanced)
			{
				itemObject = null;
				return true;
			}
			// Returns an empty WriteSpecification. The caller fills in its fields.
			itemObject = new Ixvoto.DataAcquisition.Engine.Drivers.WriteSpecification();
			return true;
		}
		
		/// <summary>
		/// Name of the main sheet.
		/// </summary>
		protected override string MainSheetName
		{
			get { return P0435Translator.GetSheet(P0435Functions.SHEET_3_WRITE, P0435Version); }
		}
		
		/// <summary>
		/// Extract enhanced command for driver created on 3.5.X basis
		/// </summary>
		protected override bool EnhancedCommandsAllowed
		{
			get { return true; }
		}
	}
}
