// Stand-in for the Oracle client (Oracle.ManagedDataAccess): a "server" on this machine. The
// connect descriptor's HOST must name this machine; its SERVICE_NAME picks the SQLite file
// <folder>/<SERVICE_NAME>.db, where <folder> is the environment variable ORACLE_STANDIN_DIR
// (default: the folder "oracle" under the current directory). <folder>/DBAUSER.db is attached
// as schema DBAUSER, so "DBAUSER.TABLE" reaches the program's own tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace Oracle.ManagedDataAccess.Client
{
    public class OracleConnection : IDisposable
    {
        private readonly string connectionString;
        internal SQLiteConnection Sqlite;
        internal readonly HashSet<string> NumberColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public OracleConnection(string connectionString)
        {
            this.connectionString = connectionString ?? "";
        }

        public ConnectionState State => Sqlite != null ? ConnectionState.Open : ConnectionState.Closed;

        public void Open()
        {
            if (Sqlite != null)
                throw new OracleException("Connection is already open");
            // Only a full connect descriptor with (HOST = ...) and (SERVICE_NAME = ...) is read,
            // so a TNS alias or an EZConnect name such as host:port/service fails here with
            // ORA-12154, and User Id and Password are never checked. The Oracle client resolves
            // those names and authenticates at the server.
            string host = Part("HOST"), service = Part("SERVICE_NAME");
            if (host == "" || service == "")
                throw new OracleException("ORA-12154: TNS:could not resolve the connect identifier specified");
            if (!ThisMachine(host))
                throw new OracleException("ORA-12545: Network Transport: Unable to resolve connect hostname (" + host + ")");

            string folder = Environment.GetEnvironmentVariable("ORACLE_STANDIN_DIR");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.CurrentDirectory, "oracle");
            string file = Path.Combine(folder, service + ".db");
            if (!File.Exists(file))
                throw new OracleException("ORA-12514: TNS:listener does not currently know of service requested in connect descriptor (" + service + ")");

            var conn = new SQLiteConnection("Data Source=" + file + ";Pooling=False");
            try
            {
                conn.Open();
                OracleFunctions.Bind(conn);
                string sql = "PRAGMA case_sensitive_like = ON; CREATE TEMP VIEW DUAL AS SELECT 'X' AS DUMMY;";
                string own = Path.Combine(folder, "DBAUSER.db");
                bool attach = !service.Equals("DBAUSER", StringComparison.OrdinalIgnoreCase) && File.Exists(own);
                if (attach)
                    sql += "ATTACH DATABASE '" + own.Replace("'", "''") + "' AS DBAUSER;";
                using (var cmd = new SQLiteCommand(sql, conn))
                    cmd.ExecuteNonQuery();
                // NUMBER columns, for Oracle's text-to-number check on binds.
                sql = "SELECT c.name FROM sqlite_master t, pragma_table_info(t.name) c WHERE t.type = 'table' AND c.type LIKE 'NUMBER%'";
                if (attach)
                    sql += " UNION SELECT c.name FROM DBAUSER.sqlite_master t, pragma_table_info(t.name, 'DBAUSER') c WHERE t.type = 'table' AND c.type LIKE 'NUMBER%'";
                using (var cmd = new SQLiteCommand(sql, conn))
                using (SQLiteDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                        NumberColumns.Add(r.GetString(0));
            }
            catch (Exception e)
            {
                conn.Dispose();
                throw new OracleException("ORA-01034: ORACLE not available (" + e.Message + ")", e);
            }
            Sqlite = conn;
        }

        public OracleTransaction BeginTransaction()
        {
            if (Sqlite == null)
                throw new OracleException("Connection must be open for this operation");
            return new OracleTransaction(Sqlite.BeginTransaction());
        }

        public void Dispose()
        {
            Sqlite?.Dispose();
            Sqlite = null;
        }

        // Value of "(KEY = value)" in the connect descriptor, "" when absent.
        private string Part(string key)
        {
            Match m = Regex.Match(connectionString, @"\(\s*" + key + @"\s*=\s*([^)]*?)\s*\)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : "";
        }

        private static bool ThisMachine(string host)
        {
            return host.Equals("localhost", StringComparison.OrdinalIgnoreCase) || host == "127.0.0.1"
                || host.Equals(Dns.GetHostName(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
