/*
 * Reloads the sales panel of the dashboard form from the Oracle database for the unit keys passed
 * to atualizadados: first the chart, then the summary grid. With the comparison switch on, the
 * chart shows month-to-date totals per unit against goals, a projection and the same month one
 * year earlier. With it off, the chart shows daily totals per unit over the chosen period. Each
 * query nets orders from TPED_PEDIDO_VENDA and TPED_HISTORICO_VENDA against matching TMOV_EXTRA
 * entries. The grid's share and prior-year columns are written through the grid after it is bound,
 * so that step must come after the binding.
 */
using DashBoard.Class;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DashBoard
{
    public partial class frmHome : DevExpress.XtraEditors.XtraForm
    {
          /// <summary>
          /// Takes the unit keys to show and a flag that, with the switch off, adds a prior-year
          /// line. Results go into form fields (faturamento, totalVendas, dt, dtResumo,
          /// dtResumoPeriodo) and onto controls, not into a return value. Failures end in a message
          /// box. The finally block restores the cursor and closes the wait form on every path,
          /// including the early returns.
          /// </summary>
          private void atualizadados(List<int> units, bool barras)
        {
            try
            {
                DataTable dtPeriodoAnoAnterior = new DataTable();
                

                // The running totals are zeroed here and again before the summary loop, because
                // both the daily view and the summary add to them. The labels and share
                // percentages use the values left after the summary loop.
                faturamento = 0;
                totalVendas = 0;
                // Closes a wait form still open from an earlier refresh before showing a new one,
                // so only one is on screen at a time.
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Aguarde");
                splashScreenManager1.SetWaitFormDescription("Carregando Gráfico de Vendas");

                // TotalProfit is overwritten for each unit further down, so after the loops it
                // holds a fifth of the revenue of the last unit processed.
                GrossRevenueList = new List<RevenueByDate>();
                TotalProfit = 0;

                // dtResumo is recreated empty on each refresh. Column order matters because later
                // code reaches the columns by index through the grid: Und 0, Vendas 3,
                // Representatividade 9, VendaAnoAnterior 10, CrescAnoAnterior 11.
                dtResumo = new DataTable();
                dtResumo.Columns.Add("Und");
                dtResumo.Columns.Add("Nome");
                dtResumo.Columns.Add("QntVendas");
                dtResumo.Columns.Add("Vendas");
                dtResumo.Columns.Add("TktMedio");
                dtResumo.Columns.Add("QntMerc");
                dtResumo.Columns.Add("Custo");
                dtResumo.Columns.Add("Lucro");
                dtResumo.Columns.Add("Rentabilidade");
                dtResumo.Columns.Add("Representatividade");
                dtResumo.Columns.Add("VendaAnoAnterior");
                dtResumo.Columns.Add("CrescAnoAnterior");

                // Column types can still be changed because the table has no rows yet. Nome,
                // QntVendas and QntMerc keep the default string type, so order counts are stored
                // as text.
                dtResumo.Columns["Und"].DataType = System.Type.GetType("System.Int32");
                dtResumo.Columns["Vendas"].DataType = System.Type.GetType("System.Decimal");
                dtResumo.Columns["TktMedio"].DataType = System.Type.GetType("System.Decimal");
                dtResumo.Columns["Custo"].DataType = System.Type.GetType("System.Decimal");
                dtResumo.Columns["Lucro"].DataType = System.Type.GetType("System.Decimal");
                dtResumo.Columns["Rentabilidade"].DataType = System.Type.GetType("System.Decimal");
                dtResumo.Columns["Representatividade"].DataType = System.Type.GetType("System.Decimal");
                dtResumo.Columns["VendaAnoAnterior"].DataType = System.Type.GetType("System.Decimal");
                dtResumo.Columns["CrescAnoAnterior"].DataType = System.Type.GetType("System.Decimal");


                // Switch on: one group of bars per unit for the calendar month that contains the
                // end date.
                if (toggleSwitchComparativo.IsOn)
                {
                    // The same three controls are brought to the front in both modes, so the
                    // chart, its menu and the switch stay visible whichever branch runs.
                    chartControlVendas.BringToFront();
                    redmVendas.BringToFront();
                    toggleSwitchComparativo.BringToFront();

                  
                    DataTable projecao = new DataTable();
                    // Builds the month window from the end date. For an end date on the 15th of a
                    // 30-day month, firstMonthDay is the 1st, nextMonth is the 1st of the
                    // following month and endCurrentMonth is the 30th. AddMonths rolls December
                    // over into January of the next year.
                    DateTime endDate = (DateTime)dtpEndDate.EditValue;
                    DateTime firstMonthDay = new DateTime(endDate.Year, endDate.Month, 1);
                    DateTime nextMonth = new DateTime(endDate.Year, endDate.Month, 1);
                    nextMonth = nextMonth.AddMonths(1);
                    DateTime endCurrentMonth = nextMonth.AddDays(-1);

                    // One connection serves the main query and every per-unit query in this
                    // branch, and it is disposed when the using block ends.
                    using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                    {
                        conn.Open();
                        using (OracleCommand command = new OracleCommand())
                        {
                            command.Connection = conn;
                            command.BindByName = true;
                            // Per unit, VALOR is the sum of TPED_VALOR_TOTAL_PEDIDO from both
                            // order tables, limited to status 'MA' and nature 'VM', minus
                            // TMOV_EXTRA entries of nature 'DC', state 'CL' and
                            // TMOV_APENAS_IMPRESSAO 'N' in the same window. NVL turns a missing
                            // deduction into 0. For example, units 1 and 7 give the list IN ( '1',
                            // '7' ). Units with no qualifying orders produce no row. The goal
                            // tables are joined for the month, and the outer GROUP BY over every
                            // selected column folds back into one row the duplicates that the
                            // range join to BIG_METAS_PESO creates.
                            command.CommandText =
                                        @"SELECT 
	                                                        TPED_UNIDADE_FK_PK,
                                                            TUND_UNIDADE.TUND_FANTASIA AS TUND_FANTASIA2,
	                                                        LPAD(TPED_UNIDADE_FK_PK, 2, '0') || ' - ' || TUND_UNIDADE.TUND_FANTASIA AS TUND_FANTASIA,
	                                                        VALOR,
	                                                        QTD,
	                                                        BIG_METAS.MTA_META,
	                                                        BIG_METAS.MTA_BIG_META 
                                                        FROM	
                                                        (
                                                        SELECT
	                                                        TPED_UNIDADE_FK_PK,
	                                                        SUM( TPED_VALOR_TOTAL_PEDIDO ) - NVL(
		                                                        (
		                                                        SELECT
			                                                        SUM( TMOV_VALOR_TOTAL ) 
		                                                        FROM
			                                                        TMOV_EXTRA 
		                                                        WHERE
			                                                        TMOV_EXTRA.TMOV_UNIDADE_FK = TPED_UNIDADE_FK_PK 
			                                                        AND TMOV_EXTRA.TMOV_NATUREZA_MOVIMENTACAO = 'DC' 
			                                                        AND TMOV_ESTADO_MOVIMENTACAO = 'CL' 
			                                                        AND TMOV_APENAS_IMPRESSAO = 'N' 
			                                                        AND TMOV_EXTRA.TMOV_DATA_DOCUMENTO BETWEEN :primeirodia AND :ultimodia
		                                                        ),
		                                                        0 
	                                                        ) AS VALOR,
	                                                        SUM( QTD ) AS QTD 
                                                        FROM
	                                                        (
	                                                        SELECT
		                                                        TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK,
		                                                        COUNT( TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK ) AS QTD,
		                                                        SUM( TPED_PEDIDO_VENDA.TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
	                                                        FROM
		                                                        TPED_PEDIDO_VENDA 
	                                                        WHERE
		                                                        TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN ( '" + String.Join("', '", units) + @"' ) AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :primeirodia AND :ultimodia
		                                                        AND TPED_STATUS_PEDIDO = 'MA' 
		                                                        AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
	                                                        GROUP BY
		                                                        TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK UNION ALL
	                                                        SELECT
		                                                        TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK,
		                                                        COUNT( TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK ) AS QTD,
		                                                        SUM( TPED_HISTORICO_VENDA.TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
	                                                        FROM
		                                                        TPED_HISTORICO_VENDA 
	                                                        WHERE
		                                                        TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN ( '" + String.Join("', '", units) + @"' ) AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :primeirodia AND :ultimodia
		                                                        AND TPED_STATUS_PEDIDO = 'MA' 
		                                                        AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
	                                                        GROUP BY
		                                                        TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK,
		                                                        TPED_UNIDADE_FK_PK 
	                                                        ) 
                                                        GROUP BY
	                                                        TPED_UNIDADE_FK_PK 
                                                        ORDER BY
	                                                        1,2
                                                        ) 
                                                        LEFT JOIN TUND_UNIDADE ON TUND_UNIDADE.TUND_UNIDADE_PK = TPED_UNIDADE_FK_PK

                                                        LEFT JOIN DBAUSER.BIG_METAS ON BIG_METAS.MTA_UNIDADE_FK_PK = TPED_UNIDADE_FK_PK 
	                                                        AND BIG_METAS.MTA_MES_ANO = :primeirodia 
	
                                                        LEFT JOIN DBAUSER.BIG_METAS_PESO ON BIG_METAS_PESO.MTA_UNIDADE_FK_PK = TPED_UNIDADE_FK_PK 
	                                                        AND BIG_METAS_PESO.MTA_DATA BETWEEN :primeirodia AND :ultimodia
	
                                                        GROUP BY
	                                                        TPED_UNIDADE_FK_PK,
                                                            TUND_UNIDADE.TUND_FANTASIA,
	                                                        LPAD(TPED_UNIDADE_FK_PK, 2, '0') || ' - ' || TUND_UNIDADE.TUND_FANTASIA,
	                                                        VALOR,
	                                                        QTD,
	                                                        BIG_METAS.MTA_META,
	                                                        BIG_METAS.MTA_BIG_META,
	                                                        (VALOR / BIG_METAS.MTA_META ) 
                                                        ORDER BY TPED_UNIDADE_FK_PK ASC";


                            // Both placeholders are bound by name, so :primeirodia and :ultimodia
                            // can each appear many times in the text and still need only one
                            // parameter.
                            command.Parameters.Clear();
                            command.BindByName = true;
                            command.Parameters.Add("primeirodia", OracleDbType.Date).Value = firstMonthDay;
                            command.Parameters.Add("ultimodia", OracleDbType.Date).Value = endCurrentMonth;


                            try
                            {
                                // Loads the whole result into the dt field, which the loops below
                                // and the later prior-year relabelling read. If the query fails,
                                // the message is shown and the method returns before any chart
                                // change; the finally block still runs.
                                OracleDataReader reader = command.ExecuteReader();
                                dt = new DataTable();
                                dt.Load(reader);
                            }
                            catch (Exception ex)
                            {
                                XtraMessageBox.Show(ex.Message);
                                this.Cursor = Cursors.Default;
                                if (splashScreenManager1.IsSplashFormVisible)
                                    splashScreenManager1.CloseWaitForm();
                                return;
                            }
                           
                            // Only Atual and Projecao are cleared here. Meta and BigMeta are
                            // cleared together with Atual before the second fill further down, and
                            // that fill sets the final points of those three series.
                            chartControlVendas.Series["Atual"].Points.Clear();
                            chartControlVendas.Series["Projecao"].Points.Clear();

                            for (int i = 0; dt.Rows.Count > i; i++)
                            {
                                // TryParse leaves 0 when a value is NULL: DBNull becomes an empty
                                // string, which does not parse. A unit with no goal row is
                                // therefore drawn with goals of 0. Parsing uses the current
                                // culture.
                                decimal.TryParse(dt.Rows[i]["VALOR"].ToString(), out decimal valor);
                                decimal.TryParse(dt.Rows[i]["MTA_META"].ToString(), out decimal meta);
                                decimal.TryParse(dt.Rows[i]["MTA_BIG_META"].ToString(), out decimal bigmeta);
                                // The point argument is the padded label from TUND_FANTASIA; key 7
                                // gives '07 - ' followed by the fantasia name. The same label
                                // lines up the points of every series for one unit.
                                chartControlVendas.Series["Atual"].Points.Add(new SeriesPoint(dt.Rows[i]["TUND_FANTASIA"], valor));
                                chartControlVendas.Series["Meta"].Points.Add(new SeriesPoint(dt.Rows[i]["TUND_FANTASIA"], meta));
                                chartControlVendas.Series["BigMeta"].Points.Add(new SeriesPoint(dt.Rows[i]["TUND_FANTASIA"], bigmeta));

                                using (OracleCommand nestedCommand = new OracleCommand())
                                {
                                    nestedCommand.Connection = conn;
                                    // Projection for the single unit of this row: its net sales in
                                    // the window, divided by the month goal times the summed
                                    // weights of the window, rounded to four places. For example,
                                    // VALOR 45,000, META 100,000 and PESO 0.5 give 45,000 / 50,000
                                    // = 0.9. A missing goal or weight makes the quotient NULL.
                                    nestedCommand.CommandText = @"SELECT
	                                                                    LPAD( TPED_UNIDADE_FK_PK, 2, '0' ) || ' - ' || TUND_UNIDADE.TUND_FANTASIA AS TUND_FANTASIA,
	                                                                    ROUND( VALOR / ( META * PESO ), 4 ) AS PROJECAO 
                                                                    FROM
	                                                                    (
	                                                                    SELECT
		                                                                    TPED_UNIDADE_FK_PK,
		                                                                    VALOR,
		                                                                    ( SELECT SUM( MTA_PESO ) FROM DBAUSER.BIG_METAS_PESO WHERE MTA_DATA BETWEEN :primeirodia AND :ultimodia 
                                                                                AND MTA_UNIDADE_FK_PK = TPED_UNIDADE_FK_PK GROUP BY MTA_UNIDADE_FK_PK ) AS PESO,
		                                                                    ( SELECT BIG_METAS.MTA_META FROM DBAUSER.BIG_METAS WHERE BIG_METAS.MTA_MES_ANO = :primeirodia 
			                                                                     AND MTA_UNIDADE_FK_PK = TPED_UNIDADE_FK_PK ) AS META 
	                                                                    FROM
		                                                                    (
		                                                                    SELECT
			                                                                    TPED_UNIDADE_FK_PK,
			                                                                    SUM( TPED_VALOR_TOTAL_PEDIDO ) - NVL(
				                                                                    (
				                                                                    SELECT
					                                                                    SUM( TMOV_VALOR_TOTAL ) 
				                                                                    FROM
					                                                                    TMOV_EXTRA 
				                                                                    WHERE
					                                                                    TMOV_UNIDADE_FK = TPED_UNIDADE_FK_PK 
					                                                                    AND TMOV_NATUREZA_MOVIMENTACAO = 'DC' 
					                                                                    AND TMOV_ESTADO_MOVIMENTACAO = 'CL' 
					                                                                    AND TMOV_APENAS_IMPRESSAO = 'N' 
					                                                                    AND TMOV_DATA_DOCUMENTO BETWEEN :primeirodia AND :ultimodia 
				                                                                    ),
				                                                                    0 
			                                                                    ) AS VALOR 
		                                                                    FROM
			                                                                    (
			                                                                    SELECT
				                                                                    TPED_UNIDADE_FK_PK,
				                                                                    SUM( TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
			                                                                    FROM
				                                                                    TPED_PEDIDO_VENDA 
			                                                                    WHERE
				                                                                    TPED_UNIDADE_FK_PK IN ( " + dt.Rows[i]["TPED_UNIDADE_FK_PK"]?.ToString() + @" ) AND TPED_DATA_EMISSAO BETWEEN :primeirodia AND :ultimodia 
				                                                                    AND TPED_STATUS_PEDIDO = 'MA' 
				                                                                    AND TPED_NATUREZA_MOVIMENTACAO = 'VM' 
			                                                                    GROUP BY
				                                                                    TPED_UNIDADE_FK_PK UNION ALL
			                                                                    SELECT
				                                                                    TPED_UNIDADE_FK_PK,
				                                                                    SUM( TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
			                                                                    FROM
				                                                                    TPED_HISTORICO_VENDA 
			                                                                    WHERE
				                                                                    TPED_UNIDADE_FK_PK IN ( " + dt.Rows[i]["TPED_UNIDADE_FK_PK"]?.ToString() + @" ) AND TPED_DATA_EMISSAO BETWEEN :primeirodia AND :ultimodia 
				                                                                    AND TPED_STATUS_PEDIDO = 'MA' 
				                                                                    AND TPED_NATUREZA_MOVIMENTACAO = 'VM' 
			                                                                    GROUP BY
				                                                                    TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK,
				                                                                    TPED_UNIDADE_FK_PK 
			                                                                    ) 
		                                                                    GROUP BY
			                                                                    TPED_UNIDADE_FK_PK 
		                                                                    ORDER BY
			                                                                    1,
			                                                                    2 
		                                                                    ) 
	                                                                    )
	                                                                    LEFT JOIN TUND_UNIDADE ON TUND_UNIDADE.TUND_UNIDADE_PK = TPED_UNIDADE_FK_PK";


                                    nestedCommand.Parameters.Clear();
                                    nestedCommand.BindByName = true;
                                    nestedCommand.Parameters.Add("primeirodia", OracleDbType.Date).Value = firstMonthDay;
                                    // This window ends one day before the end date, not at month
                                    // end as in the main query. An end date on the 15th gives the
                                    // 1st to the 14th.
                                    nestedCommand.Parameters.Add("ultimodia", OracleDbType.Date).Value = ((DateTime)dtpEndDate.EditValue).AddDays(-1);

                                    try
                                    {
                                        OracleDataReader nestedReader = nestedCommand.ExecuteReader();
                                        projecao = new DataTable();
                                        projecao.Load(nestedReader);
                                        // No row means the unit had no qualifying orders before
                                        // that day, so no projection point is added. A NULL
                                        // projection is drawn as 0.
                                        if (projecao.Rows.Count > 0)
                                        {
                                            if (projecao.Rows[0]["PROJECAO"] != DBNull.Value)
                                                chartControlVendas.Series["Projecao"].Points.Add(new SeriesPoint(projecao.Rows[0]["TUND_FANTASIA"], projecao.Rows[0]["PROJECAO"]));
                                            else
                                                chartControlVendas.Series["Projecao"].Points.Add(new SeriesPoint(projecao.Rows[0]["TUND_FANTASIA"], 0));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed projection closes the wait form and shows a
                                        // message, but the loop moves on to the next unit instead
                                        // of returning.
                                        this.Cursor = Cursors.Default;
                                        if (splashScreenManager1.IsSplashFormVisible)
                                            splashScreenManager1.CloseWaitForm();
                                        XtraMessageBox.Show("Erro ao tentar gerar projeção - " + ex.Message);

                                    }
                                }
                            }
                            // The prior-year bars for the same month come from a separate command
                            // on the same open connection.
                            using (OracleCommand nestedCommand = new OracleCommand())
                            {
                                nestedCommand.Connection = conn;
                                nestedCommand.BindByName = true;
                                // The unit key expression depends on configuration. Before a fixed
                                // cut-off date, and only for one configured nomeloja value, key 5
                                // is reported as '18', so its prior-year bar takes the label and
                                // name joined for unit 18. In every other case the key passes
                                // through unchanged.
                                string nomeLoja = ConfigurationManager.AppSettings["nomeloja"];
                                string unid = string.Empty;

                                if (!(DateTime.Compare(DateTime.Now, DateTime.Parse("01/04/2024")) > 0))
                                {
                                    if (nomeLoja == "welsanix")
                                    {
                                        unid = "CASE TPED_UNIDADE_FK_PK WHEN 5 THEN '18' ELSE TO_CHAR(TPED_UNIDADE_FK_PK) END AS TPED_UNIDADE_FK_PK, ";
                                    }
                                    else
                                        unid = "TPED_UNIDADE_FK_PK, ";
                                }
                                else
                                    unid = "TPED_UNIDADE_FK_PK, ";
                                try
                                {
                                    // Same netting as the main query, but without goals, over the
                                    // month window moved back one year.
                                    nestedCommand.CommandText = @"SELECT TPED_UNIDADE_FK_PK, TUND_UNIDADE.TUND_FANTASIA as TUND_FANTASIA2,
                                                                 LPAD(TPED_UNIDADE_FK_PK, 2, '0') || ' - ' || TUND_UNIDADE.TUND_FANTASIA AS TUND_FANTASIA, VALOR, QTD FROM ( 
                                                                 SELECT " + unid + @" SUM( TPED_VALOR_TOTAL_PEDIDO ) - NVL(
                                                                  (
                                                                  SELECT
                                                                   SUM( TMOV_VALOR_TOTAL ) 
                                                                  FROM
                                                                   TMOV_EXTRA 
                                                                  WHERE
                                                                   TMOV_EXTRA.TMOV_UNIDADE_FK = TPED_UNIDADE_FK_PK
                                                                   AND TMOV_EXTRA.TMOV_NATUREZA_MOVIMENTACAO = 'DC' 
                                                                   AND TMOV_ESTADO_MOVIMENTACAO = 'CL' 
                                                                   AND TMOV_APENAS_IMPRESSAO = 'N' 
                                                                   AND TMOV_EXTRA.TMOV_DATA_DOCUMENTO BETWEEN :datainicial AND :datafinal
                                                                  ),
                                                                  0 
                                                                 ) AS VALOR,
                                                                 SUM( QTD ) AS QTD 
                                                                FROM
                                                                 (
                                                                 SELECT
                                                                  TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK,
                                                                  COUNT( TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK ) AS QTD,
                                                                  SUM( TPED_PEDIDO_VENDA.TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
                                                                 FROM
                                                                  TPED_PEDIDO_VENDA 
                                                                 WHERE
                                                                  TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN ( '" + string.Join("', '", units) + @"' ) AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal
                                                                  AND TPED_STATUS_PEDIDO = 'MA' 
                                                                  AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
                                                                 GROUP BY
                                                                  TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK 
                                                                UNION ALL
                                                                 SELECT
                                                                  TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK,
                                                                  COUNT( TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK ) AS QTD,
                                                                  SUM( TPED_HISTORICO_VENDA.TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
                                                                 FROM
                                                                  TPED_HISTORICO_VENDA 
                                                                 WHERE
                                                                  TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN ( '" + string.Join("', '", units) + @"' ) AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal
                                                                  AND TPED_STATUS_PEDIDO = 'MA' 
                                                                  AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
                                                                 GROUP BY
                                                                  TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK,
                                                                  TPED_UNIDADE_FK_PK 
                                                                 ) 
                                                                GROUP BY
                                                                 TPED_UNIDADE_FK_PK )
                                                                LEFT JOIN TUND_UNIDADE ON TUND_UNIDADE.TUND_UNIDADE_PK = TPED_UNIDADE_FK_PK
                                                                ORDER BY
                                                                 1,2";

                                    nestedCommand.Parameters.Clear();
                                    // Both ends of the window move back one year with AddYears, so
                                    // the bars cover the same calendar month of the previous year.
                                    nestedCommand.Parameters.Add("datainicial", OracleDbType.Date).Value = firstMonthDay.AddYears(-1);
                                    nestedCommand.Parameters.Add("datafinal", OracleDbType.Date).Value = endCurrentMonth.AddYears(-1);
                                    // readerMesAnoAnterior is a form field; it holds the reader
                                    // that is loaded into dtgrafico just below.
                                    readerMesAnoAnterior = nestedCommand.ExecuteReader();

                                    DataTable dtgrafico = new DataTable();
                                    dtgrafico.Load(readerMesAnoAnterior);

                                    // Series index 4 is the prior-year series. It is renamed to
                                    // the year before the end date's year, so an end date in year
                                    // N shows N-1 in the legend. It then gets one point per unit
                                    // label with that unit's VALOR.
                                    chartControlVendas.Series[4].Name = (((DateTime)dtpEndDate.EditValue).Year - 1).ToString();
                                    chartControlVendas.Series[4].Points.Clear();

                                    for (int i = 0; dtgrafico.Rows.Count > i; i++)
                                    {
                                        chartControlVendas.Series[4].Points.Add(new SeriesPoint(dtgrafico.Rows[i]["TUND_FANTASIA"], dtgrafico.Rows[i]["VALOR"]));
                                    }
                                    // SortingMode.None keeps the points in insertion order, which
                                    // is the unit-key order returned by the queries.
                                    chartControlVendas.SeriesSorting = SortingMode.None;
                                    chartControlVendas.RefreshData();
                                    // Relabels the points of chartControlComparativo with
                                    // Conexao.getUnidades, using the form's nomeloja field rather
                                    // than the local nomeLoja read above. Series 0 follows the
                                    // rows of dt by position and series 1 the rows of the
                                    // prior-year table. The empty catch skips a row whose index
                                    // has no point or whose key does not convert.
                                    for (int i = 0; i < dt.Rows.Count; i++)

                                    {
                                        try
                                        {
                                            chartControlComparativo.Series[0].Points[i].Argument = Conexao.getUnidades(Convert.ToInt32(dt.Rows[i][0]), nomeloja);

                                        }
                                        catch { }
                                    }
                                    for (int i = 0; i < dtgrafico.Rows.Count; i++)
                                    {
                                        try
                                        {
                                            chartControlComparativo.Series[1].Points[i].Argument = Conexao.getUnidades(Convert.ToInt32(dtgrafico.Rows[i][0]), nomeloja);
                                        }
                                        catch { }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure in the prior-year step is reported, and the method
                                    // then goes on to refill the current-month series.
                                    this.Cursor = Cursors.Default;
                                    if (splashScreenManager1.IsSplashFormVisible)
                                        splashScreenManager1.CloseWaitForm();
                                    XtraMessageBox.Show(ex.Message);

                                }
                            }
                            // Clears and refills the three current-month series from dt, so each
                            // ends with exactly one point per unit row.
                            chartControlVendas.Series["Atual"].Points.Clear();
                            chartControlVendas.Series["Meta"].Points.Clear();
                            chartControlVendas.Series["BigMeta"].Points.Clear();

                            for (int i = 0; dt.Rows.Count > i; i++)
                            {
                                decimal.TryParse(dt.Rows[i]["VALOR"].ToString(), out decimal valor);
                                decimal.TryParse(dt.Rows[i]["MTA_META"].ToString(), out decimal meta);
                                decimal.TryParse(dt.Rows[i]["MTA_BIG_META"].ToString(), out decimal bigmeta);
                                chartControlVendas.Series["Atual"].Points.Add(new SeriesPoint(dt.Rows[i]["TUND_FANTASIA"], valor));
                                chartControlVendas.Series["Meta"].Points.Add(new SeriesPoint(dt.Rows[i]["TUND_FANTASIA"], meta));
                                chartControlVendas.Series["BigMeta"].Points.Add(new SeriesPoint(dt.Rows[i]["TUND_FANTASIA"], bigmeta));
                                using (OracleCommand nestedCommand = new OracleCommand())
                                {
                                    nestedCommand.Connection = conn;
                                    nestedCommand.CommandText = @"SELECT
	                                                                    LPAD(TPED_UNIDADE_FK_PK, 2, '0') || ' - ' || TUND_UNIDADE.TUND_FANTASIA AS TUND_FANTASIA,
	                                                                    ROUND( VALOR / ( META * PESO ), 4 ) AS PROJECAO 
                                                                    FROM
	                                                                    (
	                                                                    SELECT
		                                                                    TPED_UNIDADE_FK_PK,
		                                                                    VALOR,
		                                                                    ( SELECT SUM( MTA_PESO ) FROM DBAUSER.BIG_METAS_PESO WHERE MTA_DATA BETWEEN :primeirodia AND :ultimodia AND MTA_UNIDADE_FK_PK = TPED_UNIDADE_FK_PK GROUP BY MTA_UNIDADE_FK_PK ) AS PESO,
		                                                                    ( SELECT BIG_METAS.MTA_META FROM DBAUSER.BIG_METAS WHERE BIG_METAS.MTA_MES_ANO = :primeirodia AND MTA_UNIDADE_FK_PK = TPED_UNIDADE_FK_PK ) AS META 
	                                                                    FROM
		                                                                    (
		                                                                    SELECT
			                                                                    TPED_UNIDADE_FK_PK,
			                                                                    SUM( TPED_VALOR_TOTAL_PEDIDO ) - NVL(
				                                                                    (
				                                                                    SELECT
					                                                                    SUM( TMOV_VALOR_TOTAL ) 
				                                                                    FROM
					                                                                    TMOV_EXTRA 
				                                                                    WHERE
					                                                                    TMOV_UNIDADE_FK = TPED_UNIDADE_FK_PK 
					                                                                    AND TMOV_NATUREZA_MOVIMENTACAO = 'DC' 
					                                                                    AND TMOV_ESTADO_MOVIMENTACAO = 'CL' 
					                                                                    AND TMOV_APENAS_IMPRESSAO = 'N' 
					                                                                    AND TMOV_DATA_DOCUMENTO BETWEEN :primeirodia AND :ultimodia
				                                                                    ),
				                                                                    0 
			                                                                    ) AS VALOR 
		                                                                    FROM
			                                                                    (
			                                                                    SELECT
				                                                                    TPED_UNIDADE_FK_PK,
				                                                                    SUM( TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
			                                                                    FROM
				                                                                    TPED_PEDIDO_VENDA 
			                                                                    WHERE
				                                                                    TPED_UNIDADE_FK_PK IN ( " + dt.Rows[i]["TPED_UNIDADE_FK_PK"]?.ToString() + @" ) AND TPED_DATA_EMISSAO BETWEEN :primeirodia AND :ultimodia
				                                                                    AND TPED_STATUS_PEDIDO = 'MA' 
				                                                                    AND TPED_NATUREZA_MOVIMENTACAO = 'VM' 
			                                                                    GROUP BY
				                                                                    TPED_UNIDADE_FK_PK 
			                                                                    UNION ALL
			                                                                    SELECT
				                                                                    TPED_UNIDADE_FK_PK,
				                                                                    SUM( TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
			                                                                    FROM
				                                                                    TPED_HISTORICO_VENDA 
			                                                                    WHERE
				                                                                    TPED_UNIDADE_FK_PK IN ( " + dt.Rows[i]["TPED_UNIDADE_FK_PK"]?.ToString() + @" ) AND TPED_DATA_EMISSAO BETWEEN :primeirodia AND :ultimodia
				                                                                    AND TPED_STATUS_PEDIDO = 'MA' 
				                                                                    AND TPED_NATUREZA_MOVIMENTACAO = 'VM' 
			                                                                    GROUP BY
				                                                                    TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK,
				                                                                    TPED_UNIDADE_FK_PK 
			                                                                    ) 
		                                                                    GROUP BY
			                                                                    TPED_UNIDADE_FK_PK 
		                                                                    ORDER BY
			                                                                    1,
			                                                                    2 
		                                                                    ) 
	                                                                    ) LEFT JOIN TUND_UNIDADE ON TUND_UNIDADE.TUND_UNIDADE_PK = TPED_UNIDADE_FK_PK";

                                    nestedCommand.Parameters.Clear();
                                    nestedCommand.BindByName = true;
                                    nestedCommand.Parameters.Add("primeirodia", OracleDbType.Date).Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                                    nestedCommand.Parameters.Add("ultimodia", OracleDbType.Date).Value = DateTime.Now.AddDays(-1);

                                }
                            }

                            // The title names the month of the end date as the pt-BR culture
                            // spells it, for example 'Total Vendas - ' followed by the lowercase
                            // month name.
                            var projTitle = new ChartTitle();

                            projTitle.Text = "Total Vendas - " + endDate.ToString("MMMM", new CultureInfo("pt-BR"));

                            chartControlVendas.Titles.Clear();
                            chartControlVendas.Titles.AddRange(new[] { projTitle });
                        }
                    }
                }
                else
                {
                    // Switch off: a daily line per unit between the chosen start and end dates.
                    chartControlVendas.BringToFront();
                    redmVendas.BringToFront();
                    toggleSwitchComparativo.BringToFront();
                    using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                    {
                        conn.Open();


                        using (OracleCommand command = new OracleCommand())
                        {
                            command.Connection = conn;

                            command.BindByName = true;
                            // Per day for one unit: VALOR is that day's order total from both
                            // order tables minus that day's TMOV_EXTRA deductions for the same
                            // unit, and QTD is the order count. The text is set once, and the
                            // command runs once per unit with new parameter values.
                            command.CommandText =
                                @"SELECT TPED_DATA_EMISSAO AS DATA, SUM( TPED_VALOR_TOTAL_PEDIDO ) - NVL( ( SELECT SUM( TMOV_VALOR_TOTAL ) FROM TMOV_EXTRA WHERE TMOV_EXTRA.TMOV_UNIDADE_FK = :unidade AND TMOV_EXTRA.TMOV_NATUREZA_MOVIMENTACAO = 'DC' AND TMOV_ESTADO_MOVIMENTACAO = 'CL' 
 AND TMOV_APENAS_IMPRESSAO = 'N' 
 AND TMOV_EXTRA.TMOV_DATA_DOCUMENTO = TPED_DATA_EMISSAO ), 0 
 ) AS VALOR, SUM( QTD ) AS QTD FROM 
 ( SELECT TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO, COUNT( TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK ) AS QTD, SUM( TPED_PEDIDO_VENDA.TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
 FROM TPED_PEDIDO_VENDA WHERE TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK = :unidade AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal AND 
 TPED_STATUS_PEDIDO = 'MA' 
 AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' GROUP BY TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO UNION ALL SELECT TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO, COUNT( TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK ) AS QTD, 
 SUM( TPED_HISTORICO_VENDA.TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO FROM TPED_HISTORICO_VENDA WHERE TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK = :unidade AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial 
 AND :datafinal AND TPED_STATUS_PEDIDO = 'MA' 
 AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' GROUP BY TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO,TPED_UNIDADE_FK_PK 
 ) GROUP BY TPED_DATA_EMISSAO ORDER BY 1,2";

                            // cont advances in step with units, so the k-th unit in the list
                            // becomes the data source of the k-th predefined chart series.
                            int cont = 0;
                            foreach (int unit in units)
                            {
                                TotalRevenue = 0;
                                NumOrders = 0;
                                // The parameters are cleared and added again on each pass because
                                // the same command object is reused for every unit.
                                command.Parameters.Clear();
                                command.Parameters.Add("datainicial", OracleDbType.Date).Value = dtpStartDate.EditValue;
                                command.Parameters.Add("datafinal", OracleDbType.Date).Value = dtpEndDate.EditValue;
                                command.Parameters.Add("unidade", OracleDbType.Int64).Value = unit;

                                OracleDataReader reader = command.ExecuteReader();
                                DataTable dtgrafico = new DataTable();
                                dtgrafico.Load(reader);

                                chartControlVendas.Series[cont].DataSource = dtgrafico;
                                try
                                {
                                    // On every pass this renames and shows the first units.Count
                                    // series, using labels from Conexao.getUnidades. The share
                                    // written to grid column 9 divides by faturamento as it
                                    // stands, using whatever rows the grid still shows. While
                                    // faturamento is 0 the division throws and the empty catch
                                    // moves on. Shares are written again from the final totals
                                    // after the grid is rebound.
                                    for (int i = 0; i < units.Count; i++)
                                    {

                                        chartControlVendas.Series[i].Name = Conexao.getUnidades(units[i], nomeloja);
                                        chartControlVendas.Series[i].Visible = true;
                                        try
                                        {
                                            gridViewResumo.SetRowCellValue(i, gridViewResumo.Columns[9], (decimal)gridViewResumo.GetRowCellValue(i, gridViewResumo.Columns[3]) / faturamento);
                                        }
                                        catch { }
                                    }
                                }
                                catch { }
                                cont++;

                                List<KeyValuePair<DateTime, decimal>> list = new List<KeyValuePair<DateTime, decimal>>();

                                // Each day adds to the unit totals. Column 1 is VALOR and column 2
                                // is QTD; both are cast to decimal as Oracle NUMBER values load.
                                foreach (DataRow row in dtgrafico.Rows)
                                {
                                    list.Add(new KeyValuePair<DateTime, decimal>((DateTime)row[0], (decimal)row[1]));
                                    TotalRevenue += (decimal)row[1];
                                    NumOrders += decimal.ToInt32((decimal)row[2]);
                                }

                                // Sets TotalProfit to a fifth of this unit's revenue, so 10,000
                                // gives 2,000; it replaces the value from the previous unit.
                                TotalProfit = TotalRevenue * 0.2m;

                                // These totals add up across units, but they are zeroed and
                                // rebuilt from the period summary before they reach the labels.
                                faturamento += TotalRevenue;
                                totalVendas += NumOrders;

                                // Summary row for this unit: the label from Conexao.getUnidades,
                                // the order count, the revenue and the average ticket. For
                                // example, 1,500 over 30 orders gives a ticket of 50. Zero orders
                                // throws DivideByZeroException for decimal, and the catch stores
                                // 0.
                                DataRow drr = dtResumo.NewRow();
                                drr[0] = unit;
                                drr[1] = Conexao.getUnidades(unit, nomeloja);
                                drr[2] = NumOrders;
                                drr[3] = TotalRevenue;
                                try
                                {
                                    drr[4] = TotalRevenue / NumOrders;
                                }
                                catch { drr[4] = 0; }
                                // Und is the primary key, so a key that appears twice in units
                                // makes Rows.Add throw a ConstraintException, which the outer
                                // catch reports. Setting the key on every pass leaves the same
                                // single key column.
                                dtResumo.PrimaryKey = new DataColumn[] { dtResumo.Columns["Und"] };
                                dtResumo.Rows.Add(drr);
                            }
                            // The barras flag adds a line of prior-year values per unit and day on
                            // top of the daily series.
                            if (barras)
                            {
                                try
                                {
                                    using (OracleCommand nestedCommand = new OracleCommand())
                                    {
                                        nestedCommand.Connection = conn;
                                        nestedCommand.BindByName = true;
                                        // One bind per store, :unidade0, :unidade1, ...
                                        string lojas = string.Join(", ", units.Select((u, k) => ":unidade" + k));
                                        // Per unit and day over the start and end dates moved back
                                        // one year. The same bind list restricts both order tables
                                        // and the TMOV_EXTRA deduction. Rows come back ordered by
                                        // unit key, then date.
                                        nestedCommand.CommandText =
                                            "SELECT TPED_UNIDADE_FK_PK, TPED_DATA_EMISSAO AS DATA, SUM( TPED_VALOR_TOTAL_PEDIDO ) - NVL( ( SELECT SUM( TMOV_VALOR_TOTAL ) FROM TMOV_EXTRA WHERE TMOV_EXTRA.TMOV_UNIDADE_FK IN (" + lojas + ") AND TMOV_EXTRA.TMOV_NATUREZA_MOVIMENTACAO = 'DC'" +
                                            " AND TMOV_ESTADO_MOVIMENTACAO = 'CL' " +
                                            " AND TMOV_APENAS_IMPRESSAO = 'N' " +
                                            " AND TMOV_EXTRA.TMOV_DATA_DOCUMENTO = TPED_DATA_EMISSAO ), 0 " +
                                            " ) AS VALOR, SUM( QTD ) AS QTD FROM " +
                                            " ( SELECT TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK,TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO, COUNT( TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK ) AS QTD, SUM( TPED_PEDIDO_VENDA.TPED_VALOR_TOTAL_PEDIDO ) " +
                                            " AS TPED_VALOR_TOTAL_PEDIDO  FROM TPED_PEDIDO_VENDA WHERE TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN (" + lojas + ") AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND " +
                                            " :datafinal AND " +
                                            " TPED_STATUS_PEDIDO = 'MA' " +
                                            " AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' GROUP BY TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK, TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO UNION ALL SELECT TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK, TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO, COUNT( TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK ) AS QTD, " +
                                            " SUM( TPED_HISTORICO_VENDA.TPED_VALOR_TOTAL_PEDIDO ) " +
                                            "AS TPED_VALOR_TOTAL_PEDIDO FROM TPED_HISTORICO_VENDA WHERE TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN (" + lojas + ") AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial " +
                                            "AND :datafinal AND TPED_STATUS_PEDIDO = 'MA' " +
                                            " AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' GROUP BY " +
                                            "TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK,TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO,TPED_UNIDADE_FK_PK " +
                                            " ) GROUP BY TPED_UNIDADE_FK_PK,TPED_DATA_EMISSAO ORDER BY 1,2";


                                        nestedCommand.Parameters.Clear();
                                        // .Date drops the time of day, so the shifted window
                                        // starts and ends at midnight.
                                        nestedCommand.Parameters.Add("datainicial", OracleDbType.Date).Value = ((DateTime)dtpStartDate.EditValue).AddYears(-1).Date;
                                        nestedCommand.Parameters.Add("datafinal", OracleDbType.Date).Value = ((DateTime)dtpEndDate.EditValue).AddYears(-1).Date;
                                        // The names here must match the placeholders in the text
                                        // one for one, because BindByName is on.
                                        for (int k = 0; k < units.Count; k++)
                                            nestedCommand.Parameters.Add("unidade" + k, OracleDbType.Int64).Value = units[k];
                                        OracleDataReader nestedReader = nestedCommand.ExecuteReader();

                                        DataTable dtgrafico = new DataTable();
                                        dtgrafico.Load(nestedReader);

                                        // The series is added on the first refresh only and emptied on the next ones.
                                        if (chartControlVendas.Series["comparativo"] == null)
                                            chartControlVendas.Series.Add("comparativo", ViewType.Line);
                                        chartControlVendas.Series["comparativo"].Points.Clear();
                                        for (int i = 0; dtgrafico.Rows.Count > i; i++)
                                        {
                                            // Each point takes the first column, the unit key, as
                                            // its argument and the third column, VALOR, as its
                                            // value.
                                            chartControlVendas.Series["comparativo"].Points.Add(new SeriesPoint(dtgrafico.Rows[i][0], dtgrafico.Rows[i][2]));
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure here is reported, and the summary section below
                                    // still runs.
                                    this.Cursor = Cursors.Default;
                                    if (splashScreenManager1.IsSplashFormVisible)
                                        splashScreenManager1.CloseWaitForm();
                                    XtraMessageBox.Show(ex.Message);

                                }
                            }
                        }
                    }
                }
                // Runs in both modes. A new connection fetches one total per unit for the chosen
                // period, and that result replaces whatever the chart branches placed in dtResumo
                // and in the totals.
                using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                {

                    conn.Open();
                    using (OracleCommand command = new OracleCommand())
                    {
                        command.Connection = conn;
                        command.BindByName = true;
                        // Per unit over the period: the netted VALOR, the order count QTD and
                        // TUND_FANTASIA. Units with no qualifying orders are missing from the
                        // result and so from the grid.
                        command.CommandText =
                                                            @"SELECT
		                                                TPED_UNIDADE_FK_PK, TUND_UNIDADE.TUND_FANTASIA, 
		                                                SUM( TPED_VALOR_TOTAL_PEDIDO ) - NVL(
			                                                (
			                                                SELECT
				                                                SUM( TMOV_VALOR_TOTAL ) 
			                                                FROM
				                                                TMOV_EXTRA 
			                                                WHERE
				                                                TMOV_EXTRA.TMOV_UNIDADE_FK = TPED_UNIDADE_FK_PK 
				                                                AND TMOV_EXTRA.TMOV_NATUREZA_MOVIMENTACAO = 'DC' 
				                                                AND TMOV_ESTADO_MOVIMENTACAO = 'CL' 
				                                                AND TMOV_APENAS_IMPRESSAO = 'N' 
				                                                AND TMOV_EXTRA.TMOV_DATA_DOCUMENTO BETWEEN :datainicial AND :datafinal
			                                                ),
			                                                0 
		                                                ) AS VALOR,
		                                                SUM( QTD ) AS QTD 
	                                                FROM
		                                                (
		                                                SELECT
			                                                TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK,
			                                                COUNT( TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK ) AS QTD,
			                                                SUM( TPED_PEDIDO_VENDA.TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
		                                                FROM
			                                                TPED_PEDIDO_VENDA 
		                                                WHERE
			                                                TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN ( '" + String.Join("', '", units) + @"' ) AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal
			                                                AND TPED_STATUS_PEDIDO = 'MA' 
			                                                AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
		                                                GROUP BY
			                                                TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK UNION ALL
		                                                SELECT
			                                                TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK,
			                                                COUNT( TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK ) AS QTD,
			                                                SUM( TPED_HISTORICO_VENDA.TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
		                                                FROM
			                                                TPED_HISTORICO_VENDA 
		                                                WHERE
			                                                TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN ( '" + String.Join("', '", units) + @"' ) AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal
			                                                AND TPED_STATUS_PEDIDO = 'MA' 
			                                                AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
		                                                GROUP BY
			                                                TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK,
			                                                TPED_UNIDADE_FK_PK 
		                                                ) 
                                                    LEFT JOIN TUND_UNIDADE ON TUND_UNIDADE.TUND_UNIDADE_PK = TPED_UNIDADE_FK_PK 
	                                                GROUP BY
		                                                TPED_UNIDADE_FK_PK, TUND_FANTASIA 
	                                                ORDER BY
		                                                1,2 ";
                        command.Parameters.Clear();
                        command.BindByName = true;
                        command.Parameters.Add("datainicial", OracleDbType.Date).Value = dtpStartDate.EditValue;
                        command.Parameters.Add("datafinal", OracleDbType.Date).Value = dtpEndDate.EditValue;

                        try
                        {
                            // dtResumoPeriodo is kept as a field because the prior-year step looks
                            // up current totals in it. On failure the method returns, and the
                            // finally block cleans up.
                            OracleDataReader readerResumo = command.ExecuteReader();
                            dtResumoPeriodo = new DataTable();
                            dtResumoPeriodo.Load(readerResumo);
                        }
                        catch(Exception ex)
                        {
                            this.Cursor = Cursors.Default;
                            if (splashScreenManager1.IsSplashFormVisible)
                                splashScreenManager1.CloseWaitForm();
                            XtraMessageBox.Show(ex.Message);
                            return;
                        }

                        try
                        {

                            // The daily view has already added its own rows and totals; they are
                            // replaced here, or the same store would be added twice.
                            dtResumo.Rows.Clear();
                            faturamento = 0;
                            totalVendas = 0;
                            // One summary row per result row. QTD and VALOR load as decimal, and
                            // decimal.ToInt32 narrows the count, throwing OverflowException beyond
                            // the int range.
                            foreach (DataRow row in dtResumoPeriodo.Rows)
                            {
                                List<KeyValuePair<string, decimal>> list = new List<KeyValuePair<string, decimal>>();

                                TotalRevenue = 0;
                                NumOrders = 0;

                                list.Add(new KeyValuePair<string, decimal>(row[0].ToString(), (decimal)row["VALOR"]));
                                TotalRevenue += (decimal)row["VALOR"];
                                NumOrders += decimal.ToInt32((decimal)row["QTD"]);

                                DataRow dr = dtResumo.NewRow();
                                dr["Und"] = row[0];
                                dr["Nome"] = row["TUND_FANTASIA"].ToString();
                                dr["QntVendas"] = NumOrders;
                                dr["Vendas"] = TotalRevenue;
                                try
                                {
                                    // Same zero-order rule as the daily view: a unit with no
                                    // orders gets a ticket of 0.
                                    dr["TktMedio"] = TotalRevenue / NumOrders;
                                }
                                catch
                                {
                                    dr["TktMedio"] = 0;
                                }
                                dtResumo.PrimaryKey = new DataColumn[] { dtResumo.Columns["Und"] };
                                dtResumo.Rows.Add(dr);


                                TotalProfit = TotalRevenue * 0.2m;

                                // These final totals feed the labels and the share column below.
                                faturamento += TotalRevenue;
                                totalVendas += NumOrders;
                            }
                        }
                        catch (Exception ex)
                        {
                            this.Cursor = Cursors.Default;
                            if (splashScreenManager1.IsSplashFormVisible)
                                splashScreenManager1.CloseWaitForm();
                            XtraMessageBox.Show(ex.Message);
                        }
                        // The total uses the current culture's currency format. The average ticket
                        // uses three decimals, so 12,000 over 240 orders shows 50 with three
                        // decimal places. With zero orders the division throws and the fixed text
                        // is shown instead.
                        lblValorTotal.Text = faturamento.ToString("C");
                        lblQntdVendas.Text = totalVendas.ToString();
                        try
                        {
                            lblTicketMedio.Text = (faturamento / totalVendas).ToString("C3");
                        }
                        catch { lblTicketMedio.Text = "R$ 0,000"; }


                        // Sorting the default view and calling ToTable produces a new table in
                        // descending revenue order. dtResumo now refers to that copy, and the copy
                        // is what the grid binds to.
                        dtResumo.DefaultView.Sort = "Vendas DESC";
                        dtResumo = dtResumo.DefaultView.ToTable();
                        gridControlResumo.DataSource = dtResumo;

                        // Representatividade (grid column 9) is each unit's share: Vendas (column
                        // 3) divided by faturamento. For example, 25,000 of 100,000 gives 0.25,
                        // shown as 25.00% by the p2 format. Values are written through the grid
                        // into the bound rows.
                        for (int i = 0; i < gridViewResumo.RowCount; i++)
                        {
                            gridViewResumo.SetRowCellValue(i, gridViewResumo.Columns[9], (decimal)gridViewResumo.GetRowCellValue(i, gridViewResumo.Columns[3]) / faturamento);
                        }
                        try
                        {
                     

                            using (OracleCommand nestedCommand = new OracleCommand())
                            {
                                nestedCommand.Connection = conn;
                                nestedCommand.BindByName = true;

                                // The prior-year window is the chosen period moved back one year,
                                // with the time of day dropped.
                                DateTime dataInicial = ((DateTime)dtpStartDate.EditValue).AddYears(-1).Date;
                                DateTime dataFinal = ((DateTime)dtpEndDate.EditValue).AddYears(-1).Date;

                                // Same per-unit netting as the period summary, without names. The
                                // IN list comes from the form's unidades field, not from the units
                                // argument.
                                nestedCommand.CommandText = @"SELECT
	                                                        TPED_UNIDADE_FK_PK,
	                                                        SUM( TPED_VALOR_TOTAL_PEDIDO ) - NVL(
		                                                        (
		                                                        SELECT
			                                                        SUM( TMOV_VALOR_TOTAL ) 
		                                                        FROM
			                                                        TMOV_EXTRA 
		                                                        WHERE
			                                                        TMOV_EXTRA.TMOV_UNIDADE_FK = TPED_UNIDADE_FK_PK 
			                                                        AND TMOV_EXTRA.TMOV_NATUREZA_MOVIMENTACAO = 'DC' 
			                                                        AND TMOV_ESTADO_MOVIMENTACAO = 'CL' 
			                                                        AND TMOV_APENAS_IMPRESSAO = 'N' 
			                                                        AND TMOV_EXTRA.TMOV_DATA_DOCUMENTO BETWEEN :datainicial AND :datafinal ),
		                                                        0 
	                                                        ) AS VALOR,
	                                                        SUM( QTD ) AS QTD 
                                                        FROM
	                                                        (
	                                                        SELECT
		                                                        TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK,
		                                                        COUNT( TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK ) AS QTD,
		                                                        SUM( TPED_PEDIDO_VENDA.TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
	                                                        FROM
		                                                        TPED_PEDIDO_VENDA 
	                                                        WHERE
		                                                        TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN ( " + unidades + @" ) AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal AND TPED_STATUS_PEDIDO = 'MA' 
		                                                        AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
	                                                        GROUP BY
		                                                        TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK UNION ALL
	                                                        SELECT
		                                                        TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK,
		                                                        COUNT( TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK ) AS QTD,
		                                                        SUM( TPED_HISTORICO_VENDA.TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
	                                                        FROM
		                                                        TPED_HISTORICO_VENDA 
	                                                        WHERE
		                                                        TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN ( " + unidades + @" ) AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal AND TPED_STATUS_PEDIDO = 'MA' 
		                                                        AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
	                                                        GROUP BY
		                                                        TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK,
		                                                        TPED_UNIDADE_FK_PK 
	                                                        ) 
                                                        GROUP BY
	                                                        TPED_UNIDADE_FK_PK 
                                                        ORDER BY
	                                                        1,2";

                                nestedCommand.Parameters.Clear();
                                nestedCommand.Parameters.Add("datainicial", OracleDbType.Date).Value = dataInicial;
                                nestedCommand.Parameters.Add("datafinal", OracleDbType.Date).Value = dataFinal;

                                // readerPeriodoAnoAnterior is a form field; the rows are copied
                                // into dtPeriodoAnoAnterior just below.
                                readerPeriodoAnoAnterior = nestedCommand.ExecuteReader();

                                dtPeriodoAnoAnterior = new DataTable();
                                dtPeriodoAnoAnterior.Load(readerPeriodoAnoAnterior);
                                // For each grid row, the current total comes from dtResumoPeriodo
                                // by unit key, and the prior-year total comes from a linear search
                                // of the loaded rows, with keys compared as strings.
                                for (int i = 0; i < gridViewResumo.RowCount; i++)
                                {
                                    DataRow[] matches = dtResumoPeriodo.Select("TPED_UNIDADE_FK_PK = '" + gridViewResumo.GetRowCellValue(i, gridViewResumo.Columns[0])?.ToString() + "'");
                                    if (matches.Length > 0)
                                    {
                                        decimal totalAtual = (decimal)matches[0]["VALOR"];

                                        for (int j = 0; j < dtPeriodoAnoAnterior.Rows.Count; j++)
                                        {
                                            decimal totalAnterior = (decimal)dtPeriodoAnoAnterior.Rows[j]["VALOR"];

                                            if (gridViewResumo.GetRowCellValue(i, gridViewResumo.Columns[0]).ToString() == dtPeriodoAnoAnterior.Rows[j]["TPED_UNIDADE_FK_PK"].ToString())
                                            {
                                                // Both branches yield the same ratio, current over
                                                // prior minus 1. For example, 90 against 100 gives
                                                // -0.10 and 120 against 100 gives 0.20, shown as
                                                // -10.00% and 20.00%. A prior total of 0 throws on
                                                // division, and the surrounding catch reports it.
                                                if (totalAtual < (decimal)dtPeriodoAnoAnterior.Rows[j]["VALOR"])
                                                {
                                                    gridViewResumo.SetRowCellValue(i, gridViewResumo.Columns[11], totalAtual / (decimal)dtPeriodoAnoAnterior.Rows[j]["VALOR"] - 1);
                                                }
                                                else
                                                {
                                                    decimal perce = (totalAtual - (decimal)dtPeriodoAnoAnterior.Rows[j]["VALOR"]) / (decimal)dtPeriodoAnoAnterior.Rows[j]["VALOR"];
                                                    gridViewResumo.SetRowCellValue(i, gridViewResumo.Columns[11], perce);
                                                }

                                                // VendaAnoAnterior (column 10) gets the prior-year
                                                // total when the row has a key. Units with no
                                                // prior-year row keep both prior-year cells empty.
                                                var codUnidade = gridViewResumo.GetRowCellValue(i, gridViewResumo.Columns[0])?.ToString();
                                                if (!String.IsNullOrEmpty(codUnidade))
                                                {
                                                    gridViewResumo.SetRowCellValue(i, gridViewResumo.Columns[10], totalAnterior);
                                                }

                                                // Stops at the first matching prior-year row, since
                                                // the query groups to one row per unit.
                                                break;
                                            }
                                        }
                                    }
                                    }
                            }
                        }
                        catch (Exception ex)
                        {
                            this.Cursor = Cursors.Default;
                            if (splashScreenManager1.IsSplashFormVisible)
                                splashScreenManager1.CloseWaitForm();
                            XtraMessageBox.Show(ex.Message);
                        }

                        // Captions and display formats: currency columns use c2, and ratio columns
                        // use p2, so 0.25 shows as 25.00%. QntMerc is hidden, and the descending
                        // sort on Vendas matches the order already applied to the table.
                        gridViewResumo.Columns["Vendas"].Caption = "Total Vendas";
                        gridViewResumo.Columns["Vendas"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                        gridViewResumo.Columns["Vendas"].DisplayFormat.FormatType = FormatType.Numeric;
                        gridViewResumo.Columns["Vendas"].DisplayFormat.FormatString = "c2";
                        gridViewResumo.Columns["TktMedio"].DisplayFormat.FormatType = FormatType.Numeric;
                        gridViewResumo.Columns["TktMedio"].DisplayFormat.FormatString = "c2";
                        gridViewResumo.Columns["Custo"].DisplayFormat.FormatType = FormatType.Numeric;
                        gridViewResumo.Columns["Custo"].DisplayFormat.FormatString = "c2";
                        gridViewResumo.Columns["Lucro"].Caption = "Margem contrib.";
                        gridViewResumo.Columns["Lucro"].DisplayFormat.FormatType = FormatType.Numeric;
                        gridViewResumo.Columns["Lucro"].DisplayFormat.FormatString = "c2";
                        gridViewResumo.Columns["Rentabilidade"].Caption = "Margem Bruta";
                        gridViewResumo.Columns["Rentabilidade"].DisplayFormat.FormatType = FormatType.Numeric;
                        gridViewResumo.Columns["Rentabilidade"].DisplayFormat.FormatString = "p2";
                        gridViewResumo.Columns["Representatividade"].DisplayFormat.FormatType = FormatType.Numeric;
                        gridViewResumo.Columns["Representatividade"].DisplayFormat.FormatString = "p2";
                        gridViewResumo.Columns["VendaAnoAnterior"].DisplayFormat.FormatType = FormatType.Numeric;
                        gridViewResumo.Columns["VendaAnoAnterior"].DisplayFormat.FormatString = "c2";
                        gridViewResumo.Columns["CrescAnoAnterior"].DisplayFormat.FormatType = FormatType.Numeric;
                        gridViewResumo.Columns["CrescAnoAnterior"].DisplayFormat.FormatString = "p2";
                        gridViewResumo.Columns["QntMerc"].Visible = false;

                        // RefreshData shows the values written through the grid above, and
                        // BestFitColumns sizes the columns to the new content.
                        gridViewResumo.RefreshData();
                        gridViewResumo.BestFitColumns();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error not handled in the sections above ends here with a message. The chart
                // and grid may be left partly updated.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs after every path, including the early returns, so the cursor is reset and
                // any open wait form is closed.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }
    }
}
