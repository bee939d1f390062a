// Stand-in for System.Data.OleDb.OleDbDataAdapter over the Jet provider: fills a table from
// "SELECT * FROM [Sheet$]", the only query form run against a workbook here.
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace JetOleDb
{
    public class OleDbDataAdapter
    {
        private static readonly Regex SelectAll = new Regex(@"^\s*SELECT\s+\*\s+FROM\s+\[(?<sheet>[^\]]*)\$\]\s*$", RegexOptions.IgnoreCase);

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataTable dataTable)
        {
            Match match = SelectAll.Match(SelectCommand.CommandText);
            if (!match.Success) throw new OleDbException("Syntax error in query: " + SelectCommand.CommandText);
            DataTable sheet = SelectCommand.Connection.GetSheet(match.Groups["sheet"].Value);
            dataTable.Merge(sheet, false, MissingSchemaAction.Add);
            return sheet.Rows.Count;
        }
    }
}
