/*
 * Windows form for maintaining dashboard parameters. It lists connection records from a cloud
 * MySQL table, lists the monthly targets per unit for a chosen month from Oracle, and lists the
 * daily weights of one unit and month with a line chart of them. Each loader opens its own
 * connection in a using block, fills a fresh DataTable, rebinds its grid and sets column captions.
 * All loaders share splashScreenManager1 and use the same catch/finally pattern, which closes the
 * wait form and shows the exception message. The chart methods read their points back from
 * gridViewPesos, so they only show something after atualizaPesos has bound the weights.
 */
using System;
using DevExpress.XtraEditors;
using System.Data.SqlClient;
using Oracle.ManagedDataAccess.Client;
using System.Configuration;
using System.Data;
using System.Net.NetworkInformation;
using System.Data.SQLite;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using DevExpress.Utils;
using System.Drawing;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using System.Resources;
using DevExpress.XtraGrid.Columns;
using System.Globalization;
using DevExpress.XtraSplashScreen;

namespace DashBoard
{
    public partial class frmParametros : DevExpress.XtraEditors.XtraForm
    {
        private int startX;
        private float startPercent;
        private DevExpress.XtraGrid.GridControl gridControlParametros;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewParametros;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtNome;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchConexao;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchStatus;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtCodUnidade;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtPass;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtUser;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtSID;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtPorta;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtHostRemoto;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtHostLocal;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.SimpleButton btnSalvar;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.XtraEditors.CheckButton btnNovo;
        private DevExpress.XtraEditors.CheckButton btnChecaConexoes;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.CheckButton checkButton1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraEditors.DateEdit dateEditMeta;
        private DevExpress.XtraEditors.GroupControl groupControl6;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraGrid.GridControl gridControlMetas;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMetas;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit txtMetaTktMedio;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit txtMetaBiGMeta;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.TextEdit txtMetaMeta;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit txtMetaFantasia;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit txtMetaCodUnd;
        private DevExpress.XtraGrid.GridControl gridControlSugestao;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSugestao;
        private DevExpress.XtraEditors.LabelControl lblIdEmpresa;
        private DevExpress.XtraEditors.ComboBoxEdit cmbIdEmpresa;
        private DevExpress.XtraEditors.GroupControl group1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private DevExpress.XtraEditors.TextEdit txtMetaCrescDesejado;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.TextEdit txtMetaVenda1Ano;
        private DevExpress.XtraEditors.TextEdit txtMetaVenda2Anos;
        private System.Windows.Forms.RadioButton chkTotal1Ano;
        private System.Windows.Forms.RadioButton chkTotal2Anos;
        private DevExpress.XtraEditors.TextEdit txtMetaTktDesejado;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.TextEdit txtTkt2Anos;
        private DevExpress.XtraEditors.TextEdit txtTkt1Ano;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevExpress.XtraEditors.SimpleButton btnSalvarPesos;
        private DevExpress.XtraGrid.GridControl gridControlPesos;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPesos;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.SimpleButton btnPreenchePesos;
        private DevExpress.XtraEditors.SimpleButton btnCarregaHistorico;
        private DevExpress.XtraEditors.SimpleButton btnSelecionaMesMeta;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private DevExpress.XtraEditors.SimpleButton btnPreenchePesosVazio;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private DevExpress.XtraEditors.SimpleButton btnNovaMeta;
        private DevExpress.XtraEditors.CheckButton btnSalvarMeta;
        private DevExpress.XtraEditors.GroupControl groupControl8;
        private DevExpress.XtraEditors.GroupControl groupControl7;
        private DevExpress.XtraEditors.GroupControl groupControl9;
        private DevExpress.XtraEditors.GroupControl groupControl10;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton btnD1;
        private DevExpress.XtraEditors.GroupControl grpConsideraOutraUND;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.TextEdit txtMetaCodUnd1Ano;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.TextEdit txtMetaCodUnd2Anos;
        private DevExpress.XtraEditors.SimpleButton btnOkConsideraOutraUND;
        private DevExpress.XtraEditors.SimpleButton btnAplicaCrescimento;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private DevExpress.XtraCharts.ChartControl chartControlVendas;
        private DevExpress.XtraCharts.ChartControl chartControlHistorico;
        private DevExpress.XtraEditors.TextEdit txtBiGMetaCrescDesejado;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraEditors.GroupControl groupControl11;
        private DevExpress.XtraGrid.GridControl gridControlUsuario;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewUsuario;
        private DevExpress.XtraEditors.CheckButton checkButton2;
        private DevExpress.XtraEditors.GroupControl groupControl12;
        private DevExpress.XtraEditors.CheckButton btnUsuNovo;
        private DevExpress.XtraEditors.SimpleButton btnApagar;
        private DevExpress.XtraEditors.SimpleButton btnUsuSalvar;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.ToggleSwitch swtUsuAdmin;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraEditors.TextEdit txtUsuSenha;
        private DevExpress.XtraEditors.LabelControl labelControl33;
        private DevExpress.XtraEditors.TextEdit txtUsuCodigo;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraEditors.TextEdit txtUsuNome;
        private DevExpress.XtraEditors.LabelControl labelControl37;
        private DevExpress.XtraEditors.TextEdit txtUsuRepeteSenha;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.TextEdit txtUsuUnidades;
        private DevExpress.XtraEditors.ToggleSwitch swtUsuDiretoria;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl3;
        /// <summary>
        /// Starts as an empty table so it is never null before the first load; atualizaDados
        /// replaces it, and dtCheckouts, with new tables on every reload.
        /// </summary>
        private DataTable dtParametros = new DataTable();
        private DataTable dtCheckouts = new DataTable();
        private int codSelecionado = 0;
        private int usuCodSelecionado = 0;
        /// <summary>
        /// Reset to 0 by limpaControlesMeta whenever the target editor is cleared.
        /// </summary>
        private int metaSelecionada = 0;
        /// <summary>
        /// Read once, when the form is constructed; if the MySQLNuvem entry is missing from the
        /// config, the indexer returns null and reading ConnectionString throws before the form
        /// exists.
        /// </summary>
        string connMySQLNuvem = ConfigurationManager.ConnectionStrings["MySQLNuvem"].ConnectionString;
        /// <summary>
        /// AppSettings returns null rather than throwing when the nomeloja key is absent.
        /// </summary>
        string nomeloja = ConfigurationManager.AppSettings["nomeloja"];
        private bool consideraOutraUND = false;
        private bool resizing = false;
        private System.ComponentModel.IContainer components = null;

