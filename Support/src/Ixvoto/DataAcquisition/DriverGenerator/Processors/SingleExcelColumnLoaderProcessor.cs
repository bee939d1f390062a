namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
	using Ixvoto.DataAcquisition.Engine.Drivers;
	using System.Collections.Generic;
	using Ixvoto.DataAcquisition.DriverGenerator.Excel;
	using Ixvoto.DataAcquisition.DriverGenerator.Common;
    
	/// <summary>
	/// Processor that load a single excel sheet
	/// </summary>
	public abstract class SingleExcelColumnLoaderProcessor : DriverBuilderProcessor
	{
		/// <summary>
		/// Path of the workbook that Run opens.
		/// </summary>
		string filename;
	
		/// <summary>
		/// Build a new processor.
		/// </summary>
		/// <param name="filename">Excel filename to load</param>
		public SingleExcelColumnLoaderProcessor(string filename)
		{
			this.filename = filename;
		}

		/// <summary>
		/// Name of the sheet this processor takes
		/// </summary>
		protected abstract string SheetName
		{
			get;
		}

		/// <summary>
		/// Main method of processors.
		/// This methof fills the structures of the dictionary.
		/// </summary>
		/// <param name="sheetCollection">On return, contains the main sheet.</param>
		/// <param name="driver">unused.</param>
		/// <returns>false on failure.</returns>
		public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver)
		{
			// Run returns false if the workbook fails to open. A missing sheet is not a failure:
			// nothing is added and Run still returns true. A sheet name that is already in the
			// collection makes Add throw.
			bool res=true;
			ExcelSheet sheet;
			res&=loadFromExcel(this.filename, out sheet);
			if(sheet!=null)
				sheetCollection.Add(sheet.SheetName, sheet);
			return res;
		}

		private bool loadFromExcel(string fileName, out ExcelSheet sheet)
		{
			bool res = true;
			ExcelRW workbook = new ExcelRW(fileName);
			sheet = null;
			try
			{
				workbook.Open();
			}
			catch 
			{
				// On an open failure the workbook is closed, an invalid-file error is reported,
				// and the method returns false.
				workbook.Close(); 
				Error err = new Error(P0435RelatedErrors.InvalidP0435File, fileName); 
				AddNotification(err); 
				return false;
			} 
			// GetSheet runs while the workbook is still open, and the workbook is closed right
			// after it.
			sheet = workbook.GetSheet(this.SheetName);
			workbook.Close();
			return res;
		}
	}
}
