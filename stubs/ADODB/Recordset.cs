// ADODB stand-in (see ADODB.csproj): a recordset read through SqlClient into memory. Update writes
// the current row back to the table named in the FROM clause of its query, as an INSERT for a row
// added with AddNew or an UPDATE of the changed columns, found by the row's original values.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;

namespace ADODB
{
    public interface Field
    {
        string Name { get; }
        object Value { get; set; }
    }

    public interface Fields
    {
        int Count { get; }
        Field this[object Index] { get; }
    }

    public interface Recordset
    {
        bool EOF { get; }
        Fields Fields { get; }
        void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType, LockTypeEnum LockType, int Options);
        void MoveFirst();
        void MoveNext();
        void AddNew(object FieldList, object Values);
        void Update(object Fields, object Values);
        void Close();
    }

    public class RecordsetClass : Recordset, Fields
    {
        private string _connectionString;
        private string _source;
        private DataTable _table;
        private int _position;

        public bool EOF
        {
            // A closed recordset reads as EOF here, while ADO raises an error when EOF is read on
            // a closed recordset.
            get { return _table == null || _position >= _table.Rows.Count; }
        }

        public Fields Fields
        {
            get { return this; }
        }

        int Fields.Count
        {
            get { return _table.Columns.Count; }
        }

        Field Fields.this[object Index]
        {
            get
            {
                if (EOF) throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted.");
                DataColumn column = Index is string ? _table.Columns[(string)Index] : _table.Columns[Convert.ToInt32(Index)];
                if (column == null) throw new IndexOutOfRangeException(Convert.ToString(Index));
                return new RowField(_table.Rows[_position], column);
            }
        }

        /// <summary>
        /// Runs the query (Source) on ActiveConnection: an open ConnectionClass or a connection string.
        /// </summary>
        public void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType, LockTypeEnum LockType, int Options)
        {
            // CursorType, LockType and Options are ignored: every row is read into memory at once,
            // and later edits reach the database only through Update. In ADO the cursor and lock
            // types decide how rows are fetched and locked.
            _source = Convert.ToString(Source);
            ConnectionClass connection = ActiveConnection as ConnectionClass;
            _connectionString = connection != null && connection.SqlConnection != null
                ? connection.SqlConnection.ConnectionString
                : ConnectionClass.ToSqlClient(Convert.ToString(ActiveConnection));
            _table = new DataTable();
            using (SqlConnection sqlConnection = new SqlConnection(_connectionString))
            using (SqlDataAdapter adapter = new SqlDataAdapter(_source, sqlConnection))
            {
                adapter.Fill(_table);
            }
            _position = 0;
        }

        public void MoveFirst()
        {
            _position = 0;
        }

        public void MoveNext()
        {
            // MoveNext at EOF does nothing here, while ADO raises an error.
            if (!EOF) _position++;
        }

        public void AddNew(object FieldList, object Values)
        {
            // FieldList and Values are ignored, so the new row starts empty, where ADO would fill
            // the listed fields.
            _table.Rows.Add(_table.NewRow());
            _position = _table.Rows.Count - 1;
        }

        public void Update(object Fields, object Values)
        {
            // The Fields and Values arguments are ignored, so only edits already made through
            // Fields are written, where ADO can also take fields and values in this call.
            DataRow row = _table.Rows[_position];
            if (row.RowState != DataRowState.Added && row.RowState != DataRowState.Modified) return;

            Match from = Regex.Match(_source, @"\bFROM\s+(\[?[\w.]+\]?)", RegexOptions.IgnoreCase);
            if (!from.Success) throw new InvalidOperationException("The recordset's query names no table: " + _source);

            using (SqlConnection sqlConnection = new SqlConnection(_connectionString))
            using (SqlCommand command = new SqlCommand())
            {
                command.Connection = sqlConnection;
                StringBuilder sql = new StringBuilder();
                if (row.RowState == DataRowState.Added)
                {
                    List<string> columns = new List<string>();
                    List<string> values = new List<string>();
                    foreach (DataColumn column in _table.Columns)
                    {
                        if (row.IsNull(column)) continue;
                        columns.Add("[" + column.ColumnName + "]");
                        values.Add("@v" + column.Ordinal);
                        command.Parameters.AddWithValue("@v" + column.Ordinal, row[column]);
                    }
                    sql.Append("INSERT INTO ").Append(from.Groups[1].Value)
                       .Append(" (").Append(string.Join(", ", columns.ToArray())).Append(") VALUES (")
                       .Append(string.Join(", ", values.ToArray())).Append(")");
                }
                else
                {
                    List<string> sets = new List<string>();
                    List<string> keys = new List<string>();
                    foreach (DataColumn column in _table.Columns)
                    {
                        object original = row[column, DataRowVersion.Original];
                        if (!Equals(original, row[column, DataRowVersion.Current]))
                        {
                            sets.Add("[" + column.ColumnName + "] = @v" + column.Ordinal);
                            command.Parameters.AddWithValue("@v" + column.Ordinal, row[column]);
                        }
                        if (original == DBNull.Value)
                        {
                            keys.Add("[" + column.ColumnName + "] IS NULL");
                        }
                        else
                        {
                            keys.Add("[" + column.ColumnName + "] = @o" + column.Ordinal);
                            command.Parameters.AddWithValue("@o" + column.Ordinal, original);
                        }
                    }
                    if (sets.Count == 0) { row.AcceptChanges(); return; }
                    sql.Append("UPDATE ").Append(from.Groups[1].Value).Append(" SET ")
                       .Append(string.Join(", ", sets.ToArray())).Append(" WHERE ")
                       .Append(string.Join(" AND ", keys.ToArray()));
                }
                command.CommandText = sql.ToString();
                sqlConnection.Open();
                command.ExecuteNonQuery();
            }
            row.AcceptChanges();
        }

        public void Close()
        {
            _table = null;
        }

        private class RowField : Field
        {
            private readonly DataRow _row;
            private readonly DataColumn _column;

            internal RowField(DataRow row, DataColumn column)
            {
                _row = row;
                _column = column;
            }

            public string Name
            {
                get { return _column.ColumnName; }
            }

            public object Value
            {
                get { return _row[_column]; }
                set
                {
                    if (_column.ReadOnly) _column.ReadOnly = false;
                    _row[_column] = value ?? DBNull.Value;
                }
            }
        }
    }
}
