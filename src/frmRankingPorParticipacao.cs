/*
 * Ranks products by quantity sold over a date range, pulling sales from several Oracle store
 * databases whose connection rows live in the local SQLite table conexoes_proton. The constructor
 * first tests each active connection, turns off the ones that fail in SQLite and in the status
 * grid, and then reloads the list. Load then queries every still-active store, merges the
 * per-store tables, combines rows per product and shows the top 100 with a rank. Focusing a
 * product in that grid reruns a per-unit query for its code on every active store and fills the
 * side grid. The handlers share the connection table, the dates, the inactive-connection notice
 * and one stopwatch, and the export button writes the ranking grid to an .xlsx file.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MySql.Data.MySqlClient;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DashBoard
{
    public partial class frmRankingPorParticipacao : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Store name from the app settings. It is used only when demo mode renames units through
        /// Conexao.getUnidades.
        /// </summary>
        private readonly String nomeloja = ConfigurationManager.AppSettings["nomeloja"];
        /// <summary>
        /// Start of the period. It is bound unchanged as :dataInicial in both queries, and BETWEEN
        /// makes both ends of the period inclusive.
        /// </summary>
        private String dataInicial;
        private String dataFinal;
        private String unidades;
        /// <summary>
        /// Rows of conexoes_proton. checaConexoes fills this table and binds it to the status grid;
        /// the constructor then replaces the field with a fresh read, which is the table the Load
        /// and focus handlers loop over.
        /// </summary>
        private DataTable dtParametros = new DataTable();
        /// <summary>
        /// One stopwatch shared by the Load and focus handlers. Each handler resets it, so each
        /// label shows only its own last run, and the time includes any connection-failure message
        /// box the user leaves open.
        /// </summary>
        Stopwatch stopwatch = new Stopwatch();
        /// <summary>
        /// Notice appended to both response-time labels. It stays empty unless checaConexoes meets
        /// a row whose ativo text was not 1 when it was loaded.
        /// </summary>
        private string bancoInativo = string.Empty;

        /// <summary>
        /// Builds the ranking screen for one period. The dates are kept as given and bound as
        /// Oracle parameters, so their format must be one the store databases accept. Unidades is
        /// stored but not used.
        /// </summary>
        public frmRankingPorParticipacao(String DataInicial, String DataFinal, String Unidades)
        {
            // InitializeComponent has to run before checaConexoes, because the check binds
            // gridControlParametros and uses splashScreenManager1.
            InitializeComponent();
            checaConexoes();

            dataInicial = DataInicial;
            dataFinal = DataFinal;
            unidades = Unidades;

            String caminhoBanco = @"\DBParametros.db";
            // The database path is the process's current working directory plus the file name, so
            // the file is looked for wherever the process was started from.
            String stringConexao = "Data Source=" + Directory.GetCurrentDirectory() + caminhoBanco;
            // This reloads the connection list after the test, so stores marked inactive by
            // checaConexoes are skipped by the queries in Load and FocusedRowChanged. The status
            // grid stays bound to the table that checaConexoes loaded and updated.
            using (SQLiteConnection sqlite_conn = new SQLiteConnection(stringConexao))
            {
                dtParametros = new DataTable();
                sqlite_conn.Open();
                SQLiteDataAdapter adapter = new SQLiteDataAdapter("SELECT * FROM conexoes_proton", sqlite_conn);
                adapter.Fill(dtParametros);
            }
        }

        /// <summary>
        /// Tests every connection whose ativo is 1 by opening it, and turns off each one that
        /// fails, both in SQLite and in the bound row. Any exception outside the per-connection
        /// tests, such as a missing grid column or a null conexaoLocal, ends the whole check with a
        /// message box. The finally block restores the cursor and closes the wait form in every
        /// case.
        /// </summary>
        void checaConexoes()
        {

            try
            {
                String caminhoBanco = @"\DBParametros.db";
                String stringConexao = "Data Source=" + Directory.GetCurrentDirectory() + caminhoBanco;
                using (SQLiteConnection sqlite_conn = new SQLiteConnection(stringConexao))
                {
                    dtParametros = new DataTable();
                    sqlite_conn.Open();
                    SQLiteDataAdapter adapter = new SQLiteDataAdapter("SELECT * FROM conexoes_proton", sqlite_conn);
                    adapter.Fill(dtParametros);

                    gridControlParametros.DataSource = dtParametros;
                    // The grid creates its columns from the table when DataSource is set, so these
                    // names must match the conexoes_proton columns. A missing name returns null
                    // and throws, which stops the check before any connection is tested.
                    gridViewParametros.Columns["id"].Visible = false;
                    gridViewParametros.Columns["nome"].Visible = true;
                    gridViewParametros.Columns["empresa"].Visible = false;
                    gridViewParametros.Columns["hostLocal"].Visible = false;
                    gridViewParametros.Columns["hostRemoto"].Visible = false;
                    gridViewParametros.Columns["porta"].Visible = false;
                    gridViewParametros.Columns["sid"].Visible = false;
                    gridViewParametros.Columns["user"].Visible = false;
                    gridViewParametros.Columns["pass"].Visible = false;
                    gridViewParametros.Columns["ativo"].Visible = true;
                    gridViewParametros.Columns["codUnidade"].Visible = false;
                    gridViewParametros.Columns["conexaoLocal"].Visible = false;

                    gridViewParametros.Columns["nome"].Caption = "Nome";
                    gridViewParametros.Columns["ativo"].Caption = "Ativo";

                    gridViewParametros.Columns["ativo"].Width = 49;
                    gridViewParametros.Columns["nome"].Width = 230;

                    // ativo is shown first as a narrow icon column, with nome after it.
                    gridViewParametros.Columns["ativo"].VisibleIndex = 0;
                    gridViewParametros.Columns["nome"].VisibleIndex = 1;

                    // The picture editor is attached to ativo, but
                    // gridViewParametros_CustomDrawCell draws that cell itself whenever it has a
                    // value and an image is found.
                    RepositoryItemPictureEdit repositoryItemPictureEdit1 = new RepositoryItemPictureEdit();
                    repositoryItemPictureEdit1.SizeMode = PictureSizeMode.Zoom;
                    gridControlParametros.RepositoryItems.Add(repositoryItemPictureEdit1);
                    gridViewParametros.Columns["ativo"].ColumnEdit = repositoryItemPictureEdit1;

                }

                foreach (DataRow row in dtParametros.Rows)
                {
                    // This compares the text of the value, so only a value whose text is exactly 1
                    // is tested. Any other row sets the inactive notice and is not opened.
                    if (row["ativo"].ToString() == "1")
                    {
                        String nome = row["nome"].ToString();

                        string host = string.Empty;
                        // conexaoLocal picks the local or the remote host. Convert.ToBoolean
                        // throws on DBNull, which ends the whole check through the outer catch.
                        if (Convert.ToBoolean(row["conexaoLocal"]))
                            host = row["hostLocal"].ToString();
                        else
                            host = row["hostRemoto"].ToString();


                        // The Oracle descriptor string is built from the row's host, port, service
                        // name and credentials. The test only opens the connection and disposes
                        // it.
                        String stringConexaoTeste = "Data Source=(DESCRIPTION =(ADDRESS = (PROTOCOL = TCP)(HOST = " + host + ")(PORT = " + row["porta"].ToString() + "))(CONNECT_DATA =(SERVER = DEDICATED)(SERVICE_NAME = " + row["sid"].ToString() + ")));User Id= " + row["user"].ToString() + ";Password= " + row["pass"].ToString() + ";";


                        // Any visible wait form is closed before a new one is shown, so one wait
                        // form at a time names the connection under test.
                        if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                        splashScreenManager1.ShowWaitForm();
                        splashScreenManager1.SetWaitFormCaption("Testando Conexão...");
                        splashScreenManager1.SetWaitFormDescription(nome);

                        using (OracleConnection conn = new OracleConnection(stringConexaoTeste))
                        {
                            try
                            {
                                // Any exception from Open counts as a failed test; the catch does
                                // not look at what it was.
                                conn.Open();
                            }
                            catch
                            {
                                this.Cursor = Cursors.Default;
                                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();

                                // The update rewrites every column from the row as it was loaded.
                                // Only ativo changes, to false, also in the row the status grid shows.
                                // The row is matched by id.
                                String caminhoBancoAtualizar = @"\DBParametros.db";
                                String stringConexaoAtualizar = "Data Source=" + Directory.GetCurrentDirectory() + caminhoBancoAtualizar;
                                using (SQLiteConnection sqlite_conn = new SQLiteConnection(stringConexaoAtualizar))
                                {
                                    using (SQLiteCommand cmd = new SQLiteCommand(sqlite_conn))
                                    {
                                        cmd.CommandText = @"UPDATE conexoes_proton SET empresa = @empresa, nome = @nome, hostLocal = @hostLocal, hostRemoto = @hostRemoto, porta = @porta, sid = @sid, user = @user, pass = @pass, ativo = @ativo, codUnidade = @codUnidade, conexaoLocal = @conexaoLocal  
                                                        WHERE id = @id";
                                        cmd.Parameters.AddWithValue("@id", row["id"].ToString());
                                        cmd.Parameters.AddWithValue("@empresa", row["empresa"].ToString());
                                        cmd.Parameters.AddWithValue("@nome", row["nome"].ToString());
                                        cmd.Parameters.AddWithValue("@hostLocal", row["hostLocal"].ToString());
                                        cmd.Parameters.AddWithValue("@hostRemoto", row["hostRemoto"].ToString());
                                        cmd.Parameters.AddWithValue("@porta", row["porta"].ToString());
                                        cmd.Parameters.AddWithValue("@sid", row["sid"].ToString());
                                        cmd.Parameters.AddWithValue("@user", row["user"].ToString());
                                        cmd.Parameters.AddWithValue("@pass", row["pass"].ToString());
                                        cmd.Parameters.AddWithValue("@ativo", false);
                                        cmd.Parameters.AddWithValue("@codUnidade", row["codUnidade"].ToString());
                                        cmd.Parameters.AddWithValue("@conexaoLocal", row["conexaoLocal"].ToString());
                                        try
                                        {
                                            sqlite_conn.Open();
                                            cmd.Prepare();
                                            cmd.ExecuteNonQuery();
                                            // The in-memory row is changed only after the update
                                            // succeeds. A SQLite error leaves the row active,
                                            // shows the message and lets the loop go on to the
                                            // next row.
                                            row["ativo"] = false;
                                        }
                                        catch (SQLiteException ex)
                                        {
                                            this.Cursor = Cursors.Default;
                                            if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();

                                            XtraMessageBox.Show(ex.Message);
                                        }
                                    }
                                }
                            }

                        }
                    }
                    else
                        bancoInativo = "*existem conexões inativas*";
                }

                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();

                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }
        }

        /// <summary>
        /// Queries every active store for product sales in the period, merges the results, combines
        /// rows of the same product, keeps the 100 best sellers and binds them with a rank that
        /// starts at 1. A store that cannot be opened is reported and skipped. Any later error,
        /// including a query error on a single store, aborts the load and leaves the grid without
        /// new data.
        /// </summary>
        private void frmRankingPorParticipacao_Load(object sender, EventArgs e)
        {
            try
            {
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Aguarde");
                splashScreenManager1.SetWaitFormDescription("Conectando Grupo BiG");

                // The title carries the dates and later becomes the default export file name.
                lblTitulo.Text = "Ranking - Top 100 Mercadorias (" + dataInicial + " - " + dataFinal + ")";

                stopwatch.Reset();
                stopwatch.Start();
                DataTable dtResumo = new DataTable();
                foreach (DataRow row in dtParametros.Rows)
                {
                    // Rows that checaConexoes turned off were reloaded as inactive and are skipped
                    // here.
                    if (Convert.ToBoolean(row["ativo"]))
                    {
                        string host = string.Empty;
                        if (Convert.ToBoolean(row["conexaoLocal"]))
                            host = row["hostLocal"].ToString();
                        else
                            host = row["hostRemoto"].ToString();

                        String banco = row["nome"].ToString();
                        String stringConexao = "Data Source=(DESCRIPTION =(ADDRESS = (PROTOCOL = TCP)(HOST = " + host + ")(PORT = " + row["porta"].ToString() + "))(CONNECT_DATA =(SERVER = DEDICATED)(SERVICE_NAME = " + row["sid"].ToString() + ")));User Id= " + row["user"].ToString() + ";Password= " + row["pass"].ToString() + ";";


                        if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                        splashScreenManager1.ShowWaitForm();
                        splashScreenManager1.SetWaitFormCaption("Aguarde");
                        splashScreenManager1.SetWaitFormDescription("Conectando " + banco);

                        using (OracleConnection conn = new OracleConnection(stringConexao))
                        {
                            try
                            {
                                conn.Open();
                            }
                            catch
                            {
                                this.Cursor = Cursors.Default;
                                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                                // The message box is modal, and continue moves on to the next
                                // store only after the user closes it.
                                XtraMessageBox.Show(this, "Não foi possível estabalecer conexão com o banco de " + banco, "Sem conexão");
                                continue;
                            }

                            using (OracleCommand cmd = new OracleCommand())
                            {
                                // BindByName makes Oracle match parameters by name. Each date
                                // placeholder appears twice in the text, once per UNION part, and
                                // the single parameter added for it fills both.
                                cmd.BindByName = true;
                                cmd.Connection = conn;
                                // Sales come from two sources, the history tables and the current
                                // order tables, joined by UNION ALL. Each part is grouped by
                                // product, so one product can appear twice per store. Only status
                                // CL or MA and movement type VM are counted. RENTABILIDADE is (net
                                // value minus average cost times quantity) divided by net value,
                                // rounded to 4 places. For example, net 1000, average cost 6 and
                                // quantity 100 give (1000 - 600) / 1000 = 0.4. A net value of zero
                                // (only free items) gives a null margin.
                                cmd.CommandText = @"SELECT
	                                                    COD,
	                                                    TMER_MERCADORIA.TMER_NOME AS MERCADORIA,
	                                                    QTDE_VENDIDA,
	                                                    RENTABILIDADE 
                                                    FROM
	                                                    (
	                                                    SELECT
		                                                    TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK AS COD,
		                                                    NVL( SUM( TPED_HISTORICO_VENDA_ITEM.TPED_QTDE_PEDIDA ), 0 ) AS QTDE_VENDIDA,
		                                                    ROUND((SUM(TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM)
		                                                    -
		                                                    AVG(TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL) * SUM(TPED_HISTORICO_VENDA_ITEM.TPED_QTDE_PEDIDA))
		                                                    /
		                                                    NULLIF(SUM(TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM), 0), 4)
		                                                     AS RENTABILIDADE
	                                                    FROM
		                                                    TPED_HISTORICO_VENDA_ITEM
		                                                    LEFT JOIN TPED_HISTORICO_VENDA ON TPED_HISTORICO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK = TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK 
			                                                    AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK
		                                                    LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK 
			                                                    AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK 
	                                                    WHERE
		                                                     TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN ( " + row["codUnidade"].ToString() + @" ) AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( " + row["codUnidade"].ToString() + @" ) AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :dataInicial AND :dataFinal AND TPED_HISTORICO_VENDA.TPED_STATUS_PEDIDO IN ('CL', 'MA') 
                                                            AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM'  
	                                                    GROUP BY
		                                                    TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK 
                                                    UNION ALL
	                                                    SELECT
		                                                    TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK AS COD,
		                                                    NVL( SUM( TPED_PEDIDO_VENDA_ITEM.TPED_QTDE_PEDIDA ), 0 ) AS QTDE_VENDIDA,
		                                                    ROUND((SUM(TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM)
		                                                    -
		                                                    AVG(TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL) * SUM(TPED_PEDIDO_VENDA_ITEM.TPED_QTDE_PEDIDA))
		                                                    /
		                                                    NULLIF(SUM(TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM), 0), 4)
		                                                     AS RENTABILIDADE  
	                                                    FROM
		                                                    TPED_PEDIDO_VENDA_ITEM
		                                                    LEFT JOIN TPED_PEDIDO_VENDA ON TPED_PEDIDO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK = TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK 
			                                                    AND TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK
		                                                    LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK 
			                                                    AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK 
	                                                    WHERE
		                                                    TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN ( " + row["codUnidade"].ToString() + @" ) AND TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( " + row["codUnidade"].ToString() + @" ) AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :dataInicial AND :dataFinal AND TPED_PEDIDO_VENDA.TPED_STATUS_PEDIDO IN ('CL', 'MA') 
                                                            AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM'
	                                                    GROUP BY
		                                                    TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK 
	                                                    )
	                                                    LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = COD 
                                                    ORDER BY
	                                                    3 DESC";
                                // The codUnidade text is pasted into both IN lists, so it must be
                                // a comma-separated list of unit codes that is valid as SQL. The
                                // dates are bound as the strings the form was given.
                                cmd.Parameters.Add(new OracleParameter("dataInicial", dataInicial));
                                cmd.Parameters.Add(new OracleParameter("dataFinal", dataFinal));

                                DataTable dtCobertura = new DataTable();
                                using (OracleDataReader reader = cmd.ExecuteReader())
                                {
                                    // Load reads the whole result. The first Merge into the empty
                                    // dtResumo copies the schema, and later merges append their
                                    // rows because no primary key is set.
                                    dtCobertura.Load(reader);
                                }
                                dtResumo.Merge(dtCobertura);
                            }
                        }
                    }
                }

                stopwatch.Stop();
                // The elapsed seconds are formatted with up to two decimals, so 3.456 shows as
                // 3.46, followed by the inactive notice.
                barTempoMercadorias.Text = "Tempo de resposta: " + stopwatch.Elapsed.TotalSeconds.ToString("0.##") + " segundos. " + bancoInativo;

                DataTable dt = new DataTable();
                var result = dtResumo.Compute("Sum(RENTABILIDADE)", "");
                // Rows with the same code and name are combined: quantities are added, and margins
                // are averaged without weights, with null margins ignored. For example, parts with
                // 80 and 20 units and margins 0.4 and 0.2 give 100 units and 0.3, and a product
                // whose margins are all null gets 0. When the stores returned no rows,
                // CopyToDataTable throws on the empty sequence, and the catch reports it.
                dt = dtResumo.AsEnumerable()
                .Select(a => new
                {
                    cod = a.Field<int>("COD"),
                    mercadoria = a.Field<string>("MERCADORIA"),
                    qtdeVendida = a.Field<decimal>("QTDE_VENDIDA"),
                    rentabilidade = a.Field<decimal?>("RENTABILIDADE")
                })
                .GroupBy(r => new
                {
                    cod = r.cod,
                    mercadoria = r.mercadoria,
                })
                .Select(g =>
                {
                    // NewRow from dtResumo gives rows with its schema. The rows are never added to
                    // dtResumo; they are only copied into the new table.
                    var row = dtResumo.NewRow();

                    row["COD"] = g.Key.cod;
                    row["MERCADORIA"] = g.Key.mercadoria;
                    row["QTDE_VENDIDA"] = g.Sum(r => r.qtdeVendida);
                    row["RENTABILIDADE"] = g.Average(r => r.rentabilidade).GetValueOrDefault();

                    return row;
                }).CopyToDataTable();

                // Sorting through DefaultView and ToTable gives a copy ordered by total quantity,
                // highest first, and Take then cuts it to 100 rows.
                dt.DefaultView.Sort = "QTDE_VENDIDA" + " DESC";
                dt = dt.DefaultView.ToTable();

                dt = dt.AsEnumerable().Take(100).CopyToDataTable();

                DataTable dtSequencia = new DataTable(dt.TableName);
                // Ranking is added before the load, so it becomes column 0. Each loaded row takes
                // the next value starting at 1 in sorted order, so the best seller gets 1 and the
                // hundredth gets 100.
                DataColumn autoIdColumn = new DataColumn("Ranking");
                autoIdColumn.AutoIncrement = true;
                autoIdColumn.AutoIncrementSeed = 1;
                autoIdColumn.AutoIncrementStep = 1;
                autoIdColumn.DataType = typeof(int);
                dtSequencia.Columns.Add(autoIdColumn);
                dtSequencia.BeginLoadData();
                DataTableReader dataTableReader = new DataTableReader(dt);
                dtSequencia.Load(dataTableReader);
                dtSequencia.EndLoadData();

                gridControlMercadorias.DataSource = dtSequencia;
                // Captions are set by position: Ranking comes first, then the query's columns in
                // order, COD, MERCADORIA, QTDE_VENDIDA and RENTABILIDADE.
                gridViewMercadorias.Columns[0].Caption = "Ranking";
                gridViewMercadorias.Columns[1].Caption = "Cód Merc";
                gridViewMercadorias.Columns[2].Caption = "Mercadoria";
                gridViewMercadorias.Columns[3].Caption = "Qntd Vendida";
                gridViewMercadorias.Columns[4].Caption = "Rentabilidade";

                gridViewMercadorias.Columns[4].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // The P format shows the stored fraction as a percentage, so a margin of 0.4
                // appears as 40 percent with two decimals, in the current culture's style.
                gridViewMercadorias.Columns[4].DisplayFormat.FormatString = "P";


                gridViewMercadorias.BestFitColumns();

            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }
        }

        private void gridViewMercadorias_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Runs each time focus moves to another product. It reopens every active store, runs a
        /// per-unit sales query for that product's code and fills gridControlUnidades. A failure
        /// works as in Load: the store is reported and skipped when it cannot be opened, and any
        /// other error aborts the update.
        /// </summary>
        private void gridViewMercadorias_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Aguarde");
                splashScreenManager1.SetWaitFormDescription("Conectando Grupo BiG");

                // If the focused cell's value is null, ToString throws, and the catch shows the
                // message.
                var cod = gridViewMercadorias.GetRowCellValue(gridViewMercadorias.FocusedRowHandle, "COD").ToString();

                stopwatch.Reset();
                stopwatch.Start();
                DataTable dtResumo = new DataTable();
                foreach (DataRow row in dtParametros.Rows)
                {
                    if (Convert.ToBoolean(row["ativo"]))
                    {
                        string host = string.Empty;
                        if (Convert.ToBoolean(row["conexaoLocal"]))
                            host = row["hostLocal"].ToString();
                        else
                            host = row["hostRemoto"].ToString();

                        String banco = row["nome"].ToString();
                        String stringConexao = "Data Source=(DESCRIPTION =(ADDRESS = (PROTOCOL = TCP)(HOST = " + host + ")(PORT = " + row["porta"].ToString() + "))(CONNECT_DATA =(SERVER = DEDICATED)(SERVICE_NAME = " + row["sid"].ToString() + ")));User Id= " + row["user"].ToString() + ";Password= " + row["pass"].ToString() + ";";


                        if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                        splashScreenManager1.ShowWaitForm();
                        splashScreenManager1.SetWaitFormCaption("Aguarde");
                        splashScreenManager1.SetWaitFormDescription("Conectando " + banco);

                        using (OracleConnection conn = new OracleConnection(stringConexao))
                        {
                            try
                            {
                                conn.Open();
                            }
                            catch
                            {
                                this.Cursor = Cursors.Default;
                                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                                XtraMessageBox.Show("Não foi possível estabalecer conexão com o banco de " + banco, "Sem conexão");
                                continue;
                            }

                            using (OracleCommand cmd = new OracleCommand())
                            {
                                cmd.BindByName = true;
                                cmd.Connection = conn;
                                // Each UNION part starts from TUND_UNIDADE, with the sale filters
                                // placed in the LEFT JOIN conditions, so every unit listed in
                                // codUnidade gets a row, with 0 when it sold none of the product.
                                // The outer query adds the history and current parts for each unit
                                // name: 5 units in history and 3 in current orders give 8.
                                cmd.CommandText = @"SELECT
	                                                    UNIDADE,
	                                                    NVL( SUM( QTDE_VENDIDA ), 0 ) AS QTDE_VENDIDA 
                                                    FROM
	                                                    (
	                                                    SELECT
		                                                    TUND_UNIDADE.TUND_FANTASIA AS UNIDADE,
		                                                    NVL( SUM( TPED_HISTORICO_VENDA_ITEM.TPED_QTDE_PEDIDA ), 0 ) AS QTDE_VENDIDA 
	                                                    FROM
		                                                    TUND_UNIDADE
		                                                    LEFT JOIN TPED_HISTORICO_VENDA ON TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK = TUND_UNIDADE.TUND_UNIDADE_PK 
		                                                    AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :dataInicial AND :dataFinal AND TPED_HISTORICO_VENDA.TPED_STATUS_PEDIDO IN ( 'CL', 'MA' ) 
		                                                    AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM'
		                                                    LEFT JOIN TPED_HISTORICO_VENDA_ITEM ON TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TUND_UNIDADE.TUND_UNIDADE_PK 
		                                                    AND TPED_HISTORICO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK = TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK 
		                                                    AND TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK = :cod WHERE
		                                                    TUND_UNIDADE.TUND_UNIDADE_PK IN ( " + row["codUnidade"].ToString() + @" ) GROUP BY
		                                                    TUND_UNIDADE.TUND_FANTASIA 
                                                    UNION ALL
	                                                    SELECT
		                                                    TUND_UNIDADE.TUND_FANTASIA AS UNIDADE,
		                                                    NVL( SUM( TPED_PEDIDO_VENDA_ITEM.TPED_QTDE_PEDIDA ), 0 ) AS QTDE_VENDIDA 
	                                                    FROM
		                                                    TUND_UNIDADE
		                                                    LEFT JOIN TPED_PEDIDO_VENDA ON TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK = TUND_UNIDADE.TUND_UNIDADE_PK 
		                                                    AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :dataInicial AND :dataFinal AND TPED_PEDIDO_VENDA.TPED_STATUS_PEDIDO IN ( 'CL', 'MA' ) 
		                                                    AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM'
		                                                    LEFT JOIN TPED_PEDIDO_VENDA_ITEM ON TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TUND_UNIDADE.TUND_UNIDADE_PK 
		                                                    AND TPED_PEDIDO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK = TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK 
		                                                    AND TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK = :cod WHERE
		                                                    TUND_UNIDADE.TUND_UNIDADE_PK IN ( " + row["codUnidade"].ToString() + @" ) GROUP BY
		                                                    TUND_UNIDADE.TUND_FANTASIA 
	                                                    ) 
                                                    GROUP BY
	                                                    UNIDADE 
                                                    ORDER BY
	                                                    2 DESC";
                                cmd.Parameters.Add(new OracleParameter("dataInicial", dataInicial));
                                cmd.Parameters.Add(new OracleParameter("dataFinal", dataFinal));
                                // :cod is bound as the code text taken from the focused row.
                                cmd.Parameters.Add(new OracleParameter("cod", cod));

                                DataTable dtCobertura = new DataTable();
                                using (OracleDataReader reader = cmd.ExecuteReader())
                                {
                                    dtCobertura.Load(reader);
                                }
                                dtResumo.Merge(dtCobertura);
                            }
                        }
                    }
                }

                stopwatch.Stop();
                barTempoUnidades.Text = "Tempo de resposta: " + stopwatch.Elapsed.TotalSeconds.ToString("0.##") + " segundos. " + bancoInativo;

                DataTable dt = new DataTable();
                // Rows from all stores are grouped again by unit name and their quantities added,
                // so units with the same name in different stores become one row.
                dt = dtResumo.AsEnumerable()
                    .Select(a => new
                    {
                        unidade = a.Field<string>("UNIDADE"),
                        qtdeVendida = a.Field<decimal>("QTDE_VENDIDA"),
                    })
                    .GroupBy(r => new
                    {
                        unidade = r.unidade,
                    })
                    .Select(g =>
                    {
                        var row = dtResumo.NewRow();

                        row["UNIDADE"] = g.Key.unidade;
                        row["QTDE_VENDIDA"] = g.Sum(r => r.qtdeVendida);

                        return row;
                    }).CopyToDataTable();

                // The result is sorted by quantity, highest first, before the rank numbers are
                // assigned; unlike the product list, it is not cut to a maximum number of rows.
                dt.DefaultView.Sort = "QTDE_VENDIDA" + " DESC";
                dt = dt.DefaultView.ToTable();

                DataTable dtSequencia = new DataTable(dt.TableName);
                DataColumn autoIdColumn = new DataColumn("Ranking");
                autoIdColumn.AutoIncrement = true;
                autoIdColumn.AutoIncrementSeed = 1;
                autoIdColumn.AutoIncrementStep = 1;
                autoIdColumn.DataType = typeof(int);
                dtSequencia.Columns.Add(autoIdColumn);
                dtSequencia.BeginLoadData();
                DataTableReader dataTableReader = new DataTableReader(dt);
                dtSequencia.Load(dataTableReader);
                dtSequencia.EndLoadData();

                // When the demo setting is S, each unit name is replaced by what
                // Conexao.getUnidades returns for the row's rank number and nomeloja.
                string demo = ConfigurationManager.AppSettings["demo"];

                if (demo == "S")
                {
                    // The lookup by ranking finds the Ranking column, because DataTable column
                    // lookups ignore case when only one column matches.
                    dtSequencia.Columns["ranking"].ReadOnly = false;
                    foreach (DataRow item in dtSequencia.Rows)
                    {
                        string codigo = item["ranking"].ToString();
                        item["UNIDADE"] = Conexao.getUnidades(Convert.ToInt32(codigo), nomeloja);
                    }
                }

                gridControlUnidades.DataSource = dtSequencia;
                // Captions are set by position: Ranking, then UNIDADE and QTDE_VENDIDA from the
                // query.
                gridViewUnidades.Columns[0].Caption = "Ranking";
                gridViewUnidades.Columns[1].Caption = "Unidade";
                gridViewUnidades.Columns[2].Caption = "Qntd Vendida";
                gridViewUnidades.BestFitColumns();

            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }

        }

        /// <summary>
        /// Writes the ranking grid to an .xlsx file the user picks and opens it. Errors from the
        /// dialog, the export or the opening are shown in a message box.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // RowCount counts the view's rows, so an empty or unbound ranking only shows the
                // warning.
                if (gridViewMercadorias.RowCount > 0)
                {
                    SaveFileDialog dialog = new SaveFileDialog();
                    // Slashes are replaced because a Windows file name cannot contain them; the
                    // rest of the title, dates included, is kept.
                    dialog.FileName = lblTitulo.Text.Replace('/', '_') + ".xlsx";
                    dialog.DefaultExt = ".xlsx";
                    dialog.Filter = "Excel (.xlsx)|*.xlsx";

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        string filePath = dialog.FileName;
                        // Only gridViewMercadorias is exported; Process.Start then opens the file
                        // with the program associated with .xlsx.
                        gridViewMercadorias.ExportToXlsx(filePath);
                        System.Diagnostics.Process.Start(filePath);
                    }
                }
                else
                {
                    XtraMessageBox.Show("Não existem dados para exportar", "Aviso", MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                // AllowHtmlText is a static setting, so it stays on for later XtraMessageBox calls
                // in the application.
                XtraMessageBox.AllowHtmlText = true;
                XtraMessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }
        }

        private void frmRankingPorParticipacao_KeyDown(object sender, KeyEventArgs e)
        {
            // Because KeyPreview is set on the form, the form sees Escape even when a grid has
            // focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Draws the ativo cell as a 16 by 16 icon centred in the cell: a value of zero draws the
        /// first image of imageCollection1, and any other value draws the second. Null or DBNull
        /// values, and a missing image, fall back to the grid's own drawing.
        /// </summary>
        private void gridViewParametros_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "ativo")
            {
                object value = gridViewParametros.GetRowCellValue(e.RowHandle, "ativo");
                if (value != DBNull.Value && value != null)
                {

                    // Convert.ToInt32 accepts a stored boolean as well as a number, turning false
                    // into 0 and true into 1.
                    int drawValue = Convert.ToInt32(value);
                    Image img = drawValue == 0 ? imageCollection1.Images[0] : imageCollection1.Images[1];
                    if (img != null)
                    {

                        // A resized copy of the image is created on every paint of the cell and
                        // disposed right after drawing.
                        Bitmap resizedImage = new Bitmap(img, new Size(16, 16));
                        // Centring example: a cell 49 wide and 30 high at X 100, Y 0 puts the icon
                        // at X 100 + (49 - 16) / 2 = 116 and Y 0 + (30 - 16) / 2 = 7, since
                        // integer division drops the half.
                        int imageX = e.Bounds.X + (e.Bounds.Width - 16) / 2;
                        int imageY = e.Bounds.Y + (e.Bounds.Height - 16) / 2;


                        e.Cache.DrawImage(resizedImage, new Point(imageX, imageY));
                        resizedImage.Dispose();




                        // Handled keeps the grid from drawing its own content over the icon in
                        // this cell.
                        e.Handled = true;
                    }
                }
            }
        }
    }
}
