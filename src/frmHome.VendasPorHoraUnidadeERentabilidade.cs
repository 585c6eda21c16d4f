/*
 * Loads two dashboard charts from Oracle: hourly sales for one unit, and gross margin per unit,
 * which is also merged into a summary grid. Both routines follow the same steps. They close any
 * leftover wait form and show a new one, then open a connection from the "OracleProton" connection
 * string. They bind the range from dtpStartDate and dtpEndDate by name, load the result into a
 * DataTable and bind it to a chart series. Errors go to a message box, and the finally block
 * always restores the cursor and closes the wait form.
 */
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace DashBoard
{
    public partial class frmHome : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// grafico de vendas por horas
        /// </summary>
        void vendasPorHora(int codUND)
        {
            // Everything sits inside the try, so the finally block still closes the wait form when
            // the connection, the query or the title lookup throws.
            try
            {
                // A wait form still open from an earlier load is closed first, so the new one
                // starts fresh.
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                // The caption and description are set right after showing, so the user sees which
                // chart is loading while the query runs.
                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Aguarde");
                splashScreenManager1.SetWaitFormDescription("Carregando Vendas por Horário");
                // The using blocks dispose the connection and command when the method leaves,
                // whether it returns or throws into the catch.
                using (OracleConnection con = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    // The connection has to be open before ExecuteReader runs further down.
                    con.Open();
                    using (OracleCommand cmd = new OracleCommand())
                    {
                        // Each statement uses :datainicial and :datafinal once per UNION ALL
                        // branch. Binding by name lets the two parameters added below fill all
                        // four places, where positional binding would expect four separate values.
                        cmd.BindByName = true;
                        cmd.Connection = con;

                        // The switch chooses the measure. When it is on, the chart shows total net
                        // sales per hour. When it is off, it shows the average value per order in
                        // each hour.
                        if (toggleSwitchHora.IsOn)
                        {
                            // Each table's orders are summed per hour, then the two partial sums
                            // are added per HORA. Example: 100 at hour 09 in TPED_PEDIDO_VENDA
                            // plus 50 in TPED_HISTORICO_VENDA gives one row, 150 with HORA '09'.
                            // HORA is a two-digit 'HH24' string, so ORDER BY 2 sorts it in clock
                            // order. Only status 'MA' and nature 'VM' count. An hour with no sales
                            // gets no row and so no bar.
                            cmd.CommandText = @"SELECT
	                                                        * 
                                                        FROM
	                                                        (
	                                                        SELECT
		                                                        SUM( VALOR ) AS VALOR,
		                                                        HORA 
	                                                        FROM
		                                                        (		
			                                                        SELECT
			                                                        SUM( TPED_VALOR_LIQUIDO_PEDIDO ) AS VALOR,
			                                                        TO_CHAR( TO_DATE( TPED_DATA_EMISSAO || ' ' || TPED_HORA_EMISSAO, 'DD/MM/YYYY hh24:mi:ss' ), 'HH24' ) AS HORA 
		                                                        FROM
			                                                        TPED_PEDIDO_VENDA	
		                                                        WHERE
			                                                        TPED_UNIDADE_FK_PK IN (  " + codUND.ToString() + @" ) AND TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal
			                                                        AND TPED_STATUS_PEDIDO = 'MA' 
			                                                        AND TPED_NATUREZA_MOVIMENTACAO = 'VM' 
		                                                        GROUP BY
			                                                        TO_CHAR( TO_DATE( TPED_DATA_EMISSAO || ' ' || TPED_HORA_EMISSAO, 'DD/MM/YYYY hh24:mi:ss' ), 'HH24' ) 
                                                        UNION ALL
		                                                        SELECT
			                                                        SUM( TPED_VALOR_LIQUIDO_PEDIDO ) AS VALOR,
			                                                        TO_CHAR( TO_DATE( TPED_DATA_EMISSAO || ' ' || TPED_HORA_EMISSAO, 'DD/MM/YYYY hh24:mi:ss' ), 'HH24' ) AS HORA 
		                                                        FROM
			                                                        TPED_HISTORICO_VENDA 
		                                                        WHERE
			                                                        TPED_UNIDADE_FK_PK IN ( " + codUND.ToString() + @" ) AND TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal
			                                                        AND TPED_STATUS_PEDIDO = 'MA' 
			                                                        AND TPED_NATUREZA_MOVIMENTACAO = 'VM' 
		                                                        GROUP BY
			                                                        TO_CHAR( TO_DATE( TPED_DATA_EMISSAO || ' ' || TPED_HORA_EMISSAO, 'DD/MM/YYYY hh24:mi:ss' ), 'HH24' ) 
		                                                        ) 
	                                                        GROUP BY
		                                                        HORA 
	                                                        ORDER BY
	                                                        2 
	                                                        )";
                        }
                        else {
                        // Rows from both tables are pooled before grouping, so each hour's value
                        // is its total divided by its order count, rounded to 2 places. Example:
                        // orders of 30, 50 and 70 at hour 14 give 150 / 3 = 50.00. A group exists
                        // only when it has rows, so the count is at least 1 for orders with a
                        // number.
                        cmd.CommandText = @"SELECT
	                                                        ROUND( SUM( VALOR ) / COUNT( PEDIDO ), 2 ) AS VALOR,
	                                                        HORA 
                                                        FROM
	                                                        (
	                                                        SELECT
		                                                        TPED_VALOR_LIQUIDO_PEDIDO AS VALOR,
		                                                        TPED_NUMERO_PEDIDO_PK AS PEDIDO,
		                                                        TO_CHAR( TO_DATE( TPED_DATA_EMISSAO || ' ' || TPED_HORA_EMISSAO, 'DD/MM/YYYY hh24:mi:ss' ), 'HH24' ) AS HORA 
	                                                        FROM
		                                                        TPED_PEDIDO_VENDA 
	                                                        WHERE
		                                                        TPED_UNIDADE_FK_PK IN ( " + codUND.ToString() + @" ) AND TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal 
		                                                        AND TPED_STATUS_PEDIDO = 'MA' 
		                                                        AND TPED_NATUREZA_MOVIMENTACAO = 'VM' 
                                                        UNION ALL
                                                        SELECT
		                                                        TPED_VALOR_LIQUIDO_PEDIDO AS VALOR,
		                                                        TPED_NUMERO_PEDIDO_PK AS PEDIDO,
		                                                        TO_CHAR( TO_DATE( TPED_DATA_EMISSAO || ' ' || TPED_HORA_EMISSAO, 'DD/MM/YYYY hh24:mi:ss' ), 'HH24' ) AS HORA 
	                                                        FROM
		                                                        TPED_HISTORICO_VENDA 
	                                                        WHERE
		                                                        TPED_UNIDADE_FK_PK IN ( " + codUND.ToString() + @" ) AND TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal 
		                                                        AND TPED_STATUS_PEDIDO = 'MA' 
		                                                        AND TPED_NATUREZA_MOVIMENTACAO = 'VM' 
	                                                        ) 
                                                        GROUP BY HORA ORDER BY HORA";

                        }

                        // The date editors' values go in as Oracle DATE. BETWEEN includes both
                        // ends of the range.
                        cmd.Parameters.Add(new OracleParameter("datainicial", OracleDbType.Date)).Value = dtpStartDate.EditValue;
                        cmd.Parameters.Add(new OracleParameter("datafinal", OracleDbType.Date)).Value = dtpEndDate.EditValue;

                        // DataTable.Load below reads every row, and the columns take the query's
                        // aliases, VALOR and HORA.
                        OracleDataReader dr = cmd.ExecuteReader();

                        DataTable dt = new DataTable();
                        dt.Load(dr);

                        // HORA is both the X argument and the colour key, so each hour is drawn in
                        // its own colour.
                        chartControlHorarios.Series[0].ArgumentDataMember = "HORA";
                        chartControlHorarios.Series[0].ColorDataMember = "HORA";
                        chartControlHorarios.Series[0].ValueDataMembers.AddRange(new string[] { "VALOR" });
                        // The data source is assigned after the members are set, so the series
                        // binds to columns that are already named.
                        chartControlHorarios.Series[0].DataSource = dt;
                        dr.Close();

                        // The first title is fixed text. The second is the unit's name, added
                        // after it.
                        ChartTitle chartTitleHorario = new ChartTitle();


                        chartTitleHorario.Text = "Vendas por horário";
                        ChartTitle chartTitleUnidade = new ChartTitle();

                        // The unit name comes from the "Und" cell of gridViewResumo's focused row,
                        // not from codUND. If that cell is empty, ToString or int.Parse throws,
                        // and the catch shows the message.
                        chartTitleUnidade.Text = Conexao.getUnidades(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()), nomeloja);


                        // Clearing first keeps repeated loads from stacking titles. The hourly
                        // caption goes above the unit name.
                        chartControlHorarios.Titles.Clear();
                        chartControlHorarios.Titles.AddRange(new ChartTitle[] { chartTitleHorario });
                        chartControlHorarios.Titles.AddRange(new ChartTitle[] { chartTitleUnidade });




                    }

                }
            }
            catch (Exception e)
            {
                // The cursor is reset and the wait form closed before the message box opens, so
                // the box is not left behind the wait form. The finally block repeats both, and
                // the visibility check keeps the second close from acting twice.
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(e.Message);
            }
            finally
            {
                // This runs after success and after the catch alike.
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }


        /// <summary>
        /// Rentabilidade
        /// </summary>
        void rentabilidade(List<int> unidade)
        {
            // The wait form handling is the same as in vendasPorHora, with its own description.
            try
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                // The wait form is shown before the title and the query, so it covers the whole
                // load.
                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Aguarde");
                splashScreenManager1.SetWaitFormDescription("Carregando Margem Bruta");

                // The title is replaced before the query runs, so it is already updated even if
                // the query then fails.
                ChartTitle chartTitle = new ChartTitle();
                // Tahoma at 14.25 points, regular style, with character set 0.
                chartTitle.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                chartTitle.Text = "Margem Bruta por Unidade";
                // Clearing before adding leaves exactly one title however many times the chart is
                // reloaded.
                chartControlRentabilidade.Titles.Clear();
                chartControlRentabilidade.Titles.AddRange(new ChartTitle[] { chartTitle });

                using (OracleConnection con = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    con.Open();
                    using (OracleCommand cmd = new OracleCommand())
                    {
                        cmd.BindByName = true;
                        cmd.Connection = con;

                        // The filter is built from the comma-separated unidades field, not from
                        // the unidade list; points are labelled from each row's UND below. Blank
                        // entries are dropped. With no entries at all the IN lists are empty, the
                        // statement fails, and the catch shows the error.
                        string[] partesUnd = (unidades ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        // Each entry gets its own parameter name. Example: "3, 7,,12" gives :und0,
                        // :und1 and :und2 bound to the trimmed strings "3", "7" and "12", and
                        // listaUnd becomes ":und0,:und1,:und2".
                        List<string> nomesUnd = new List<string>();
                        for (int p = 0; p < partesUnd.Length; p++)
                        {
                            nomesUnd.Add(":und" + p);
                            cmd.Parameters.Add(new OracleParameter("und" + p, partesUnd[p].Trim()));
                        }
                        // The same list is pasted into six IN clauses. Because binding is by name,
                        // one value per name fills every place it appears.
                        string listaUnd = string.Join(",", nomesUnd);

                        // The innermost queries sum quantity, net value, cost and profit per unit
                        // for each table. Cost is quantity times TMER_CUSTO_MEDIO_REAL, read from
                        // the stock row of the same unit. The UNION ALL rows are then summed per
                        // UND. The next level subtracts from VALOR the 'DC' / 'CL' TMOV_EXTRA
                        // documents in the range, and from CUSTO their quantity times average
                        // cost, with NVL turning no documents into 0. The unit name is joined from
                        // TUND_UNIDADE. The outer query computes LUCRO as VALOR minus CUSTO after
                        // those deductions.
                        cmd.CommandText = @"SELECT 
                                                     UND, TUND_FANTASIA, QntMerc, VALOR, CUSTO, VALOR-CUSTO AS LUCRO, RENTABILIDADE 
                                                    FROM
                                                    (
                                                    SELECT
                                                     UND,
                                                     TUND_UNIDADE.TUND_FANTASIA,
                                                     QNT AS QntMerc,
                                                     SUM( VALOR ) - NVL(
                                                      (
                                                      SELECT
                                                       SUM( TMOV_VALOR_TOTAL ) 
                                                      FROM
                                                       TMOV_EXTRA 
                                                      WHERE
                                                       TMOV_EXTRA.TMOV_UNIDADE_FK = UND 
                                                       AND TMOV_EXTRA.TMOV_NATUREZA_MOVIMENTACAO = 'DC' 
                                                       AND TMOV_ESTADO_MOVIMENTACAO = 'CL' 
                                                       AND TMOV_APENAS_IMPRESSAO = 'N' 
                                                       AND TMOV_EXTRA.TMOV_DATA_DOCUMENTO BETWEEN :datainicial AND :datafinal
                                                      ),
                                                      0 
                                                     ) AS VALOR,
                                                     CUSTO - NVL(
                                                      (
                                                      SELECT
                                                       SUM( TMOV_EXTRA_ITEM.TMOV_QTDE_IMPRESSAO * TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL ) AS CUSTO 
                                                      FROM
                                                       TMOV_EXTRA_ITEM
                                                       LEFT JOIN TMOV_EXTRA ON TMOV_EXTRA.TMOV_CODIGO_PK = TMOV_EXTRA_ITEM.TMOV_CODIGO_FK_PK
                                                       LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TMOV_EXTRA_ITEM.TMOV_CODIGO_PRI_FKN 
                                                      WHERE
                                                       TMOV_EXTRA.TMOV_UNIDADE_FK = UND 
                                                       AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = UND 
                                                       AND TMOV_EXTRA.TMOV_DATA_DOCUMENTO BETWEEN :datainicial AND :datafinal
                                                       AND TMOV_EXTRA.TMOV_NATUREZA_MOVIMENTACAO = 'DC' 
                                                       AND TMOV_ESTADO_MOVIMENTACAO = 'CL' 
                                                       AND TMOV_APENAS_IMPRESSAO = 'N' 
                                                      ),
                                                      0 
                                                     ) AS CUSTO,
                                                     LUCRO,
                                                     ROUND( LUCRO / VALOR, 4 ) AS RENTABILIDADE 
                                                    FROM
                                                     (
                                                     SELECT
                                                      UND,
                                                      SUM( QNT ) AS QNT,
                                                      SUM( VALOR ) AS VALOR,
                                                      SUM( CUSTO ) AS CUSTO,
                                                      SUM( LUCRO ) AS LUCRO 		
                                                     FROM
                                                      (
                                                      SELECT
                                                       TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK AS UND,
                                                       SUM( TPED_PEDIDO_VENDA_ITEM.TPED_QTDE_PEDIDA ) AS QNT,
                                                       SUM( TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM ) AS VALOR,
                                                       SUM( TPED_PEDIDO_VENDA_ITEM.TPED_QTDE_PEDIDA * TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL ) AS CUSTO,
                                                       SUM( TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM - TPED_PEDIDO_VENDA_ITEM.TPED_QTDE_PEDIDA * TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL ) AS LUCRO 
                                                      FROM
                                                       TPED_PEDIDO_VENDA_ITEM
                                                       LEFT JOIN TPED_PEDIDO_VENDA ON TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK = TPED_PEDIDO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK
                                                       LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK
                                                       LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK 
                                                      WHERE
                                                       TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN( " + listaUnd + @" ) AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK IN( " + listaUnd + @" ) AND TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN( " + listaUnd + @" ) AND TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TMER_ESTOQUE.TMER_UNIDADE_FK_PK 
                                                       AND TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK 
                                                       AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal
                                                       AND TPED_STATUS_PEDIDO = 'MA' 
                                                       AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
                                                      GROUP BY
                                                       TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK 
                                                    UNION ALL
                                                      SELECT
                                                       TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK AS UND,
                                                       SUM( TPED_HISTORICO_VENDA_ITEM.TPED_QTDE_PEDIDA ) AS QNT,
                                                       SUM( TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM ) AS VALOR,
                                                       SUM( TPED_HISTORICO_VENDA_ITEM.TPED_QTDE_PEDIDA * TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL ) AS CUSTO,
                                                       SUM( TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM - (TPED_HISTORICO_VENDA_ITEM.TPED_QTDE_PEDIDA * TMER_ESTOQUE.TMER_CUSTO_MEDIO_REAL) ) AS LUCRO 
                                                      FROM
                                                       TPED_HISTORICO_VENDA_ITEM
                                                       LEFT JOIN TPED_HISTORICO_VENDA ON TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK = TPED_HISTORICO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK
                                                       LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK
                                                       LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK 
                                                      WHERE
                                                       TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN( " + listaUnd + @" ) AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK IN( " + listaUnd + @" ) AND TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN(" + listaUnd + @") AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TMER_ESTOQUE.TMER_UNIDADE_FK_PK 
                                                       AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK 
                                                       AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal
                                                       AND TPED_STATUS_PEDIDO = 'MA' 
                                                       AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
                                                      GROUP BY
                                                       TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK 
                                                      ) 
                                                     GROUP BY
                                                      UND 
                                                     )
                                                     LEFT JOIN TUND_UNIDADE ON TUND_UNIDADE.TUND_UNIDADE_PK = und 
                                                    GROUP BY
                                                     UND,
                                                     TUND_FANTASIA,
                                                     QNT,
                                                     CUSTO,
                                                     LUCRO,
                                                     ROUND( LUCRO / VALOR, 4 ) 
                                                     )
                                                    ORDER BY 1";

                        // These two dates feed both the sales branches and the TMOV_EXTRA
                        // subqueries, so deductions use the same range as sales.
                        cmd.Parameters.Add(new OracleParameter("datainicial", OracleDbType.Date)).Value = dtpStartDate.EditValue;
                        cmd.Parameters.Add(new OracleParameter("datafinal", OracleDbType.Date)).Value = dtpEndDate.EditValue;

                        // The reader is fully consumed by DataTable.Load before it is closed
                        // further down.
                        OracleDataReader dr = cmd.ExecuteReader();

                        DataTable dt = new DataTable();
                        dt.Load(dr);

                        // The series is unbound while its members change, then bound to the new
                        // table.
                        chartControlRentabilidade.Series[0].DataSource = null;

                        // The argument starts as TUND_FANTASIA from the query, and the loop below
                        // relabels the points.
                        chartControlRentabilidade.Series[0].ArgumentDataMember = "TUND_FANTASIA";
                        // RENTABILIDADE is ROUND(LUCRO / VALOR, 4), taken from the sums before the
                        // TMOV_EXTRA deductions. Example: sales of 1000 at cost 600 with
                        // deductions of 100 in value and 50 in cost give VALOR 900, CUSTO 550 and
                        // LUCRO 350, but RENTABILIDADE 400 / 1000 = 0.4.
                        chartControlRentabilidade.Series[0].ValueDataMembers.AddRange(new string[] { "RENTABILIDADE" });
                        chartControlRentabilidade.Series[0].DataSource = dt;

                        // Points follow the query's rows, so the i-th point gets the name of the
                        // unit in the UND column of row i.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            try
                            {
                               // An index past the end of the points is ignored here, so the loop
                               // carries on with the rest.
                               chartControlRentabilidade.Series[0].Points[i].Argument = Conexao.getUnidades(Convert.ToInt32(dt.Rows[i]["UND"]), nomeloja);
                                    
                            }
                            catch (Exception)
                            {
                            }
                            // A second series, if the chart has one, gets the same labels. If it
                            // does not, the indexer throws and the empty catch moves on.
                            try
                            {
                                chartControlRentabilidade.Series[1].Points[i].Argument = Conexao.getUnidades(Convert.ToInt32(dt.Rows[i]["UND"]), nomeloja);
                            }
                            catch (Exception) { }
                        }

                        // Columns loaded from a reader can arrive read-only. Unlocking this one
                        // lets each row's name be replaced.
                        dt.Columns["TUND_FANTASIA"].ReadOnly = false;
                        foreach (DataRow erow in dt.Rows)
                        {

                            // Each row's TUND_FANTASIA is overwritten with the getUnidades name
                            // for its UND, so the grid shows the same labels as the chart.
                            string und = erow["UND"].ToString();
                            erow["TUND_FANTASIA"] =  Conexao.getUnidades(Convert.ToInt32(und), nomeloja);
                        }


                        // The rentabilidade grid shows dtResumo, not dt. Setting the primary key
                        // on "Und" lets Merge match incoming rows to existing ones. With
                        // preserveChanges false, incoming values overwrite the current ones.
                        // Setting the key throws if dtResumo has duplicate Und values, and the
                        // catch reports it.
                        gridControlRentabilidade.DataSource = dtResumo;
                        dtResumo.PrimaryKey = new DataColumn[] { dtResumo.Columns["Und"] };
                        dtResumo.Merge(dt, false);
                        // The data is already in dt, so closing the reader here does not affect
                        // the bound chart or grid.
                        dr.Close();

                        // gridViewResumo's columns are resized to fit the merged values.
                        gridViewResumo.BestFitColumns();

                    }
                }
            }
            catch (Exception e)
            {
                // As in vendasPorHora, the wait form is closed before the error message opens.
                // Anything assigned before the failure, such as the title, stays in place.
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(e.Message);
            }
            finally
            {
                // Runs on every exit, and the visibility check keeps a second close from acting
                // twice.
                Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }
    }
}
