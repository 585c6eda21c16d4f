// Stand-in for the Oracle client (Oracle.ManagedDataAccess): runs the project's Oracle SQL on
// SQLite. The text is translated (SqlTranslator), the binds converted as Oracle would, and
// results come back with Oracle's types: DATE as DateTime, NUMBER(p<=9) as Int32,
// NUMBER(p<=18) as Int64, other numbers as decimal, names in upper case.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Oracle.ManagedDataAccess.Client
{
    public class OracleCommand : IDisposable
    {
        public OracleCommand() { }

        public OracleCommand(string cmdText, OracleConnection conn)
        {
            CommandText = cmdText;
            Connection = conn;
        }

        public OracleConnection Connection { get; set; }

        public string CommandText { get; set; }

        public bool BindByName { get; set; }

        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        public OracleDataReader ExecuteReader() => new OracleDataReader(Run(Load));

        public int ExecuteNonQuery() => Run(cmd => cmd.ExecuteNonQuery());

        public object ExecuteScalar()
        {
            DataTable table = Run(Load);
            return table.Rows.Count == 0 || table.Columns.Count == 0 ? null : table.Rows[0][0];
        }

        /// <summary>
        /// Does nothing here, whereas the Oracle client's Dispose frees the command's resources;
        /// each SQLite command this stub makes is disposed inside Run instead.
        /// </summary>
        public void Dispose() { }

        private T Run<T>(Func<SQLiteCommand, T> action)
        {
            if (Connection?.Sqlite == null)
                throw new OracleException("Connection must be open for this operation");
            try
            {
                using (SQLiteCommand cmd = SqlTranslator.Translate(CommandText ?? "", Parameters.Items, BindByName, Connection.Sqlite, Connection.NumberColumns))
                {
                    OracleFunctions.Error = null;
                    T result = action(cmd);
                    if (OracleFunctions.Error != null)
                        throw new OracleException(OracleFunctions.Error);
                    return result;
                }
            }
            catch (OracleException)
            {
                throw;
            }
            catch (SQLiteException e)
            {
                throw new OracleException(Message(e), e);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                // Every FormatException, InvalidCastException or OverflowException is reported as
                // ORA-01722, which Oracle uses for invalid numbers, so a failed cast of any other
                // kind shows that code too.
                throw new OracleException("ORA-01722: invalid number (" + e.Message + ")", e);
            }
        }

        private static string Message(SQLiteException e)
        {
            string[] lines = e.Message.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            string detail = lines[lines.Length - 1];
            if (detail.Contains("no such table"))
                return "ORA-00942: table or view does not exist (" + detail + ")";
            if (detail.Contains("no such column"))
                return "ORA-00904: invalid identifier (" + detail + ")";
            if (detail.Contains("UNIQUE constraint"))
                return "ORA-00001: unique constraint violated (" + detail + ")";
            if (detail.Contains("NOT NULL constraint"))
                return "ORA-01400: cannot insert NULL (" + detail + ")";
            // Only four SQLite failures get a matching Oracle code; any other, such as a syntax
            // error, comes back as ORA-00900, where Oracle reports its own code for each error.
            return "ORA-00900: invalid SQL statement (" + detail + ")";
        }

        // Reads the whole result, then types each column as Oracle would report it.
        private static DataTable Load(SQLiteCommand cmd)
        {
            var table = new DataTable();
            using (SQLiteDataReader r = cmd.ExecuteReader())
            {
                int n = r.FieldCount;
                var declared = new string[n];
                for (int i = 0; i < n; i++)
                    declared[i] = (r.GetDataTypeName(i) ?? "").ToUpperInvariant();
                var rows = new List<object[]>();
                while (r.Read())
                {
                    var values = new object[n];
                    r.GetValues(values);
                    rows.Add(values);
                }
                for (int i = 0; i < n; i++)
                {
                    string name = r.GetName(i).ToUpperInvariant(), unique = name;
                    for (int k = 1; table.Columns.Contains(unique); k++)
                        unique = name + k;
                    table.Columns.Add(unique, ColumnType(declared[i], rows, i));
                }
                foreach (object[] values in rows)
                {
                    for (int i = 0; i < n; i++)
                        values[i] = ToColumn(values[i], table.Columns[i].DataType);
                    table.Rows.Add(values);
                }
            }
            table.AcceptChanges();
            return table;
        }

        private static Type ColumnType(string declared, List<object[]> rows, int i)
        {
            if (declared.StartsWith("DATE"))
                return typeof(DateTime);
            if (declared.Contains("CHAR"))
                return typeof(string);
            if (declared.StartsWith("NUMBER"))
            {
                Match m = Regex.Match(declared, @"^NUMBER\((\d+)(?:,\s*0)?\)$");
                if (m.Success)
                {
                    int precision = int.Parse(m.Groups[1].Value);
                    return precision <= 9 ? typeof(int) : precision <= 18 ? typeof(long) : typeof(decimal);
                }
                return typeof(decimal);
            }
            // An expression: by the values it gave.
            bool text = false, number = false, dates = true;
            foreach (object[] values in rows)
            {
                if (values[i] is string s)
                {
                    text = true;
                    dates &= OracleFunctions.IsDate(s);
                }
                else if (!(values[i] is DBNull))
                    number = true;
            }
            // Oracle types an expression from the SQL itself, but here the type is guessed from
            // the rows: no rows or only nulls give decimal, and text that IsDate accepts in every
            // row with no number beside it gives DateTime.
            return text && !number && dates ? typeof(DateTime) : text ? typeof(string) : typeof(decimal);
        }

        private static object ToColumn(object value, Type type)
        {
            if (value is DBNull || value.GetType() == type)
                return value;
            if (type == typeof(DateTime))
                return OracleFunctions.ToDate((string)value);
            if (type == typeof(string))
                return OracleFunctions.Text(value);
            if (type == typeof(decimal))
                return OracleFunctions.Number(value);
            return Convert.ChangeType(OracleFunctions.Number(value), type, CultureInfo.InvariantCulture);
        }
    }
}
