/*
 * Shows a login dialog that looks up the typed numeric user code in Oracle, compares the stored
 * password with the typed one and, when required, checks the admin flag. Each click of btnEntrar
 * opens its own connection, reads at most one row, and shows a wait form while it does so. Every
 * failed check leaves the form open with a message. Cancel and Escape close the dialog without OK.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Oracle.ManagedDataAccess.Client;

namespace DashBoard
{
    /// <summary>
    /// Asks for a user of DBAUSER.BIG_USUARIOS and its password. The form returns
    /// DialogResult.OK only when both match, and with apenasAdmin only for a user with USU_ADMIN 'S'.
    /// </summary>
    public partial class frmLogin : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The constructor sets this once, and only the last check in btnEntrar_Click reads it.
        /// </summary>
        private bool apenasAdmin;

        public frmLogin(bool ApenasAdmin)
        {
            InitializeComponent();
            apenasAdmin = ApenasAdmin;
        }

        private void btnEntrar_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty fields are rejected before any database work. A user field holding only
                // spaces passes this check and then fails int.TryParse.
                if (txtUsuario.Text == "" || txtSenha.Text == "")
                {
                    XtraMessageBox.Show("Informe o usuário e a senha!", "Aviso", MessageBoxButtons.OK);
                    return;
                }

                // A code that is not a number cannot be a user.
                int usuario;
                // The default int.TryParse allows surrounding spaces and a sign, so " 42" looks up
                // user 42. "abc", or a number above Int32.MaxValue, gets the same message as an
                // unknown user.
                if (!int.TryParse(txtUsuario.Text, out usuario))
                {
                    XtraMessageBox.Show("Usuário não encontrado!", "Erro", MessageBoxButtons.OK);
                    return;
                }

                // This closes any wait form left open, so ShowWaitForm is never called while one
                // is already visible.
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();

                string senha = null;
                string admin = null;
                bool encontrado = false;

                using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    conn.Open();
                    using (OracleCommand command = new OracleCommand("SELECT USU_SENHA, USU_ADMIN FROM DBAUSER.BIG_USUARIOS WHERE USU_USUARIO_FK_PK = :usuario", conn))
                    {
                        // The user code goes in as a bound parameter rather than as text in the
                        // SQL. BindByName makes ODP.NET match :usuario by name instead of by
                        // position.
                        command.BindByName = true;
                        command.Parameters.Add("usuario", OracleDbType.Int32).Value = usuario;
                        using (OracleDataReader reader = command.ExecuteReader())
                        {
                            // Only the first row is read, so a second row for the same code would
                            // be ignored.
                            if (reader.Read())
                            {
                                encontrado = true;
                                // A NULL column comes back as DBNull rather than null, so ?. does
                                // not change it. An admin flag that is NULL never equals "S".
                                senha = reader["USU_SENHA"]?.ToString();
                                admin = reader["USU_ADMIN"]?.ToString();
                            }
                        }
                    }
                }

                // The wait form is closed before any message box, so it does not sit over the
                // message.
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                // Because the checks run in this order, each failure gets its own message. The
                // password comparison is exact and case-sensitive.
                if (!encontrado)
                    XtraMessageBox.Show("Usuário não encontrado!", "Erro", MessageBoxButtons.OK);
                else if (senha != txtSenha.Text)
                    XtraMessageBox.Show("Senha incorreta!", "Erro", MessageBoxButtons.OK);
                else if (apenasAdmin && admin != "S")
                    XtraMessageBox.Show("Acesso permitido somente a administradores!", "Erro", MessageBoxButtons.OK);
                else
                    // Closes the modal form with OK.
                    DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Cleanup comes before the message so the error is not hidden. The finally block
                // then finds nothing left to close.
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                // This runs on every exit, including the early returns that happen before the wait
                // form opened.
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void frmLogin_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form; Enter is its accept button, btnEntrar.
            if (e.KeyCode == Keys.Escape)
            {
                // Closing a modal form this way leaves DialogResult as Cancel, as btnCancelar
                // does.
                this.Close();
            }
        }
    }
}
