/*
 * Keeps the rows of table conexoes_proton in a local SQLite file, choosing the file from the grupo
 * setting, with a grid that lists the rows and a set of editors that hold one record. Focusing a
 * grid row copies its cells into the editors and its id into codSelecionado. That value then
 * decides whether saving inserts or updates and which row delete removes. Each database action
 * opens its own short-lived connection from conexaoParametros, runs behind the wait form, and ends
 * in atualizaDados so the grid matches the file again.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DashBoard
{
    /// <summary>
    /// The store connections kept in the local SQLite settings file: list, add, edit, delete,
    /// and check them all through checaConexao.
    /// </summary>
    public partial class frmConexoes : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// "welsanix" selects DBParametrosWelsaNix.db, any other value DBParametros.db, as in checaConexao.
        /// </summary>
        private string grupo = ConfigurationManager.AppSettings["grupo"];

        /// <summary>
        /// 0 means a new record; otherwise the id of the focused row.
        /// </summary>
        private int codSelecionado = 0;

        public frmConexoes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the SQLite connection string that every handler here opens a fresh connection
        /// with. The file is looked up in the process's current directory, not necessarily the
        /// folder of the executable.
        /// </summary>
        private string conexaoParametros()
        {
            string path = string.Empty;
            // Any value other than exactly "welsanix", including a missing appSetting (null),
            // falls to the else branch.
            if (grupo == "welsanix")
            {
                path = @"\DBParametrosWelsaNix.db";
            }
            else
            {
                path = @"\DBParametros.db";
            }
            // The path starts with a backslash, so it joins the directory directly: with current
            // directory C:\App and grupo "welsanix" the result is "Data
            // Source=C:\App\DBParametrosWelsaNix.db".
            return "Data Source=" + Directory.GetCurrentDirectory() + path;
        }

        /// <summary>
        /// Reloads every row of conexoes_proton into the grid.
        /// </summary>
        private void atualizaDados()
        {
            try
            {
                // Closes a wait form left open by an earlier step before opening a new one, so
                // only one is on screen at a time.
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();

                using (System.Data.SQLite.SQLiteConnection cn = new System.Data.SQLite.SQLiteConnection(conexaoParametros()))
                {
                    DataTable dtParametros = new DataTable();
                    cn.Open();
                    System.Data.SQLite.SQLiteDataAdapter da = new System.Data.SQLite.SQLiteDataAdapter("SELECT * FROM conexoes_proton", cn);
                    da.Fill(dtParametros);
                    // Drops the previous binding before the freshly filled table is attached.
                    gridControlConexoes.DataSource = null;
                    gridControlConexoes.DataSource = dtParametros;
                    // The captions index columns by name, so the table must have every one of
                    // these columns; a missing name makes this block fail and the error is shown
                    // by the catch.
                    gridViewConexoes.Columns["id"].Caption = "Cód";
                    gridViewConexoes.Columns["empresa"].Caption = "Id_Empresa";
                    gridViewConexoes.Columns["nome"].Caption = "Nome";
                    gridViewConexoes.Columns["hostLocal"].Caption = "Host Local";
                    gridViewConexoes.Columns["hostRemoto"].Caption = "Host Remoto";
                    gridViewConexoes.Columns["porta"].Caption = "Porta";
                    gridViewConexoes.Columns["sid"].Caption = "SID";
                    gridViewConexoes.Columns["user"].Caption = "User";
                    // The column stays in the bound table so gridViewConexoes_FocusedRowChanged
                    // can still copy it into txtPass; it is only hidden from view.
                    gridViewConexoes.Columns["pass"].Visible = false;
                    // ativo is the state the last check left.
                    gridViewConexoes.Columns["ativo"].Caption = "Ativa";
                    gridViewConexoes.Columns["codUnidade"].Caption = "Cod Unds";
                    gridViewConexoes.Columns["conexaoLocal"].Caption = "Conexão Local";
                    gridViewConexoes.BestFitColumns();
                }
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                // The wait form is closed here, before the message box, so the error is not hidden
                // behind it; the same close in finally then finds nothing visible and does
                // nothing.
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

        private void frmConexoes_Load(object sender, EventArgs e)
        {
            atualizaDados();
        }

        private void gridViewConexoes_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                // With an empty grid there is no focused row to read, so the editors and
                // codSelecionado keep their current values.
                if (gridViewConexoes.RowCount > 0)
                {
                    codSelecionado = Convert.ToInt32(gridViewConexoes.GetRowCellValue(gridViewConexoes.FocusedRowHandle, "id"));
                    // SQLite integers arrive as numbers, and Convert.ToBoolean maps any nonzero
                    // value to true: a stored 1 gives true and 0 gives false. A null cell cannot
                    // be converted and ends in the catch.
                    toggleSwitchStatus.EditValue = Convert.ToBoolean(gridViewConexoes.GetRowCellValue(gridViewConexoes.FocusedRowHandle, "ativo"));
                    toggleSwitchConexao.EditValue = Convert.ToBoolean(gridViewConexoes.GetRowCellValue(gridViewConexoes.FocusedRowHandle, "conexaoLocal"));
                    txtEmpresa.EditValue = gridViewConexoes.GetRowCellValue(gridViewConexoes.FocusedRowHandle, "empresa");
                    txtNome.EditValue = gridViewConexoes.GetRowCellValue(gridViewConexoes.FocusedRowHandle, "nome");
                    txtHostLocal.EditValue = gridViewConexoes.GetRowCellValue(gridViewConexoes.FocusedRowHandle, "hostLocal");
                    txtHostRemoto.EditValue = gridViewConexoes.GetRowCellValue(gridViewConexoes.FocusedRowHandle, "hostRemoto");
                    txtPorta.EditValue = gridViewConexoes.GetRowCellValue(gridViewConexoes.FocusedRowHandle, "porta");
                    txtSID.EditValue = gridViewConexoes.GetRowCellValue(gridViewConexoes.FocusedRowHandle, "sid");
                    txtUser.EditValue = gridViewConexoes.GetRowCellValue(gridViewConexoes.FocusedRowHandle, "user");
                    txtPass.EditValue = gridViewConexoes.GetRowCellValue(gridViewConexoes.FocusedRowHandle, "pass");
                    txtCodUnidade.EditValue = gridViewConexoes.GetRowCellValue(gridViewConexoes.FocusedRowHandle, "codUnidade");
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Blanks the fields for a new record, which starts active and on the remote host.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Zero tells btnSalvar_Click to insert and btnExcluir_Click to skip, until a grid row
            // is focused again.
            codSelecionado = 0;
            toggleSwitchStatus.EditValue = true;
            toggleSwitchConexao.EditValue = false;
            txtEmpresa.EditValue = null;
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
        /// Inserts a new record (codSelecionado 0) or updates the focused one.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();

                using (System.Data.SQLite.SQLiteConnection cn = new System.Data.SQLite.SQLiteConnection(conexaoParametros()))
                {
                    cn.Open();
                    string sql;
                    // The insert names no id column, leaving the new row's id to the database.
                    if (codSelecionado == 0)
                        sql = @"INSERT INTO conexoes_proton(nome, empresa, hostLocal, hostRemoto, porta, sid, user, pass, ativo, codUnidade, conexaoLocal) 
                                                VALUES (@nome, @empresa, @hostLocal, @hostRemoto, @porta, @sid, @user, @pass, @ativo, @codUnidade, @conexaoLocal)";
                    else
                        sql = @"UPDATE conexoes_proton SET nome = @nome, empresa = @empresa, hostLocal = @hostLocal, hostRemoto = @hostRemoto, porta = @porta, sid = @sid, user = @user, pass = @pass, ativo = @ativo, codUnidade = @codUnidade, conexaoLocal = @conexaoLocal  
                                                WHERE id = @id";
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(sql, cn))
                    {
                        // @id exists only in the UPDATE text, so it is bound only on that path.
                        if (codSelecionado != 0)
                            cmd.Parameters.AddWithValue("@id", codSelecionado);
                        cmd.Parameters.AddWithValue("@nome", txtNome.EditValue);
                        cmd.Parameters.AddWithValue("@empresa", txtEmpresa.EditValue);
                        cmd.Parameters.AddWithValue("@hostLocal", txtHostLocal.EditValue);
                        cmd.Parameters.AddWithValue("@hostRemoto", txtHostRemoto.EditValue);
                        cmd.Parameters.AddWithValue("@porta", txtPorta.EditValue);
                        cmd.Parameters.AddWithValue("@sid", txtSID.EditValue);
                        cmd.Parameters.AddWithValue("@user", txtUser.EditValue);
                        cmd.Parameters.AddWithValue("@pass", txtPass.EditValue);
                        cmd.Parameters.AddWithValue("@ativo", toggleSwitchStatus.EditValue);
                        cmd.Parameters.AddWithValue("@codUnidade", txtCodUnidade.EditValue);
                        cmd.Parameters.AddWithValue("@conexaoLocal", toggleSwitchConexao.EditValue);
                        cmd.ExecuteNonQuery();
                    }
                }

                // The wait form is closed before the success message and before atualizaDados,
                // which opens its own wait form.
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                XtraMessageBox.Show("Dados salvos com sucesso!", "Sucesso");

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

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            try
            {
                // The && stops at codSelecionado, so with no record chosen the confirmation is
                // never asked and nothing is deleted.
                if (codSelecionado != 0 && XtraMessageBox.Show("Tem certeza que deseja excluir a conexão?", "Confirmação", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (splashScreenManager1.IsSplashFormVisible)
                        splashScreenManager1.CloseWaitForm();
                    splashScreenManager1.ShowWaitForm();

                    using (System.Data.SQLite.SQLiteConnection cn = new System.Data.SQLite.SQLiteConnection(conexaoParametros()))
                    {
                        cn.Open();
                        using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand("DELETE FROM conexoes_proton WHERE id = @id", cn))
                        {
                            cmd.Parameters.AddWithValue("@id", codSelecionado);
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Clearing the editors also sets codSelecionado back to 0, so a later save
                    // inserts instead of updating the id that was just removed.
                    btnNovo_Click(sender, e);
                    atualizaDados();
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

        /// <summary>
        /// checaConexao tries every row of the file and writes back ativo; the grid then shows
        /// the new states and the message tells how the check ended.
        /// </summary>
        private void btnChecaConexoes_Click(object sender, EventArgs e)
        {
            string retorno;
            try
            {
                Cursor = Cursors.WaitCursor;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();
                // The caption is set after ShowWaitForm, once the wait form exists.
                splashScreenManager1.SetWaitFormCaption("Testando Conexões...");

                // There is no catch here: if checar throws, finally restores the cursor and closes
                // the wait form, and the exception then leaves this handler, skipping the reload
                // and the message.
                retorno = new checaConexao().checar();
            }
            finally
            {
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }

            // Runs after finally has closed the check's wait form, so atualizaDados can show its
            // own.
            atualizaDados();
            XtraMessageBox.Show(retorno, "Checagem de Conexões");
        }

        private void frmConexoes_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form without saving any edits.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
