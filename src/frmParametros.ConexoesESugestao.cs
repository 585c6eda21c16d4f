/*
 * Edits the database connection records kept in the conexoes_proton table of the MySQL database
 * reached through connMySQLNuvem, and suggests per-day weights for a monthly target from Oracle
 * sales history. Focusing a grid row copies it into the editors and stores its id in
 * codSelecionado. Toggling btnNovo resets that id to 0. btnSalvar then inserts when the id is 0
 * and otherwise updates that id. The connection check opens each record's Oracle server and writes
 * the outcome into ativo. Every long-running handler shares splashScreenManager1's wait form and
 * closes it, and resets the cursor, in its finally block.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Oracle.ManagedDataAccess.Client;
using MySql.Data.MySqlClient;

namespace DashBoard
{
    public partial class frmParametros : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Copies the focused row into the editors and records its id in codSelecionado, which
        /// btnSalvar_Click reads to choose UPDATE over INSERT. Conversion failures are caught and
        /// shown as a message box. The finally block then closes the wait form and resets the
        /// cursor, so the form does not stay busy after an error.
        /// </summary>
        private void gridViewParametros_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                // A visible wait form is closed before a new one is shown, so at most one is open
                // at a time; every handler in this form that uses the wait form starts with the
                // same pair of calls.
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();

                // With an empty grid, the editors and codSelecionado keep whatever values they
                // already had.
                if (gridViewParametros.RowCount > 0)
                {
                    codSelecionado = Convert.ToInt32(gridViewParametros.GetRowCellValue(gridViewParametros.FocusedRowHandle, "id"));
                    // If ativo or conexaoLocal is null, Convert.ToBoolean throws here and the
                    // editors below are not filled, so they keep the previous row's values.
                    toggleSwitchStatus.EditValue = Convert.ToBoolean(gridViewParametros.GetRowCellValue(gridViewParametros.FocusedRowHandle, "ativo"));
                    toggleSwitchConexao.EditValue = Convert.ToBoolean(gridViewParametros.GetRowCellValue(gridViewParametros.FocusedRowHandle, "conexaoLocal"));
                    cmbIdEmpresa.EditValue = gridViewParametros.GetRowCellValue(gridViewParametros.FocusedRowHandle, "empresa");
                    txtNome.EditValue = gridViewParametros.GetRowCellValue(gridViewParametros.FocusedRowHandle, "nome");
                    txtHostLocal.EditValue = gridViewParametros.GetRowCellValue(gridViewParametros.FocusedRowHandle, "hostLocal");
                    txtHostRemoto.EditValue = gridViewParametros.GetRowCellValue(gridViewParametros.FocusedRowHandle, "hostRemoto");
                    txtPorta.EditValue = gridViewParametros.GetRowCellValue(gridViewParametros.FocusedRowHandle, "porta");
                    txtSID.EditValue = gridViewParametros.GetRowCellValue(gridViewParametros.FocusedRowHandle, "sid");
                    txtUser.EditValue = gridViewParametros.GetRowCellValue(gridViewParametros.FocusedRowHandle, "user");
                    txtPass.EditValue = gridViewParametros.GetRowCellValue(gridViewParametros.FocusedRowHandle, "pass");
                    txtCodUnidade.EditValue = gridViewParametros.GetRowCellValue(gridViewParametros.FocusedRowHandle, "codUnidade");
                }
            }
            catch (Exception ex)
            {
                // The wait form is closed before the message box appears; the finally block checks
                // IsSplashFormVisible again, so its second close is skipped.
                Cursor = Cursors.Default;

                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;

                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }
        private void btnNovo_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Discards unsaved edits by calling atualizaDados, the same call btnSalvar_Click makes
        /// after a successful save, and leaves new-record mode by unchecking btnNovo.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            try
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();

                atualizaDados();

                btnNovo.Checked = false;
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;

                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;

                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }
        /// <summary>
        /// Writes the editors to conexoes_proton. A MySqlException from opening or executing shows
        /// its message and returns before the success message and the reload, but the outer finally
        /// still closes the wait form. Any other exception reaches the outer catch.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Aguarde");
                splashScreenManager1.SetWaitFormDescription("Trafegando dados na Nuvem");
                using (MySqlConnection conn = new MySqlConnection(connMySQLNuvem))
                {
                    // Example: after btnNovo is toggled, codSelecionado is 0 and this branch
                    // inserts with no id value supplied; after focusing a grid row whose id is 7,
                    // the else branch updates the row with id 7.
                    if (codSelecionado == 0)
                    {
                        string query = @"INSERT INTO conexoes_proton(nome, empresa, hostLocal, hostRemoto, porta, sid, user, pass, ativo, codUnidade, conexaoLocal) 
                                                VALUES (@nome, @empresa, @hostLocal, @hostRemoto, @porta, @sid, @user, @pass, @ativo, @codUnidade, @conexaoLocal)";
                        using (MySqlCommand cmd = new MySqlCommand(query, conn))
                        {
                            //Vincula os valores do formulário
                            cmd.Parameters.AddWithValue("@nome", txtNome.EditValue);
                            cmd.Parameters.AddWithValue("@empresa", cmbIdEmpresa.EditValue);                            
                            cmd.Parameters.AddWithValue("@hostLocal", txtHostLocal.EditValue);
                            cmd.Parameters.AddWithValue("@hostRemoto", txtHostRemoto.EditValue);
                            cmd.Parameters.AddWithValue("@porta", txtPorta.EditValue);
                            cmd.Parameters.AddWithValue("@sid", txtSID.EditValue);
                            cmd.Parameters.AddWithValue("@user", txtUser.EditValue);
                            cmd.Parameters.AddWithValue("@pass", txtPass.EditValue);
                            cmd.Parameters.AddWithValue("@ativo", toggleSwitchStatus.EditValue);
                            cmd.Parameters.AddWithValue("@codUnidade", txtCodUnidade.EditValue);
                            cmd.Parameters.AddWithValue("@conexaoLocal", toggleSwitchConexao.EditValue);

                            try
                            {
                                // The connection is opened inside this inner try, so a failure to
                                // connect and a failure of the statement are both reported as
                                // MySqlException with the provider's message.
                                conn.Open();
                                cmd.ExecuteNonQuery(); // Executa o comando
                            }
                            catch (MySqlException ex)
                            {
                                Cursor = Cursors.Default;

                                if (splashScreenManager1.IsSplashFormVisible)
                                    splashScreenManager1.CloseWaitForm();
                                XtraMessageBox.Show(ex.Message);
                                return;
                            }
                        }                        
                    }
                    else
                    {
                        string query = @"UPDATE conexoes_proton SET nome = @nome, empresa = @empresa, hostLocal = @hostLocal, hostRemoto = @hostRemoto, porta = @porta, sid = @sid, user = @user, pass = @pass, ativo = @ativo, codUnidade = @codUnidade, conexaoLocal = @conexaoLocal  
                                                WHERE id = @id";
                        // Binds the same columns as the INSERT plus @id; the placeholders are
                        // named, so the order in which parameters are added need not match the
                        // SQL.
                        using (MySqlCommand cmd = new MySqlCommand(query, conn))
                        {
                            //Vincula os valores do formulário
                            cmd.Parameters.AddWithValue("@id", codSelecionado);
                            cmd.Parameters.AddWithValue("@empresa", cmbIdEmpresa.EditValue);
                            cmd.Parameters.AddWithValue("@nome", txtNome.EditValue);
                            cmd.Parameters.AddWithValue("@hostLocal", txtHostLocal.EditValue);
                            cmd.Parameters.AddWithValue("@hostRemoto", txtHostRemoto.EditValue);
                            cmd.Parameters.AddWithValue("@porta", txtPorta.EditValue);
                            cmd.Parameters.AddWithValue("@sid", txtSID.EditValue);
                            cmd.Parameters.AddWithValue("@user", txtUser.EditValue);
                            cmd.Parameters.AddWithValue("@pass", txtPass.EditValue);
                            cmd.Parameters.AddWithValue("@ativo", toggleSwitchStatus.EditValue);
                            cmd.Parameters.AddWithValue("@codUnidade", txtCodUnidade.EditValue);
                            cmd.Parameters.AddWithValue("@conexaoLocal", toggleSwitchConexao.EditValue);

                            try
                            {
                                conn.Open();
                                cmd.ExecuteNonQuery(); // Executa o comando
                            }
                            catch (MySqlException ex)
                            {
                                Cursor = Cursors.Default;

                                if (splashScreenManager1.IsSplashFormVisible)
                                    splashScreenManager1.CloseWaitForm();
                                XtraMessageBox.Show(ex.Message);
                                return;
                            }
                        }
                    }
                }

                // Reached only when the statement ran without a MySqlException; the wait form is
                // closed before the modal success message.
                Cursor = Cursors.Default;

                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                XtraMessageBox.Show("Dados salvos com sucesso!", "Sucesso");

                // codSelecionado is not changed here, so after an insert it stays 0 until another
                // row gets focus or btnNovo is toggled.
                atualizaDados();

                btnNovo.Checked = false;
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;

                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;

                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }
        /// <summary>
        /// Runs on every change of the checked state, in either direction. It sets codSelecionado
        /// to 0 so the next save is an INSERT, defaults the status toggle to active and the
        /// connection toggle to false, which makes the connection check use hostRemoto, and empties
        /// the company and text editors.
        /// </summary>
        private void btnNovo_CheckedChanged(object sender, EventArgs e)
        {
            codSelecionado = 0;
            toggleSwitchStatus.EditValue = true;
            toggleSwitchConexao.EditValue = false;
            cmbIdEmpresa.EditValue = null;
            txtNome.EditValue = null;
            txtHostLocal.EditValue = null;
            txtHostRemoto.EditValue = null;
            txtPorta.EditValue = null;
            txtSID.EditValue = null;
            txtUser.EditValue = null;
            txtPass.EditValue = null;
            txtCodUnidade.EditValue = null;
        }
        /// <summary>
        /// Tests every record in dtParametros against its Oracle server, in table order, and stores
        /// the result in ativo: true when the Oracle connection opens, false when the attempt
        /// throws. Records already marked inactive are tested too, so a server that comes back is
        /// marked active again. A MySqlException while writing a result ends the whole pass with a
        /// message, so later records are not tested and the final reload is skipped.
        /// </summary>
        private void btnChecaConexoes_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (DataRow row in dtParametros.Rows)
                {
                    string nome = row["nome"].ToString();
                    string host = string.Empty;
                    string query = string.Empty;

                    // conexaoLocal chooses the host: true uses hostLocal, false uses hostRemoto;
                    // port, service name and credentials are shared by both.
                    if (Convert.ToBoolean(row["conexaoLocal"])) host = row["hostLocal"].ToString(); else host = row["hostRemoto"].ToString();                    

                    // Builds an Oracle connect descriptor over TCP with the sid column placed in
                    // SERVICE_NAME. Example: a row with conexaoLocal false, hostRemoto H, porta P
                    // and sid S gives HOST = H, PORT = P and SERVICE_NAME = S.
                    string connectionString =
                    $"Data Source=(DESCRIPTION =" +
                    $"(ADDRESS = (PROTOCOL = TCP)(HOST = {host})(PORT = {row["porta"]}))" +
                    $"(CONNECT_DATA =" +
                    $"(SERVER = DEDICATED)" +
                    $"(SERVICE_NAME = {row["sid"]})));" +
                    $"User Id= {row["user"]};" +
                    $"Password= {row["pass"]};";
                    
                    // The wait form is reopened for each record so its description shows that
                    // record's name; the failure branch closes it, and the next iteration opens it
                    // again.
                    if (splashScreenManager1.IsSplashFormVisible)
                        splashScreenManager1.CloseWaitForm();
                    splashScreenManager1.ShowWaitForm();
                    splashScreenManager1.SetWaitFormCaption("Testando Conexão..."); 
                    splashScreenManager1.SetWaitFormDescription(nome);

                    //Testa conexão com base Proton
                    using (OracleConnection conn = new OracleConnection(connectionString))
                    {
                        try
                        {
                            // Opening the connection is the whole test: no Oracle query runs, and
                            // the connection is disposed at the end of the using block.
                            conn.Open();

                            using (MySqlConnection connMySql = new MySqlConnection(connMySQLNuvem))
                            {
                                // Every column is rewritten from the loaded row's values converted
                                // to text, so the only value this update changes is ativo, set to
                                // true here.
                                query = @"UPDATE conexoes_proton SET nome = @nome, empresa = @empresa, hostLocal = @hostLocal, hostRemoto = @hostRemoto, porta = @porta, sid = @sid, user = @user, pass = @pass, ativo = @ativo, codUnidade = @codUnidade, conexaoLocal = @conexaoLocal  
                                                WHERE id = @id";

                                using (MySqlCommand cmd = new MySqlCommand(query, connMySql))
                                {
                                    //Vincula últimos valores dos parâmetros
                                    cmd.Parameters.AddWithValue("@id", row["id"].ToString());
                                    cmd.Parameters.AddWithValue("@nome", row["nome"].ToString());
                                    cmd.Parameters.AddWithValue("@empresa", row["empresa"].ToString());
                                    cmd.Parameters.AddWithValue("@hostLocal", row["hostLocal"].ToString());
                                    cmd.Parameters.AddWithValue("@hostRemoto", row["hostRemoto"].ToString());
                                    cmd.Parameters.AddWithValue("@porta", row["porta"].ToString());
                                    cmd.Parameters.AddWithValue("@sid", row["sid"].ToString());
                                    cmd.Parameters.AddWithValue("@user", row["user"].ToString());
                                    cmd.Parameters.AddWithValue("@pass", row["pass"].ToString());
                                    cmd.Parameters.AddWithValue("@ativo", true);
                                    cmd.Parameters.AddWithValue("@codUnidade", row["codUnidade"].ToString());
                                    cmd.Parameters.AddWithValue("@conexaoLocal", row["conexaoLocal"].ToString());

                                    try
                                    {
                                        connMySql.Open();
                                        cmd.ExecuteNonQuery(); // Executa o comando
                                    }
                                    catch (MySqlException ex)
                                    {
                                        Cursor = Cursors.Default;

                                        if (splashScreenManager1.IsSplashFormVisible)
                                            splashScreenManager1.CloseWaitForm();
                                        XtraMessageBox.Show(ex.Message);
                                        // This return leaves the whole handler, not just this
                                        // record; the outer finally still closes the wait form and
                                        // resets the cursor.
                                        return;
                                    }
                                }
                            }
                        }
                        catch
                        {
                            // Reached when opening the Oracle connection throws, or when the
                            // success path throws anything other than the MySqlException handled
                            // there; the record is then written back as inactive.
                            Cursor = Cursors.Default;

                            if (splashScreenManager1.IsSplashFormVisible)
                                splashScreenManager1.CloseWaitForm();                            

                            using (MySqlConnection connMySql = new MySqlConnection(connMySQLNuvem))
                            {
                                query = @"UPDATE conexoes_proton SET nome = @nome, empresa = @empresa, hostLocal = @hostLocal, hostRemoto = @hostRemoto, porta = @porta, sid = @sid, user = @user, pass = @pass, ativo = @ativo, codUnidade = @codUnidade, conexaoLocal = @conexaoLocal  
                                                WHERE id = @id";

                                using (MySqlCommand cmd = new MySqlCommand(query, connMySql))
                                {
                                    //Vincula últimos valores dos parâmetros
                                    cmd.Parameters.AddWithValue("@id", row["id"].ToString());
                                    cmd.Parameters.AddWithValue("@empresa", row["empresa"].ToString());
                                    cmd.Parameters.AddWithValue("@nome", row["nome"].ToString());
                                    cmd.Parameters.AddWithValue("@hostLocal", row["hostLocal"].ToString());
                                    cmd.Parameters.AddWithValue("@hostRemoto", row["hostRemoto"].ToString());
                                    cmd.Parameters.AddWithValue("@porta", row["porta"].ToString());
                                    cmd.Parameters.AddWithValue("@sid", row["sid"].ToString());
                                    cmd.Parameters.AddWithValue("@user", row["user"].ToString());
                                    cmd.Parameters.AddWithValue("@pass", row["pass"].ToString());
                                    // Same update as the success branch, except that ativo is
                                    // stored as false.
                                    cmd.Parameters.AddWithValue("@ativo", false);
                                    cmd.Parameters.AddWithValue("@codUnidade", row["codUnidade"].ToString());
                                    cmd.Parameters.AddWithValue("@conexaoLocal", row["conexaoLocal"].ToString());

                                    try
                                    {
                                        connMySql.Open();
                                        cmd.ExecuteNonQuery(); // Executa o comando
                                    }
                                    catch (MySqlException ex)
                                    {
                                        Cursor = Cursors.Default;

                                        if (splashScreenManager1.IsSplashFormVisible)
                                            splashScreenManager1.CloseWaitForm();
                                        XtraMessageBox.Show(ex.Message);
                                        return;
                                    }
                                }
                            }
                        }
                    }                  
                }

                // Reached only when every record was tested and its result written without a
                // MySqlException.
                Cursor = Cursors.Default;

                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show("Conexões checadas com sucesso", "Sucesso");
                atualizaDados();
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;

                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;

                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }
        private void dateEditMeta_EditValueChanged(object sender, EventArgs e)
        {
        }
        private void gridViewUnidades_SelectionChanged_1(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
        }
        private void gridViewMetas_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
        }
        /// <summary>
        /// Targets are looked up by month text in MM/yyyy form; with no month chosen, none are
        /// loaded.
        /// </summary>
        private void checkButton5_CheckedChanged(object sender, EventArgs e)
        {
            // The target controls are cleared before the lookup, so choosing no month leaves
            // nothing from the previously shown month.
            limpaControlesMeta();

            if (dateEditMeta.EditValue != null)
                atualizaMetas(((DateTime)dateEditMeta.EditValue).ToString("MM/yyyy"));
        }
        /// <summary>
        /// Suggests per-day weights for a target month from one past month of sales: the same
        /// calendar month one year back (chkTotal1Ano) or two years back (chkTotal2Anos) from the
        /// month chosen in dateEditMeta. Each day's weight is its sales total divided by that
        /// month's total. The result is shown in gridControlSugestao and in the Meta series of
        /// chartControlHistorico. Nothing runs unless a month is chosen and a box is checked; if
        /// both boxes are checked, the one-year option decides both the period and the unit code.
        /// </summary>
        private void btnSugerirPesos_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (dateEditMeta.EditValue != null && ((chkTotal1Ano.Checked == true) || (chkTotal2Anos.Checked == true)))
                {
                    if (splashScreenManager1.IsSplashFormVisible)
                        splashScreenManager1.CloseWaitForm();
                    splashScreenManager1.ShowWaitForm();

                    if ((chkTotal1Ano.Checked == true) || (chkTotal2Anos.Checked == true))
                    {
                        using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                        {
                            DataTable dt = new DataTable();
                            conn.Open();
                            DateTime stPrimeiroDia; 
                            // This initial value is overwritten in both branches below.
                            DateTime stUltimoDia = dateEditMeta.DateTime;

                            if (chkTotal1Ano.Checked == true)
                            {
                                // Example: any day in a 30-day month M of year Y gives
                                // stPrimeiroDia = day 1 of M in Y-1, and stUltimoDia = that day
                                // plus one month minus one day, the last day of M in Y-1, so 30
                                // days are queried.
                                stPrimeiroDia = new DateTime(dateEditMeta.DateTime.Year, dateEditMeta.DateTime.Month, 1);
                                stPrimeiroDia = stPrimeiroDia.AddYears(-1);
                                stUltimoDia = stPrimeiroDia.AddMonths(1);
                                stUltimoDia = stUltimoDia.AddDays(-1);
                            }
                            else
                            {
                                // Same window two years back; the month length follows the earlier
                                // year, so a February target yields 29 days when that year is a
                                // leap year and 28 otherwise.
                                stPrimeiroDia = new DateTime(dateEditMeta.DateTime.Year, dateEditMeta.DateTime.Month, 1);
                                stPrimeiroDia = stPrimeiroDia.AddYears(-2);
                                stUltimoDia = stPrimeiroDia.AddMonths(1);
                                stUltimoDia = stUltimoDia.AddDays(-1);
                            }

                            string unidade = string.Empty;

                            // The unit code is the caption text between the first and second
                            // colon, passed as it is, spaces included; a caption without a colon
                            // throws IndexOutOfRangeException, which the outer catch shows.
                            if (chkTotal1Ano.Checked == true)
                                unidade = chkTotal1Ano.Text.Split(':')[1];
                            else if (chkTotal2Anos.Checked == true)
                                unidade = chkTotal2Anos.Text.Split(':')[1];

                            // CALENDARIO produces one row per day from dataInicial to dataFinal
                            // through CONNECT BY LEVEL. CTE sums order totals per emission date in
                            // TPED_PEDIDO_VENDA and TPED_HISTORICO_VENDA, both filtered by unit,
                            // period, status 'MA' and nature 'VM'. RESULTADO left-joins the
                            // calendar, so days without sales get 0 and a date present in both
                            // tables gets the two sums added. The final SELECT divides each day by
                            // the total over all rows, rounded to four decimals, and gives 0 to
                            // every day when that total is 0.
                            OracleDataAdapter da = new OracleDataAdapter(@"
                        WITH CALENDARIO AS (
                            SELECT :dataInicial + LEVEL - 1 AS DATA FROM DUAL
                            CONNECT BY LEVEL <= :dataFinal - :dataInicial + 1 ),
                        CTE AS (
                            SELECT
                                TPED_DATA_EMISSAO,
                                SUM(TPED_VALOR_TOTAL_PEDIDO) AS TOTAL_DO_DIA
                            FROM TPED_PEDIDO_VENDA
                            WHERE
                                TPED_UNIDADE_FK_PK = :unidade AND TPED_DATA_EMISSAO BETWEEN :dataInicial AND :dataFinal AND TPED_STATUS_PEDIDO = 'MA' 
                                AND TPED_NATUREZA_MOVIMENTACAO = 'VM'
                            GROUP BY TPED_DATA_EMISSAO
                            UNION ALL
                            SELECT
                                TPED_DATA_EMISSAO,
                                SUM(TPED_VALOR_TOTAL_PEDIDO) AS TOTAL_DO_DIA
                            FROM TPED_HISTORICO_VENDA
                            WHERE
                                TPED_UNIDADE_FK_PK = :unidade AND TPED_DATA_EMISSAO BETWEEN :dataInicial AND :dataFinal AND TPED_STATUS_PEDIDO = 'MA' 
                                AND TPED_NATUREZA_MOVIMENTACAO = 'VM'
                            GROUP BY TPED_DATA_EMISSAO
                        ),
                        RESULTADO AS (
                            SELECT 
                                CAL.DATA AS TPED_DATA_EMISSAO,
                                NVL(SUM(CTE.TOTAL_DO_DIA), 0) AS TOTAL_DO_DIA
                            FROM CALENDARIO CAL
                            LEFT JOIN CTE ON CAL.DATA = CTE.TPED_DATA_EMISSAO
                            GROUP BY CAL.DATA
                        )
                        SELECT
                            TPED_DATA_EMISSAO,
                            TOTAL_DO_DIA,
                            CASE 
                                WHEN SUM(TOTAL_DO_DIA) OVER () > 0 THEN ROUND((TOTAL_DO_DIA / SUM(TOTAL_DO_DIA) OVER ()), 4)
                                ELSE 0
                            END AS PERCENTUAL_DO_DIA
                        FROM RESULTADO
                        ORDER BY TPED_DATA_EMISSAO

                        ", conn);
                            // Needed because the Oracle provider binds by position unless told
                            // otherwise, and dataInicial and unidade each appear several times in
                            // the SQL; bound by name, every occurrence receives the single value
                            // added below.
                            da.SelectCommand.BindByName = true;
                            da.SelectCommand.Parameters.Add("dataInicial", OracleDbType.Date).Value = stPrimeiroDia.Date;
                            da.SelectCommand.Parameters.Add("dataFinal", OracleDbType.Date).Value = stUltimoDia.Date;
                            da.SelectCommand.Parameters.Add("unidade", OracleDbType.Varchar2).Value = unidade;

                            da.Fill(dt);

                            // Adiciona uma nova coluna para o dia da semana
                            dt.Columns.Add("DIA_SEMANA", typeof(string));

                            // Preenche a coluna "DIA_SEMANA" com o dia da semana correspondente
                            foreach (DataRow row in dt.Rows)
                            {
                                DateTime data = Convert.ToDateTime(row["TPED_DATA_EMISSAO"]);
                                // The ddd format with the pt-BR culture gives the abbreviated
                                // Portuguese weekday name whatever the machine's current culture
                                // is; the column is filled here because the query does not return
                                // it.
                                row["DIA_SEMANA"] = data.ToString("ddd", new System.Globalization.CultureInfo("pt-BR")); // Obtém o nome do dia da semana em português
                            }

                            gridControlSugestao.DataSource = null;
                            gridControlSugestao.DataSource = dt;
                            // Columns are looked up by the query's aliases plus DIA_SEMANA, so
                            // renaming an alias in the SQL means changing these lookups too.
                            gridViewSugestao.Columns["DIA_SEMANA"].Caption = "Dia";
                            gridViewSugestao.Columns["DIA_SEMANA"].VisibleIndex = 0;
                            gridViewSugestao.Columns["TPED_DATA_EMISSAO"].Caption = "Data";
                            gridViewSugestao.Columns["TOTAL_DO_DIA"].Caption = "Total";
                            gridViewSugestao.Columns["TOTAL_DO_DIA"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            // c2 shows the total as currency in the current culture with two
                            // decimals; the p2 below multiplies the 0 to 1 weight by 100, so
                            // 0.0345 shows as 3.45%.
                            gridViewSugestao.Columns["TOTAL_DO_DIA"].DisplayFormat.FormatString = "c2";
                            gridViewSugestao.Columns["PERCENTUAL_DO_DIA"].Caption = "Peso";
                            gridViewSugestao.Columns["PERCENTUAL_DO_DIA"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            gridViewSugestao.Columns["PERCENTUAL_DO_DIA"].DisplayFormat.FormatString = "p2";
                            gridViewSugestao.BestFitColumns();

                            //FOOTER
                            gridViewSugestao.OptionsView.ShowFooter = true;
                            // Clearing first leaves a single Sum item after repeated runs. The
                            // footer adds weights that were already rounded in SQL, so it can miss
                            // 100%: three days of 100 each give 0.3333 apiece and a footer of
                            // 99.99%.
                            gridViewSugestao.Columns["PERCENTUAL_DO_DIA"].Summary.Clear();
                            gridViewSugestao.Columns["PERCENTUAL_DO_DIA"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "PERCENTUAL_DO_DIA", "{0:P2}");

                            gridViewSugestao.RefreshData();

                            //Carregando Gráfico de histórico
                            chartControlHistorico.Series["Meta"].Points.Clear();

                            // Clearing the series first (above) keeps repeated runs from piling up
                            // points; each day adds one point whose argument is its date as
                            // dd/MM/yyyy text and whose value is its four-decimal weight.
                            for (int i = 0; dt.Rows.Count > i; i++)
                            {
                                chartControlHistorico.Series["Meta"].Points.Add(new DevExpress.XtraCharts.SeriesPoint(((DateTime)dt.Rows[i]["TPED_DATA_EMISSAO"]).ToString("dd/MM/yyyy"), new object[]
                                {
                                    dt.Rows[i]["PERCENTUAL_DO_DIA"]
                                }));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;

                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;

                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }
        private void gridControlUnidades_Click(object sender, EventArgs e)
        {
        }
        private void txtMetaCodUnd_EditValueChanged(object sender, EventArgs e)
        {
        }
        private void txtMetaCodUnd_Validating(object sender, CancelEventArgs e)
        {
            // Runs when the unit code editor validates, usually on leaving it, passing its raw
            // text to valorAnoAnterior; validation is never cancelled here.
            valorAnoAnterior(txtMetaCodUnd.Text);
        }
        private void txtMetaCrescDesejado_Validating(object sender, CancelEventArgs e)
        {

        }
    }
}
