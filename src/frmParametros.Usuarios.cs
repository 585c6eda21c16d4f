/*
 * Manages users in an Oracle database from the form's user tab. It loads each user with their
 * comma-joined unit codes into a grid, copies the focused row into the edit controls, and writes
 * or deletes a user together with that user's access rows. The shared field usuCodSelecionado
 * holds the mode: 0 means the controls describe a new user, and any other value is the code of the
 * row last focused in the grid. Every change of the code box looks up the user's name, and a
 * non-empty name is what lets saving and deleting proceed. Each database method opens its own
 * connection and wraps its work in the wait form, closing it again on error and in finally. The
 * handlers at the end are mouse and grid-editor hooks for other controls of the form.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MySql.Data.MySqlClient;
using Oracle.ManagedDataAccess.Client;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DashBoard
{
    public partial class frmParametros : DevExpress.XtraEditors.XtraForm
    {
        #region Usuario

        /// <summary>
        /// Rebuilds the user grid from one query that groups each BIG_USUARIOS row with its
        /// BIG_USUARIOS_ACESSOS rows. LISTAGG joins the unit codes in ascending order with ", ", so
        /// a user with units 7 and 3 shows once as "3, 7". Because of the left joins, a user with
        /// no access rows still appears, with a null unit list, and a user with no TSYS_USUARIO row
        /// gets a null name.
        /// </summary>
        private void carregaUsuario()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Closes any wait form still showing so that ShowWaitForm always starts from a
                // closed state; the same two steps open every database method here.
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();
                
                // The connection is looked up by name through Conexao and disposed when the using
                // block ends, on success or on error.
                using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    DataTable dt = new DataTable();

                    conn.Open();
                    using (OracleDataAdapter da = new OracleDataAdapter(@"
                        SELECT
	                        BIG_USUARIOS.USU_USUARIO_FK_PK,
	                        TSYS_USUARIO.TSYS_NOME,
	                        BIG_USUARIOS.USU_ADMIN,
	                        BIG_USUARIOS.USU_SENHA,
	                        LISTAGG ( BIG_USUARIOS_ACESSOS.USU_COD_UNIDADE, ', ' ) WITHIN GROUP ( ORDER BY BIG_USUARIOS_ACESSOS.USU_COD_UNIDADE ) AS USU_COD_UNIDADE,
	                        BIG_USUARIOS.USU_DIRETORIA 
                        FROM
	                        DBAUSER.BIG_USUARIOS
	                        LEFT JOIN DBAUSER.BIG_USUARIOS_ACESSOS ON BIG_USUARIOS_ACESSOS.USU_USUARIO_FK_PK = BIG_USUARIOS.USU_USUARIO_FK_PK 
	                        LEFT JOIN TSYS_USUARIO ON TSYS_USUARIO.TSYS_USUARIO_PK = BIG_USUARIOS.USU_USUARIO_FK_PK
                        GROUP BY
	                        BIG_USUARIOS.USU_USUARIO_FK_PK,
	                        TSYS_USUARIO.TSYS_NOME,
	                        BIG_USUARIOS.USU_ADMIN,
	                        BIG_USUARIOS.USU_SENHA,
	                        BIG_USUARIOS.USU_DIRETORIA
                        ", conn))
                    {
                        da.Fill(dt);
                        // Clearing DataSource first drops the previous table before the freshly
                        // filled one is bound.
                        gridControlUsuario.DataSource = null;
                        gridControlUsuario.DataSource = dt;
                        // Columns are found by field name, so each caption line relies on the view
                        // having a column named after that SELECT alias.
                        gridViewUsuario.Columns["USU_USUARIO_FK_PK"].Caption = "Cód";
                        gridViewUsuario.Columns["TSYS_NOME"].Caption = "Descrição";
                        gridViewUsuario.Columns["USU_ADMIN"].Caption = "Administrador";
                        gridViewUsuario.Columns["USU_SENHA"].Caption = "Senha";
                        // The mask only changes how the grid draws the cell; the DataTable still
                        // holds the stored value, which the focus handler copies into both
                        // password boxes.
                        RepositoryItemTextEdit repositoryItemTextEdit = new RepositoryItemTextEdit();
                        repositoryItemTextEdit.PasswordChar = '●';
                        gridViewUsuario.Columns["USU_SENHA"].ColumnEdit = repositoryItemTextEdit;
                        gridViewUsuario.Columns["USU_COD_UNIDADE"].Caption = "Unidades";
                        gridViewUsuario.Columns["USU_DIRETORIA"].Caption = "Diretoria";
                        gridViewUsuario.BestFitColumns();

                    }
                    
                }
            }
            catch (Exception ex)
            {
                // Cursor and wait form are reset before the message box so the user can read the
                // error without the wait form left open; finally repeats the reset, and the
                // visibility check makes the second close harmless.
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
        /// The user grid is loaded only when xtraTabPage4 becomes the selected page, and it is
        /// reloaded on every visit to it.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page == xtraTabPage4)
            {
                carregaUsuario();
            }  
        }

        /// <summary>
        /// Copies the focused row into the edit controls and stores its code in usuCodSelecionado,
        /// which sends a later save down the UPDATE branch. The admin and diretoria flags are
        /// stored as "S" or "N"; only "S" turns a switch on, so null or any other value reads as
        /// off.
        /// </summary>
        private void gridViewUsuario_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();
                // With an empty grid there is no focused row to read, so the controls keep
                // whatever they held before.
                if (gridViewUsuario.RowCount > 0)
                {
                    // usuCodSelecionado = 0 é novo. Else recebe usuário existente.
                    usuCodSelecionado = Convert.ToInt32(gridViewUsuario.GetRowCellValue(gridViewUsuario.FocusedRowHandle, "USU_USUARIO_FK_PK"));

                    // Setting the code text raises txtUsuCodigo_EditValueChanged at once, which
                    // queries the name and closes the wait form this method opened in its own
                    // finally, so the rest of this method runs without it.
                    txtUsuCodigo.Text = usuCodSelecionado.ToString();
                    swtUsuAdmin.EditValue = gridViewUsuario.GetRowCellValue(gridViewUsuario.FocusedRowHandle, "USU_ADMIN")?.ToString() == "S";
                    swtUsuDiretoria.EditValue = gridViewUsuario.GetRowCellValue(gridViewUsuario.FocusedRowHandle, "USU_DIRETORIA")?.ToString() == "S";
                    // This overwrites the name just fetched by the code lookup with the name from
                    // the grid row; both come from TSYS_NOME.
                    txtUsuNome.EditValue = gridViewUsuario.GetRowCellValue(gridViewUsuario.FocusedRowHandle, "TSYS_NOME");
                    txtUsuSenha.EditValue = gridViewUsuario.GetRowCellValue(gridViewUsuario.FocusedRowHandle, "USU_SENHA");
                    // Both password boxes get the same stored value so the match check in
                    // btnUsuSalvar_Click passes unless one of them is edited.
                    txtUsuRepeteSenha.EditValue = gridViewUsuario.GetRowCellValue(gridViewUsuario.FocusedRowHandle, "USU_SENHA");
                    // The units arrive in LISTAGG form, for example "3, 7", which is the
                    // comma-separated text the save splits back into single codes.
                    txtUsuUnidades.EditValue = gridViewUsuario.GetRowCellValue(gridViewUsuario.FocusedRowHandle, "USU_COD_UNIDADE");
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
        /// Switches the controls to new-user mode. usuCodSelecionado 0 makes the next save INSERT
        /// and makes delete refuse, and the code box is enabled so a code can be typed. It runs on
        /// every change of the checked state, whether the button is checked or unchecked.
        /// </summary>
        private void btnUsuNovo_CheckedChanged(object sender, EventArgs e)
        {
            // usuCodSelecionado = 0 é novo. Else recebe usuário existente.
            usuCodSelecionado = 0;
            txtUsuCodigo.Enabled = true;
            txtUsuCodigo.Text = null;
            swtUsuAdmin.EditValue = false;
            swtUsuDiretoria.EditValue = false;
            txtUsuNome.EditValue = null;
            txtUsuSenha.EditValue = null;
            txtUsuRepeteSenha.EditValue = null;
            txtUsuUnidades.EditValue = null;
        }

        /// <summary>
        /// Saves the user in the edit controls and then replaces that user's access rows with the
        /// list in the unit box. The name box must be non-empty, and the code lookup leaves it
        /// empty when no TSYS_USUARIO row has the typed code. Both branches run three steps on one
        /// connection: write the user row, delete every access row for the code, and insert one row
        /// per unit code.
        /// </summary>
        private void btnUsuSalvar_Click(object sender, EventArgs e)
        {
            // This check comes before the try, so a mismatch returns without opening a connection,
            // without the finally, and without reloading the grid. Two empty boxes count as a
            // match.
            if (txtUsuRepeteSenha.Text != txtUsuSenha.Text)
            {
                XtraMessageBox.Show("As senhas não conferem!", "Erro", MessageBoxButtons.OK);
                return;
            }
            try
            {
                if (txtUsuNome.Text != "")
                {
                    if (splashScreenManager1.IsSplashFormVisible)
                        splashScreenManager1.CloseWaitForm();
                    splashScreenManager1.ShowWaitForm();

                    using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                    {
                        // The user row and its stores are saved together or not at all: a return
                        // before Commit leaves the transaction to be rolled back when conn is disposed.
                        conn.Open();
                        OracleTransaction transacao = conn.BeginTransaction();
                        string userQuery = "";

                        // The mode is read from usuCodSelecionado, not from whether the code
                        // already exists in BIG_USUARIOS.
                        if (usuCodSelecionado == 0)
                        {
                            userQuery = @"INSERT INTO DBAUSER.BIG_USUARIOS (USU_USUARIO_FK_PK, USU_ADMIN, USU_SENHA, USU_DIRETORIA) 
                                                            VALUES (:USU_USUARIO_FK_PK, :USU_ADMIN, :USU_SENHA, :USU_DIRETORIA)";
                            using (OracleCommand command = new OracleCommand(userQuery, conn))
                            {
                                // The code is bound as the editor's raw EditValue, so the provider
                                // takes the parameter type from whatever object the box holds.
                                command.Parameters.Add(":USU_USUARIO_FK_PK", txtUsuCodigo.EditValue);
                                // A null switch value reads as "N"; otherwise the boolean maps to
                                // "S" or "N", the same values the focus handler reads back.
                                command.Parameters.Add(":USU_ADMIN", (swtUsuAdmin.EditValue != null) && Convert.ToBoolean(swtUsuAdmin.EditValue) ? "S" : "N");
                                // The password comes from the repeat box, which equals txtUsuSenha
                                // because of the check at the top.
                                command.Parameters.Add(":USU_SENHA", txtUsuRepeteSenha.EditValue);
                                command.Parameters.Add(":USU_DIRETORIA", (swtUsuDiretoria.EditValue != null) && Convert.ToBoolean(swtUsuDiretoria.EditValue) ? "S" : "N");
                                try
                                {
                                    if (conn.State != ConnectionState.Open)
                                        conn.Open();

                                    command.ExecuteNonQuery();
                                }
                                catch (OracleException ex)
                                {
                                    Cursor = Cursors.Default;
                                    if (splashScreenManager1.IsSplashFormVisible)
                                        splashScreenManager1.CloseWaitForm();
                                    XtraMessageBox.Show(ex.Message);
                                    // This return skips Commit, the success message and
                                    // atualizaDados, but the outer finally still runs, disabling
                                    // the code box and reloading the grid.
                                    return;
                                }
                            }

                            //Delete das unidades caso algo tenha sobrado
                            string unidadesQuery1 = @"DELETE FROM DBAUSER.BIG_USUARIOS_ACESSOS WHERE USU_USUARIO_FK_PK = :USU_USUARIO_FK_PK";
                            // Deleting before inserting makes the stored set equal the current
                            // list, even if rows for this code are already there. This statement
                            // binds the code from Text, while the other two steps use EditValue.
                            using (OracleCommand command = new OracleCommand(unidadesQuery1, conn))
                            {

                                try
                                {
                                    if (conn.State != ConnectionState.Open)
                                        conn.Open();

                                    command.Parameters.Add(":USU_USUARIO_FK_PK", txtUsuCodigo.Text);

                                    command.ExecuteNonQuery();
                                }
                                catch (OracleException ex)
                                {
                                    Cursor = Cursors.Default;
                                    if (splashScreenManager1.IsSplashFormVisible)
                                        splashScreenManager1.CloseWaitForm();
                                    XtraMessageBox.Show(ex.Message);
                                    return;
                                }
                            }
                            // Insert das unidades
                            string unidadesQuery2 = @"INSERT INTO DBAUSER.BIG_USUARIOS_ACESSOS (USU_USUARIO_FK_PK, USU_COD_UNIDADE) 
                                                                                  VALUES (:USU_USUARIO_FK_PK, :USU_COD_UNIDADE)";
                            using (OracleCommand command = new OracleCommand(unidadesQuery2, conn))
                            {
                                if (conn.State != ConnectionState.Open)
                                    conn.Open();

                                object usuUsuario = txtUsuCodigo.EditValue;
                                // Example: "3, 7,," splits into "3", " 7", "" and "". Trim and the
                                // empty check leave 3 and 7, giving two inserts. A null unit box
                                // gives no inserts, so the user is saved with no units. A code
                                // listed twice is inserted twice unless the database rejects the
                                // second one, and then the OracleException returns before Commit.
                                string[] unidadesArray = txtUsuUnidades.EditValue?.ToString().Split(',') ?? new string[0];

                                try
                                {
                                    foreach (string unidade in unidadesArray)
                                    {
                                        string usuCodUnidade = unidade.Trim();
                                        if (string.IsNullOrEmpty(usuCodUnidade))
                                            continue;

                                        // The command object is reused for every unit, so its
                                        // parameters are cleared each time to keep exactly two
                                        // bound values per execution.
                                        command.Parameters.Clear();
                                        // Both values are bound as Varchar2, including the user
                                        // code taken from the editor.
                                        command.Parameters.Add(":USU_USUARIO_FK_PK", OracleDbType.Varchar2).Value = usuUsuario;
                                        command.Parameters.Add(":USU_COD_UNIDADE", OracleDbType.Varchar2).Value = usuCodUnidade;

                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (OracleException ex)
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
                            // The key column is not changed here; the row to update is chosen by
                            // the code in the box.
                            userQuery = @"UPDATE DBAUSER.BIG_USUARIOS SET 
                                                USU_ADMIN = :USU_ADMIN, 
                                                USU_SENHA = :USU_SENHA, 
                                                USU_DIRETORIA = :USU_DIRETORIA 
                                                WHERE USU_USUARIO_FK_PK = :USU_USUARIO_FK_PK";
                            using (OracleCommand command = new OracleCommand(userQuery, conn))
                            {
                                int usuUsuario;
                                // The code must parse as an int. "12" passes, while "12a" or an
                                // empty box shows the message and returns before Commit, and the
                                // outer finally still runs.
                                if (!int.TryParse(txtUsuCodigo.EditValue?.ToString(), out usuUsuario))
                                {
                                    XtraMessageBox.Show("O código do usuário é inválido.");
                                    return;
                                }

                                command.Parameters.Clear();
                                command.Parameters.Add(":USU_ADMIN", OracleDbType.Varchar2).Value = (swtUsuAdmin.EditValue != null) && Convert.ToBoolean(swtUsuAdmin.EditValue) ? "S" : "N";
                                command.Parameters.Add(":USU_SENHA", OracleDbType.Varchar2).Value = txtUsuRepeteSenha.EditValue?.ToString();
                                command.Parameters.Add(":USU_DIRETORIA", OracleDbType.Varchar2).Value = (swtUsuDiretoria.EditValue != null) && Convert.ToBoolean(swtUsuDiretoria.EditValue) ? "S" : "N";
                                // Unlike the insert branch, the key is bound as Int32 from the
                                // parsed value.
                                command.Parameters.Add(":USU_USUARIO_FK_PK", OracleDbType.Int32).Value = usuUsuario;

                                try
                                {
                                    if (conn.State != ConnectionState.Open)
                                        conn.Open();

                                    int rows = command.ExecuteNonQuery();
                                    // Zero rows means no BIG_USUARIOS row has this code. The
                                    // message is shown, but the method goes on: access rows are
                                    // still replaced and the transaction is committed.
                                    if (rows == 0)
                                        XtraMessageBox.Show("Nenhum registro foi atualizado. Verifique se o código do usuário existe.");
                                }
                                catch (OracleException oraEx)
                                {
                                    Cursor = Cursors.Default;
                                    if (splashScreenManager1.IsSplashFormVisible)
                                        splashScreenManager1.CloseWaitForm();
                                    XtraMessageBox.Show("Erro ao atualizar usuário: " + oraEx.Message);
                                    return;
                                }
                            }

                            //Delete das unidades caso algo tenha sobrado
                            string unidadesQuery1 = @"DELETE FROM DBAUSER.BIG_USUARIOS_ACESSOS WHERE USU_USUARIO_FK_PK = :USU_USUARIO_FK_PK";
                            // Same access-row delete as in the insert branch, again bound from
                            // Text.
                            using (OracleCommand command = new OracleCommand(unidadesQuery1, conn))
                            {

                                try
                                {
                                    if (conn.State != ConnectionState.Open)
                                        conn.Open();

                                    command.Parameters.Add(":USU_USUARIO_FK_PK", txtUsuCodigo.Text);

                                    command.ExecuteNonQuery();
                                }
                                catch (OracleException ex)
                                {
                                    Cursor = Cursors.Default;
                                    if (splashScreenManager1.IsSplashFormVisible)
                                        splashScreenManager1.CloseWaitForm();
                                    XtraMessageBox.Show(ex.Message);
                                    return;
                                }
                            }
                            // Insert das unidades
                            string unidadesQuery2 = @"INSERT INTO DBAUSER.BIG_USUARIOS_ACESSOS (USU_USUARIO_FK_PK, USU_COD_UNIDADE) 
                                                                                  VALUES (:USU_USUARIO_FK_PK, :USU_COD_UNIDADE)";
                            // Same split, trim and skip-empty loop as in the insert branch; "3,
                            // 7,," still gives inserts for 3 and 7 only.
                            using (OracleCommand command = new OracleCommand(unidadesQuery2, conn))
                            {
                                if (conn.State != ConnectionState.Open)
                                    conn.Open();

                                object usuUsuario = txtUsuCodigo.EditValue;
                                string[] unidadesArray = txtUsuUnidades.EditValue?.ToString().Split(',') ?? new string[0];

                                try
                                {
                                    foreach (string unidade in unidadesArray)
                                    {
                                        string usuCodUnidade = unidade.Trim();
                                        if (string.IsNullOrEmpty(usuCodUnidade))
                                            continue;

                                        command.Parameters.Clear();
                                        command.Parameters.Add(":USU_USUARIO_FK_PK", OracleDbType.Varchar2).Value = usuUsuario;
                                        command.Parameters.Add(":USU_COD_UNIDADE", OracleDbType.Varchar2).Value = usuCodUnidade;

                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (OracleException ex)
                                {
                                    Cursor = Cursors.Default;
                                    if (splashScreenManager1.IsSplashFormVisible)
                                        splashScreenManager1.CloseWaitForm();
                                    XtraMessageBox.Show(ex.Message);
                                    return;
                                }

                            }
                        }

                        // Commit is reached only when every statement of the chosen branch ran
                        // without taking one of the early returns.
                        transacao.Commit();
                    }

                    // The wait form is closed before the success message so the message is not
                    // shown while the wait form is still open.
                    Cursor = Cursors.Default;
                    if (splashScreenManager1.IsSplashFormVisible)
                        splashScreenManager1.CloseWaitForm();
                    XtraMessageBox.Show("Dados salvos com sucesso!", "Sucesso");

                    // This runs only after a successful commit; the user grid itself is reloaded
                    // in finally, whatever the outcome.
                    atualizaDados();
                    btnNovo.Checked = false;

                }
                else
                {
                    // Reached when the code lookup found no name, for example for a code with no
                    // TSYS_USUARIO row, or when the name box is empty.
                    XtraMessageBox.Show("Você precisa informar um usuário Próton válido", "Erro", MessageBoxButtons.OK);
                    return;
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
                // Runs after success, after every early return inside the try, and after the
                // empty-name message. It locks the code box again and reloads the grid from the
                // database.
                txtUsuCodigo.Enabled = false;
                carregaUsuario();
            }
        }

        /// <summary>
        /// Fills the name box from TSYS_USUARIO for whatever the code box now holds. It runs on
        /// every change, including the changes made by the focus handler and by the new-user reset.
        /// ExecuteScalar gives null when no row matches, and that becomes an empty name, which then
        /// blocks save and delete.
        /// </summary>
        private void txtUsuCodigo_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();

                using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    conn.Open();
                    // Montando Queries
                    string userQuery = "SELECT TSYS_NOME FROM TSYS_USUARIO " +
                                       "WHERE TSYS_USUARIO_PK = :UsuarioPk";

                    using (OracleCommand command = new OracleCommand(userQuery, conn))
                    {
                        command.Parameters.Add(":UsuarioPk", txtUsuCodigo.Text);
                        txtUsuNome.Text = command.ExecuteScalar()?.ToString() ?? string.Empty;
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

        /// <summary>
        /// Does nothing.
        /// </summary>
        private void txtUsuRepeteSenha_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        private void txtUsuRepeteSenha_Validated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        private void txtUsuRepeteSenha_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When focus leaves the repeat box, an empty value or a mismatch shows an error and puts
        /// the focus back with the text selected. Save runs its own match check, which also accepts
        /// two empty boxes, so this handler is not the only guard.
        /// </summary>
        private void txtUsuRepeteSenha_Leave(object sender, EventArgs e)
        {
            if (txtUsuRepeteSenha.Text != "")
            {
                if (txtUsuRepeteSenha.Text != txtUsuSenha.Text)
                {
                    XtraMessageBox.Show("As senhas não conferem!", "Erro", MessageBoxButtons.OK);
                    txtUsuRepeteSenha.Focus();
                    txtUsuRepeteSenha.SelectAll();
                }
            }
            else
            {
                XtraMessageBox.Show("O preenchimento deste campo é obrigatório!", "Erro", MessageBoxButtons.OK);
                txtUsuRepeteSenha.Focus();
                txtUsuRepeteSenha.SelectAll();
            }
        }

        /// <summary>
        /// Empties both password boxes; two empty boxes still pass the match check in
        /// btnUsuSalvar_Click.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            txtUsuRepeteSenha.Text = "";
            txtUsuSenha.Text = "";
        }

        /// <summary>
        /// Deletes the selected user row and then all of its access rows. It needs a non-empty
        /// name, a Yes in the confirmation dialog, and a non-zero usuCodSelecionado. The mode check
        /// comes after the dialog and after the wait form is shown, so a refusal returns through
        /// the finally.
        /// </summary>
        private void btnApagar_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtUsuNome.Text != "")
                {

                    if (XtraMessageBox.Show("Tem certeza que deseja deletar o usuário?", "Confirmação", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (splashScreenManager1.IsSplashFormVisible)
                            splashScreenManager1.CloseWaitForm();
                        splashScreenManager1.ShowWaitForm();

                        using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                        {
                            string userQuery = "";

                            // In new-user mode nothing has been saved for the code in the box yet,
                            // so the delete is refused there.
                            if (usuCodSelecionado != 0)
                            {
                                userQuery = @"DELETE FROM DBAUSER.BIG_USUARIOS WHERE USU_USUARIO_FK_PK = :USU_USUARIO_FK_PK";
                                using (OracleCommand command = new OracleCommand(userQuery, conn))
                                {
                                    // Both deletes are keyed by the code in the box, not by
                                    // usuCodSelecionado.
                                    command.Parameters.Add(":USU_USUARIO_FK_PK", txtUsuCodigo.EditValue);
                                    try
                                    {
                                        if (conn.State != ConnectionState.Open)
                                            conn.Open();

                                        command.ExecuteNonQuery();
                                    }

                                    catch (OracleException ex)
                                    {
                                        Cursor = Cursors.Default;
                                        if (splashScreenManager1.IsSplashFormVisible)
                                            splashScreenManager1.CloseWaitForm();
                                        XtraMessageBox.Show(ex.Message);
                                        return;
                                    }
                                }

                                // The access rows for the same code are removed after the user
                                // row, each statement on its own command.
                                string unidadesQuery = @"DELETE FROM DBAUSER.BIG_USUARIOS_ACESSOS WHERE USU_USUARIO_FK_PK = :USU_USUARIO_FK_PK";
                                using (OracleCommand command = new OracleCommand(unidadesQuery, conn))
                                {

                                    try
                                    {
                                        if (conn.State != ConnectionState.Open)
                                            conn.Open();

                                        command.Parameters.Add(":USU_USUARIO_FK_PK", txtUsuCodigo.Text);

                                        command.ExecuteNonQuery();
                                    }
                                    catch (OracleException ex)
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
                                // This return leaves through the outer finally, which still locks
                                // the code box and reloads the grid.
                                XtraMessageBox.Show("Um usuário precisa estar selecionado!", "Erro");
                                return;
                            }
                        }

                        Cursor = Cursors.Default;
                        if (splashScreenManager1.IsSplashFormVisible)
                            splashScreenManager1.CloseWaitForm();
                        XtraMessageBox.Show("Usuário deletado com sucesso!", "Sucesso");

                        // Reached only when both deletes ran; as in save, the grid is reloaded by
                        // the finally below.
                        atualizaDados();
                        btnNovo.Checked = false;

                    }
                }
                else
                {
                    XtraMessageBox.Show("Você precisa informar um usuário Próton válido", "Erro", MessageBoxButtons.OK);
                    return;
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
                // Runs on every path after the try is entered, including a No in the dialog, so
                // even a cancelled delete reloads the grid.
                txtUsuCodigo.Enabled = false;
                carregaUsuario();
            }
        }

        #endregion

        /// <summary>
        /// Does nothing.
        /// </summary>
        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        private void tableLayoutPanel10_MouseDown(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        private void tableLayoutPanel10_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Releasing the mouse over tableLayoutPanel10 clears the resizing flag.
        /// </summary>
        private void tableLayoutPanel10_MouseUp(object sender, MouseEventArgs e)
        {
            resizing = false;
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        private void chartControlVendas_MouseDown(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        private void chartControlVendas_MouseMove(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// Does nothing.
        /// </summary>
        private void chartControlVendas_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// ShowingEditor fires before the cell editor exists, so BeginInvoke defers the hookup
        /// until the current message is done and ActiveEditor is set. Removing the handler before
        /// adding it keeps a single subscription if the same editor instance is shown again.
        /// </summary>
        private void gridViewPesos_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BeginInvoke((Action)(() => {
                if (gridViewPesos.ActiveEditor != null)
                {
                    gridViewPesos.ActiveEditor.MouseWheel -= ActiveEditor_MouseWheel;
                    gridViewPesos.ActiveEditor.MouseWheel += ActiveEditor_MouseWheel;
                }
            }));
        }
    }
}
