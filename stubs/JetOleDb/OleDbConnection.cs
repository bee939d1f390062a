// Stand-in for System.Data.OleDb.OleDbConnection over the Jet provider (Excel 8.0): the workbook named by
// "Data Source" is read with ExcelDataReader when the connection opens.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ExcelDataReader;

namespace JetOleDb
{
    public class OleDbConnection : IDisposable
    {
        private readonly string dataSource;
        private readonly bool hasHeaderRow = true;
        private Dictionary<string, DataTable> sheets;
        private List<string> sheetOrder;

        public OleDbConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int equal = part.IndexOf('=');
                if (equal < 0) continue;
                string key = part.Substring(0, equal).Trim();
                string value = part.Substring(equal + 1).Trim().Trim('"');
                if (key.Equals("Data Source", StringComparison.OrdinalIgnoreCase)) dataSource = value;
                // Jet takes the first row as column names unless the extended properties say HDR=No.
                if (key.Equals("HDR", StringComparison.OrdinalIgnoreCase)) hasHeaderRow = !value.Equals("No", StringComparison.OrdinalIgnoreCase);
            }
        }

        public void Open()
        {
            sheets = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
            sheetOrder = new List<string>();
            using (FileStream stream = File.Open(dataSource, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    sheets[reader.Name] = ReadSheet(reader);
                    sheetOrder.Add(reader.Name);
                } while (reader.NextResult());
            }
        }

        public void Close()
        {
            sheets = null;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Only the table list is served: one row per sheet, TABLE_NAME being the sheet name followed by '$',
        /// in name order as Jet lists them.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (schema != OleDbSchemaGuid.Tables) throw new NotSupportedException();
            DataTable table = new DataTable();
            table.Columns.Add("TABLE_NAME", typeof(string));
            List<string> names = new List<string>(sheetOrder);
            names.Sort(StringComparer.OrdinalIgnoreCase);
            foreach (string name in names) table.Rows.Add(name + "$");
            return table;
        }

        internal DataTable GetSheet(string name)
        {
            if (sheets == null) throw new InvalidOperationException("The connection is not open.");
            DataTable table;
            if (!sheets.TryGetValue(name, out table))
                throw new OleDbException("The Microsoft Jet database engine could not find the object '" + name + "$'.");
            return table.Copy();
        }

        // Cells are taken as Jet gives them with IMEX off: numbers, text and dates as read; empty cells as DBNull.
        private DataTable ReadSheet(IExcelDataReader reader)
        {
            List<object[]> rows = new List<object[]>();
            int width = 0;
            while (reader.Read())
            {
                object[] row = new object[reader.FieldCount];
                for (int i = 0; i < row.Length; i++) row[i] = reader.GetValue(i);
                rows.Add(row);
                width = Math.Max(width, row.Length);
            }
            DataTable table = new DataTable(reader.Name);
            int first = 0;
            for (int c = 0; c < width; c++)
            {
                string columnName = null;
                if (hasHeaderRow && rows.Count > 0 && c < rows[0].Length && rows[0][c] != null)
                    columnName = Convert.ToString(rows[0][c]);
                // Jet names a column without header F1, F2, ... and renames repeated headers.
                if (string.IsNullOrEmpty(columnName) || table.Columns.Contains(columnName)) columnName = "F" + (c + 1);
                table.Columns.Add(columnName, typeof(object));
            }
            if (hasHeaderRow) first = 1;
            for (int r = first; r < rows.Count; r++)
            {
                DataRow dataRow = table.NewRow();
                for (int c = 0; c < width; c++)
                    dataRow[c] = c < rows[r].Length && rows[r][c] != null ? rows[r][c] : DBNull.Value;
                table.Rows.Add(dataRow);
            }
            return table;
        }
    }
}
