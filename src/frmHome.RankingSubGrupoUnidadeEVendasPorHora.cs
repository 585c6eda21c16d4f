/*
 * Loads two sales charts on the home form from an Oracle database. One is a ranking of net item
 * sales per merchandise subgroup that compares the selected period with the same period one year
 * earlier; the other shows order totals or average order value per hour of day. Both methods
 * follow the same path: close any open wait form, show a new one, open a connection from
 * Conexao.getconnString, fill a DataTable from a reader, bind it to a chart series and replace the
 * chart titles. Each query unions the live order tables with the history tables, filtered to
 * status 'MA' and movement nature 'VM', so sales from both are counted. Dates come from
 * dtpStartDate and dtpEndDate, while form state such as mostraSubgrupo, unidades, the toggle
 * switches and the focused row of gridViewResumo picks the query or the titles.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Oracle.ManagedDataAccess.Client;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Columns;
using DashBoard.Properties;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using System.Data.SQLite;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraCharts;

namespace DashBoard
{
    public partial class frmHome : XtraForm
    {

        /// <summary>
        /// Fills chartControlRkgGrupo with net sales per subgroup for one unit: series 0 covers the
        /// selected date range and series 1 the same range one year back. Only the first character
        /// of grupo filters the subgroup key, but the full value appears in the title. codUND is
        /// bound to every :unidade placeholder. Errors end in the catch block's message box and are
        /// not rethrown. These include an empty or null grupo, an empty date picker that fails at
        /// the DateTime casts, and a bad focused grid row.
        /// </summary>
        private void rankingSubGrupo(string grupo, int codUND)
        {
            try
            {
                // Closes any wait form left visible by an earlier load before a new one is shown,
                // so the caption and description set below belong to this load.
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Aguarde");
                splashScreenManager1.SetWaitFormDescription("Carregando SubGrupos");

                // The connection and command are disposed when these using blocks end, on success
                // or exception; the readers are closed explicitly further down.
                using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    conn.Open();
                    using (OracleCommand cmd = new OracleCommand())
                    {

                        // BindByName is needed because :unidade, :datainicial, :datafinal and
                        // :grupo each occur several times in the text, and the parameters are
                        // added in a different order than they appear. Binding by name lets one
                        // parameter per name fill every occurrence.
                        cmd.BindByName = true;
                        cmd.Connection = conn;

                        // Each of the two branches sums TPED_VALOR_LIQUIDO_ITEM per subgroup after
                        // joining item to stock to merchandise to subgroup; one branch reads live
                        // order items and the other reads history items. The unit must match in
                        // the item, stock and order rows. The outer query adds both sums per 'code
                        // - description' label, which SUBSTR cuts to 15 characters (Oracle treats
                        // start 0 as 1). For example, subgroup 105 with 300 live and 700 in
                        // history gives one row with VALOR 1000 and label "105 - BEBIDAS Q". The
                        // final ORDER BY 2 sorts the rows by label.
                        cmd.CommandText = @"SELECT
	                                                    * 
                                                    FROM
	                                                    (
	                                                    SELECT
		                                                    SUM( VALOR ) AS VALOR,
		                                                    SUBSTR( COD || ' - ' || SUBGRUPO, 0, 15 ) AS SUBGRUPO 
	                                                    FROM
		                                                    (
		                                                    SELECT
			                                                    SUM( TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM ) AS VALOR,
			                                                    TMER_SUBGRUPO_MERCADORIA.TMER_SUBGRUPO_MERCADORIA_PK AS COD,
			                                                    TMER_SUBGRUPO_MERCADORIA.TMER_DESCRICAO AS SUBGRUPO 
		                                                    FROM
			                                                    TPED_PEDIDO_VENDA_ITEM
			                                                    LEFT JOIN TPED_PEDIDO_VENDA ON TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK = TPED_PEDIDO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK
			                                                    LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK
			                                                    LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK
			                                                    LEFT JOIN TMER_SUBGRUPO_MERCADORIA ON TMER_SUBGRUPO_MERCADORIA.TMER_SUBGRUPO_MERCADORIA_PK = TMER_MERCADORIA.TMER_SUBGRUPO_MERCADORIA_FK 
		                                                    WHERE
			                                                    TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( :unidade ) 
			                                                    AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK IN ( :unidade ) 
			                                                    AND TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN ( :unidade ) 
			                                                    AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal
			                                                    AND TPED_STATUS_PEDIDO = 'MA' 
			                                                    AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
			                                                    AND TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TMER_ESTOQUE.TMER_UNIDADE_FK_PK 
			                                                    AND TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK 
			                                                    AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK 
			                                                    AND TMER_SUBGRUPO_MERCADORIA.TMER_SUBGRUPO_MERCADORIA_PK LIKE :grupo || '%' GROUP BY
			                                                    TMER_SUBGRUPO_MERCADORIA.TMER_DESCRICAO,
			                                                    TMER_SUBGRUPO_MERCADORIA.TMER_SUBGRUPO_MERCADORIA_PK UNION ALL
		                                                    SELECT
			                                                    SUM( TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM ) AS VALOR,
			                                                    TMER_SUBGRUPO_MERCADORIA.TMER_SUBGRUPO_MERCADORIA_PK AS COD,
			                                                    TMER_SUBGRUPO_MERCADORIA.TMER_DESCRICAO AS SUBGRUPO 
		                                                    FROM
			                                                    TPED_HISTORICO_VENDA_ITEM
			                                                    LEFT JOIN TPED_HISTORICO_VENDA ON TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK = TPED_HISTORICO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK
			                                                    LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK
			                                                    LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK
			                                                    LEFT JOIN TMER_SUBGRUPO_MERCADORIA ON TMER_SUBGRUPO_MERCADORIA.TMER_SUBGRUPO_MERCADORIA_PK = TMER_MERCADORIA.TMER_SUBGRUPO_MERCADORIA_FK 
		                                                    WHERE
			                                                    TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( :unidade ) 
			                                                    AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK IN ( :unidade ) 
			                                                    AND TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN ( :unidade ) 
			                                                    AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal
			                                                    AND TPED_STATUS_PEDIDO = 'MA' 
			                                                    AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
			                                                    AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TMER_ESTOQUE.TMER_UNIDADE_FK_PK 
			                                                    AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK 
			                                                    AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK 
			                                                    AND TMER_SUBGRUPO_MERCADORIA.TMER_SUBGRUPO_MERCADORIA_PK LIKE :grupo || '%' GROUP BY
			                                                    TMER_SUBGRUPO_MERCADORIA.TMER_DESCRICAO,
			                                                    TMER_SUBGRUPO_MERCADORIA.TMER_SUBGRUPO_MERCADORIA_PK 
		                                                    ) 
	                                                    GROUP BY
		                                                    COD || ' - ' || SUBGRUPO 
	                                                    ORDER BY
		                                                    1 DESC 
	                                                    ) 
	                                                    ORDER BY 2 ";

                        // Only the first character is bound, so the LIKE matches every subgroup
                        // key that starts with it: grupo "12" gives "1", which selects keys such
                        // as 10, 105 and 19. Substring throws for an empty string, and the catch
                        // block reports it.
                        string prefixoGrupo = grupo.Substring(0, 1);

                        // EditValue is passed as it is and compared to TPED_DATA_EMISSAO with
                        // BETWEEN, so both ends of the range are inclusive.
                        cmd.Parameters.Add("datainicial", OracleDbType.Date).Value = dtpStartDate.EditValue;
                        cmd.Parameters.Add("datafinal", OracleDbType.Date).Value = dtpEndDate.EditValue;
                        // The unit code is bound as text, and this one value fills all six
                        // :unidade placeholders, so each IN list holds exactly one unit.
                        cmd.Parameters.Add("unidade", OracleDbType.NVarchar2).Value = codUND;
                        cmd.Parameters.Add("grupo", OracleDbType.Varchar2).Value = prefixoGrupo;

                        // Load reads every row into the DataTable, so the chart is bound to an
                        // in-memory copy that stays valid after the reader and connection close.
                        OracleDataReader dr = cmd.ExecuteReader();
                        DataTable dt = new DataTable();
                        dt.Load(dr);


                        // DataSource is cleared before the members are set and reassigned last, so
                        // the series binds to the new table with its members already in place.
                        // Using the label as ColorDataMember gives each subgroup its own color.
                        this.chartControlRkgGrupo.Series[0].DataSource = null;
                        this.chartControlRkgGrupo.Series[0].ArgumentDataMember = "SUBGRUPO";
                        this.chartControlRkgGrupo.Series[0].ColorDataMember = "SUBGRUPO";
                        this.chartControlRkgGrupo.Series[0].ValueDataMembers.AddRange(new string[] { "VALOR" });
                        this.chartControlRkgGrupo.Series[0].DataSource = dt;


                        // Closes the first reader before the same command is run again for the
                        // prior year.
                        dr.Close();

                        // The command and its SQL text are reused; clearing first keeps a single
                        // parameter per name instead of duplicates.
                        cmd.Parameters.Clear();



                        // AddYears(-1) shifts both ends back one year, so the same calendar span a
                        // year earlier is queried; a 29 February date becomes 28 February. The
                        // casts throw if a picker has no value.
                        cmd.Parameters.Add("datainicial", OracleDbType.Date).Value = ((DateTime)this.dtpStartDate.EditValue).AddYears(-1);
                        cmd.Parameters.Add("datafinal", OracleDbType.Date).Value = ((DateTime)this.dtpEndDate.EditValue).AddYears(-1);
                        cmd.Parameters.Add("unidade", OracleDbType.NVarchar2).Value = codUND;
                        cmd.Parameters.Add("grupo", OracleDbType.Varchar2).Value = prefixoGrupo;


                        OracleDataReader drAnoAnterior = cmd.ExecuteReader();
                        dt = new DataTable();
                        dt.Load(drAnoAnterior);


                        this.chartControlRkgGrupo.Series[1].DataSource = null;
                        this.chartControlRkgGrupo.Series[1].ArgumentDataMember = "SUBGRUPO";
                        this.chartControlRkgGrupo.Series[1].ColorDataMember = "SUBGRUPO";
                        this.chartControlRkgGrupo.Series[1].ValueDataMembers.AddRange(new string[] { "VALOR" });
                        // Renames the second series, and so its legend entry, to the year before
                        // the start date: a start in year N gives "N-1". The start year is used
                        // even when the range crosses into the next year.
                        this.chartControlRkgGrupo.Series[1].Name = (((DateTime)this.dtpStartDate.EditValue).Year - 1).ToString();
                        this.chartControlRkgGrupo.Series[1].DataSource = dt;

                        drAnoAnterior.Close();


                        // mostraSubgrupo selects the main title: either the subgroup heading with
                        // the full grupo value or the top-ten groups heading.
                        // toggleSwitchAgrupaamento decides whether a second title naming the unit
                        // is added.
                        if (mostraSubgrupo)
                        {
                            if (this.toggleSwitchAgrupaamento.IsOn)
                            {
                                //Adding ChartTitle objects to the Titles collection
                                ChartTitle chartTitle1 = new ChartTitle();
                                chartTitle1.Text = "SubGrupo - " + grupo;


                                this.chartControlRkgGrupo.Titles.Clear();
                                this.chartControlRkgGrupo.Titles.AddRange(new ChartTitle[] { chartTitle1 });
                            }
                            else
                            {
                                //Adding ChartTitle objects to the Titles collection
                                ChartTitle chartTitle1 = new ChartTitle();
                                chartTitle1.Text = "SubGrupo - " + grupo;

                                ChartTitle chartTitle2 = new ChartTitle();
                                // With grouping off, the unit for the second title comes from the
                                // "Und" cell of the focused row in gridViewResumo, not from
                                // codUND. That cell must hold integer text, which
                                // Conexao.getUnidades receives together with nomeloja to produce
                                // the title text.
                                chartTitle2.Text = Conexao.getUnidades(int.Parse(this.gridViewResumo.GetRowCellValue(this.gridViewResumo.FocusedRowHandle, "Und").ToString()), nomeloja);


                                this.chartControlRkgGrupo.Titles.Clear();
                                // Titles are added in order, so the main heading sits above the
                                // unit title.
                                this.chartControlRkgGrupo.Titles.AddRange(new ChartTitle[] { chartTitle1 });
                                this.chartControlRkgGrupo.Titles.AddRange(new ChartTitle[] { chartTitle2 });

                            }

                        }
                        else
                        {
                            // Same two title layouts as the subgroup branch, with the top-ten
                            // groups heading instead.
                            if (this.toggleSwitchAgrupaamento.IsOn)
                            {
                                //Adding ChartTitle objects to the Titles collection
                                ChartTitle chartTitle1 = new ChartTitle();
                                chartTitle1.Text = "Top 10 - Grupos Mercadorias";


                                this.chartControlRkgGrupo.Titles.Clear();
                                this.chartControlRkgGrupo.Titles.AddRange(new ChartTitle[] { chartTitle1 });
                            }
                            else
                            {
                                ChartTitle chartTitle1 = new ChartTitle();
                                chartTitle1.Text = "Top 10 - Grupos Mercadorias";

                                ChartTitle chartTitle2 = new ChartTitle();
                                // Same focused-row lookup as above; a missing or non-numeric Und
                                // value throws and is reported by the catch block.
                                chartTitle2.Text = Conexao.getUnidades(int.Parse(this.gridViewResumo.GetRowCellValue(this.gridViewResumo.FocusedRowHandle, "Und").ToString()), nomeloja);

                                this.chartControlRkgGrupo.Titles.Clear();
                                this.chartControlRkgGrupo.Titles.AddRange(new ChartTitle[] { chartTitle1 });
                                this.chartControlRkgGrupo.Titles.AddRange(new ChartTitle[] { chartTitle2 });

                            }

                        }

                    }
                }
            }
            catch (Exception e)
            {
                // Closes the wait form before the message box opens, so the modal error is shown
                // with no wait form up; the finally block then finds it already closed.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(e.Message);
            }
            finally
            {
                // Runs after both success and failure; the visibility check turns a second close
                // after the catch block into a no-op.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }

        /// <summary>
        /// Fills series 0 of chartControlHorarios with one point per hour of day for the units
        /// listed in unidades within the selected dates. toggleSwitchHora chooses the measure: on
        /// gives total net order value per hour, off gives average net value per order per hour.
        /// </summary>
        private void vendasPorHora()
        {
            try
            {
                // Same wait-form reset as in rankingSubGrupo, so this load's caption replaces any
                // earlier one.
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Aguarde");
                splashScreenManager1.SetWaitFormDescription("Carregando Vendas por Horário");

                using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    conn.Open();
                    using (OracleCommand cmd = new OracleCommand())
                    {
                        cmd.BindByName = true;
                        cmd.Connection = conn;


                        // Both queries build HORA by joining the emission date and time text,
                        // parsing it with 'DD/MM/YYYY hh24:mi:ss' and keeping only 'HH24'. An
                        // order at 09:15:00 falls in hour "09", and the two-digit text keeps text
                        // order equal to clock order.
                        if (toggleSwitchHora.IsOn == true)
                        {
                            // Total mode: each table is summed per hour, UNION ALL keeps both
                            // sums, and the outer GROUP BY adds them, so hour "10" with 400 live
                            // and 600 in history gives 1000. ORDER BY 2 sorts by HORA. The
                            // unidades field is placed straight into the SQL text, so it must
                            // already be a comma-separated list of codes that fits inside IN ( ).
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
			                                                        TPED_UNIDADE_FK_PK IN (  " + unidades + @" ) AND TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal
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
			                                                        TPED_UNIDADE_FK_PK IN ( " + unidades + @" ) AND TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal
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
                        else
                        {
                            // Average mode: rows from both tables are kept per order before
                            // grouping, and each hour's VALOR is SUM divided by COUNT, rounded to
                            // two places. For example, orders of 50 and 30 at hour 10 give 40.00.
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
		                                                        TPED_UNIDADE_FK_PK IN ( " + unidades + @" ) AND TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal 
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
		                                                        TPED_UNIDADE_FK_PK IN ( " + unidades + @" ) AND TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal 
		                                                        AND TPED_STATUS_PEDIDO = 'MA' 
		                                                        AND TPED_NATUREZA_MOVIMENTACAO = 'VM' 
	                                                        ) 
                                                        GROUP BY HORA ORDER BY HORA";
                        }


                        // Only the dates are bind parameters in this method, because the units are
                        // already in the command text; BindByName lets each name fill both of its
                        // occurrences.
                        cmd.Parameters.Add("datainicial", OracleDbType.Date).Value = dtpStartDate.EditValue;
                        cmd.Parameters.Add("datafinal", OracleDbType.Date).Value = dtpEndDate.EditValue;

                        OracleDataReader dr = cmd.ExecuteReader();
                        DataTable dt = new DataTable();
                        dt.Load(dr);

                        // HORA serves as both argument and color member, so each hour gets its own
                        // color. VALOR holds the total or the average depending on the toggle.
                        this.chartControlHorarios.Series[0].ArgumentDataMember = "HORA";
                        this.chartControlHorarios.Series[0].ColorDataMember = "HORA";
                        this.chartControlHorarios.Series[0].ValueDataMembers.AddRange(new string[] { "VALOR" });
                        this.chartControlHorarios.Series[0].DataSource = dt;

                        dr.Close();



                        //Adding ChartTitle objects to the Titles collection
                        ChartTitle chartTitle1 = new ChartTitle();
                        // The title text is the same in both modes.
                        chartTitle1.Text = "Vendas por horário";


                        this.chartControlHorarios.Titles.Clear();
                        this.chartControlHorarios.Titles.AddRange(new ChartTitle[] { chartTitle1 });

                    }
                }

            }
            catch (Exception e)
            {
                // Same cleanup as in rankingSubGrupo: the wait form closes before the message box,
                // and the finally block closes it only if it is still visible.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(e.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }
    }
   
}
