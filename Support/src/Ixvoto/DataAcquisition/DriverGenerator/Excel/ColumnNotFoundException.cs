namespace Ixvoto.DataAcquisition.DriverGenerator.Excel
{
    /// <summary>
    /// A custom exception class which is thrown when a given column is not found in the Sheet.
    /// </summary>
    public class ColumnNotFoundException : SheetException
    {
        /// <summary>
        /// The ColumnNotFoundException constructor
        /// </summary>
        /// <param name="sheetName">sheet name</param>
        /// <param name="columnName">column name</param>
        public ColumnNotFoundException(string sheetName, string columnName)
            : base(sheetName, columnName)
        {
        }
    }
}
