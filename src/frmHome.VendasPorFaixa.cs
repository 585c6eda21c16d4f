/*
 * Fills the price-band sales chart on frmHome with data from an Oracle database. The parameterless
 * vendasPorFaixa runs one query per unit code in the comma-separated unidades field and adds the
 * results together. The overload taking codUND runs the same query for one unit and adds a second
 * chart title built from the focused row of gridViewResumo. Both read the date range from
 * dtpStartDate and dtpEndDate and bind the result to Series[0] of chartControlVendaPorFaixa. Both
 * show a wait form first and close it in catch and finally, so errors appear in a message box and
 * are not thrown. FormatNumber is a standalone static helper that shortens integers with a K
 * suffix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using Oracle.ManagedDataAccess.Client;

namespace DashBoard
{
    public partial class frmHome : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Builds one chart point per price band, totalled across every unit listed in unidades,
        /// for the dates selected in the two date pickers.
        /// </summary>
        private void vendasPorFaixa()
        {
            try
            {
                // Any wait form still open from an earlier load is closed first, so this load
                // shows only its own.
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Aguarde");
                splashScreenManager1.SetWaitFormDescription("Carregando Vendas por Faixa");


                // The using block disposes the connection when loading ends, including when an
                // exception jumps to the catch.
                using (OracleConnection connection = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    // Collects the rows returned for each unit so the bands can be summed across
                    // units afterwards.
                    var dt = new System.Data.DataTable();
                    connection.Open();
                    using (var cmd = new OracleCommand())
                    {
                        cmd.Connection = connection;
                        // Binding by name lets the three named parameters cover all ten
                        // placeholders: :unidade appears six times and each date appears twice.
                        // With positional binding, ODP.NET would expect one parameter for each
                        // placeholder, in order.
                        cmd.BindByName = true;
                        // The inner query has two branches, one over historic sale items and one
                        // over open order items. Each branch is grouped by unit, UNION ALL keeps
                        // both rows, and the outer GROUP BY adds them into one row per unit. The
                        // band is chosen by TPED_PRECO_VENDA, but the amount added is
                        // TPED_VALOR_TOTAL_ITEM. For example, an item priced 15 with a total of 45
                        // adds 45 to RS20, because 15 falls in the band above 11 and up to 22. The
                        // WHERE tests on columns from the left-joined tables drop any item whose
                        // join found no match. BETWEEN includes both end dates. A unit with no
                        // qualifying items returns no row.
                        cmd.CommandText =
                            "SELECT TMER_UNIDADE_FK_PK, SUM(RS10) as RS10, SUM(RS20) as RS20, SUM(RS30) as RS30, SUM(RS40) as RS40, SUM(RS50) as RS50 " +
                            "FROM " +
                            "( " +
                            " SELECT TMER_ESTOQUE.TMER_UNIDADE_FK_PK, " +
                            "SUM(CASE WHEN TPED_HISTORICO_VENDA_ITEM.TPED_PRECO_VENDA <= 11  THEN  TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS10, " +
                            "SUM(CASE WHEN TPED_HISTORICO_VENDA_ITEM.TPED_PRECO_VENDA > 11 AND TPED_HISTORICO_VENDA_ITEM.TPED_PRECO_VENDA <= 22 THEN  TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS20, " +
                            "SUM(CASE WHEN TPED_HISTORICO_VENDA_ITEM.TPED_PRECO_VENDA > 22 AND TPED_HISTORICO_VENDA_ITEM.TPED_PRECO_VENDA <= 33 THEN  TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS30, " +
                            "SUM(CASE WHEN TPED_HISTORICO_VENDA_ITEM.TPED_PRECO_VENDA > 33 AND TPED_HISTORICO_VENDA_ITEM.TPED_PRECO_VENDA <= 44 THEN  TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS40, " +
                            "SUM(CASE WHEN TPED_HISTORICO_VENDA_ITEM.TPED_PRECO_VENDA > 44 THEN  TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS50 " +

                            "FROM TPED_HISTORICO_VENDA_ITEM LEFT JOIN TPED_HISTORICO_VENDA ON TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK = TPED_HISTORICO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK " +
                            "LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK " +
                            "LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK " +
                            "LEFT JOIN TMER_GRUPO_MERCADORIA ON TMER_GRUPO_MERCADORIA.TMER_GRUPO_MERCADORIA_PK = TMER_MERCADORIA.TMER_GRUPO_MERCADORIA_FK " +

                            " WHERE TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = :unidade AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = :unidade AND " +
                            "TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK = :unidade " +
                            " AND  " +
                            "TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal  " +
                            "AND TPED_STATUS_PEDIDO = 'MA'  " +
                            "AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' " +
                            "GROUP BY TMER_UNIDADE_FK_PK " +

                            "UNION ALL " +

                            "SELECT TMER_ESTOQUE.TMER_UNIDADE_FK_PK, " +
                            "SUM(CASE WHEN TPED_PEDIDO_VENDA_ITEM.TPED_PRECO_VENDA <= 11  THEN  TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS10, " +
                            "SUM(CASE WHEN TPED_PEDIDO_VENDA_ITEM.TPED_PRECO_VENDA > 11 AND TPED_PEDIDO_VENDA_ITEM.TPED_PRECO_VENDA <= 22 THEN  TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS20, " +
                            "SUM(CASE WHEN TPED_PEDIDO_VENDA_ITEM.TPED_PRECO_VENDA > 22 AND TPED_PEDIDO_VENDA_ITEM.TPED_PRECO_VENDA <= 33 THEN  TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS30, " +
                            "SUM(CASE WHEN TPED_PEDIDO_VENDA_ITEM.TPED_PRECO_VENDA > 33 AND TPED_PEDIDO_VENDA_ITEM.TPED_PRECO_VENDA <= 44 THEN  TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS40, " +
                            "SUM(CASE WHEN TPED_PEDIDO_VENDA_ITEM.TPED_PRECO_VENDA > 44 THEN  TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS50 " +

                            "FROM TPED_PEDIDO_VENDA_ITEM LEFT JOIN TPED_PEDIDO_VENDA ON TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK = TPED_PEDIDO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK " +
                            "LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK " +
                            "LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK " +
                            "LEFT JOIN TMER_GRUPO_MERCADORIA ON TMER_GRUPO_MERCADORIA.TMER_GRUPO_MERCADORIA_PK = TMER_MERCADORIA.TMER_GRUPO_MERCADORIA_FK " +

                            " WHERE TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK = :unidade AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = :unidade AND " +
                            "TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK = :unidade AND " +
                            " " +
                            "TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal  " +
                            "AND TPED_STATUS_PEDIDO = 'MA'  " +
                            "AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' " +
                            "GROUP BY TMER_UNIDADE_FK_PK " +
                            "ORDER BY 1 " +
                            ") " +

                            "GROUP BY TMER_UNIDADE_FK_PK";

                        // Turns a string such as "1,3" into [1, 3]. An empty string, or any entry
                        // that is not an integer, makes int.Parse throw, and the catch shows the
                        // error.
                        List<int> codigosUnidades = unidades.Split(',').Select(int.Parse).ToList();

                        // Runs the query once per unit, so the total number of round trips equals
                        // the number of codes in unidades.
                        foreach (int codUnd in codigosUnidades)
                        {
                            // The same command object is reused on every pass. Clearing it first
                            // stops the parameters from the previous unit from piling up next to
                            // the new ones.
                            cmd.Parameters.Clear();
                            // EditValue is passed as it stands and is bound as an Oracle Date, so
                            // any time part it carries also affects the BETWEEN comparison.
                            cmd.Parameters.Add("datainicial", OracleDbType.Date).Value = dtpStartDate.EditValue;
                            cmd.Parameters.Add("datafinal", OracleDbType.Date).Value = dtpEndDate.EditValue;
                            cmd.Parameters.Add("unidade", OracleDbType.Int64).Value = codUnd;

                            OracleDataReader reader = cmd.ExecuteReader();
                            System.Data.DataTable dtUnidade = new System.Data.DataTable();
                            // Load reads the whole result set into a fresh table, which brings in
                            // the query's column names RS10 to RS50.
                            dtUnidade.Load(reader);
                            // dt has no primary key, so Merge appends rows; the first merge also
                            // copies the column schema into the empty dt. A unit with no data adds
                            // no rows.
                            dt.Merge(dtUnidade);

                        }

                        // Each Compute adds one band across all merged unit rows. For example,
                        // RS10 of 100 for unit 1 and 50 for unit 3 gives 150. If no unit returned
                        // a row, the sum is DBNull, and that band's value is then stored as null.
                        var totalRS10 = dt.Compute("Sum(RS10)", String.Empty);
                        var totalRS20 = dt.Compute("Sum(RS20)", string.Empty);
                        var totalRS30 = dt.Compute("Sum(RS30)", String.Empty);
                        var totalRS40 = dt.Compute("Sum(RS40)", string.Empty);
                        var totalRS50 = dt.Compute("Sum(RS50)", String.Empty);


                        // A two-column table with one row per band; the chart reads its labels
                        // from argumento and its heights from valor.
                        System.Data.DataTable dtFaixas = new System.Data.DataTable();
                        dtFaixas.Columns.Add("argumento", typeof(String));
                        dtFaixas.Columns.Add("valor", typeof(decimal));
                        // The rows are added in band order, from the lowest price band to the
                        // highest, and the labels are fixed text independent of the SQL bounds 11,
                        // 22, 33 and 44.
                        dtFaixas.Rows.Add("Até 10", totalRS10);
                        dtFaixas.Rows.Add("20", totalRS20);
                        dtFaixas.Rows.Add("30", totalRS30);
                        dtFaixas.Rows.Add("40", totalRS40);
                        dtFaixas.Rows.Add("Acima 50", totalRS50);

                        // The member names must match the column names of dtFaixas above.
                        chartControlVendaPorFaixa.Series[0].ArgumentDataMember = "argumento";
                        // The value member is set before DataSource is assigned, so the series
                        // already knows its columns when the data arrives.
                        chartControlVendaPorFaixa.Series[0].ValueDataMembers.AddRange(new string[] { "valor" });
                        chartControlVendaPorFaixa.Series[0].DataSource = dtFaixas;

                        DevExpress.XtraCharts.ChartTitle chartTitle = new DevExpress.XtraCharts.ChartTitle();
                        chartTitle.Text = "Por Faixa de Preços";
                        // Clearing the titles first stops them piling up when the chart is loaded
                        // again.
                        chartControlVendaPorFaixa.Titles.Clear();
                        chartControlVendaPorFaixa.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] { chartTitle });
                    }
                }

            }
            catch (Exception ex)
            {
                // Restores the cursor and closes the wait form before the modal message box opens,
                // so the message is not left behind the wait form.
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs after both success and failure. The visibility check means a form already
                // closed by the catch is not closed a second time.
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }


        }

        /// <summary>
        /// Builds the price-band chart for the single unit codUND, using the same query and date
        /// range as the overload without parameters. When the unit has no sales, the series is left
        /// with no data source.
        /// </summary>
        private void vendasPorFaixa(int codUND)
        {
            try
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Aguarde");
                splashScreenManager1.SetWaitFormDescription("Carregando Vendas por Faixa");


                using (OracleConnection connection = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    connection.Open();
                    using (var cmd = new OracleCommand())
                    {
                        cmd.Connection = connection;
                        cmd.BindByName = true;
                        // Same text as the multi-unit query. Because only one unit is bound, the
                        // outer GROUP BY returns at most one row.
                        cmd.CommandText =
                            "SELECT TMER_UNIDADE_FK_PK, SUM(RS10) as RS10, SUM(RS20) as RS20, SUM(RS30) as RS30, SUM(RS40) as RS40, SUM(RS50) as RS50 " +
                            "FROM " +
                            "( " +
                            " SELECT TMER_ESTOQUE.TMER_UNIDADE_FK_PK, " +
                            "SUM(CASE WHEN TPED_HISTORICO_VENDA_ITEM.TPED_PRECO_VENDA <= 11  THEN  TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS10, " +
                            "SUM(CASE WHEN TPED_HISTORICO_VENDA_ITEM.TPED_PRECO_VENDA > 11 AND TPED_HISTORICO_VENDA_ITEM.TPED_PRECO_VENDA <= 22 THEN  TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS20, " +
                            "SUM(CASE WHEN TPED_HISTORICO_VENDA_ITEM.TPED_PRECO_VENDA > 22 AND TPED_HISTORICO_VENDA_ITEM.TPED_PRECO_VENDA <= 33 THEN  TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS30, " +
                            "SUM(CASE WHEN TPED_HISTORICO_VENDA_ITEM.TPED_PRECO_VENDA > 33 AND TPED_HISTORICO_VENDA_ITEM.TPED_PRECO_VENDA <= 44 THEN  TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS40, " +
                            "SUM(CASE WHEN TPED_HISTORICO_VENDA_ITEM.TPED_PRECO_VENDA > 44 THEN  TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS50 " +

                            "FROM TPED_HISTORICO_VENDA_ITEM LEFT JOIN TPED_HISTORICO_VENDA ON TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK = TPED_HISTORICO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK " +
                            "LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK " +
                            "LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK " +
                            "LEFT JOIN TMER_GRUPO_MERCADORIA ON TMER_GRUPO_MERCADORIA.TMER_GRUPO_MERCADORIA_PK = TMER_MERCADORIA.TMER_GRUPO_MERCADORIA_FK " +

                            " WHERE TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = :unidade AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = :unidade AND " +
                            "TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK = :unidade " +
                            " AND  " +
                            "TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal  " +
                            "AND TPED_STATUS_PEDIDO = 'MA'  " +
                            "AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' " +
                            "GROUP BY TMER_UNIDADE_FK_PK " +

                            "UNION ALL " +

                            "SELECT TMER_ESTOQUE.TMER_UNIDADE_FK_PK, " +
                            "SUM(CASE WHEN TPED_PEDIDO_VENDA_ITEM.TPED_PRECO_VENDA <= 11  THEN  TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS10, " +
                            "SUM(CASE WHEN TPED_PEDIDO_VENDA_ITEM.TPED_PRECO_VENDA > 11 AND TPED_PEDIDO_VENDA_ITEM.TPED_PRECO_VENDA <= 22 THEN  TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS20, " +
                            "SUM(CASE WHEN TPED_PEDIDO_VENDA_ITEM.TPED_PRECO_VENDA > 22 AND TPED_PEDIDO_VENDA_ITEM.TPED_PRECO_VENDA <= 33 THEN  TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS30, " +
                            "SUM(CASE WHEN TPED_PEDIDO_VENDA_ITEM.TPED_PRECO_VENDA > 33 AND TPED_PEDIDO_VENDA_ITEM.TPED_PRECO_VENDA <= 44 THEN  TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS40, " +
                            "SUM(CASE WHEN TPED_PEDIDO_VENDA_ITEM.TPED_PRECO_VENDA > 44 THEN  TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_TOTAL_ITEM  ELSE 0 END) AS RS50 " +

                            "FROM TPED_PEDIDO_VENDA_ITEM LEFT JOIN TPED_PEDIDO_VENDA ON TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK = TPED_PEDIDO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK " +
                            "LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK " +
                            "LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK " +
                            "LEFT JOIN TMER_GRUPO_MERCADORIA ON TMER_GRUPO_MERCADORIA.TMER_GRUPO_MERCADORIA_PK = TMER_MERCADORIA.TMER_GRUPO_MERCADORIA_FK " +

                            " WHERE TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK = :unidade AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = :unidade AND " +
                            "TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK = :unidade AND " +
                            " " +
                            "TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal  " +
                            "AND TPED_STATUS_PEDIDO = 'MA'  " +
                            "AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' " +
                            "GROUP BY TMER_UNIDADE_FK_PK " +
                            "ORDER BY 1 " +
                            ") " +

                            "GROUP BY TMER_UNIDADE_FK_PK";

                            cmd.Parameters.Clear();
                            cmd.Parameters.Add("datainicial", OracleDbType.Date).Value = dtpStartDate.EditValue;
                            cmd.Parameters.Add("datafinal", OracleDbType.Date).Value = dtpEndDate.EditValue;
                            // codUND fills all six :unidade placeholders, because BindByName is
                            // set on the command.
                            cmd.Parameters.Add("unidade", OracleDbType.Int64).Value = codUND;

                            OracleDataReader reader = cmd.ExecuteReader();
                            System.Data.DataTable dtUnidade = new System.Data.DataTable();
                            // Load consumes the reader. dtUnidade then has column 0 as the unit,
                            // and columns 1 to 5 as RS10 to RS50, in the order of the SELECT list.
                            dtUnidade.Load(reader);

                        // Zero rows means the unit had no qualifying sales in the range. In that
                        // case the else branch detaches the series from any earlier data instead
                        // of keeping old points.
                        if (dtUnidade.Rows.Count >= 1)
                        {
                            System.Data.DataTable dtFaixas = new System.Data.DataTable();
                            dtFaixas.Columns.Add("argumento", typeof(String));
                            dtFaixas.Columns.Add("valor", typeof(decimal));
                            // Values are read by column position, not by name, so changing the
                            // order of the outer SELECT list would move amounts into the wrong
                            // bands.
                            dtFaixas.Rows.Add("Até 10", dtUnidade.Rows[0][1]);
                            dtFaixas.Rows.Add("20", dtUnidade.Rows[0][2]);
                            dtFaixas.Rows.Add("30", dtUnidade.Rows[0][3]);
                            dtFaixas.Rows.Add("40", dtUnidade.Rows[0][4]);
                            dtFaixas.Rows.Add("Acima 50", dtUnidade.Rows[0][5]);

                            chartControlVendaPorFaixa.Series[0].DataSource = dtFaixas;
                        }
                        else
                        {
                            chartControlVendaPorFaixa.Series[0].DataSource = null;
                        }

                            // These members are set after DataSource in this overload, but they
                            // still name the columns created for dtFaixas.
                            chartControlVendaPorFaixa.Series[0].ArgumentDataMember = "argumento";
                            chartControlVendaPorFaixa.Series[0].ValueDataMembers.AddRange(new string[] { "valor" });

                        DevExpress.XtraCharts.ChartTitle chartTitle = new DevExpress.XtraCharts.ChartTitle();
                        chartTitle.Text = "Por Faixa de Preços";

                        DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
                        // The unit for this title comes from the Und cell of the row focused in
                        // gridViewResumo, together with nomeloja, not from codUND. If the cell is
                        // null or not an integer, this line throws and the catch shows the
                        // message. By then the series data source has already been set.
                        chartTitle1.Text = Conexao.getUnidades(Int32.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()), nomeloja);

                        // The band title is added first and the unit title second, which sets
                        // their order in the Titles collection.
                        chartControlVendaPorFaixa.Titles.Clear();
                        chartControlVendaPorFaixa.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] { chartTitle });
                        chartControlVendaPorFaixa.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] { chartTitle1 });

                        
                    }
                }

            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }


        }

        /// <summary>
        /// Shortens an integer for display. From 1,000 to 999,999 it divides by 1000 and shows one
        /// optional decimal plus K; 1500 gives "1.5K", and 999,999 rounds to "1000K". At 1,000,000
        /// and above it divides by 1000 with integer division and recurses, then adds a second K;
        /// 2,500,000 gives "2.5KK". Below 1000, negatives included, it uses group separators, so
        /// -5000 gives "-5,000". Separators follow the current culture.
        /// </summary>
        static String FormatNumber(int NumberCount)
        {
            if (NumberCount >= 1000000)
                return FormatNumber(NumberCount / 1000) + "K";
            else if (NumberCount >= 1000)
                return (NumberCount / 1000d).ToString("0.#K");
            else
                return NumberCount.ToString("#,0");

        }
    }
}
