/*
 * Shows a product profitability report in a DevExpress grid. Each of the four constructors opens
 * an Oracle connection, runs one query over sales history and open orders for a date range and one
 * or more units, optionally limited to one supplier, and binds the result with captions and number
 * formats. The two overloads that take a supplier merge the history and order rows per product,
 * and two overloads add an auto-numbered ranking column in front. After the constructor has run,
 * the Load handler reads connection rows from a local SQLite file into dtParametros, and
 * checaConexes tries each Oracle server and writes the outcome back to that file. The Excel button
 * exports the grid as shown and opens the file, and Escape closes the form.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Configuration;

namespace DashBoard.Relatorios
{
    public partial class frmRentabilidadePorMercadoria : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Read once from the app settings key "grupo", and null if the key is absent. It is only
        /// compared with one fixed value to choose which SQLite file name is used, in Load and in
        /// both branches of checaConexes; any other value, null included, selects DBParametros.db.
        /// </summary>
        string grupo = ConfigurationManager.AppSettings["grupo"]; /*Nome do grupo ao qual a aplicação pertence*/

        #region VARIAVEIS GLOBAIS

        /// <summary>
        /// The constructor arguments are kept as given and used in two places: as text in the
        /// window title and as the bound values of :dataInicial and :dataFinal, so their format
        /// must be one Oracle can convert to a date.
        /// </summary>
        private string dataInicial;
        private string dataFinal;
        /// <summary>
        /// Each row describes one Oracle connection, with columns id, nome, hostLocal, hostRemoto,
        /// porta, sid, user, pass, codUnidade and conexaoLocal, which checaConexes reads by name.
        /// Filled in Load from the settings file that checaConexes writes.
        /// </summary>
        DataTable dtParametros = new DataTable(); //Armazena os dados do DB
        #endregion

        #region CONSTRUTORES
        /// <summary>
        /// Single-unit report without a supplier filter. The unit code is an int written straight
        /// into both IN lists. The result is bound as returned, with no ranking column, and nomeUnd
        /// is placed in front of the title.
        /// </summary>
        public frmRentabilidadePorMercadoria(string DataInicial, string DataFinal, int Unidade, string nomeUnd)
        {
            InitializeComponent();
            dataInicial = DataInicial;
            dataFinal = DataFinal;
            System.Diagnostics.Stopwatch timerqrygeral = new System.Diagnostics.Stopwatch();

            try
            {
                // Closes any wait form still open before showing a new one, so ShowWaitForm is
                // never called while a wait form is already visible.
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                // The wait form stays open for the whole query. It is closed on every exit path:
                // in the open-failure handler, in the outer catch and in finally.
                splashScreenManager1.ShowWaitForm();

                #region <TÍTULO DA TELA>
                // For example, with unit name "Loja 1" the title reads "Loja 1 Rentabilidade de
                // Mercadoria (start - end)", with both date strings exactly as passed. The Excel
                // export later reuses this title as the file name.
                lblTitulo.Text = nomeUnd + " " + "Rentabilidade de Mercadoria" + " (" + dataInicial + " - " + dataFinal + ")";
                #endregion

                // The stopwatch starts before the connection is opened, so the response time shown
                // includes connecting, running the query and loading the rows, but not the grid
                // formatting that follows.
                timerqrygeral.Reset();
                timerqrygeral.Start();


                // The connection string comes from Conexao.getconnString under a fixed key. The
                // using block closes the connection on success and on error, including when the
                // open-failure handler rethrows.
                using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    // An open failure is cleaned up here and passed on, so the outer catch
                    // shows its own message and the query does not run.
                    try { conn.Open(); }
                    catch
                    {
                        // Cleanup runs here before rethrowing. The outer catch and finally repeat
                        // the same steps, and the IsSplashFormVisible check keeps them from
                        // closing a wait form that is already closed.
                        Cursor = Cursors.Default;
                        if (splashScreenManager1.IsSplashFormVisible)
                            splashScreenManager1.CloseWaitForm();
                        throw;
                    }

                    using (OracleCommand oComm = new OracleCommand())
                    {
                        // BindByName makes ODP.NET match parameters by name. The query uses
                        // :dataInicial and :dataFinal once in each UNION branch, so two parameters
                        // serve four placeholders. With positional binding, four values in
                        // placeholder order would be needed.
                        oComm.BindByName = true;
                        oComm.Connection = conn;
                        // Rentabilidade is (net sales − average unit cost × quantity) / net sales,
                        // rounded to 4 places, per product and supplier. For example, 10 units
                        // sold for 1000 net at an average cost of 60 gives (1000 − 600) / 1000 =
                        // 0.4, shown as 40% by the "P" format; a net sales sum of zero (only free
                        // items) gives a null margin. The UNION ALL yields one row from
                        // sales history and one from open orders for the same COD, and they are
                        // not merged here, so a product can appear twice. The headers are LEFT
                        // JOINed, but the WHERE tests header columns, so item rows without a
                        // matching header are dropped.
                        oComm.CommandText = "SELECT\r\n\t" +
                                            "COD,\r\n\t" +
                                            "TMER_MERCADORIA.TMER_NOME AS MERCADORIA,\r\n\t" +
                                            "TMER_MERCADORIA.TMER_REFERENCIA,\r\n\t" +
                                            "FORNECEDOR,\r\n\t" +
                                            "QTDE_VENDIDA,\r\n\t" +
                                            "RENTABILIDADE \r\n" +
                                            "FROM\r\n\t" +
                                            "(\r\n\t" +
                                            "SELECT\r\n\t\t" +
                                            "TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK AS COD,\r\n\t\t" +
                                            "NVL( SUM( TPED_HISTORICO_VENDA_ITEM.TPED_QTDE_PEDIDA ), 0 ) AS QTDE_VENDIDA,\r\n\t\t" +
                                            "TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK || ' - ' || TFOR_FORNECEDOR.TFOR_NOME_RAZAO AS FORNECEDOR, \r\n\t\t" +
                                            "ROUND((SUM(TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM)\r\n\t\t" +
                                            "-\r\n\t\t" +
                                            "AVG(TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL) * SUM(TPED_HISTORICO_VENDA_ITEM.TPED_QTDE_PEDIDA))\r\n\t\t" +
                                            "/\r\n\t\t" +
                                            "NULLIF(SUM(TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM), 0), 4)\r\n\t\t" +
                                                "AS RENTABILIDADE\r\n\t" +
                                            "FROM\r\n\t\t" +
                                            "TPED_HISTORICO_VENDA_ITEM\r\n\t\t" +
                                            "LEFT JOIN TPED_HISTORICO_VENDA ON TPED_HISTORICO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK = TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK \r\n\t\t\t" +
                                            "AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK\r\n\t\t" +
                                            "LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK \r\n\t\t\t" +
                                            "AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK \r\n\t\t" +
                                                "LEFT JOIN TFOR_FORNECEDOR ON TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK = TMER_ESTOQUE.TMER_FORNECEDOR_PRINCIPAL_FK\r\n\t" +
                                            "WHERE\r\n\t\t" +
                                            "TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN ( " + Unidade.ToString() + " ) " +
                                            "AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( " + Unidade.ToString() + " ) " +
                                            "AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :dataInicial " +
                                            "AND :dataFinal " +
                                            "AND TPED_HISTORICO_VENDA.TPED_STATUS_PEDIDO IN ( 'CL', 'MA' ) \r\n\t\t" +
                                            "AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' \r\n\t" +
                                            "GROUP BY\r\n\t\t" +
                                            "TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK, \r\n\t\t" +
                                            "TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK || ' - ' || TFOR_FORNECEDOR.TFOR_NOME_RAZAO\r\n" +
                                            "UNION ALL\r\n\t" +
                                            "SELECT\r\n\t\t" +
                                            "TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK AS COD,\r\n\t\t" +
                                            "NVL( SUM( TPED_PEDIDO_VENDA_ITEM.TPED_QTDE_PEDIDA ), 0 ) AS QTDE_VENDIDA,\r\n\t\t" +
                                            "TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK || ' - ' || TFOR_FORNECEDOR.TFOR_NOME_RAZAO AS FORNECEDOR, \r\n\t\t" +
                                            "ROUND((SUM(TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM)\r\n\t\t" +
                                            "-\r\n\t\t" +
                                            "AVG(TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL) * SUM(TPED_PEDIDO_VENDA_ITEM.TPED_QTDE_PEDIDA))\r\n\t\t" +
                                            "/\r\n\t\t" +
                                            "NULLIF(SUM(TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM), 0), 4)\r\n\t\t" +
                                                "AS RENTABILIDADE\r\n\t" +
                                            "FROM\r\n\t\t" +
                                            "TPED_PEDIDO_VENDA_ITEM\r\n\t\t" +
                                            "LEFT JOIN TPED_PEDIDO_VENDA ON TPED_PEDIDO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK = TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK \r\n\t\t\t" +
                                            "AND TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK\r\n\t\t" +
                                            "LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK \r\n\t\t\t" +
                                            "AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK \r\n\t\t" +
                                                "LEFT JOIN TFOR_FORNECEDOR ON TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK = TMER_ESTOQUE.TMER_FORNECEDOR_PRINCIPAL_FK\r\n\t" +
                                            "WHERE\r\n\t\t" +
                                            "TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN ( " + Unidade.ToString() + " ) " +
                                            "AND TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( " + Unidade.ToString() + " ) " +
                                            "AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :dataInicial " +
                                            "AND :dataFinal " +
                                            "AND TPED_PEDIDO_VENDA.TPED_STATUS_PEDIDO IN ( 'CL', 'MA' ) \r\n\t\t" +
                                            "AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' \r\n\t" +
                                            "GROUP BY\r\n\t\t" +
                                            "TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK, \r\n\t\t" +
                                            "TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK || ' - ' || TFOR_FORNECEDOR.TFOR_NOME_RAZAO\r\n\t" +
                                            ")\r\n\t" +
                                            "LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = COD \r\n\t\r\n" +
                                            "ORDER BY\r\n\t" +
                                            "RENTABILIDADE DESC";
                        // A null date string is sent as DBNull. BETWEEN against a null bound is
                        // never true, so both branches return no rows and the grid comes up empty
                        // rather than failing.
                        oComm.Parameters.Add("dataInicial", (object)dataInicial ?? DBNull.Value);
                        oComm.Parameters.Add("dataFinal", (object)dataFinal ?? DBNull.Value);

                        // The reader's schema defines the table's columns, so column names come
                        // from the query aliases: COD, MERCADORIA, TMER_REFERENCIA, FORNECEDOR,
                        // QTDE_VENDIDA, RENTABILIDADE.
                        DataTable dtMercadorias = new DataTable();

                        // DataTable.Load reads every row before the reader is disposed. The data
                        // then stays in memory after the connection closes, and the grid binds to
                        // that copy.
                        using (OracleDataReader reader = oComm.ExecuteReader()) dtMercadorias.Load(reader);

                        timerqrygeral.Stop();
                        // "0.##" keeps at most two decimals and drops trailing zeros: 1.234 s
                        // shows as "1.23" and 2 s as "2".
                        barTempoMercadorias.Text = "Tempo de resposta: " + timerqrygeral.Elapsed.TotalSeconds.ToString("0.##") + " segundos.";

                        // Binding the table makes the grid create one column per DataTable column,
                        // named by field. The caption lookups below depend on those field names,
                        // so renaming a query alias means changing the matching lookup too.
                        gridControlVendas.DataSource = dtMercadorias;
                        // Only captions change here; the field names stay the query aliases, which
                        // is what the indexers look up.
                        gridViewVendas.Columns["COD"].Caption = "Cod";
                        gridViewVendas.Columns["MERCADORIA"].Caption = "Mercadoria";
                        gridViewVendas.Columns["TMER_REFERENCIA"].Caption = "Referência";
                        gridViewVendas.Columns["FORNECEDOR"].Caption = "Fornecedor";
                        gridViewVendas.Columns["QTDE_VENDIDA"].Caption = "Qtd Vendida";
                        gridViewVendas.Columns["RENTABILIDADE"].Caption = "Rentabilidade";
                        // The format applies only to display. The cell value stays the rounded
                        // fraction from the query, and a null margin shows as an empty cell.
                        gridViewVendas.Columns["RENTABILIDADE"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        gridViewVendas.Columns["RENTABILIDADE"].DisplayFormat.FormatString = "P";
                        // BestFitColumns sizes each column to its content. The designer turns
                        // ColumnAutoWidth off, so these widths are kept and wide results scroll
                        // horizontally instead of being squeezed.
                        gridViewVendas.BestFitColumns();
                    }
                }
            }
            catch (Exception x)
            {
                // Any failure, whether in the connection, the query or a missing column in a
                // caption lookup, ends up here. The form still opens, with the message shown and
                // the grid left unbound or partly set up.
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                DevExpress.XtraEditors.XtraMessageBox.Show(x.Message);
            }
            finally
            {
                // Runs after both success and failure, so the wait form is closed even when the
                // query succeeds and no catch ran.
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }

        /// <summary>
        /// Multi-unit report without a supplier filter. Unidades is a comma-separated list turned
        /// into bind parameters by parametrosUnidades. The result is copied into a table with a
        /// leading Ranking column, and the title carries only the report name and dates.
        /// </summary>
        public frmRentabilidadePorMercadoria(string DataInicial, string DataFinal, string Unidades, string nomeUnd)
        {
            InitializeComponent();
            dataInicial = DataInicial;
            dataFinal = DataFinal;
            System.Diagnostics.Stopwatch timerqrygeral = new System.Diagnostics.Stopwatch();

            try
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                splashScreenManager1.ShowWaitForm();

                #region <TÍTULO DA TELA>
                // The nomeUnd argument is not part of this title.
                lblTitulo.Text = "Rentabilidade de Mercadoria" + " (" + dataInicial + " - " + dataFinal + ")";
                #endregion

                timerqrygeral.Reset();
                timerqrygeral.Start();


                using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    // A failure here is passed on, and the outer catch reports it.
                    try { conn.Open(); }
                    catch
                    {
                        Cursor = Cursors.Default;
                        if (splashScreenManager1.IsSplashFormVisible)
                            splashScreenManager1.CloseWaitForm();
                        throw;
                    }

                    using (OracleCommand oComm = new OracleCommand())
                    {
                        oComm.BindByName = true;
                        oComm.Connection = conn;
                        // Must run before ExecuteReader, since it adds one parameter per unit to
                        // oComm. The returned text, such as ":unidade0, :unidade1", is put into
                        // all four IN lists, and BindByName lets each name fill every place it
                        // appears.
                        string unidadesIn = parametrosUnidades(oComm, Unidades);
                        // Same two-branch query as the single-unit overload. Only the unit filter
                        // differs: it uses the bound parameter names instead of a literal code.
                        oComm.CommandText = "SELECT\r\n\t" +
                                            "COD,\r\n\t" +
                                            "TMER_MERCADORIA.TMER_NOME AS MERCADORIA,\r\n\t" +
                                            "TMER_MERCADORIA.TMER_REFERENCIA,\r\n\t" +
                                            "FORNECEDOR,\r\n\t" +
                                            "QTDE_VENDIDA,\r\n\t" +
                                            "RENTABILIDADE \r\n" +
                                            "FROM\r\n\t" +
                                            "(\r\n\t" +
                                            "SELECT\r\n\t\t" +
                                            "TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK AS COD,\r\n\t\t" +
                                            "NVL( SUM( TPED_HISTORICO_VENDA_ITEM.TPED_QTDE_PEDIDA ), 0 ) AS QTDE_VENDIDA,\r\n\t\t" +
                                            "TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK || ' - ' || TFOR_FORNECEDOR.TFOR_NOME_RAZAO AS FORNECEDOR, \r\n\t\t" +
                                            "ROUND((SUM(TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM)\r\n\t\t" +
                                            "-\r\n\t\t" +
                                            "AVG(TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL) * SUM(TPED_HISTORICO_VENDA_ITEM.TPED_QTDE_PEDIDA))\r\n\t\t" +
                                            "/\r\n\t\t" +
                                            "NULLIF(SUM(TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM), 0), 4)\r\n\t\t" +
                                                "AS RENTABILIDADE\r\n\t" +
                                            "FROM\r\n\t\t" +
                                            "TPED_HISTORICO_VENDA_ITEM\r\n\t\t" +
                                            "LEFT JOIN TPED_HISTORICO_VENDA ON TPED_HISTORICO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK = TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK \r\n\t\t\t" +
                                            "AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK\r\n\t\t" +
                                            "LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK \r\n\t\t\t" +
                                            "AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK \r\n\t\t" +
                                                "LEFT JOIN TFOR_FORNECEDOR ON TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK = TMER_ESTOQUE.TMER_FORNECEDOR_PRINCIPAL_FK\r\n\t" +
                                            "WHERE\r\n\t\t" +
                                            "TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN ( " + unidadesIn + " ) " +
                                            "AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( " + unidadesIn + " ) " +
                                            "AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :dataInicial " +
                                            "AND :dataFinal " +
                                            "AND TPED_HISTORICO_VENDA.TPED_STATUS_PEDIDO IN ( 'CL', 'MA' ) \r\n\t\t" +
                                            "AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' \r\n\t" +
                                            "GROUP BY\r\n\t\t" +
                                            "TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK, \r\n\t\t" +
                                            "TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK || ' - ' || TFOR_FORNECEDOR.TFOR_NOME_RAZAO\r\n" +
                                            "UNION ALL\r\n\t" +
                                            "SELECT\r\n\t\t" +
                                            "TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK AS COD,\r\n\t\t" +
                                            "NVL( SUM( TPED_PEDIDO_VENDA_ITEM.TPED_QTDE_PEDIDA ), 0 ) AS QTDE_VENDIDA,\r\n\t\t" +
                                            "TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK || ' - ' || TFOR_FORNECEDOR.TFOR_NOME_RAZAO AS FORNECEDOR, \r\n\t\t" +
                                            "ROUND((SUM(TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM)\r\n\t\t" +
                                            "-\r\n\t\t" +
                                            "AVG(TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL) * SUM(TPED_PEDIDO_VENDA_ITEM.TPED_QTDE_PEDIDA))\r\n\t\t" +
                                            "/\r\n\t\t" +
                                            "NULLIF(SUM(TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM), 0), 4)\r\n\t\t" +
                                                "AS RENTABILIDADE\r\n\t" +
                                            "FROM\r\n\t\t" +
                                            "TPED_PEDIDO_VENDA_ITEM\r\n\t\t" +
                                            "LEFT JOIN TPED_PEDIDO_VENDA ON TPED_PEDIDO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK = TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK \r\n\t\t\t" +
                                            "AND TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK\r\n\t\t" +
                                            "LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK \r\n\t\t\t" +
                                            "AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK \r\n\t\t" +
                                                "LEFT JOIN TFOR_FORNECEDOR ON TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK = TMER_ESTOQUE.TMER_FORNECEDOR_PRINCIPAL_FK\r\n\t" +
                                            "WHERE\r\n\t\t" +
                                            "TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN ( " + unidadesIn + " ) " +
                                            "AND TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( " + unidadesIn + " ) " +
                                            "AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :dataInicial " +
                                            "AND :dataFinal " +
                                            "AND TPED_PEDIDO_VENDA.TPED_STATUS_PEDIDO IN ( 'CL', 'MA' ) \r\n\t\t" +
                                            "AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' \r\n\t" +
                                            "GROUP BY\r\n\t\t" +
                                            "TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK, \r\n\t\t" +
                                            "TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK || ' - ' || TFOR_FORNECEDOR.TFOR_NOME_RAZAO\r\n\t" +
                                            ")\r\n\t" +
                                            "LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = COD \r\n\t\r\n" +
                                            "ORDER BY\r\n\t" +
                                            "RENTABILIDADE DESC";
                        // Added after the unit parameters. With BindByName on, the order in which
                        // parameters are added does not matter.
                        oComm.Parameters.Add("dataInicial", (object)dataInicial ?? DBNull.Value);
                        oComm.Parameters.Add("dataFinal", (object)dataFinal ?? DBNull.Value);

                        DataTable dtMercadorias = new DataTable();

                        using (OracleDataReader reader = oComm.ExecuteReader()) dtMercadorias.Load(reader);

                        // The copy is needed because the Ranking column must exist before any row
                        // is loaded, so that it receives the generated values.
                        DataTable tabela2 = new DataTable(dtMercadorias.TableName);
                        DataColumn coluna;

                        // Ranking numbers rows 1, 2, 3 in the order the query returned them, which
                        // is RENTABILIDADE DESC. In Oracle, nulls sort first under DESC, so
                        // products with a null margin take the top positions.
                        coluna = new DataColumn("Ranking");
                        coluna.AutoIncrement = true;
                        coluna.AutoIncrementSeed = 1;
                        coluna.AutoIncrementStep = 1;
                        coluna.DataType = typeof(System.Int32);
                        tabela2.Columns.Add(coluna);
                        // BeginLoadData suspends notifications, index upkeep and constraint checks
                        // while rows are loaded, and EndLoadData turns them back on.
                        tabela2.BeginLoadData();
                        DataTableReader leitordados = new DataTableReader(dtMercadorias);
                        // Load adds the reader's columns after Ranking, since they are not present
                        // yet, and fills them by name. Ranking is absent from the reader, so each
                        // new row takes the next auto-increment value.
                        tabela2.Load(leitordados);
                        tabela2.EndLoadData();


                        //Linhas que exibem os dados das queries no barTempoMercadorias e faz o bind dos dados nos grids.
                        timerqrygeral.Stop();
                        // The stop comes after the ranking copy, so here the shown time also
                        // covers building tabela2.
                        barTempoMercadorias.Text = "Tempo de resposta: " + timerqrygeral.Elapsed.TotalSeconds.ToString("0.##") + " segundos.";

                        gridControlVendas.DataSource = tabela2;
                        // Ranking was added first, so it is column 0 in the grid, and the lookup
                        // by index relies on that order. COD keeps its default caption in this
                        // overload.
                        gridViewVendas.Columns[0].Caption = "Posição";
                        gridViewVendas.Columns["MERCADORIA"].Caption = "Mercadoria";
                        gridViewVendas.Columns["TMER_REFERENCIA"].Caption = "Referência";
                        gridViewVendas.Columns["FORNECEDOR"].Caption = "Fornecedor";
                        gridViewVendas.Columns["QTDE_VENDIDA"].Caption = "Qtd Vendida";
                        gridViewVendas.Columns["RENTABILIDADE"].Caption = "Rentabilidade";
                        gridViewVendas.Columns["RENTABILIDADE"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        gridViewVendas.Columns["RENTABILIDADE"].DisplayFormat.FormatString = "P";
                        gridViewVendas.BestFitColumns();
                    }
                }
            }
            catch (Exception x)
            {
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
        /// <summary>
        /// Single-unit report for one supplier. The query merges history and order rows per product
        /// and adds average net price and average unit cost. The result is then copied into a table
        /// with a leading Ranking column.
        /// </summary>
        public frmRentabilidadePorMercadoria(string DataInicial, string DataFinal, int Unidade, string nomeUnd, string Fornecedor)
        {
            InitializeComponent();
            dataInicial = DataInicial;
            dataFinal = DataFinal;
            System.Diagnostics.Stopwatch timerqrygeral = new System.Diagnostics.Stopwatch();

            try
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                splashScreenManager1.ShowWaitForm();

                #region <TÍTULO DA TELA>
                // Unlike the first overload, this title puts a hyphen between the unit name and
                // the report name.
                lblTitulo.Text = nomeUnd + " " + "- Rentabilidade de Mercadoria"
                    + " (" + dataInicial + " - " + dataFinal + ")";
                #endregion

                timerqrygeral.Reset();
                timerqrygeral.Start();


                using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    // If the open fails, the outer catch reports that error.
                    try { conn.Open(); }
                    catch
                    {
                        Cursor = Cursors.Default;
                        if (splashScreenManager1.IsSplashFormVisible)
                            splashScreenManager1.CloseWaitForm();
                        throw;
                    }

                    using (OracleCommand oComm = new OracleCommand())
                    {
                        oComm.BindByName = true;
                        oComm.Connection = conn;
                        // The inner branches work as in the overloads without a supplier, plus
                        // VLR_LIQUIDO and CUSTO_MEDIO and a :fornecedor filter. Rows without a
                        // supplier are dropped because the filter tests the joined table. The
                        // outer GROUP BY then folds the history row and the order row of a product
                        // into one. For example, history 10 units for 1000 and orders 5 units for
                        // 500 give QTDE_VENDIDA 15 and MEDIA_VLR_LIQUIDO 1500 / 15 = 100.
                        // RENTABILIDADE is the plain average of the branch margins, not weighted
                        // by volume: 0.4 and 0.2 give 0.3. AVG skips nulls, so a branch with a
                        // null margin leaves the other's value.
                        oComm.CommandText = "SELECT\r\n\t" +
                                            "COD,\r\n\t" +
                                            "TMER_MERCADORIA.TMER_NOME AS MERCADORIA,\r\n\t" +
                                            "TMER_MERCADORIA.TMER_REFERENCIA as REFERENCIA,\r\n\t" +
                                            "FORNECEDOR,\r\n\t" +
                                            "SUM(QTDE_VENDIDA) as QTDE_VENDIDA, \r\n\t" +
                                            "ROUND(SUM(VLR_LIQUIDO) / SUM(QTDE_VENDIDA), 4 ) as MEDIA_VLR_LIQUIDO,\r\n\t" +
                                            "AVG(CUSTO_MEDIO) as CUSTO_MEDIO,\r\n\t" +
                                            "AVG(RENTABILIDADE) as RENTABILIDADE\r\n" +
                                            "FROM\r\n\t" +
                                            "(\r\n\t" +
                                            "SELECT\r\n\t\t" +
                                            "TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK AS COD,\r\n\t\t" +
                                            "NVL( SUM( TPED_HISTORICO_VENDA_ITEM.TPED_QTDE_PEDIDA ), 0 ) AS QTDE_VENDIDA,\r\n\t\t" +
                                            "TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK || ' - ' || TFOR_FORNECEDOR.TFOR_NOME_RAZAO AS FORNECEDOR, \r\n\t\t" +
                                            "SUM( TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM ) AS VLR_LIQUIDO, \r\n\t\t" +
                                            "AVG( TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL ) AS CUSTO_MEDIO,\r\n\t\t" +
                                            "ROUND((SUM(TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM)\r\n\t\t" +
                                            "-\r\n\t\t" +
                                            "AVG(TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL) * SUM(TPED_HISTORICO_VENDA_ITEM.TPED_QTDE_PEDIDA))\r\n\t\t" +
                                            "/\r\n\t\t" +
                                            "NULLIF(SUM(TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM), 0), 4)\r\n\t\t" +
                                                "AS RENTABILIDADE\r\n\t" +
                                            "FROM\r\n\t\t" +
                                            "TPED_HISTORICO_VENDA_ITEM\r\n\t\t" +
                                            "LEFT JOIN TPED_HISTORICO_VENDA ON TPED_HISTORICO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK = TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK \r\n\t\t\t" +
                                            "AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK\r\n\t\t" +
                                            "LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK \r\n\t\t\t" +
                                            "AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK \r\n\t\t" +
                                                "LEFT JOIN TFOR_FORNECEDOR ON TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK = TMER_ESTOQUE.TMER_FORNECEDOR_PRINCIPAL_FK                                            \r\n\t" +
                                            "WHERE\r\n\t\t" +
                                            "TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN ( " + Unidade.ToString() + " ) " +
                                            "AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( " + Unidade.ToString() + " ) " +
                                            "AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :dataInicial " +
                                            "AND :dataFinal " +
                                            "AND TPED_HISTORICO_VENDA.TPED_STATUS_PEDIDO IN ( 'CL', 'MA' ) \r\n\t\t" +
                                            "AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' \r\n" +
                                            "AND TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK = :fornecedor " +
                                            "GROUP BY\r\n\t\t" +
                                            "TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK, \r\n\t\t" +
                                            "TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK || ' - ' || TFOR_FORNECEDOR.TFOR_NOME_RAZAO\r\n" +
                                            "UNION ALL\r\n\t" +
                                            "SELECT\r\n\t\t" +
                                            "TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK AS COD,\r\n\t\t" +
                                            "NVL( SUM( TPED_PEDIDO_VENDA_ITEM.TPED_QTDE_PEDIDA ), 0 ) AS QTDE_VENDIDA,\r\n\t\t" +
                                            "TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK || ' - ' || TFOR_FORNECEDOR.TFOR_NOME_RAZAO AS FORNECEDOR," +
                                            "SUM( TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM ) AS VLR_LIQUIDO, \r\n\t\t" +
                                            "AVG( TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL ) AS CUSTO_MEDIO,\r\n\t\t" +
                                            "ROUND((SUM(TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM)\r\n\t\t" +
                                            "-\r\n\t\t" +
                                            "AVG(TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL) * SUM(TPED_PEDIDO_VENDA_ITEM.TPED_QTDE_PEDIDA))\r\n\t\t" +
                                            "/\r\n\t\t" +
                                            "NULLIF(SUM(TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM), 0), 4)\r\n\t\t" +
                                                "AS RENTABILIDADE\r\n\t" +
                                            "FROM\r\n\t\t" +
                                            "TPED_PEDIDO_VENDA_ITEM\r\n\t\t" +
                                            "LEFT JOIN TPED_PEDIDO_VENDA ON TPED_PEDIDO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK = TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK \r\n\t\t\t" +
                                            "AND TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK\r\n\t\t" +
                                            "LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK \r\n\t\t\t" +
                                            "AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK \r\n\t\t" +
                                                "LEFT JOIN TFOR_FORNECEDOR ON TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK = TMER_ESTOQUE.TMER_FORNECEDOR_PRINCIPAL_FK\r\n\t" +
                                            "WHERE\r\n\t\t" +
                                            "TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN ( " + Unidade.ToString() + " ) " +
                                            "AND TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( " + Unidade.ToString() + " ) " +
                                            "AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :dataInicial " +
                                            "AND :dataFinal " +
                                            "AND TPED_PEDIDO_VENDA.TPED_STATUS_PEDIDO IN ( 'CL', 'MA' ) \r\n\t\t" +
                                            "AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' \r\n" +
                                            "AND TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK = :fornecedor " +
                                            "GROUP BY\r\n\t\t" +
                                            "TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK, \r\n\t\t" +
                                            "TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK || ' - ' || TFOR_FORNECEDOR.TFOR_NOME_RAZAO\r\n\t" +
                                            ")\r\n\t" +
                                            "LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = COD \r\n" +
                                            "GROUP BY\r\n\t\t" +
                                            "COD,\r\n\t\t" +
                                            "TMER_NOME,\r\n\t\t" +
                                            "TMER_REFERENCIA,\r\n\t\t" +
                                            "FORNECEDOR\r\n" +
                                            "ORDER BY \r\n" +
                                            "RENTABILIDADE DESC";
                        oComm.Parameters.Add("dataInicial", (object)dataInicial ?? DBNull.Value);
                        oComm.Parameters.Add("dataFinal", (object)dataFinal ?? DBNull.Value);
                        // :fornecedor is compared with the supplier key. A null Fornecedor is sent
                        // as DBNull, which matches no row, so the grid comes up empty.
                        oComm.Parameters.Add("fornecedor", (object)Fornecedor ?? DBNull.Value);

                        DataTable dtMercadorias = new DataTable();

                        // Column names here include REFERENCIA, MEDIA_VLR_LIQUIDO and CUSTO_MEDIO,
                        // which the caption code below looks up.
                        using (OracleDataReader reader = oComm.ExecuteReader()) dtMercadorias.Load(reader);

                        //Linhas que exibem os dados das queries no barTempoMercadorias e faz o bind dos dados nos grids.
                        timerqrygeral.Stop();
                        // The time is taken here, before the ranking copy is built.
                        barTempoMercadorias.Text = "Tempo de resposta: " + timerqrygeral.Elapsed.TotalSeconds.ToString("0.##") + " segundos.";


                        // Built the same way as in the multi-unit overload without a supplier. The
                        // ranking follows RENTABILIDADE DESC, which after the outer GROUP BY is
                        // the averaged margin.
                        DataTable tabela2 = new DataTable(dtMercadorias.TableName);
                        DataColumn coluna;

                        coluna = new DataColumn("Ranking");
                        coluna.AutoIncrement = true;
                        coluna.AutoIncrementSeed = 1;
                        coluna.AutoIncrementStep = 1;
                        coluna.DataType = typeof(System.Int32);
                        tabela2.Columns.Add(coluna);
                        tabela2.BeginLoadData();
                        DataTableReader leitordados = new DataTableReader(dtMercadorias);
                        tabela2.Load(leitordados);
                        tabela2.EndLoadData();

                        timerqrygeral.Stop();
                        barTempoMercadorias.Text = "Tempo de resposta: " + timerqrygeral.Elapsed.TotalSeconds.ToString("0.##") + " segundos.";

                        // tabela2 holds Ranking first and then the query columns in order, so
                        // column 0 below is Ranking.
                        gridControlVendas.DataSource = tabela2;
                        gridViewVendas.Columns[0].Caption = "Posição";
                        gridViewVendas.Columns["COD"].Caption = "Cod";
                        gridViewVendas.Columns["MERCADORIA"].Caption = "Mercadoria";
                        gridViewVendas.Columns["REFERENCIA"].Caption = "Referência";
                        gridViewVendas.Columns["FORNECEDOR"].Caption = "Fornecedor";
                        gridViewVendas.Columns["QTDE_VENDIDA"].Caption = "Qtd Vendida";
                        gridViewVendas.Columns["MEDIA_VLR_LIQUIDO"].Caption = "Média Vlr Vendido";
                        gridViewVendas.Columns["CUSTO_MEDIO"].Caption = "Custo Médio Und";
                        gridViewVendas.Columns["RENTABILIDADE"].Caption = "Rentabilidade";
                        // "C" formats with the current culture's currency symbol and decimals. For
                        // example, 12.5 shows as the local currency symbol plus 12.50.
                        gridViewVendas.Columns["CUSTO_MEDIO"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        gridViewVendas.Columns["CUSTO_MEDIO"].DisplayFormat.FormatString = "C";
                        gridViewVendas.Columns["MEDIA_VLR_LIQUIDO"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        gridViewVendas.Columns["MEDIA_VLR_LIQUIDO"].DisplayFormat.FormatString = "C";
                        gridViewVendas.Columns["RENTABILIDADE"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        gridViewVendas.Columns["RENTABILIDADE"].DisplayFormat.FormatString = "P";
                        gridViewVendas.BestFitColumns();
                    }
                }
            }
            catch (Exception x)
            {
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

        /// <summary>
        /// Multi-unit report for one supplier. It uses the merged query of the single-unit supplier
        /// overload with bound unit parameters, and binds the result directly, with no Ranking
        /// column.
        /// </summary>
        public frmRentabilidadePorMercadoria(string DataInicial, string DataFinal, string Unidades, string nomeUnd, string Fornecedor)
        {
            InitializeComponent();
            dataInicial = DataInicial;
            dataFinal = DataFinal;
            System.Diagnostics.Stopwatch timerqrygeral = new System.Diagnostics.Stopwatch();

            try
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                splashScreenManager1.ShowWaitForm();

                #region <TÍTULO DA TELA>
                // As in the other multi-unit overload, nomeUnd does not appear in the title.
                lblTitulo.Text = "Rentabilidade de Mercadoria" + " (" + dataInicial + " - " + dataFinal + ")";
                #endregion

                timerqrygeral.Reset();
                timerqrygeral.Start();


                using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    // If the open fails, that error is passed on and shown by the outer catch.
                    try { conn.Open(); }
                    catch
                    {
                        Cursor = Cursors.Default;
                        if (splashScreenManager1.IsSplashFormVisible)
                            splashScreenManager1.CloseWaitForm();
                        throw;
                    }

                    using (OracleCommand oComm = new OracleCommand())
                    {
                        oComm.BindByName = true;
                        oComm.Connection = conn;
                        // Adds :unidade0 onward to oComm before the command runs. Each name is
                        // used in the two IN lists of each UNION branch.
                        string unidadesIn = parametrosUnidades(oComm, Unidades);
                        // Same merged query as the single-unit supplier overload. Only the unit
                        // filter uses the generated parameter names.
                        oComm.CommandText = "SELECT\r\n\t" +
                                            "COD,\r\n\t" +
                                            "TMER_MERCADORIA.TMER_NOME AS MERCADORIA,\r\n\t" +
                                            "TMER_MERCADORIA.TMER_REFERENCIA as REFERENCIA,\r\n\t" +
                                            "FORNECEDOR,\r\n\t" +
                                            "SUM(QTDE_VENDIDA) as QTDE_VENDIDA, \r\n\t" +
                                            "ROUND(SUM(VLR_LIQUIDO) / SUM(QTDE_VENDIDA), 4 ) as MEDIA_VLR_LIQUIDO,\r\n\t" +
                                            "AVG(CUSTO_MEDIO) as CUSTO_MEDIO,\r\n\t" +
                                            "AVG(RENTABILIDADE) as RENTABILIDADE\r\n" +
                                            "FROM\r\n\t" +
                                            "(\r\n\t" +
                                            "SELECT\r\n\t\t" +
                                            "TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK AS COD,\r\n\t\t" +
                                            "NVL( SUM( TPED_HISTORICO_VENDA_ITEM.TPED_QTDE_PEDIDA ), 0 ) AS QTDE_VENDIDA,\r\n\t\t" +
                                            "TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK || ' - ' || TFOR_FORNECEDOR.TFOR_NOME_RAZAO AS FORNECEDOR, \r\n\t\t" +
                                            "SUM( TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM ) AS VLR_LIQUIDO, \r\n\t\t" +
                                            "AVG( TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL ) AS CUSTO_MEDIO,\r\n\t\t" +
                                            "ROUND((SUM(TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM)\r\n\t\t" +
                                            "-\r\n\t\t" +
                                            "AVG(TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL) * SUM(TPED_HISTORICO_VENDA_ITEM.TPED_QTDE_PEDIDA))\r\n\t\t" +
                                            "/\r\n\t\t" +
                                            "NULLIF(SUM(TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM), 0), 4)\r\n\t\t" +
                                                "AS RENTABILIDADE\r\n\t" +
                                            "FROM\r\n\t\t" +
                                            "TPED_HISTORICO_VENDA_ITEM\r\n\t\t" +
                                            "LEFT JOIN TPED_HISTORICO_VENDA ON TPED_HISTORICO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK = TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK \r\n\t\t\t" +
                                            "AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK\r\n\t\t" +
                                            "LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK \r\n\t\t\t" +
                                            "AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK \r\n\t\t" +
                                                "LEFT JOIN TFOR_FORNECEDOR ON TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK = TMER_ESTOQUE.TMER_FORNECEDOR_PRINCIPAL_FK                                            \r\n\t" +
                                            "WHERE\r\n\t\t" +
                                            "TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN ( " + unidadesIn + " ) " +
                                            "AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( " + unidadesIn + " ) " +
                                            "AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :dataInicial " +
                                            "AND :dataFinal " +
                                            "AND TPED_HISTORICO_VENDA.TPED_STATUS_PEDIDO IN ( 'CL', 'MA' ) \r\n\t\t" +
                                            "AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' \r\n" +
                                            "AND TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK = :fornecedor " +
                                            "GROUP BY\r\n\t\t" +
                                            "TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK, \r\n\t\t" +
                                            "TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK || ' - ' || TFOR_FORNECEDOR.TFOR_NOME_RAZAO\r\n" +
                                            "UNION ALL\r\n\t" +
                                            "SELECT\r\n\t\t" +
                                            "TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK AS COD,\r\n\t\t" +
                                            "NVL( SUM( TPED_PEDIDO_VENDA_ITEM.TPED_QTDE_PEDIDA ), 0 ) AS QTDE_VENDIDA,\r\n\t\t" +
                                            "TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK || ' - ' || TFOR_FORNECEDOR.TFOR_NOME_RAZAO AS FORNECEDOR," +
                                            "SUM( TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM ) AS VLR_LIQUIDO, \r\n\t\t" +
                                            "AVG( TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL ) AS CUSTO_MEDIO,\r\n\t\t" +
                                            "ROUND((SUM(TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM)\r\n\t\t" +
                                            "-\r\n\t\t" +
                                            "AVG(TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL) * SUM(TPED_PEDIDO_VENDA_ITEM.TPED_QTDE_PEDIDA))\r\n\t\t" +
                                            "/\r\n\t\t" +
                                            "NULLIF(SUM(TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM), 0), 4)\r\n\t\t" +
                                                "AS RENTABILIDADE\r\n\t" +
                                            "FROM\r\n\t\t" +
                                            "TPED_PEDIDO_VENDA_ITEM\r\n\t\t" +
                                            "LEFT JOIN TPED_PEDIDO_VENDA ON TPED_PEDIDO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK = TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK \r\n\t\t\t" +
                                            "AND TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK\r\n\t\t" +
                                            "LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK \r\n\t\t\t" +
                                            "AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK \r\n\t\t" +
                                                "LEFT JOIN TFOR_FORNECEDOR ON TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK = TMER_ESTOQUE.TMER_FORNECEDOR_PRINCIPAL_FK\r\n\t" +
                                            "WHERE\r\n\t\t" +
                                            "TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN ( " + unidadesIn + " ) " +
                                            "AND TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( " + unidadesIn + " ) " +
                                            "AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :dataInicial " +
                                            "AND :dataFinal " +
                                            "AND TPED_PEDIDO_VENDA.TPED_STATUS_PEDIDO IN ( 'CL', 'MA' ) \r\n\t\t" +
                                            "AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' \r\n" +
                                            "AND TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK = :fornecedor " +
                                            "GROUP BY\r\n\t\t" +
                                            "TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK, \r\n\t\t" +
                                            "TFOR_FORNECEDOR.TFOR_FORNECEDOR_PK || ' - ' || TFOR_FORNECEDOR.TFOR_NOME_RAZAO\r\n\t" +
                                            ")\r\n\t" +
                                            "LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = COD \r\n" +
                                            "GROUP BY\r\n\t\t" +
                                            "COD,\r\n\t\t" +
                                            "TMER_NOME,\r\n\t\t" +
                                            "TMER_REFERENCIA,\r\n\t\t" +
                                            "FORNECEDOR\r\n" +
                                            "ORDER BY \r\n" +
                                            "RENTABILIDADE DESC";
                        oComm.Parameters.Add("dataInicial", (object)dataInicial ?? DBNull.Value);
                        oComm.Parameters.Add("dataFinal", (object)dataFinal ?? DBNull.Value);
                        // The same null rule applies here: a null supplier is bound as DBNull and
                        // yields no rows.
                        oComm.Parameters.Add("fornecedor", (object)Fornecedor ?? DBNull.Value);

                        DataTable dtMercadorias = new DataTable();

                        using (OracleDataReader reader = oComm.ExecuteReader()) dtMercadorias.Load(reader);

                        //Linhas que exibem os dados das queries no barTempoMercadorias e faz o bind dos dados nos grids.
                        timerqrygeral.Stop();
                        barTempoMercadorias.Text = "Tempo de resposta: " + timerqrygeral.Elapsed.TotalSeconds.ToString("0.##") + " segundos.";

                        // Bound without a ranking copy, so there is no Posição column and the
                        // first column is COD. The captions and "C"/"P" formats match the
                        // single-unit supplier overload.
                        gridControlVendas.DataSource = dtMercadorias;
                        gridViewVendas.Columns["COD"].Caption = "Cod";
                        gridViewVendas.Columns["MERCADORIA"].Caption = "Mercadoria";
                        gridViewVendas.Columns["REFERENCIA"].Caption = "Referência";
                        gridViewVendas.Columns["FORNECEDOR"].Caption = "Fornecedor";
                        gridViewVendas.Columns["QTDE_VENDIDA"].Caption = "Qtd Vendida";
                        gridViewVendas.Columns["MEDIA_VLR_LIQUIDO"].Caption = "Média Vlr Vendido";
                        gridViewVendas.Columns["CUSTO_MEDIO"].Caption = "Custo Médio Und";
                        gridViewVendas.Columns["RENTABILIDADE"].Caption = "Rentabilidade";
                        gridViewVendas.Columns["CUSTO_MEDIO"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        gridViewVendas.Columns["CUSTO_MEDIO"].DisplayFormat.FormatString = "C";
                        gridViewVendas.Columns["MEDIA_VLR_LIQUIDO"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        gridViewVendas.Columns["MEDIA_VLR_LIQUIDO"].DisplayFormat.FormatString = "C";
                        gridViewVendas.Columns["RENTABILIDADE"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        gridViewVendas.Columns["RENTABILIDADE"].DisplayFormat.FormatString = "P";
                        gridViewVendas.BestFitColumns();
                    }
                }
            }
            catch (Exception x)
            {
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

        /// <summary>
        /// Cria um parâmetro para cada unidade da lista separada por vírgulas e devolve os nomes para a cláusula IN.
        /// </summary>
        private static string parametrosUnidades(OracleCommand oComm, string Unidades)
        {
            // Splits on commas without removing empty entries, so "1,,2" gives three entries, the
            // middle one empty. A null list becomes one empty entry and so still produces one
            // parameter.
            string[] codigos = (Unidades ?? string.Empty).Split(',');
            string[] nomes = new string[codigos.Length];
            // Each code gets its own parameter, unidade0, unidade1 and so on. For "1, '2' ,3" that
            // gives :unidade0 = "1", :unidade1 = "2", :unidade2 = "3".
            for (int i = 0; i < codigos.Length; i++)
            {
                // The colon-prefixed name goes into the SQL text, while the parameter below is
                // added without the colon. ODP.NET matches the two by name.
                nomes[i] = ":unidade" + i;
                // Spaces are trimmed first and then single quotes, so " '2' " becomes 2. Quotes
                // inside spaces need the first Trim before the quotes can be removed. The value is
                // sent as a string and Oracle compares it with the unit column.
                oComm.Parameters.Add("unidade" + i, codigos[i].Trim().Trim('\''));
            }
            // Returns the placeholder list for the IN clause. For three codes: ":unidade0,
            // :unidade1, :unidade2".
            return string.Join(", ", nomes);
        }

        #endregion

        #region ACTIONS LISTENERS
        /// <summary>
        /// Exports the grid as the user sees it to an .xlsx file chosen in a save dialog, then
        /// opens that file. An empty grid only shows a notice.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // RowCount counts the rows the view holds, so an empty result or a failed query
                // gives the notice instead of a save dialog.
                if (gridViewVendas.RowCount > 0)
                {
                    SaveFileDialog sve = new SaveFileDialog();
                    // The title holds the date strings, and '/' is not allowed in Windows file
                    // names, so slashes become underscores. Other characters in the title are left
                    // as they are.
                    sve.FileName = lblTitulo.Text.Replace('/', '_') + ".xlsx";
                    sve.DefaultExt = ".xlsx";
                    sve.Filter = "Excel (.xlsx)|*.xlsx";
                    // Cancelling the dialog ends the handler without exporting.
                    if (sve.ShowDialog() == DialogResult.OK)
                    {
                        string arquivo = sve.FileName;
                        // Exports the view rather than the DataTable, so captions, the Ranking
                        // column and the "P"/"C" display formats carry over to the sheet.
                        gridViewVendas.ExportToXlsx(arquivo);
                        // Hands the saved path to Process.Start to open the file right after
                        // export. An error here, such as no program to open it, is shown by the
                        // catch below.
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

                // AllowHtmlText is a static setting on XtraMessageBox, so once set here it also
                // applies to every later message box in the process, including those shown by the
                // constructors.
                DevExpress.XtraEditors.XtraMessageBox.AllowHtmlText = true;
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
        /// Realiza a checagem de cada conexão com o banco Oracle.
        /// </summary>
        private void checaConexes()
        {
            // The outer try covers the whole loop. An exception that escapes a single row's
            // handling, such as a bad conexaoLocal value or a failing SQLite open in the failure
            // branch, ends the loop, and the remaining rows are neither tested nor updated.
            try
            {
                #region <DATATABLE DOS BANCOS QUE PERTENCEM AO GRUPO OU LOJA>
                // dtParametros must already be filled by Load; with no rows the loop does nothing
                // and only the final cleanup runs.
                foreach (DataRow banco in dtParametros.Rows)
                {
                    string banco_nome = banco["nome"].ToString();

                    #region <AQUI DEFINE QUAL DOS HOSTS ACESSAR: LOCAL OU REMOTO>
                    string hostUsing = String.Empty;

                    // Convert.ToBoolean accepts a boolean, a nonzero or zero number, or the text
                    // "True"/"False" in any case. A DBNull or text such as "1" throws and is
                    // caught by the outer catch.
                    if (Convert.ToBoolean(banco["conexaoLocal"]))
                        hostUsing = banco["hostLocal"].ToString();
                    else
                        hostUsing = banco["hostRemoto"].ToString();
                    #endregion

                    #region <STRING DE CONEXÃO COM O DATABASE ORACLE>

                    // Built from the row's host, port, sid, user and pass. The sid value goes into
                    // SERVICE_NAME, and the dedicated-server setting asks for a dedicated server
                    // process for this test connection.
                    string stringConexao = "Data Source=(DESCRIPTION =" +
                                   "(ADDRESS = (PROTOCOL = TCP)(HOST = " + hostUsing + ")(PORT = " + banco["porta"].ToString() + "))" +
                                   "(CONNECT_DATA =" +
                                   "(SERVER = DEDICATED)" +
                                   "(SERVICE_NAME = " + banco["sid"].ToString() + ")));" +
                                   "User Id= " + banco["user"].ToString() + ";" +
                                   "Password= " + banco["pass"].ToString() + ";";
                    #endregion

                    #region <ATUALIZA O SPLASH SCREEN>
                    // Each row closes and reopens the wait form, so its caption and description
                    // show which connection is being tested at that moment.
                    if (splashScreenManager1.IsSplashFormVisible)
                        splashScreenManager1.CloseWaitForm();

                    splashScreenManager1.ShowWaitForm();
                    splashScreenManager1.SetWaitFormCaption("Testando Conexão...");
                    // The description is the row's nome value, so the user sees which connection
                    // is under test.
                    splashScreenManager1.SetWaitFormDescription(banco_nome);
                    #endregion

                    #region <INICIO DA CONEXÃO (TENTATIVA)>

                    // The connection exists only to test reachability. It is closed when the using
                    // block ends, right after the status write.
                    using (OracleConnection oraConn = new OracleConnection(stringConexao))
                    {
                        // Everything inside this try, not just the Oracle open, leads to the catch
                        // below if it throws, for example a non-SQLite error while opening the
                        // local file. The row is then written with ativo false.
                        try
                        {
                            // If this succeeds, the row is written back with ativo true. If it
                            // throws, control goes to the catch that writes ativo false.
                            oraConn.Open();
                            // Same file choice as in Load: one name for the group value tested
                            // below, DBParametros.db for every other value, including a null
                            // grupo.
                            string CaminhoBancoParametro = "";
                            if (grupo == "welsanix")
                            {
                                CaminhoBancoParametro = "\\DBParametrosWelsaNix.db";
                            }
                            else
                            {
                                CaminhoBancoParametro = "\\DBParametros.db";
                            }

                            // The file path is relative to the process's current directory, not
                            // the executable's folder, so it depends on where the program was
                            // started.
                            using (System.Data.SQLite.SQLiteConnection con = new System.Data.SQLite.SQLiteConnection(@"Data Source=" + System.IO.Directory.GetCurrentDirectory() + CaminhoBancoParametro))
                            {
                                con.Open();

                                using (System.Data.SQLite.SQLiteCommand sqlite_comm = new System.Data.SQLite.SQLiteCommand(con))
                                {
                                    // Every column is rewritten with the row's own values,
                                    // converted to text, so in effect only ativo changes. The row
                                    // is matched by id.
                                    sqlite_comm.CommandText = "UPDATE conexoes_proton SET nome = @nome, hostLocal = @hostLocal, hostRemoto = @hostRemoto, porta = @porta, sid = @sid, user = @user, pass = @pass, ativo = @ativo, codUnidade = @codUnidade, conexaoLocal = @conexaoLocal  " +
                                                                "WHERE id = @id";
                                    sqlite_comm.Prepare();

                                    // All values but ativo go through ToString, so a boolean
                                    // conexaoLocal is stored as "True" or "False".
                                    // Convert.ToBoolean accepts that text on the next run.
                                    sqlite_comm.Parameters.AddWithValue("@id", banco["id"].ToString());
                                    sqlite_comm.Parameters.AddWithValue("@nome", banco["nome"].ToString());
                                    sqlite_comm.Parameters.AddWithValue("@hostLocal", banco["hostLocal"].ToString());
                                    sqlite_comm.Parameters.AddWithValue("@hostRemoto", banco["hostRemoto"].ToString());
                                    sqlite_comm.Parameters.AddWithValue("@porta", banco["porta"].ToString());
                                    sqlite_comm.Parameters.AddWithValue("@sid", banco["sid"].ToString());
                                    sqlite_comm.Parameters.AddWithValue("@user", banco["user"].ToString());
                                    sqlite_comm.Parameters.AddWithValue("@pass", banco["pass"].ToString());
                                    // ativo true marks that the Oracle open succeeded in this
                                    // check.
                                    sqlite_comm.Parameters.AddWithValue("@ativo", true);
                                    sqlite_comm.Parameters.AddWithValue("@codUnidade", banco["codUnidade"].ToString());
                                    sqlite_comm.Parameters.AddWithValue("@conexaoLocal", banco["conexaoLocal"].ToString());

                                    // A failed SQLite update only shows a message and closes the
                                    // wait form. The loop then moves on, and the next row reopens
                                    // the wait form.
                                    try
                                    {
                                        sqlite_comm.ExecuteNonQuery();
                                    }
                                    catch (System.Data.SQLite.SQLiteException sqlException)
                                    {
                                        Cursor = Cursors.Default;
                                        if (splashScreenManager1.IsSplashFormVisible)
                                            splashScreenManager1.CloseWaitForm();

                                        DevExpress.XtraEditors.XtraMessageBox.Show(sqlException.Message);
                                    }
                                }
                            }
                        }
                        catch
                        {
                            // Reached when the Oracle open fails, or when anything after it in the
                            // try throws. The row is written with ativo false. An exception thrown
                            // inside this block is not caught here and goes to the outer catch,
                            // ending the loop.
                            Cursor = Cursors.Default;
                            if (splashScreenManager1.IsSplashFormVisible)
                                splashScreenManager1.CloseWaitForm();

                            string CaminhoBancoParametro = "";
                            if (grupo == "welsanix")
                            {
                                CaminhoBancoParametro = "\\DBParametrosWelsaNix.db";
                            }
                            else
                            {
                                CaminhoBancoParametro = "\\DBParametros.db";
                            }
                            // Opens its own SQLite connection, because any connection from the try
                            // block has already been disposed by its using.
                            using (System.Data.SQLite.SQLiteConnection con = new System.Data.SQLite.SQLiteConnection(@"Data Source=" + System.IO.Directory.GetCurrentDirectory() + CaminhoBancoParametro))
                            {
                                con.Open();

                                using (System.Data.SQLite.SQLiteCommand sqlite_comm = new System.Data.SQLite.SQLiteCommand(con))
                                {
                                    sqlite_comm.CommandText = "UPDATE conexoes_proton SET nome = @nome, hostLocal = @hostLocal, hostRemoto = @hostRemoto, porta = @porta, sid = @sid, user = @user, pass = @pass, ativo = @ativo, codUnidade = @codUnidade, conexaoLocal = @conexaoLocal  " +
                                                                "WHERE id = @id";
                                    sqlite_comm.Prepare();

                                    sqlite_comm.Parameters.AddWithValue("@id", banco["id"].ToString());
                                    sqlite_comm.Parameters.AddWithValue("@nome", banco["nome"].ToString());
                                    sqlite_comm.Parameters.AddWithValue("@hostLocal", banco["hostLocal"].ToString());
                                    sqlite_comm.Parameters.AddWithValue("@hostRemoto", banco["hostRemoto"].ToString());
                                    sqlite_comm.Parameters.AddWithValue("@porta", banco["porta"].ToString());
                                    sqlite_comm.Parameters.AddWithValue("@sid", banco["sid"].ToString());
                                    sqlite_comm.Parameters.AddWithValue("@user", banco["user"].ToString());
                                    sqlite_comm.Parameters.AddWithValue("@pass", banco["pass"].ToString());
                                    // ativo false marks this connection as unreachable for the
                                    // current check.
                                    sqlite_comm.Parameters.AddWithValue("@ativo", false);
                                    sqlite_comm.Parameters.AddWithValue("@codUnidade", banco["codUnidade"].ToString());
                                    sqlite_comm.Parameters.AddWithValue("@conexaoLocal", banco["conexaoLocal"].ToString());

                                    try
                                    {
                                        sqlite_comm.ExecuteNonQuery();
                                    }
                                    catch (System.Data.SQLite.SQLiteException sqlException)
                                    {
                                        Cursor = Cursors.Default;
                                        if (splashScreenManager1.IsSplashFormVisible)
                                            splashScreenManager1.CloseWaitForm();

                                        DevExpress.XtraEditors.XtraMessageBox.Show(sqlException.Message);
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
                #endregion

                // Reached after the last row. finally repeats this, and the visibility check keeps
                // the second close from running on a closed form.
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
            catch (Exception x)
            {
                // Shows the first error that escaped the loop. Rows after the failing one keep
                // whatever ativo value they had before.
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                DevExpress.XtraEditors.XtraMessageBox.Show(x.Message);
            }
            finally
            {
                // Runs whether the loop finished or not, so no wait form is left on screen after
                // the check.
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }

        /// <summary>
        /// Realiza algumas tarefas assim que abrir a janela.
        /// </summary>
        private void frmRentabilidadePorMercadoria_Load(object sender, EventArgs e)
        {
            // The connection check runs when the form loads, which is after the constructor has
            // already run the report query. Its rows come from the settings file it writes.
            string CaminhoBancoParametro = grupo == "welsanix" ? "\\DBParametrosWelsaNix.db" : "\\DBParametros.db";
            // Any error opening or reading the file is not caught in this handler.
            using (System.Data.SQLite.SQLiteConnection sqlite_conn = new System.Data.SQLite.SQLiteConnection(@"Data Source=" + System.IO.Directory.GetCurrentDirectory() + CaminhoBancoParametro))
            {
                sqlite_conn.Open();
                // SELECT * takes every column, and Fill creates matching columns in dtParametros
                // on first use. checaConexes reads those columns by name, so a renamed column
                // breaks it.
                System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter("SELECT * FROM conexoes_proton", sqlite_conn);
                adapter.Fill(dtParametros);
            }
            // Runs synchronously on the UI thread, trying every connection in turn before the form
            // responds to input.
            checaConexes();
        }

        private void frmRentabilidadePorMercadoria_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Escape arrives here even when the grid has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        #endregion
    }
}
