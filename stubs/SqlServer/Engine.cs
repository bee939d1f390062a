// SQL Server stand-in (stubs/SqlServer), not part of the program: the MariaDB side. Engine runs a T-SQL batch
// on MariaDB: it splits the batch on ';', answers the SET options of SqlClient/NHibernate and the queries on
// SQL Server's catalog (sys.*) with nothing, maps BEGIN/COMMIT/ROLLBACK TRAN, USE, EXEC (stored procedures
// run as MariaDB routines; an OUT parameter ReturnValue or RETURN_VALUE that the caller does not pass is the
// return status), BACKUP/RESTORE DATABASE (mariadb-dump and the mariadb client), and rewrites only the T-SQL
// idioms the code uses: [name], dbo., three-part names, TOP n, GetDate(), CONVERT(type, x, style),
// DATEDIFF/DATEADD, ISNULL, @@IDENTITY/SCOPE_IDENTITY(), table hints, and in CREATE/ALTER the column types,
// IDENTITY and the SQL Server storage clauses. CREATE PROCEDURE/FUNCTION/TRIGGER batches are MariaDB text
// and go on as they are. Table names are case-insensitive through lower_case_table_names=1 (start.sh).
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlServerStub
{
    enum Kind { Bit, TinyInt, SmallInt, Int, BigInt, Real, Float, Decimal, DateTime, NVarChar, VarBinary, Guid }

    /// <summary>A result column as it goes on the wire. Size -1 means (max).</summary>
    class Column
    {
        public string Name = "", BaseTable, BaseColumn;
        public bool Key, Identity;
        public Kind Kind;
        public int Size;
        public byte Precision, Scale;

        /// <summary>The column for a MariaDB result column.</summary>
        public static Column Of(DbColumn c, Type t, List<object[]> rows, int i)
        {
            var col = new Column { Name = c.ColumnName ?? "", BaseTable = c.BaseTableName, BaseColumn = c.BaseColumnName, Key = c.IsKey == true, Identity = c.IsAutoIncrement == true };
            // MariaDB makes int arithmetic and COUNT(*) BIGINT; SQL Server answers int.
            bool IntResult() => string.IsNullOrEmpty(c.BaseTableName) && rows.All(r => r[i] == null || Convert.ToDecimal(r[i]) is >= int.MinValue and <= int.MaxValue);
            if (t == typeof(bool)) col.Kind = Kind.Bit;
            else if (t == typeof(byte)) col.Kind = Kind.TinyInt;
            else if (t == typeof(sbyte) || t == typeof(short)) col.Kind = Kind.SmallInt;
            else if (t == typeof(ushort) || t == typeof(int)) col.Kind = Kind.Int;
            else if (t == typeof(uint) || t == typeof(long) || t == typeof(ulong)) col.Kind = IntResult() ? Kind.Int : Kind.BigInt;
            else if (t == typeof(float)) col.Kind = Kind.Real;
            else if (t == typeof(double)) col.Kind = Kind.Float;
            // MariaDB makes SUM of integers DECIMAL(p < 38, 0); SQL Server answers int.
            else if (t == typeof(decimal) && c.NumericScale == 0 && c.NumericPrecision < 38 && IntResult()) col.Kind = Kind.Int;
            else if (t == typeof(decimal))
            {
                col.Kind = Kind.Decimal;
                col.Precision = (byte)Math.Clamp(c.NumericPrecision ?? 38, 1, 38);
                col.Scale = (byte)Math.Min(c.NumericScale ?? 0, col.Precision);
            }
            else if (t == typeof(DateTime)) col.Kind = Kind.DateTime;
            else if (t == typeof(Guid)) col.Kind = Kind.Guid;
            else if (t == typeof(byte[])) { col.Kind = Kind.VarBinary; col.Size = c.ColumnSize is > 0 and <= 8000 ? c.ColumnSize.Value : -1; }
            else { col.Kind = Kind.NVarChar; col.Size = t == typeof(string) && c.ColumnSize is > 0 and <= 4000 ? c.ColumnSize.Value : -1; }
            return col;
        }

        /// <summary>The column for an output parameter: the type the client declared.</summary>
        public static Column Of(Param p) => p.Type switch
        {
            0x26 => new Column { Kind = p.MaxLength switch { 1 => Kind.TinyInt, 2 => Kind.SmallInt, 4 => Kind.Int, _ => Kind.BigInt } },
            0x68 => new Column { Kind = Kind.Bit },
            0x6D => new Column { Kind = p.MaxLength == 4 ? Kind.Real : Kind.Float },
            0x6A or 0x6C => new Column { Kind = Kind.Decimal, Precision = p.Precision, Scale = p.Scale },
            0x6E => new Column { Kind = Kind.Decimal, Precision = 19, Scale = 4 },
            0x6F or 0x28 or 0x2A or 0x2B => new Column { Kind = Kind.DateTime },
            0x24 => new Column { Kind = Kind.Guid },
            0xA5 or 0xAD or 0x22 => new Column { Kind = Kind.VarBinary, Size = p.MaxLength is > 0 and <= 8000 ? p.MaxLength : -1 },
            _ => new Column { Kind = Kind.NVarChar, Size = p.MaxLength is > 0 and < 0xFFFF ? Math.Max(1, (p.Type is 0xE7 or 0xEF ? p.MaxLength / 2 : p.MaxLength)) : -1 },
        };
    }

    /// <summary>
    /// Either the rows of a result set (Columns set) or the row count of a statement (-1: none). Browse: the
    /// client asked for key information (SET NO_BROWSETABLE ON, as SqlCommandBuilder does).
    /// </summary>
    class Result
    {
        public Column[] Columns;
        public bool Browse;
        public List<object[]> Rows;
        public long Count = -1;
    }

    /// <summary>An RPC parameter: name, TDS type, value, and the value it returns when it is an output.</summary>
    class Param
    {
        public string Name;
        public bool Output;
        public byte Type, Precision, Scale;
        public int MaxLength;
        public object Value, OutValue;
    }

    /// <summary>One MariaDB connection standing for one SQL Server connection.</summary>
    class Engine : IDisposable
    {
        const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        static readonly string[] SystemDatabases = { "master", "tempdb", "model", "msdb" };
        readonly MySqlConnection db;
        public string Database { get; private set; }

        public Engine(string database)
        {
            db = new MySqlConnection(Program.MariaDb.ConnectionString);
            db.Open();
            // T-SQL string literals keep backslashes.
            Run("SET SESSION sql_mode = CONCAT(@@sql_mode, ',NO_BACKSLASH_ESCAPES')");
            Use(database);
        }

        public void Dispose() => db.Dispose();

        void Use(string name)
        {
            try { db.ChangeDatabase(name); }
            catch (MySqlException) when (SystemDatabases.Contains(name.ToLowerInvariant())) { } // none in MariaDB: stay where we are
            Database = name;
        }

        /// <summary>Back to a fresh connection (SqlClient's pool reuses connections).</summary>
        public void Reset(string database)
        {
            // SQL Server's pool reset also drops temporary tables and sets session options back;
            // here only the open transaction is rolled back and the database chosen again, so
            // MariaDB session variables and settings made on this connection stay.
            Run("ROLLBACK");
            Use(database);
        }

        public void Run(string sql)
        {
            using var cmd = new MySqlCommand(sql, db);
            cmd.ExecuteNonQuery();
        }

        /// <summary>Runs a T-SQL batch; parameters come from sp_executesql. Stops at the first error.</summary>
        public void Execute(string tsql, IEnumerable<Param> ps, List<Result> results)
        {
            var literals = new List<string>();
            string masked = Mask(tsql, literals);
            if (Regex.IsMatch(masked, @"^\s*CREATE\s+(OR\s+REPLACE\s+)?(DEFINER\s*=\s*\S+\s+)?(PROCEDURE|PROC|FUNCTION|TRIGGER)\b", I))
            {
                Query(tsql, null, results);
                return;
            }
            // CommandBehavior.SchemaOnly/KeyInfo: SqlClient wraps the text in SET FMTONLY / NO_BROWSETABLE.
            bool schemaOnly = Regex.IsMatch(masked, @"\bSET\s+FMTONLY\s+ON\b", I), browse = Regex.IsMatch(masked, @"\bSET\s+NO_BROWSETABLE\s+ON\b", I);
            masked = Regex.Replace(masked, @"\bSET\s+(FMTONLY|NO_BROWSETABLE)\s+(ON|OFF)\s*;?", ";", I);
            var binds = ps?.Select(p => new MySqlParameter(p.Name, p.Value ?? DBNull.Value)).ToList();
            int first = results.Count;
            // A failing statement throws out of this loop and ends the batch; SQL Server, with
            // XACT_ABORT off, goes on after statement-level errors such as a constraint violation.
            foreach (string statement in masked.Split(';'))
                if (statement.Trim().Length > 0) Statement(statement, literals, binds, results);
            foreach (Result r in results.Skip(first).Where(r => r.Columns != null))
            {
                r.Browse = browse;
                if (schemaOnly) r.Rows.Clear();
            }
        }

        void Statement(string s, List<string> literals, List<MySqlParameter> binds, List<Result> results)
        {
            string Text(string masked) => Regex.Replace(masked, "\u0001(\\d+)\u0002", m => literals[int.Parse(m.Groups[1].Value)]);
            string Literal(string masked) => Regex.Replace(Text(masked).Trim(), "^N?'(.*)'$", "$1", I).Replace("''", "'");
            Match m;
            // These SET options get only an empty result, so unlike SQL Server NOCOUNT ON leaves
            // row counts in, ROWCOUNT n caps nothing, and explicit values go into AUTO_INCREMENT
            // columns without IDENTITY_INSERT. Transactions don't nest either: START TRANSACTION
            // commits one already open and the first COMMIT ends it, where SQL Server counts BEGIN
            // TRAN in @@TRANCOUNT and commits only at the outermost COMMIT.
            if (Regex.IsMatch(s, @"^\s*SET\s+(NOCOUNT|ANSI_\w+|ARITHABORT|CONCAT_NULL_YIELDS_NULL|QUOTED_IDENTIFIER|NUMERIC_ROUNDABORT|XACT_ABORT|IMPLICIT_TRANSACTIONS|DATEFORMAT|DATEFIRST|LANGUAGE|LOCK_TIMEOUT|TEXTSIZE|DEADLOCK_PRIORITY|ROWCOUNT|IDENTITY_INSERT|CURSOR_CLOSE_ON_COMMIT|FMTONLY|NOEXEC|STATISTICS)\b", I)
                || Regex.IsMatch(s, @"^\s*ALTER\s+TABLE\s+\S+\s+(NO)?CHECK\s+CONSTRAINT\b", I))
                results.Add(new Result());
            else if (Regex.IsMatch(s, @"^\s*BEGIN\s+TRAN(SACTION)?\b", I)) { Run("START TRANSACTION"); results.Add(new Result()); }
            else if ((m = Regex.Match(s, @"^\s*(COMMIT|ROLLBACK)(\s+(TRAN|TRANSACTION|WORK)\b.*)?$", I)).Success) { Run(m.Groups[1].Value); results.Add(new Result()); }
            else if ((m = Regex.Match(s, @"^\s*USE\s+(\S+)\s*$", I)).Success) { Use(m.Groups[1].Value.Trim('`')); results.Add(new Result()); }
            else if ((m = Regex.Match(s, @"^\s*EXEC(UTE)?\s+([\w.`]+)(.*)$", I)).Success)
            {
                var args = Split(m.Groups[3].Value).Where(a => a.Trim().Length > 0).Select(a =>
                {
                    Match n = Regex.Match(a, @"^\s*(@\w+)\s*=(.*)$", I);
                    return n.Success ? (n.Groups[1].Value, Text(Rewrite(n.Groups[2].Value)), (Param)null) : (null, Text(Rewrite(a)), null);
                }).ToList();
                Call(m.Groups[2].Value.Replace("`", ""), args, results);
            }
            else if ((m = Regex.Match(s, @"^\s*BACKUP\s+DATABASE\s+(\S+)\s+TO\s+DISK\s*=\s*(\S+)", I)).Success)
            {
                Backup(m.Groups[1].Value.Trim('`'), Literal(m.Groups[2].Value));
                results.Add(new Result());
            }
            else if ((m = Regex.Match(s, @"^\s*RESTORE\s+(DATABASE\s+(\S+)|VERIFYONLY)\s+FROM\s+DISK\s*=\s*(\S+)", I)).Success)
            {
                Restore(m.Groups[2].Success ? m.Groups[2].Value.Trim('`') : null, Literal(m.Groups[3].Value));
                results.Add(new Result());
            }
            else if ((m = Regex.Match(s, @"^\s*SELECT\s+(.*?)\s+FROM\s+sys\.\w+", I)).Success) // SQL Server's catalog (SqlConnection.GetSchema): nothing there
                results.Add(new Result { Rows = new List<object[]>(), Columns = Split(m.Groups[1].Value)
                    .Select(c => new Column { Name = Regex.Match(c, @"(\w+)\W*$").Groups[1].Value, Kind = Kind.NVarChar, Size = 128 }).ToArray() });
            else Query(Text(Rewrite(s)), binds, results);
        }

        void Query(string sql, List<MySqlParameter> binds, List<Result> results)
        {
            if (Program.Trace) Console.WriteLine("SQL: " + sql.Trim());
            using var cmd = new MySqlCommand(sql, db);
            foreach (MySqlParameter p in binds ?? new List<MySqlParameter>()) cmd.Parameters.Add(p.Clone());
            using var r = cmd.ExecuteReader();
            bool rows = false;
            do
            {
                if (r.FieldCount == 0) continue;
                rows = true;
                var schema = r.GetColumnSchema();
                var result = new Result { Rows = new List<object[]>(), Columns = new Column[r.FieldCount] };
                while (r.Read())
                {
                    var row = new object[r.FieldCount];
                    for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                    result.Rows.Add(row);
                }
                for (int i = 0; i < r.FieldCount; i++) result.Columns[i] = Column.Of(schema[i], r.GetFieldType(i), result.Rows, i);
                results.Add(result);
            } while (r.NextResult());
            if (!rows) results.Add(new Result { Count = Regex.IsMatch(sql, @"^\s*(INSERT|UPDATE|DELETE|REPLACE|CALL)\b", I) ? r.RecordsAffected : -1 });
        }

        /// <summary>
        /// Calls a stored procedure with (name, SQL text or bound Param) arguments, matched by name or by position
        /// against the routine's parameters. Output parameters get their values back in Param.OutValue; the
        /// routine's OUT parameter ReturnValue (or RETURN_VALUE), when the caller does not pass it, is the return status.
        /// </summary>
        public int Call(string name, List<(string Name, string Expr, Param P)> args, List<Result> results)
        {
            string[] parts = name.Split('.').Select(x => x.Trim('[', ']', '`')).Where(x => x.Length > 0 && !x.Equals("dbo", StringComparison.OrdinalIgnoreCase)).ToArray();
            string proc = parts.Last(), schema = parts.Length > 1 ? parts[0] : null;
            var formal = new List<(string Name, bool Out)>();
            using (var q = new MySqlCommand("SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS WHERE LOWER(SPECIFIC_SCHEMA) = LOWER(IFNULL(@s, DATABASE())) " +
                                            "AND LOWER(SPECIFIC_NAME) = LOWER(@n) AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION", db))
            {
                q.Parameters.AddWithValue("@s", schema);
                q.Parameters.AddWithValue("@n", proc);
                using var r = q.ExecuteReader();
                while (r.Read()) formal.Add((r.GetString(0), r.GetString(1) != "IN"));
            }
            var binds = new List<MySqlParameter>();
            var exprs = new List<string>();
            var outs = new List<(Param P, string Var)>();
            var before = new List<string> { "SET @__rv = 0" };
            bool named = args.Any(a => !string.IsNullOrEmpty(a.Name));
            for (int k = 0; k < Math.Max(formal.Count, named ? 0 : args.Count); k++)
            {
                var f = k < formal.Count ? formal[k] : (Name: "", Out: false);
                var a = named ? args.FirstOrDefault(x => x.Name != null && x.Name.TrimStart('@').Equals(f.Name, StringComparison.OrdinalIgnoreCase))
                              : k < args.Count ? args[k] : default;
                string expr = a.Expr;
                if (a.P != null) { expr = "@__a" + k; binds.Add(new MySqlParameter(expr, a.P.Value ?? DBNull.Value)); }
                if (f.Out)
                {
                    string v = f.Name.Replace("_", "").Equals("ReturnValue", StringComparison.OrdinalIgnoreCase) && expr == null ? "@__rv" : "@__o" + k;
                    if (v != "@__rv") before.Add($"SET {v} = {expr ?? "NULL"}");
                    if (a.P != null && a.P.Output) outs.Add((a.P, v));
                    expr = v;
                }
                exprs.Add(expr ?? "NULL");
            }
            foreach (string b in before)
            {
                using var set = new MySqlCommand(b, db);
                foreach (var p in binds) set.Parameters.Add(p.Clone());
                set.ExecuteNonQuery();
            }
            Query($"CALL {(schema != null ? "`" + schema + "`." : "")}`{proc}`({string.Join(", ", exprs)})", binds, results);
            using var get = new MySqlCommand($"SELECT @__rv{string.Concat(outs.Select(o => ", " + o.Var))}", db);
            using var values = get.ExecuteReader();
            values.Read();
            for (int i = 0; i < outs.Count; i++) outs[i].P.OutValue = values.IsDBNull(i + 1) ? DBNull.Value : values.GetValue(i + 1);
            return values.IsDBNull(0) ? 0 : Convert.ToInt32(values.GetValue(0));
        }

        // BACKUP/RESTORE hand on to MariaDB's dump and load; Windows separators in the path are read as '/'.
        void Backup(string database, string path)
        {
            // SQL Server's BACKUP adds a backup set to an existing file unless WITH INIT is given;
            // File.Create here overwrites it.
            path = path.Replace('\\', '/');
            using (var file = File.Create(path))
                Tool("mariadb-dump", $"--routines --single-transaction {database}", null, file);
        }

        void Restore(string database, string path)
        {
            path = path.Replace('\\', '/');
            if (!File.Exists(path) || !File.ReadLines(path).Any(l => l.StartsWith("-- Dump completed")))
                throw new InvalidOperationException($"The media set on \"{path}\" is not a valid backup. RESTORE is terminating abnormally.");
            if (database == null) return; // VERIFYONLY
            Run($"DROP DATABASE IF EXISTS `{database}`");
            Run($"CREATE DATABASE `{database}`");
            using (var file = File.OpenRead(path))
                Tool("mariadb", database, file, null);
            Use(Database);
        }

        static void Tool(string tool, string args, Stream input, Stream output)
        {
            var b = Program.MariaDb;
            var psi = new ProcessStartInfo(tool, $"--socket={b.Server} --user={b.UserID} {(b.Password.Length > 0 ? "--password=" + b.Password : "")} {args}")
            { RedirectStandardInput = input != null, RedirectStandardOutput = output != null, RedirectStandardError = true };
            using var p = Process.Start(psi);
            var error = p.StandardError.ReadToEndAsync();
            if (input != null) { input.CopyTo(p.StandardInput.BaseStream); p.StandardInput.Close(); }
            if (output != null) p.StandardOutput.BaseStream.CopyTo(output);
            p.WaitForExit();
            if (p.ExitCode != 0) throw new InvalidOperationException($"{tool}: {error.Result.Trim()}");
        }

        /// <summary>
        /// Hides string literals as \u0001n\u0002 (kept in literals), drops comments, and turns [name] and "name"
        /// into `name`, so that the rewriting below never touches text inside quotes.
        /// </summary>
        static string Mask(string sql, List<string> literals)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < sql.Length;)
            {
                char c = sql[i];
                char next = i + 1 < sql.Length ? sql[i + 1] : '\0';
                if (c == '\'' || c == '[' || c == '"' || c == '`')
                {
                    char end = c == '[' ? ']' : c;
                    int j = i + 1;
                    var inner = new StringBuilder();
                    for (; j < sql.Length; j++)
                    {
                        if (sql[j] != end) { inner.Append(sql[j]); continue; }
                        if (j + 1 < sql.Length && sql[j + 1] == end) { inner.Append(end); j++; continue; }
                        break;
                    }
                    if (c == '\'')
                    {
                        literals.Add(sql.Substring(i, Math.Min(j + 1, sql.Length) - i));
                        sb.Append('\u0001').Append(literals.Count - 1).Append('\u0002');
                    }
                    else sb.Append('`').Append(inner.Replace("`", "``")).Append('`');
                    i = j + 1;
                }
                else if (c == '-' && next == '-') { while (i < sql.Length && sql[i] != '\n') i++; }
                else if (c == '/' && next == '*') { int j = sql.IndexOf("*/", i + 2); i = j < 0 ? sql.Length : j + 2; sb.Append(' '); }
                else { sb.Append(c); i++; }
            }
            return sb.ToString();
        }

        /// <summary>Splits on the commas outside parentheses.</summary>
        static List<string> Split(string s)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '(') depth++;
                else if (s[i] == ')') depth--;
                else if (s[i] == ',' && depth == 0) { parts.Add(s[start..i]); start = i + 1; }
            }
            parts.Add(s[start..]);
            return parts;
        }

        /// <summary>T-SQL to MariaDB, for the idioms the code uses (on masked text).</summary>
        static string Rewrite(string s)
        {
            s = Regex.Replace(s, @"(`dbo`|\bdbo)\s*\.", "", I).Replace("..", ".");
            s = Regex.Replace(s, @"\bGETDATE\s*\(\s*\)", "NOW(3)", I);
            // UPDATE alias SET ... FROM tables [WHERE ...]: MariaDB names the tables after UPDATE.
            s = Regex.Replace(s, @"^(\s*)UPDATE\s+(\w+)\s+SET\s+(.+?)\s+FROM\s+(.+?)(\s+WHERE\s.*)?$", m =>
                Regex.IsMatch(m.Groups[4].Value, $@"\b{m.Groups[2].Value}\b", I) && !Regex.IsMatch(m.Groups[3].Value, @"\bSELECT\b", I) ? $"{m.Groups[1].Value}UPDATE {m.Groups[4].Value} SET {m.Groups[3].Value}{m.Groups[5].Value}" : m.Value, I);
            s = Regex.Replace(s, @"\bGETUTCDATE\s*\(\s*\)", "UTC_TIMESTAMP(3)", I);
            // SCOPE_IDENTITY() is NULL in SQL Server when the scope inserted no identity, and
            // @@IDENTITY follows inserts made by triggers; LAST_INSERT_ID() gives both the
            // connection's last generated value, 0 before any.
            s = Regex.Replace(s, @"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", "CAST(LAST_INSERT_ID() AS DECIMAL(38,0))", I);
            s = Regex.Replace(s, @"\bISNULL\s*\(", "IFNULL(", I);
            // LEN leaves out trailing spaces and CHAR_LENGTH counts them: for 'ab  ' LEN gives 2,
            // this gives 4.
            s = Regex.Replace(s, @"\bLEN\s*\(", "CHAR_LENGTH(", I);
            s = Regex.Replace(s, @"\bNEWID\s*\(\s*\)", "UUID()", I);
            s = Regex.Replace(s, @"\bWITH\s*\(\s*(NOLOCK|UPDLOCK|ROWLOCK|HOLDLOCK|READPAST|TABLOCKX?|XLOCK|PAGLOCK)\b[^)]*\)", "", I);
            s = Function(s, "CONVERT", a => ConvertCall(a[0].Trim(), a[1], a.Count > 2 ? a[2].Trim() : null));
            // SQL Server's DATEDIFF counts the unit boundaries crossed, TIMESTAMPDIFF only whole
            // units: from 23:59 one day to 00:01 the next, DATEDIFF(day, ...) gives 1 and this
            // gives 0.
            s = Function(s, "DATEDIFF", a => DateUnit(a[0]) == "MILLISECOND"
                ? $"(TIMESTAMPDIFF(MICROSECOND,{a[1]},{a[2]}) DIV 1000)" : $"TIMESTAMPDIFF({DateUnit(a[0])},{a[1]},{a[2]})");
            s = Function(s, "DATEADD", a => DateUnit(a[0]) == "MILLISECOND"
                ? $"TIMESTAMPADD(MICROSECOND,({a[1]})*1000,{a[2]})" : $"TIMESTAMPADD({DateUnit(a[0])},{a[1]},{a[2]})");
            s = Function(s, "DATEPART", a => $"EXTRACT({DateUnit(a[0])} FROM {a[1]})");
            for (Match m; (m = Regex.Match(s, @"\bSELECT(\s+DISTINCT)?(\s+TOP\s*(\(\s*)?(\d+|@\w+)(\s*\))?)", I)).Success;)
            {
                // TOP n: LIMIT n at the end of this SELECT (the end of the statement or of its parentheses).
                int at = m.Groups[2].Index, depth = 0, end = at + m.Groups[2].Length;
                for (; end < s.Length && depth >= 0; end++) depth += s[end] == '(' ? 1 : s[end] == ')' ? -1 : 0;
                if (depth < 0) end--;
                s = s[..at] + s[(at + m.Groups[2].Length)..end] + " LIMIT " + m.Groups[4].Value + s[end..];
            }
            if (Regex.IsMatch(s, @"^\s*(CREATE|ALTER)\b", I)) s = Ddl(s);
            return s;
        }

        /// <summary>Replaces each NAME(args) call, innermost first.</summary>
        static string Function(string s, string name, Func<List<string>, string> replace)
        {
            for (Match m; (m = Regex.Matches(s, $@"\b{name}\s*\(", I).LastOrDefault()) != null;)
            {
                int depth = 1, end = m.Index + m.Length;
                for (; end < s.Length && depth > 0; end++) depth += s[end] == '(' ? 1 : s[end] == ')' ? -1 : 0;
                s = s[..m.Index] + replace(Split(s[(m.Index + m.Length)..(end - 1)])) + s[end..];
            }
            return s;
        }

        /// <summary>
        /// An unknown unit becomes DAY where SQL Server rejects it, and DATEPART(dw or dy, x),
        /// weekday and day of year in SQL Server, gives the day of the month here.
        /// </summary>
        static string DateUnit(string unit) => unit.Trim().ToLowerInvariant() switch
        {
            "yy" or "yyyy" or "year" => "YEAR", "qq" or "q" or "quarter" => "QUARTER", "mm" or "m" or "month" => "MONTH",
            "wk" or "ww" or "week" => "WEEK", "hh" or "hour" => "HOUR", "mi" or "n" or "minute" => "MINUTE",
            "ss" or "s" or "second" => "SECOND", "ms" or "millisecond" => "MILLISECOND", _ => "DAY",
        };

        static string ConvertCall(string type, string expr, string style)
        {
            string t = type.Trim('`').ToLowerInvariant();
            // CONVERT to date keeps the time of day that SQL Server drops, and smalldatetime is
            // not rounded to the minute.
            if (Regex.IsMatch(t, @"^(small)?datetime2?$|^date$")) return $"CAST({expr} AS DATETIME(3))";
            if (Regex.IsMatch(t, @"^n?(var)?char\b"))
            {
                string format = style switch
                {
                    "120" or "20" => "%Y-%m-%d %H:%i:%s", "121" or "21" => "%Y-%m-%d %H:%i:%s.%f", "112" => "%Y%m%d",
                    "108" => "%H:%i:%s", "103" => "%d/%m/%Y", "101" => "%m/%d/%Y", "104" => "%d.%m.%Y", _ => null,
                };
                // With no listed style a datetime comes out as MariaDB's year-month-day text, not
                // SQL Server's default style 0 (mon dd yyyy hh:miAM).
                return format != null ? $"DATE_FORMAT({expr}, '{format}')" : $"CAST({expr} AS CHAR)";
            }
            if (Regex.IsMatch(t, @"^(decimal|numeric)")) return $"CAST({expr} AS {Regex.Replace(t, "^numeric", "decimal").ToUpperInvariant()})";
            if (t is "float" or "real" or "money") return $"CAST({expr} AS DOUBLE)";
            return $"CAST({expr} AS SIGNED)";
        }

        /// <summary>CREATE/ALTER: SQL Server column types and storage clauses to MariaDB.</summary>
        static string Ddl(string s)
        {
            s = Regex.Replace(s, @"\bIDENTITY\s*(\(\s*-?\d+\s*,\s*-?\d+\s*\))?", "AUTO_INCREMENT", I);
            s = Regex.Replace(s, @"\b(NON)?CLUSTERED\b", "", I);
            s = Regex.Replace(s, @"\b(TEXTIMAGE_)?ON\s+`?PRIMARY`?", "", I);
            s = Regex.Replace(s, @"\bWITH\s*\(\s*(PAD_INDEX|STATISTICS_NORECOMPUTE|IGNORE_DUP_KEY|ALLOW_ROW_LOCKS|ALLOW_PAGE_LOCKS|FILLFACTOR|OPTIMIZE_FOR_SEQUENTIAL_KEY|DATA_COMPRESSION)\b[^)]*\)", "", I);
            s = Regex.Replace(s, @"\bWITH\s+(NO)?CHECK\s+ADD\b", "ADD", I);
            s = Regex.Replace(s, @"\bCONSTRAINT\s+(`[^`]*`|\w+)\s+(?=DEFAULT\b)", "", I);
            s = Regex.Replace(s, @"\bNOT\s+FOR\s+REPLICATION\b", "", I);
            s = Regex.Replace(s, @"\bALTER\s+COLUMN\b", "MODIFY COLUMN", I);
            // the type is the word after the column name, at the start of a column definition
            return Regex.Replace(s, @"(?<=(^|[(,]|\bADD|\bCOLUMN)\s*(`[^`]*`|\w+)\s+)`?([a-z]\w*)`?(\s*\(\s*(\d+|max)\s*(,\s*\d+\s*)?\))?", m =>
            {
                string size = m.Groups[4].Value.Trim(), n = m.Groups[5].Value.ToLowerInvariant();
                // bit becomes TINYINT(1), which keeps values from -128 to 127, where SQL Server
                // stores any nonzero bit value as 1.
                return m.Groups[3].Value.ToLowerInvariant() switch
                {
                    "int" or "integer" => "INT", "bigint" => "BIGINT", "smallint" => "SMALLINT", "tinyint" => "TINYINT UNSIGNED",
                    "bit" => "TINYINT(1)", "float" => "DOUBLE", "real" => "FLOAT", "money" => "DECIMAL(19,4)", "smallmoney" => "DECIMAL(10,4)",
                    "decimal" or "numeric" => "DECIMAL" + size, "datetime" => "DATETIME(3)", "datetime2" => "DATETIME(6)",
                    "smalldatetime" => "DATETIME", "date" => "DATE", "time" => "TIME",
                    "nvarchar" or "varchar" => n == "max" || n == "" ? "LONGTEXT" : int.Parse(n) > 1000 ? "MEDIUMTEXT" : "VARCHAR" + size,
                    "nchar" or "char" => "CHAR" + size, "ntext" or "text" or "xml" => "LONGTEXT",
                    "varbinary" => n == "max" || n == "" ? "LONGBLOB" : "VARBINARY" + size, "binary" => "BINARY" + size, "image" => "LONGBLOB",
                    "uniqueidentifier" => "CHAR(36)", "timestamp" or "rowversion" => "BINARY(8)",
                    _ => m.Value,
                };
            }, I);
        }
    }
}
