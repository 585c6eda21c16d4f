/*
 * Runs one grouped Oracle query for a store and period while a wait form is showing, binds the
 * rows to a grid with captions and currency formats, and shows the query time in the bottom bar.
 * All the work happens in the constructor, so the form opens either already filled or with an
 * empty grid and a message box if anything throws. The SQL column aliases CHECKOUT, QTD, VALOR and
 * TICKET_MEDIO must match the names the grid columns are looked up by. The export button writes
 * the grid's rows to an .xlsx file and then opens that file.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using Oracle.ManagedDataAccess.Client;

namespace DashBoard.Relatorios
{
    /// <summary>
    /// Sales of one store per checkout over a period: number of sales, total and average ticket,
    /// from open and history orders with status 'MA' and movement 'VM'; returns are not taken off.
    /// </summary>
    public partial class frmVendasPorCheckout : DevExpress.XtraEditors.XtraForm
    {
        #region CONSTRUTORES
        /// <summary>
        /// The dates come as the dashboard's date pickers show them (dd/MM/yyyy); the query runs here.
        /// </summary>
        public frmVendasPorCheckout(string dataInicial, string dataFinal, string nomeUnidade, string codUnidade)
        {
            InitializeComponent();
            System.Diagnostics.Stopwatch timerqrygeral = new System.Diagnostics.Stopwatch();

            try
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                splashScreenManager1.ShowWaitForm();

                // This title also becomes the suggested file name in btnExcel_Click, so changing
                // its format changes the names that exports are saved under.
                lblTitulo.Text = nomeUnidade + " " + "Vendas por Checkout" + " (" + dataInicial + " - " + dataFinal + ")";

                timerqrygeral.Reset();
                // The timer covers opening the connection, running the query and loading the rows.
                // It stops before the grid is bound, so the time spent on binding and formatting
                // is not counted.
                timerqrygeral.Start();

                using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    conn.Open();
                    using (OracleCommand oComm = new OracleCommand())
                    {
                        // :unidade, :datainicial and :datafinal appear in both UNION branches.
                        oComm.BindByName = true;
                        oComm.Connection = conn;
                        // Each branch counts and sums the orders per checkout; the outer query
                        // adds the two branches and divides the total by the count.
                        oComm.CommandText = @"SELECT
	                                            CHECKOUT,
	                                            SUM( QTD ) AS QTD,
	                                            SUM( VALOR ) AS VALOR,
	                                            ROUND( SUM( VALOR ) / SUM( QTD ), 2 ) AS TICKET_MEDIO 
                                            FROM
	                                            (
	                                            SELECT
		                                            TPED_PEDIDO_VENDA.TPED_NUMERO_CHECKOUT AS CHECKOUT,
		                                            COUNT( TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK ) AS QTD,
		                                            SUM( TPED_PEDIDO_VENDA.TPED_VALOR_TOTAL_PEDIDO ) AS VALOR 
	                                            FROM
		                                            TPED_PEDIDO_VENDA 
	                                            WHERE
		                                            TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK = :unidade 
		                                            AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal 
		                                            AND TPED_PEDIDO_VENDA.TPED_STATUS_PEDIDO = 'MA' 
		                                            AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
	                                            GROUP BY
		                                            TPED_PEDIDO_VENDA.TPED_NUMERO_CHECKOUT UNION ALL
	                                            SELECT
		                                            TPED_HISTORICO_VENDA.TPED_NUMERO_CHECKOUT AS CHECKOUT,
		                                            COUNT( TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK ) AS QTD,
		                                            SUM( TPED_HISTORICO_VENDA.TPED_VALOR_TOTAL_PEDIDO ) AS VALOR 
	                                            FROM
		                                            TPED_HISTORICO_VENDA 
	                                            WHERE
		                                            TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK = :unidade 
		                                            AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal 
		                                            AND TPED_HISTORICO_VENDA.TPED_STATUS_PEDIDO = 'MA' 
		                                            AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
	                                            GROUP BY
		                                            TPED_HISTORICO_VENDA.TPED_NUMERO_CHECKOUT 
	                                            ) 
                                            GROUP BY
	                                            CHECKOUT 
                                            ORDER BY
	                                            CHECKOUT";
                        // int.Parse throws FormatException on a non-numeric store code, and
                        // ParseExact throws when a date is not exactly dd/MM/yyyy. Either
                        // exception lands in the catch, and the form then shows the message over
                        // an empty grid.
                        oComm.Parameters.Add("unidade", OracleDbType.Int32).Value = int.Parse(codUnidade);
                        oComm.Parameters.Add("datainicial", OracleDbType.Date).Value = DateTime.ParseExact(dataInicial, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        oComm.Parameters.Add("datafinal", OracleDbType.Date).Value = DateTime.ParseExact(dataFinal, "dd/MM/yyyy", CultureInfo.InvariantCulture);

                        DataTable dtCheckouts = new DataTable();
                        // The DataTable takes its columns from the reader, named by the SQL
                        // aliases, and the using block disposes the reader once every row is
                        // loaded.
                        using (OracleDataReader reader = oComm.ExecuteReader()) dtCheckouts.Load(reader);

                        timerqrygeral.Stop();
                        // The "0.##" format drops trailing zeros, so 1.5 seconds shows as "1.5"
                        // and 2 seconds shows as "2".
                        barTempoVendas.Text = "Tempo de resposta: " + timerqrygeral.Elapsed.TotalSeconds.ToString("0.##") + " segundos.";

                        // Binding creates one grid column per DataTable column. The lookups by
                        // name below depend on this line running first, and a renamed SQL alias
                        // would make them fail.
                        gridControlVendas.DataSource = dtCheckouts;
                        gridViewVendas.Columns["CHECKOUT"].Caption = "Checkout";
                        gridViewVendas.Columns["QTD"].Caption = "Qtd Vendas";
                        gridViewVendas.Columns["VALOR"].Caption = "Total";
                        gridViewVendas.Columns["VALOR"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        // "c2" uses the current culture's currency symbol with two decimals.
                        gridViewVendas.Columns["VALOR"].DisplayFormat.FormatString = "c2";
                        // The average comes from the SQL. For example, a checkout with 10 open
                        // orders totaling 250.00 and 30 history orders totaling 900.00 gets QTD
                        // 40, VALOR 1150.00 and TICKET_MEDIO 1150.00 / 40 = 28.75. Each grouped
                        // row counts at least one order, so the divisor is never zero.
                        gridViewVendas.Columns["TICKET_MEDIO"].Caption = "Ticket Médio";
                        gridViewVendas.Columns["TICKET_MEDIO"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        gridViewVendas.Columns["TICKET_MEDIO"].DisplayFormat.FormatString = "c2";
                        // This runs after the formats are set, so the widths fit the formatted
                        // text.
                        gridViewVendas.BestFitColumns();
                    }
                }
            }
            catch (Exception x)
            {
                // The wait form is closed here so the message box is not left behind it. The
                // finally block then finds the wait form closed and skips closing it a second
                // time.
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                DevExpress.XtraEditors.XtraMessageBox.Show(x.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }
        #endregion

        #region ACTIONS LISTENERS
        /// <summary>
        /// Exports what the grid view currently shows. The user picks the target file, and the file
        /// is opened right after it is written.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // With no rows in the view, this stops before the save dialog appears and shows a
                // notice instead.
                if (gridViewVendas.RowCount > 0)
                {
                    SaveFileDialog sve = new SaveFileDialog();
                    // '/' of the dates in the title cannot be in a file name.
                    sve.FileName = lblTitulo.Text.Replace('/', '_') + ".xlsx";
                    sve.DefaultExt = ".xlsx";
                    sve.Filter = "Excel (.xlsx)|*.xlsx";
                    if (sve.ShowDialog() == DialogResult.OK)
                    {
                        string arquivo = sve.FileName;
                        // The export writes the view's formatted captions and columns, not the raw
                        // DataTable.
                        gridViewVendas.ExportToXlsx(arquivo);
                        // Process.Start on a file path opens that file with the program Windows
                        // associates with .xlsx. If no program is associated, the exception it
                        // raises is caught below and shown.
                        System.Diagnostics.Process.Start(arquivo);
                    }
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Não existem dados para exportar", "Aviso", MessageBoxButtons.OK);
                }
            }
            catch (Exception x)
            {
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                DevExpress.XtraEditors.XtraMessageBox.Show(x.Message, "Erro", MessageBoxButtons.OK);
            }
            finally
            {
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }

        /// <summary>
        /// Escape closes the report from anywhere in the form.
        /// </summary>
        private void frmVendasPorCheckout_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview brings Escape here from the grid too.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        #endregion
    }
}
