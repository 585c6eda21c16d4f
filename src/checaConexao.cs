/*
 * Tests each Oracle link listed in a local SQLite settings file and records the outcome there.
 * checar reads all rows of conexoes_proton into dtParametros and builds a connection string for
 * each row from either the local or the remote host. It tries to open each link and rewrites that
 * row with ativo set to true when Open succeeds or false when it fails. It returns "Sucesso" once
 * every row is handled, or else the first exception message, which stops the remaining rows. The
 * grupo field picks which settings file in the working directory is read and updated.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.IO;
using DevExpress.XtraEditors.Repository;
using System.Configuration;

namespace DashBoard
{
    public class checaConexao
    {

        /// <summary>
        /// Chooses which SQLite settings file is updated. Only the exact value "welsanix" selects
        /// the separate file, and any other value, including a missing key, uses DBParametros.db.
        /// </summary>
        private string grupo = ConfigurationManager.AppSettings["grupo"];

        /// <summary>
        /// Filled by checar from conexoes_proton. The loop reads this in-memory copy, so the
        /// updates it makes to the file do not change the rows being iterated.
        /// </summary>
        private DataTable dtParametros = new DataTable();

        
        public string checar()
        {
            try
            {
                // The rows come from the same settings file the updates below write. With no
                // rows the loop does nothing and the method still reports "Sucesso".
                string caminhoBanco = string.Empty;
                // The file name is appended to the working directory, with its leading backslash
                // acting as the separator. For example, a working directory of C:\app gives Data
                // Source=C:\app\DBParametros.db. The working directory is not necessarily the
                // executable's folder.
                if (grupo == "welsanix")
                {
                    caminhoBanco = @"\DBParametrosWelsaNix.db";
                }
                else
                {
                    caminhoBanco = @"\DBParametros.db";
                }
                using (System.Data.SQLite.SQLiteConnection sqlite_conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + Directory.GetCurrentDirectory() + caminhoBanco))
                {
                    sqlite_conn.Open();
                    // SELECT * brings every column. The loop below reads id, nome, hostLocal,
                    // hostRemoto, porta, sid, user, pass, codUnidade and conexaoLocal by name, and
                    // an absent column throws, which ends the run in the outer catch.
                    System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter("SELECT * FROM conexoes_proton", sqlite_conn);
                    adapter.Fill(dtParametros);
                }
                foreach (DataRow r in dtParametros.Rows)
                {
                    string host = string.Empty;
                    // Convert.ToBoolean accepts a bool, a number or the text "True"/"False". A
                    // DBNull value throws, which also ends the whole run through the outer catch.
                    if (Convert.ToBoolean(r["conexaoLocal"]))
                        host = r["hostLocal"].ToString();
                    else
                        host = r["hostRemoto"].ToString();

                    // Builds an Oracle descriptor by plain concatenation. With host srv, porta
                    // 1521 and sid ORCL, the address part reads (HOST = srv)(PORT = 1521) and the
                    // service part reads (SERVICE_NAME = ORCL), followed by the user and password
                    // pair.
                    string stringConexao = "Data Source=(DESCRIPTION =" +
                                                    "(ADDRESS = (PROTOCOL = TCP)(HOST = " + host + ")(PORT = " + r["porta"]?.ToString() + "))" +
                                                    "(CONNECT_DATA =(SERVER = DEDICATED)(SERVICE_NAME = " + r["sid"]?.ToString() + ")));" +
                                                    "User Id= " + r["user"]?.ToString() + ";Password= " + r["pass"]?.ToString() + ";";
                    using (Oracle.ManagedDataAccess.Client.OracleConnection conex = new Oracle.ManagedDataAccess.Client.OracleConnection(stringConexao))
                    {
                        // The catch below is what marks a link as unreachable. It takes only what
                        // fails while the link is not open; a failure of the local update after Open
                        // goes to the outer catch, whose message is returned.
                        try
                        {
                            // Reaching the next line means the link opened, which is what sets
                            // ativo to true below.
                            conex.Open();
                            string path = string.Empty;
                            if (grupo == "welsanix")
                            {
                                path = @"\DBParametrosWelsaNix.db";
                            }
                            else
                            {
                                path = @"\DBParametros.db";
                            }
                                using (System.Data.SQLite.SQLiteConnection cn = new System.Data.SQLite.SQLiteConnection("Data Source=" + Directory.GetCurrentDirectory() + path))
                                {
                                    cn.Open();
                                    string sql = @"UPDATE conexoes_proton SET nome = @nome, hostLocal = @hostLocal, hostRemoto = @hostRemoto, porta = @porta, sid = @sid, user = @user, pass = @pass, ativo = @ativo, codUnidade = @codUnidade, conexaoLocal = @conexaoLocal  
                                                WHERE id = @id";
                                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(cn))
                                    {
                                        cmd.CommandText = sql;
                                        cmd.Prepare();
                                        // Every column except ativo is written back from the row
                                        // as read, converted to text, so the update records the
                                        // test outcome against the row with this id.
                                        cmd.Parameters.AddWithValue("@id", r["id"].ToString());
                                        cmd.Parameters.AddWithValue("@nome", r["nome"].ToString());
                                        cmd.Parameters.AddWithValue("@hostLocal", r["hostLocal"].ToString());
                                        cmd.Parameters.AddWithValue("@hostRemoto", r["hostRemoto"].ToString());
                                        cmd.Parameters.AddWithValue("@porta", r["porta"].ToString());
                                        cmd.Parameters.AddWithValue("@sid", r["sid"].ToString());
                                        cmd.Parameters.AddWithValue("@user", r["user"].ToString());
                                        cmd.Parameters.AddWithValue("@pass", r["pass"].ToString());
                                        cmd.Parameters.AddWithValue("@ativo", true);
                                        cmd.Parameters.AddWithValue("@codUnidade", r["codUnidade"].ToString());
                                        cmd.Parameters.AddWithValue("@conexaoLocal", r["conexaoLocal"].ToString());
                                        
                                    // An UPDATE that matches no id changes nothing and raises no
                                    // error. The row count is never checked.
                                    try
                                    {
                                        cmd.ExecuteNonQuery();
                                    }
                                    catch (System.Data.SQLite.SQLiteException sqlEx)
                                    {
                                        // Returning here stops the loop, so later rows keep their
                                        // old ativo value and the method never reaches "Sucesso".
                                        // The using blocks still close both connections.
                                        return sqlEx.Message;
                                    }
                                }
                                }
                        }
                        catch when (conex.State != ConnectionState.Open)
                        {
                            string path = string.Empty;
                           if (grupo == "welsanix")
                           {
                               path = @"\DBParametrosWelsaNix.db";
                           }
                           else
                           {
                               path = @"\DBParametros.db";
                           }

                            using (System.Data.SQLite.SQLiteConnection cn = new System.Data.SQLite.SQLiteConnection("Data Source=" + Directory.GetCurrentDirectory() + path))
                            {
                                cn.Open();
                                string sql = @"UPDATE conexoes_proton SET nome = @nome, hostLocal = @hostLocal, hostRemoto = @hostRemoto, porta = @porta, sid = @sid, user = @user, pass = @pass, ativo = @ativo, codUnidade = @codUnidade, conexaoLocal = @conexaoLocal  
                                                WHERE id = @id";
                                using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(cn))
                                {
                                    cmd.CommandText = sql;
                                    cmd.Prepare();
                                    cmd.Parameters.AddWithValue("@id", r["id"].ToString());
                                    cmd.Parameters.AddWithValue("@nome", r["nome"].ToString());
                                    cmd.Parameters.AddWithValue("@hostLocal", r["hostLocal"].ToString());
                                    cmd.Parameters.AddWithValue("@hostRemoto", r["hostRemoto"].ToString());
                                    cmd.Parameters.AddWithValue("@porta", r["porta"].ToString());
                                    cmd.Parameters.AddWithValue("@sid", r["sid"].ToString());
                                    cmd.Parameters.AddWithValue("@user", r["user"].ToString());
                                    cmd.Parameters.AddWithValue("@pass", r["pass"].ToString());
                                    // False records that the link could not be opened. The rest of
                                    // the row is written back unchanged, as in the success branch.
                                    cmd.Parameters.AddWithValue("@ativo", false);
                                    cmd.Parameters.AddWithValue("@codUnidade", r["codUnidade"].ToString());
                                    cmd.Parameters.AddWithValue("@conexaoLocal", r["conexaoLocal"].ToString());
                                    
                                    try
                                    {
                                        cmd.ExecuteNonQuery();
                                    }
                                    catch (System.Data.SQLite.SQLiteException sqlEx)
                                    {
                                        return sqlEx.Message;
                                    }
                                }
                            }


                        }
                    }
                }

            }
            catch(Exception ex)
            {
                // Rows handled before the failure keep their new ativo values, because each update
                // ran as its own statement on its own SQLite connection.
                return ex.Message;
            }
            // This means every row was tried without an escaping error, not that any link opened.
            return "Sucesso";            
        }

    }
}
