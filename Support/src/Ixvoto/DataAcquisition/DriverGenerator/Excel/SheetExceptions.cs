/*
 * Exceptions for problems found in a worksheet. The abstract base keeps the sheet and column names
 * given to its constructor and exposes them read-only. ItemNotFoundException adds the name of the
 * row whose item was not found. None of these passes a message to System.Exception.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Excel
{
    public abstract class SheetException : System.Exception
    {
        string _sheetName;
        string _columnName;

        public SheetException(string sheetName, string columnName)
        {
            _sheetName = sheetName;
            _columnName = columnName;
        }

        public string SheetName
        {
            get { return _sheetName; }
        }

        public string ColumnName
        {
            get { return _columnName; }
        }
    }

    public class ItemNotFoundException : SheetException
    {
        string _rowName;

        public ItemNotFoundException(string sheetName, string columnName, string rowName) :
            base(sheetName, columnName)
        {
            _rowName = rowName;
        }

        public string RowName
        {
            get { return _rowName; }
        }

    }

}
