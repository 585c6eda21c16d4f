/*
 * Main dashboard form setup: the constructor reads the app settings to size the goals panel, pick
 * the logo and show the product version in the status bar. The Load handler then checks that the
 * Oracle database can be reached, enabling chart zoom and scroll, filling the unit checklist,
 * selecting the "today" button and turning on gauge animation. The three settings fields are read
 * once, when the form is created.
 */
using DashBoard.Class;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Core.Transitions;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Win.Gauges.Linear;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DashBoard
{
    public partial class frmHome : DevExpress.XtraEditors.XtraForm
    {   
        public List<RevenueByDate> GrossRevenueList { get; private set; }
        public int NumOrders { get; set; }
        public decimal TotalRevenue { get; set; }
        public decimal TotalProfit { get; set; }
        private OracleDataReader readerMesAnoAnterior;
        private OracleDataReader readerPeriodoAnoAnterior;
        DataTable dtResumoPeriodo = new DataTable();
        DataTable dt = new DataTable();
        decimal faturamento = 0;
        int totalVendas = 0;
        bool primeiraSelecaoFeita = false;
        int counter = 600;
        DataTable dtResumo = new DataTable();
        bool maximizeVendas = false;
        bool maximizeRentabilidade = false;
        bool maximizeMetas = false;
        bool maximizeGruMerc = false;
        bool maximizeHorario = false;
        bool maximizeResumo = false;
        bool maximizePorFaixa = false;
        string unidades = ConfigurationManager.AppSettings["unidades"];
        string nomeloja = ConfigurationManager.AppSettings["nomeloja"];
        string painelMetas = ConfigurationManager.AppSettings["metas"];
        private Stopwatch stopwatch = new Stopwatch();
        bool mostraSubgrupo = false;
        DataTable dtMeta = new DataTable();
        DataTable dtMetaGrupo = new DataTable();
        DataTable dtUnidades = new DataTable();
        int offsetCounter = 0;

        public frmHome()
        {
            InitializeComponent();
            // Convert.ToBoolean accepts only "True" or "False" in any case. A missing setting
            // gives false, and any other text throws.
            if (Convert.ToBoolean(painelMetas))
            {
                tableLayoutPanelMetas.RowStyles.Clear();
                tableLayoutPanelMetas.RowStyles.Add(new RowStyle(SizeType.Percent, 28.34283F));
                tableLayoutPanelMetas.RowStyles.Add(new RowStyle(SizeType.Percent, 38.32383F));
                tableLayoutPanelMetas.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
                panel6.Visible = true;
            }
            else
            {
                // A 0% first row collapses the goals row, while the other two rows keep the same
                // shares as in the visible layout.
                tableLayoutPanelMetas.RowStyles.Clear();
                tableLayoutPanelMetas.RowStyles.Add(new RowStyle(SizeType.Percent, 0F));
                tableLayoutPanelMetas.RowStyles.Add(new RowStyle(SizeType.Percent, 38.32383F));
                tableLayoutPanelMetas.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
                panel6.Visible = false;
            }
            pictureEditLogo.ToolTip = nomeloja;
            string demo = ConfigurationManager.AppSettings["demo"];
            // Only the exact, case-sensitive value "N" shows a store logo. Any other value,
            // including a missing setting, falls through to the generic logo.
            if (demo == "N")
            {
                if (nomeloja == "welsanix")
                    pictureEditLogo.Image = Properties.Resources.GRUPO_BIG_;
                else if (nomeloja == "elveria")
                {
                    pictureEditLogo.Image = Properties.Resources.LOGO_BIG_BABY;

                }
                else
                    pictureEditLogo.Image = Properties.Resources._10_CIA;
            }
            else
            {
                pictureEditLogo.Image = Properties.Resources.LOGO;
            }

            Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(assembly.Location);
            barStaticItem1.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            // The caption holds an HTML link tag, so it renders as a link only because
            // AllowHtmlText is set on the line above.
            barStaticItem1.Caption = fvi.ProductName + ", Versão: " + fvi.ProductVersion + " "+"<href=https://releases.example/dashboard/releases>CliqueAqui</href>";
            // The hint repeats the product name and version without the tag, so the tooltip shows
            // plain text.
            barStaticItem1.Hint = fvi.ProductName + ", Versão: " + fvi.ProductVersion;


        }

        /// <summary>
        /// This override does not call base.OnShown, so handlers attached to the form's Shown event
        /// are not raised.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {

        }

        private void frmHome_Load(object sender, EventArgs e)
        {
            // The connection is opened only to test that the database is reachable. It is closed
            // and disposed when the using block ends.
            using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
            {
                try
                {
                    conn.Open();
                }
                catch
                {
                    XtraMessageBox.Show("Não foi possível conectar ao banco de dados. A aplicação será encerrada.","Offline");
                    // Application.Exit only asks the message loop to close and returns.
                    // Environment.Exit(1) ends the process at once with code 1, so the rest of
                    // Load never runs without a connection.
                    System.Windows.Forms.Application.Exit();
                    Environment.Exit(1);
                }
            }

            // This assumes the chart's diagram is an XYDiagram; any other type makes the cast
            // yield null, and the next line would throw.
            XYDiagram diagram = chartControlRentabilidade.Diagram as XYDiagram;
            diagram.EnableAxisXScrolling = true;
            diagram.EnableAxisXZooming = true;
            diagram.EnableAxisYScrolling = true;
            diagram.EnableAxisYZooming = true;

            // The setting is split on commas and each part is trimmed. For example, "1, 2 ,3"
            // becomes "1", "2" and "3", and a trailing comma leaves an empty entry.
            List<string> itemsList = unidades
             .Split(',')
             .Select(v => v.Trim())
             .ToList();

            chbUnidades.Properties.Items.Clear();

            foreach (var item in itemsList)
            {
                // Adicionando os itens à CheckedListBoxEdit
                
                chbUnidades.Properties.Items.Add(item);
            }
            // The units are added before this click, so the button's Click handler can already see
            // the full unit list.
            btnHoje.Checked = true;
            btnHoje.Select();
            btnHoje.PerformClick();

            // The quadratic ease-in-out makes the linear gauge move smoothly between values
            // instead of jumping.
            linearScaleComponentGrupal.EnableAnimation = true;
            linearScaleComponentGrupal.EasingFunction = new QuadraticEase();
            linearScaleComponentGrupal.EasingMode = EasingMode.EaseInOut;

            arcScaleComponent1.EnableAnimation = true;
            arcScaleComponent1.EasingFunction = new QuadraticEase();
            arcScaleComponent1.EasingMode = EasingMode.EaseInOut;

        }
    }
}
