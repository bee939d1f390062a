using System;
using System.Collections.Generic;
using JetOleDb; // the Jet provider is served by the stand-in in stubs/JetOleDb
using System.Data;
using System.Runtime.CompilerServices;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.DriverGenerator.Excel
{
    /// <summary>
    /// Reads worksheets of a legacy-format workbook over the Jet OLE DB provider. Open must be
    /// called before any sheet is read.
    /// </summary>
    public class ExcelRW
    {
        public ExcelRW(string filename)
        {
            m_FileName = filename;
        }

        public void Open()
        {
            // The file name is put in quotes so that paths with spaces or semicolons stay one Data
            // Source value.
            m_ExcelConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\""+m_FileName+"\";Extended Properties=Excel 8.0;");
            m_ExcelConnection.Open();
        }

        public void Close()
        {
            m_ExcelConnection.Close();
        }

        public bool HasSheet(string sheetName)
        {
            ExcelSheet excelSheet;
            return GetSheet(sheetName, out excelSheet, false);
        }

        public ExcelSheet GetSheet(string sheetName)
        {
            ExcelSheet excelSheet;

            if (GetSheet(sheetName, out excelSheet, true))
            {
                return excelSheet;
            }

            return null;
        }
        public List<ExcelSheet> GetAllSheets()
        {
            // Create a new list of ExcelSheets
            List<ExcelSheet> result = new List<ExcelSheet>();

            // Get a Collection of all Tables and Sheets
            DataTable dtSchemaTable = m_ExcelConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

            // A workbook with no tables returns null, not an empty list.
            if (dtSchemaTable == null || dtSchemaTable.Rows.Count < 1)
                return null; // All is well, but there are no sheets referrenced to us here

            //Preparet Progress Report
            int RowCount = dtSchemaTable.Rows.Count;
            int CurrentRow = 1;

            // Scan all Tables and Sheets
            foreach (DataRow dr in dtSchemaTable.Rows)
            {
                string tableName = dr["TABLE_NAME"].ToString();

                // Names with spaces or other special characters are reported wrapped in quotes.
                if (tableName.Length > 1 && tableName[0] == '\'' && tableName[tableName.Length - 1] == '\'')
                    tableName = tableName.Substring(1, tableName.Length - 2).Replace("''", "'");

                // Only names of the form "Sheet$" split into exactly two parts with an empty
                // second part. Named ranges such as "Sheet$A1" are skipped.
                string[] strings = tableName.Split(new char[] { '$' });

                // Only Scan the once that don't have Funny Chars
                if (strings.Length != 2 || strings[1].Length != 0)
                    continue;

                // GetSheet can return null, so the list can contain null entries.
                result.Add(GetSheet(strings[0]));

                // Report Progress
                OnOperationProgress(CurrentRow++, RowCount);
            }

            return result;
        }

        private bool GetSheet(string sheetName, out ExcelSheet excelSheet, bool returnSheetContent)
        {
            DataTable sheet = new DataTable();
            excelSheet = null;

            // A ']' in the name would close the bracketed identifier early, so such names are
            // refused.
            if (sheetName != null && sheetName.IndexOf(']') >= 0)
            {
                return false;
            }

            OleDbCommand cmd = new OleDbCommand("SELECT * FROM [" + sheetName + "$]");
            cmd.Connection = m_ExcelConnection;
            m_ExcelDataAdapter = new OleDbDataAdapter();
            m_ExcelDataAdapter.SelectCommand = cmd;
            try
            {
                m_ExcelDataAdapter.Fill(sheet);
            }
            catch (Exception )
            {
                return false;
            }

            if (returnSheetContent)
            {
                excelSheet = new ExcelSheet();
                excelSheet.BuildFromDataTable(sheet);
                excelSheet.SheetName = sheetName;
            }

            return true;
        }

        #region Members
        // Define the event handler.
        public event EventHandler<Ixvoto.Common.EventArgs<Pair<int, int>>> OperationProgress;

        private void OnOperationProgress(int currentRecord, int totalRecords)
        {
            // Copy to a temporary variable to be thread-safe.
            EventHandler<Ixvoto.Common.EventArgs<Pair<int, int>>> progressEvent = OperationProgress;

            if (progressEvent != null)
                progressEvent(this, new Ixvoto.Common.EventArgs<Pair<int, int>>(new Pair<int, int>(currentRecord, totalRecords)));
        }

        private string m_FileName = null;
        OleDbConnection m_ExcelConnection = null; // handles connection with excel
        OleDbDataAdapter m_ExcelDataAdapter = null;
        #endregion
    }
}