        #region Inicializar Parâmetros

        public frmParametros()
        {
            // Must run first, because it creates every control that the lines below touch.
            InitializeComponent();

            // Subscribed in code after the designer has built gridViewPesos; the handler runs each
            // time the weights grid is about to open a cell editor.
            gridViewPesos.ShowingEditor += gridViewPesos_ShowingEditor;
            // The target month picker starts on the current date, so the month filter has a value
            // before the user picks one.
            dateEditMeta.EditValue = DateTime.Now;
            // UseDefaultLookAndFeel has to be turned off, or the application-wide skin overrides
            // the Flat style and back colour set on the next two lines; the same three steps
            // repeat for the other two split containers with the same colour.
            splitContainerControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            splitContainerControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            splitContainerControl1.Appearance.BackColor = Color.FromArgb(42, 45, 86);

            
            splitContainerControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            splitContainerControl2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            splitContainerControl2.Appearance.BackColor = Color.FromArgb(42, 45, 86);



            splitContainerControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            splitContainerControl3.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            splitContainerControl3.Appearance.BackColor = Color.FromArgb(42, 45, 86);


        }
        #region Atualiza Cadastro de Loja Online

        /// <summary>
        /// Reloads the connection records: closes any leftover wait form, shows a new one, pulls
        /// every row of the connections table into a new dtParametros and binds it to
        /// gridControlParametros with readable captions. Errors are caught here and shown as a
        /// message box, so callers never see an exception.
        /// </summary>
        private void atualizaDados()
        {
            try
            {

                // Closing first means ShowWaitForm always starts from a closed state, even if an
                // earlier call left a wait form open.
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Aguarde");
                splashScreenManager1.SetWaitFormDescription("Trafegando dados na Nuvem");
                
                using (MySqlConnection conn = new MySqlConnection(connMySQLNuvem))
                {
                    // Both tables are replaced instead of cleared, so the old table is still bound
                    // until the grid is pointed at the new one below.
                    dtParametros = new DataTable();
                    dtCheckouts = new DataTable();
                    conn.Open();
                    // SELECT * means the grid columns follow the table schema, and every caption
                    // line below depends on those exact column names.
                    MySqlDataAdapter da = new MySqlDataAdapter("SELECT * FROM conexoes_proton", conn);
                    da.Fill(dtParametros);
                    // Clearing the source first makes the grid rebuild its columns from the new
                    // table instead of keeping the columns of the previous binding.
                    gridControlParametros.DataSource = null;
                    gridControlParametros.DataSource = dtParametros;
                    // Columns["..."] returns null for a name the query did not return, so a
                    // renamed or missing column throws here; the catch block then shows the error
                    // with the grid already bound but only partly captioned.
                    gridViewParametros.Columns["id"].Caption = "Cód";
                    gridViewParametros.Columns["empresa"].Caption = "Id_Empresa";
                    // empresa, pass, ativo and conexaoLocal stay in dtParametros but are hidden
                    // from the grid view.
                    gridViewParametros.Columns["empresa"].Visible = false;
                    gridViewParametros.Columns["nome"].Caption = "Nome";
                    gridViewParametros.Columns["hostLocal"].Caption = "Host Local";
                    gridViewParametros.Columns["hostRemoto"].Caption = "Host Remoto";
                    gridViewParametros.Columns["porta"].Caption = "Porta";
                    gridViewParametros.Columns["sid"].Caption = "SID";
                    gridViewParametros.Columns["user"].Caption = "User";
                    gridViewParametros.Columns["pass"].Caption = "Pass";
                    gridViewParametros.Columns["pass"].Visible = false;
                    gridViewParametros.Columns["ativo"].Visible = false;
                    gridViewParametros.Columns["codUnidade"].Caption = "Cod Unds";
                    gridViewParametros.Columns["conexaoLocal"].Visible = false;
                    // Sized after the captions are set, so the widths allow for the new header
                    // text.
                    gridViewParametros.BestFitColumns();
                }
            }
            
            catch (Exception error)
            {
                // The catch closes the wait form before calling XtraMessageBox.Show, so the wait
                // form is not left over the modal message; the finally block repeats the cleanup
                // for the success path.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(error.Message);
            }
            finally
            {
                // Runs on success and failure; IsSplashFormVisible keeps it from closing a form
                // the catch block already closed.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }
            
        }

        #endregion

        #region Atualiza Cadastro de Metas
        /// <summary>
        /// Loads the targets of every unit for one month into gridControlMetas. data must be a
        /// month number and four-digit year separated by a slash (MM/YYYY), because it goes
        /// straight into TO_DATE; any other shape fails in Oracle and ends up in the message box.
        /// </summary>
        private void atualizaMetas(string data)
        {
            try
            {
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();
                
                // The connection string comes from Conexao.getconnString by key, and the using
                // block closes the connection even when Fill throws.
                using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    DataTable dtMetas = new DataTable();
                    conn.Open();
                    // TRUNC(..., 'MM') moves every stored date to the first day of its month and
                    // TO_DATE(:data, 'MM/YYYY') gives that same first day, so every row of the
                    // chosen month matches whatever day it was saved with. The LEFT JOIN keeps
                    // targets whose unit has no row in TUND_UNIDADE, with a null description, and
                    // one fixed unit code gets a literal description in place of the joined name.
                    // ORDER BY 1 sorts by unit code.
                    OracleCommand cmd = new OracleCommand(@"
                        SELECT
                            BIG_METAS.MTA_UNIDADE_FK_PK,
                            CASE 
                                WHEN BIG_METAS.MTA_UNIDADE_FK_PK = 9999 THEN 'Central Exemplo'
                                ELSE TUND_UNIDADE.TUND_FANTASIA
                            END AS TUND_FANTASIA,
                            BIG_METAS.MTA_META,
                            BIG_METAS.MTA_BIG_META,
                            ROUND(BIG_METAS.MTA_META_TKT_MEDIO,2) AS MTA_META_TKT_MEDIO
                        FROM
                            DBAUSER.BIG_METAS
                            LEFT JOIN TUND_UNIDADE ON TUND_UNIDADE.TUND_UNIDADE_PK = BIG_METAS.MTA_UNIDADE_FK_PK
                        WHERE
                            TRUNC(BIG_METAS.MTA_MES_ANO, 'MM') = TO_DATE(:data, 'MM/YYYY') ORDER BY 1

                        ", conn);
                    // ODP.NET binds parameters by position unless BindByName is set; with it set,
                    // the :data placeholder is matched by name.
                    cmd.BindByName = true;
                    cmd.Parameters.Add("data", data);
                    OracleDataAdapter da = new OracleDataAdapter(cmd);
                    // A new dtMetas is built on each call, so repeated calls replace the rows and
                    // never append to them.
                    da.Fill(dtMetas);
                    // Same unbind-then-bind step as atualizaDados, so the grid takes its columns
                    // from the new table's schema.
                    gridControlMetas.DataSource = null;
                    gridControlMetas.DataSource = dtMetas;
                    gridViewMetas.Columns["MTA_UNIDADE_FK_PK"].Caption = "Cód";
                    gridViewMetas.Columns["TUND_FANTASIA"].Caption = "Descrição";
                    gridViewMetas.Columns["MTA_META"].Caption = "Meta";
                    gridViewMetas.Columns["MTA_BIG_META"].Caption = "BiG Meta";
                    gridViewMetas.Columns["MTA_META_TKT_MEDIO"].Caption = "Tkt Médio";
                    gridViewMetas.BestFitColumns();
                }

            }

            catch (Exception error)
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(error.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }
        }
        #endregion

        #region Atualiza Cadastro de Pesos
        /// <summary>
        /// Loads the daily weights of one unit for one month (same MM/YYYY rule as atualizaMetas),
        /// adds a weekday column, binds the weights grid and then calls inserirValorGridMeta. The
        /// rows are ordered by MTA_DATA, so the grid and anything built from it, such as
        /// atualizaGraficoMeta, run day by day.
        /// </summary>
        private void atualizaPesos(string unidade, string data)
        {
            try
            {
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();
                
                using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    DataTable dtPesos = new DataTable();
                    conn.Open();
                    // Filters on the unit key and on the month of MTA_DATA through the same
                    // TRUNC/TO_DATE pairing as the targets query, so every day stored in that
                    // month is returned.
                    OracleCommand cmd = new OracleCommand(@"
                                                                        SELECT	
                                                                            BIG_METAS_PESO.MTA_DATA,
                                                                            BIG_METAS_PESO.MTA_PESO	 
                                                                        FROM
                                                                            DBAUSER.BIG_METAS_PESO 
                                                                        WHERE
                                                                            BIG_METAS_PESO.MTA_UNIDADE_FK_PK = :unidade AND TRUNC(BIG_METAS_PESO.MTA_DATA, 'MM') = TO_DATE(:data, 'MM/YYYY') ORDER BY MTA_DATA
                                                                    ", conn);
                    // Both placeholders are bound by name; unidade is passed as a string and left
                    // to Oracle to compare with the unit key.
                    cmd.BindByName = true;
                    cmd.Parameters.Add("unidade", unidade);
                    cmd.Parameters.Add("data", data);
                    OracleDataAdapter da = new OracleDataAdapter(cmd);
                    da.Fill(dtPesos);
                    // The column is added after Fill, so it exists only in this DataTable and
                    // never comes from the database.
                    dtPesos.Columns.Add("DiaSemana", typeof(string));


                    // Itera sobre os registros no DataTable
                    foreach (DataRow row in dtPesos.Rows)
                    {
                        // Converte o valor da coluna para DateTime
                        DateTime data0 = Convert.ToDateTime(row["MTA_DATA"]);

                        // Obtém o dia da semana em português do Brasil
                        string diaSemana = data0.ToString("ddd", new System.Globalization.CultureInfo("pt-BR"));

                        // Define o valor da coluna DiaSemana
                        row["DiaSemana"] = diaSemana;
                    }

                    // No null is assigned first here; instead PopulateColumns below rebuilds the
                    // view's columns from the bound table, so the added DiaSemana column shows up.
                    gridControlPesos.DataSource = dtPesos;

                    // Without repopulating, a view that kept columns from an earlier binding would
                    // not show the computed weekday column.
                    gridViewPesos.PopulateColumns();
                    gridViewPesos.RefreshData();
                    gridViewPesos.BestFitColumns();

                    // Called only after the grid is bound and its columns built, so it runs
                    // against the weights just loaded.
                    inserirValorGridMeta();
                }
            }

            catch (Exception error)
            {
                // Convert.ToDateTime throws on a null MTA_DATA, and the error is reported here
                // like a failed query.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(error.Message);
            }

            finally
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }

          
        }
        #endregion
        #endregion

        #region LIMPA CONTROLES DA META
        /// <summary>
        /// Returns the target editor to an empty state: blanks every target text box, unchecks both
        /// period radio buttons, disables btnCarregaHistorico, resets metaSelecionada and unbinds
        /// both grids and both charts.
        /// </summary>
        private void limpaControlesMeta()
        {
            txtMetaCodUnd.Text = string.Empty;
            txtMetaFantasia.Text = string.Empty;
            txtMetaCrescDesejado.Text = string.Empty;
            txtBiGMetaCrescDesejado.Text = string.Empty;
            txtMetaTktDesejado.Text = string.Empty;
            txtMetaMeta.Text = string.Empty;
            txtMetaBiGMeta.Text = string.Empty;
            txtMetaTktMedio.Text = string.Empty;
            // Each radio button is cleared next to the sales and ticket boxes of the same period.
            chkTotal2Anos.Checked = false;
            txtMetaVenda2Anos.Text = string.Empty;
            txtTkt2Anos.Text = string.Empty;
            chkTotal1Ano.Checked = false;
            txtMetaVenda1Ano.Text = string.Empty;
            txtTkt1Ano.Text = string.Empty;
            txtMetaCodUnd1Ano.Text = string.Empty;
            txtMetaCodUnd2Anos.Text = string.Empty;
            // Stays disabled until some other code turns it back on; nothing in this method does.
            btnCarregaHistorico.Enabled = false;
            metaSelecionada = 0;


            // Setting DataSource to null leaves the weights and suggestion grids empty, so the
            // chart methods find no rows until atualizaPesos binds data again.
            gridControlPesos.DataSource = null;
            gridControlSugestao.DataSource = null;

            chartControlVendas.DataSource = null;
            chartControlHistorico.DataSource = null;

            // Refreshing after unbinding makes both views redraw as empty right away.
            gridViewSugestao.RefreshData();
            gridViewPesos.RefreshData();
        }
        #endregion
        #region ATUALIZA GRÁFICO META
        /// <summary>
        /// Rebuilds the Meta series of chartControlVendas from the rows currently in gridViewPesos:
        /// one point per row, argument formatted day/month and value equal to the row's weight. It
        /// reads the grid instead of the database, so it shows whatever the grid holds, including
        /// edits not yet saved.
        /// </summary>
        private void atualizaGraficoMeta()
        {
            try
            {
                // Points are cleared first so repeated calls do not pile up duplicate points; a
                // chart with no series called Meta throws, and the message box shows the error.
                chartControlVendas.Series["Meta"].Points.Clear();

                // Row handles from 0 to RowCount - 1 follow the view's current order, which for
                // data from atualizaPesos is date order.
                for (int i = 0; i < gridViewPesos.RowCount; i++)
                {
                    // Skips any handle that the view does not report as a data row.
                    if (!gridViewPesos.IsValidRowHandle(i))
                        continue;



                    object data = gridViewPesos.GetRowCellValue(i, "MTA_DATA");
                    object peso = gridViewPesos.GetRowCellValue(i, "MTA_PESO");

                    DateTime Data = new DateTime();

                    double valorPeso = 0;

                    // Rows are left out of the chart when MTA_DATA is not a DateTime (for example
                    // DBNull) or when MTA_PESO is null or does not parse as a double in the
                    // current culture. A row with weight "2,5" parses as 2.5 under pt-BR but
                    // fails, and is skipped, under a culture that uses a dot.
                    if (data is DateTime && peso != null && double.TryParse(peso.ToString(), out valorPeso))
                    {
                        
                        Data = (DateTime)data;
                        // Only day and month appear on the axis, which is enough because
                        // atualizaPesos loads a single month.
                        chartControlVendas.Series["Meta"].Points.Add(new SeriesPoint(Data.ToString("dd/MM"), valorPeso));

                    }
                }
            }
            catch (Exception error)
            {
                // Same cleanup as the loaders; the finally block also closes any wait form still
                // visible, even one a caller opened.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(error.Message);
            }

            finally
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }
        }

        /// <summary>
        /// Same rebuild as the overload above, except that the row whose MTA_DATA equals data0 is
        /// plotted with valor in place of its stored weight. With rows for day 1 (weight 3) and day
        /// 2 (weight 4), data0 set to day 2 and valor 5, the series becomes 3 and 5 while the grid
        /// still holds 4.
        /// </summary>
        private void atualizaGraficoMeta(DateTime data0, double valor)
        {
            try
            {
                chartControlVendas.Series["Meta"].Points.Clear();

                for (int i = 0; i < gridViewPesos.RowCount; i++)
                {
                    if (!gridViewPesos.IsValidRowHandle(i))
                        continue;



                    object data = gridViewPesos.GetRowCellValue(i, "MTA_DATA");
                    object peso = gridViewPesos.GetRowCellValue(i, "MTA_PESO");

                    DateTime Data = new DateTime();

                    double valorPeso = 0;

                    if (data is DateTime && peso != null && double.TryParse(peso.ToString(), out valorPeso))
                    {
                        // The match is exact DateTime equality, time included, and it only applies
                        // to rows whose stored weight already parsed; a row with an empty weight
                        // is still skipped even when its date equals data0.
                        if (data0 == (DateTime)data)
                            valorPeso = valor;
                        
                        Data = (DateTime)data;
                        chartControlVendas.Series["Meta"].Points.Add(new SeriesPoint(Data.ToString("dd/MM"), valorPeso));

                    }
                }
            }
            catch (Exception error)
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(error.Message);
            }

            finally
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }
        }
        #endregion
        #region FORM LOAD
        /// <summary>
        /// Only the connection records are loaded when the form opens; the target month picker
        /// already holds the current date from the constructor.
        /// </summary>
        private void frmParametros_Load(object sender, EventArgs e)
        {
            atualizaDados();
        }
        #endregion
    }

}
