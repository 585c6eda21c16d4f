/*
 * Loads net sales per merchandise group from Oracle into chartControlRkgGrupo, either for the
 * units listed in the unidades field or for one unit code. Each overload shows a wait form and
 * sets the chart title from cmbGrupo. It then runs the same query twice on one connection: first
 * for the dtpStartDate to dtpEndDate range into Series[0], then for that range moved back one year
 * into Series[1]. cmbGrupo also caps how many groups come back. The mostraSubgrupo flag swaps the
 * titles for a subgroup heading plus the unit text of gridViewResumo's focused row. A failure is
 * shown in a message box, and the finally block resets the cursor and closes the wait form on
 * every path.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Views.Grid;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid;
using MySql.Data.MySqlClient;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using System.Data.SQLite;

namespace DashBoard
{
    public partial class frmHome : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Ranks groups over the units in the unidades field. That text is spliced as-is into three
        /// IN (...) lists in each query branch, so it must be a non-empty list that is valid SQL
        /// inside the parentheses.
        /// </summary>
        void rankingGrupo()
        {
            try
            {


                // ShowWaitForm is called next. Closing any wait form still open from an earlier
                // load first keeps a second one from being requested while one is visible.
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Aguarde");
                splashScreenManager1.SetWaitFormDescription("Carregando Ranking Grupos");
                // The connection is disposed when the using block ends, after both the current and
                // the prior-year query have run on it.
                using (OracleConnection MyConnection = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    string qtde = "0";

                    ChartTitle chartTitle3 = new DevExpress.XtraCharts.ChartTitle();
                    // Titles are cleared here and again inside each branch, so this block always
                    // leaves chartTitle3 as the only title.
                    this.chartControlRkgGrupo.Titles.Clear();
                    if (cmbGrupo.Text == "TODOS")
                    {
                        qtde = "9999";
                        chartTitle3.Text = "Grupo Mercadorias";


                        this.chartControlRkgGrupo.Titles.Clear();
                        this.chartControlRkgGrupo.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
                        chartTitle3});
                    }
                    else
                    {
                        qtde = cmbGrupo.Text;
                        chartTitle3.Text = "Top " + cmbGrupo.Text + " - Grupo Mercadorias";

                        this.chartControlRkgGrupo.Titles.Clear();
                        this.chartControlRkgGrupo.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
                        chartTitle3});

                    }

                    MyConnection.Open();
                    // In the query below, the WHERE clause tests columns of TMER_ESTOQUE and of
                    // the order header. Item rows with no matching stock or header row therefore
                    // drop out even though the joins are LEFT JOINs. The three equality tests tie
                    // the item, its stock row and its header to one unit, which the separate IN
                    // lists alone would not do.
                    using (OracleCommand MyCommand3 = new OracleCommand())

                    {
                        // :datainicial and :datafinal each appear twice, once per UNION ALL
                        // branch. Binding by name lets the single parameter of each name fill both
                        // places, where ODP.NET's default positional binding would need one
                        // parameter per placeholder.
                        MyCommand3.BindByName = true;
                        MyCommand3.Connection = MyConnection;

                        // Each UNION ALL branch sums TPED_VALOR_LIQUIDO_ITEM per group: one over
                        // the TPED_PEDIDO_VENDA tables, one over the TPED_HISTORICO_VENDA tables,
                        // both with status 'MA', movement 'VM' and emission date in the bound
                        // range. The outer query adds the two partial sums per code and
                        // description; 1000 from orders plus 500 from history gives 1500. It
                        // orders by that total descending inside the subquery, so ROWNUM then
                        // keeps the qtde largest totals rather than arbitrary rows.
                        MyCommand3.CommandText = @"SELECT 
	                                                    * 
                                                    FROM
	                                                    (
	                                                    SELECT
		                                                    SUM( VALOR ) AS VALOR,
		                                                    SUBSTR( COD || ' - ' || GRUPO, 0, 15 ) AS GRUPO 
	                                                    FROM
		                                                    (
		                                                    SELECT
			                                                    SUM( TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM ) AS VALOR,
			                                                    TMER_GRUPO_MERCADORIA.TMER_GRUPO_MERCADORIA_PK AS COD,
			                                                    TMER_GRUPO_MERCADORIA.TMER_DESCRICAO AS GRUPO 
		                                                    FROM
			                                                    TPED_PEDIDO_VENDA_ITEM
			                                                    LEFT JOIN TPED_PEDIDO_VENDA ON TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK = TPED_PEDIDO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK
			                                                    LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK
			                                                    LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK
			                                                    LEFT JOIN TMER_GRUPO_MERCADORIA ON TMER_GRUPO_MERCADORIA.TMER_GRUPO_MERCADORIA_PK = TMER_MERCADORIA.TMER_GRUPO_MERCADORIA_FK 
		                                                    WHERE
			                                                    TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( "  + unidades + @" ) AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK IN ( " + unidades + @" ) AND TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN ( " + unidades + @" ) AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal
			                                                    AND TPED_STATUS_PEDIDO = 'MA' 
			                                                    AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
			                                                    AND TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TMER_ESTOQUE.TMER_UNIDADE_FK_PK
			                                                    AND TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK
			                                                    AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK
			
		                                                    GROUP BY
			                                                    TMER_GRUPO_MERCADORIA.TMER_DESCRICAO,
			                                                    TMER_GRUPO_MERCADORIA.TMER_GRUPO_MERCADORIA_PK UNION ALL
		                                                    SELECT
			                                                    SUM( TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM ) AS VALOR,
			                                                    TMER_GRUPO_MERCADORIA.TMER_GRUPO_MERCADORIA_PK AS COD,
			                                                    TMER_GRUPO_MERCADORIA.TMER_DESCRICAO AS GRUPO 
		                                                    FROM
			                                                    TPED_HISTORICO_VENDA_ITEM
			                                                    LEFT JOIN TPED_HISTORICO_VENDA ON TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK = TPED_HISTORICO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK
			                                                    LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK
			                                                    LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK
			                                                    LEFT JOIN TMER_GRUPO_MERCADORIA ON TMER_GRUPO_MERCADORIA.TMER_GRUPO_MERCADORIA_PK = TMER_MERCADORIA.TMER_GRUPO_MERCADORIA_FK 
		                                                    WHERE
			                                                    TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( " + unidades + @" ) AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK IN ( " + unidades + @" ) AND TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN ( " + unidades + @" ) AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal
			                                                    AND TPED_STATUS_PEDIDO = 'MA' 
			                                                    AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM' 
			                                                    AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TMER_ESTOQUE.TMER_UNIDADE_FK_PK
			                                                    AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK
			                                                    AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK
		                                                    GROUP BY
			                                                    TMER_GRUPO_MERCADORIA.TMER_DESCRICAO,
			                                                    TMER_GRUPO_MERCADORIA.TMER_GRUPO_MERCADORIA_PK 
		                                                    ) 
	                                                    GROUP BY
		                                                    COD || ' - ' || GRUPO 
	                                                    ORDER BY
		                                                    1 DESC 
	                                                    ) 
                                                    WHERE
	                                                    ROWNUM <= :qtde";
                        // EditValue is passed as is for the current period, but the second run
                        // casts it to DateTime. Both editors must hold a DateTime, or the cast
                        // throws into the catch.
                        MyCommand3.Parameters.Add("datainicial", OracleDbType.Date).Value = dtpStartDate.EditValue;
                        MyCommand3.Parameters.Add("datafinal", OracleDbType.Date).Value = dtpEndDate.EditValue;
                        MyCommand3.Parameters.Add("qtde", OracleDbType.Int32).Value = int.Parse(qtde);
                        // table.Load reads every row from the reader, so the reader is closed only
                        // after the table is filled.
                        OracleDataReader dr = MyCommand3.ExecuteReader();
                        DataTable table = new DataTable();
                        table.Load(dr);
                        // The old table is detached before the argument, colour and value members
                        // are set, and the new table is attached last. The series therefore binds
                        // with its members already in place.
                        this.chartControlRkgGrupo.Series[0].DataSource = null;
                        // GRUPO is the label built in SQL: code, " - " and description, cut by
                        // SUBSTR(...,0,15) to the first 15 characters, since Oracle reads start 0
                        // as 1. Code 12 with ELETRODOMESTICOS gives "12 - ELETRODOME". Grouping
                        // happens on the full text before the cut. A row with no group yields " -
                        // ", because Oracle concatenates NULL as empty text.
                        chartControlRkgGrupo.Series[0].ArgumentDataMember = "GRUPO";
                        chartControlRkgGrupo.Series[0].ColorDataMember = "GRUPO";
                        chartControlRkgGrupo.Series[0].ValueDataMembers.AddRange(new string[] { "VALOR" });
                        this.chartControlRkgGrupo.Series[0].DataSource = table;
                        dr.Close();

                        // The same command text runs again. The old parameters are removed and
                        // re-added with both dates moved back one year, while qtde keeps the same
                        // cap. Series[1] thus ranks the prior year on its own, and its groups need
                        // not match those in Series[0].
                        MyCommand3.Parameters.Clear();
                        // AddYears(-1) keeps month and day. A leap-day start or end falls back to
                        // the 28th of February in a non-leap year.
                        MyCommand3.Parameters.Add("datainicial", OracleDbType.Date).Value = ((DateTime)dtpStartDate.EditValue).AddYears(-1);
                        MyCommand3.Parameters.Add("datafinal", OracleDbType.Date).Value = ((DateTime)dtpEndDate.EditValue).AddYears(-1);
                        MyCommand3.Parameters.Add("qtde", OracleDbType.Int32).Value = int.Parse(qtde);
                        dr = MyCommand3.ExecuteReader();
                        table = new DataTable();
                        table.Load(dr);
                        this.chartControlRkgGrupo.Series[1].DataSource = null;
                        chartControlRkgGrupo.Series[1].ArgumentDataMember = "GRUPO";
                        chartControlRkgGrupo.Series[1].ColorDataMember = "GRUPO";
                        chartControlRkgGrupo.Series[1].ValueDataMembers.AddRange(new string[] { "VALOR" });
                        this.chartControlRkgGrupo.Series[1].DataSource = table;
                        // The prior-year series is named after the start year minus one. A range
                        // starting in year Y is named Y-1, even when the range ends in a later
                        // year.
                        this.chartControlRkgGrupo.Series[1].Name = (((DateTime)dtpStartDate.EditValue).Year - 1).ToString();
                        dr.Close();

                        // When mostraSubgrupo is set, the cmbGrupo title is replaced by a subgroup
                        // heading. A second title is added with the text Conexao.getUnidades
                        // returns for the Und cell of gridViewResumo's focused row. An empty Und
                        // cell makes ToString or int.Parse throw into the catch.
                        if (this.mostraSubgrupo)
                        {
                            ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
                            chartTitle1.Text = "SubGrupos Mercadorias";
                            ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
                            chartTitle2.Text = Conexao.getUnidades(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()), nomeloja);


                            this.chartControlRkgGrupo.Titles.Clear();
                            this.chartControlRkgGrupo.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
                        chartTitle1,
                        chartTitle2});
                            // Base palette colour 1 here, while the codUND overload uses 0 when
                            // mostraSubgrupo is off, so subgroup charts start from a different
                            // palette entry.
                            chartControlRkgGrupo.PaletteBaseColorNumber = 1;

                        }
                        else
                        {
                        }



                    }
                }



            }
            catch (Exception ex)
            {

                // The cursor and wait form are reset before the message box so the message is not
                // left behind the wait form. The finally block repeats both steps, and the
                // IsSplashFormVisible guard makes the second close do nothing.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {

                // Runs after success and after the catch alike. On the success path, this is the
                // only place the wait form is closed.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();


            }


        }


        /// <summary>
        /// Same ranking for a single unit: codUND is written into the SQL as a plain number in
        /// place of the IN lists. In both title branches, the unit text shown comes from
        /// gridViewResumo's focused row, not from codUND, so the two can differ if the caller
        /// passes another code.
        /// </summary>
        void rankingGrupo(int codUND)
        {
            try
            {

                // Closes a wait form left open by an earlier load before ShowWaitForm below
                // requests a new one.
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Aguarde");
                splashScreenManager1.SetWaitFormDescription("Carregando Top Grupos");
                // Disposed at the end of the block, after both queries below have used it.
                using (OracleConnection MyConnection = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    string qtde = "0";

                    ChartTitle chartTitle3 = new DevExpress.XtraCharts.ChartTitle();
                    this.chartControlRkgGrupo.Titles.Clear();
                    if (cmbGrupo.Text == "TODOS")
                    {
                        qtde = "9999";
                        chartTitle3.Text = "Grupo Mercadorias";

                        this.chartControlRkgGrupo.Titles.Clear();
                        this.chartControlRkgGrupo.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
                        chartTitle3});
                    }
                    else
                    {
                        qtde = cmbGrupo.Text;
                        chartTitle3.Text = "Top " + cmbGrupo.Text + " - Grupo Mercadorias";

                        this.chartControlRkgGrupo.Titles.Clear();
                        this.chartControlRkgGrupo.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
                        chartTitle3});

                    }

                    MyConnection.Open();
                    using (OracleCommand MyCommand3 = new OracleCommand())

                    {
                        // Named binding lets each date parameter fill both of its occurrences, one
                        // in each UNION ALL branch.
                        MyCommand3.BindByName = true;
                        MyCommand3.Connection = MyConnection;
                        // Same two-branch sum, outer total, descending order and ROWNUM cap as the
                        // multi-unit query. Every unit column is compared with codUND. Because
                        // item, stock and header must all equal that one code, the other query's
                        // explicit cross-unit equalities are not needed here.
                        MyCommand3.CommandText = @"SELECT *
                                                FROM
                                                (
                                                SELECT
                                                    SUM(VALOR) AS VALOR,
                                                    SUBSTR(COD || ' - ' || GRUPO, 0,15)   AS GRUPO
                                                FROM
                                                    (
                                                    SELECT
                                                        SUM(TPED_PEDIDO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM) AS VALOR,
                                                        TMER_GRUPO_MERCADORIA.TMER_GRUPO_MERCADORIA_PK AS COD,
                                                        TMER_GRUPO_MERCADORIA.TMER_DESCRICAO AS GRUPO
                                                    FROM
                                                        TPED_PEDIDO_VENDA_ITEM
                                                        LEFT JOIN TPED_PEDIDO_VENDA ON TPED_PEDIDO_VENDA.TPED_NUMERO_PEDIDO_PK = TPED_PEDIDO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK
                                                        LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_PEDIDO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK
                                                        LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK
                                                        LEFT JOIN TMER_GRUPO_MERCADORIA ON TMER_GRUPO_MERCADORIA.TMER_GRUPO_MERCADORIA_PK = TMER_MERCADORIA.TMER_GRUPO_MERCADORIA_FK
                                                    WHERE
                                                        TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK = " + codUND.ToString() + " AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK  = " + codUND.ToString() + " AND TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK  = " + codUND.ToString() + @"  AND TPED_PEDIDO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal
                                                        AND TPED_STATUS_PEDIDO = 'MA'
                                                        AND TPED_PEDIDO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM'
                                                    GROUP BY TMER_GRUPO_MERCADORIA.TMER_DESCRICAO, TMER_GRUPO_MERCADORIA.TMER_GRUPO_MERCADORIA_PK
                                                UNION ALL
                                                SELECT
                                                        SUM(TPED_HISTORICO_VENDA_ITEM.TPED_VALOR_LIQUIDO_ITEM) AS VALOR,
                                                        TMER_GRUPO_MERCADORIA.TMER_GRUPO_MERCADORIA_PK AS COD,
                                                        TMER_GRUPO_MERCADORIA.TMER_DESCRICAO AS GRUPO
                                                    FROM
                                                        TPED_HISTORICO_VENDA_ITEM
                                                        LEFT JOIN TPED_HISTORICO_VENDA ON TPED_HISTORICO_VENDA.TPED_NUMERO_PEDIDO_PK = TPED_HISTORICO_VENDA_ITEM.TPED_NUMERO_PEDIDO_FK_PK
                                                        LEFT JOIN TMER_ESTOQUE ON TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK = TPED_HISTORICO_VENDA_ITEM.TPED_CODIGO_PRI_FK_PK
                                                        LEFT JOIN TMER_MERCADORIA ON TMER_MERCADORIA.TMER_CODIGO_PRI_PK = TMER_ESTOQUE.TMER_CODIGO_PRI_FK_PK
                                                        LEFT JOIN TMER_GRUPO_MERCADORIA ON TMER_GRUPO_MERCADORIA.TMER_GRUPO_MERCADORIA_PK = TMER_MERCADORIA.TMER_GRUPO_MERCADORIA_FK
                                                    WHERE
                                                        TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = " + codUND.ToString() + " AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK = " + codUND.ToString() + " AND TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK = " + codUND.ToString() + @"  AND TPED_HISTORICO_VENDA.TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal
                                                        AND TPED_STATUS_PEDIDO = 'MA'
                                                        AND TPED_HISTORICO_VENDA.TPED_NATUREZA_MOVIMENTACAO = 'VM'
                                                    GROUP BY TMER_GRUPO_MERCADORIA.TMER_DESCRICAO, TMER_GRUPO_MERCADORIA.TMER_GRUPO_MERCADORIA_PK
                                                    )
                                                GROUP BY COD || ' - ' || GRUPO
                                                ORDER BY 1 DESC) WHERE ROWNUM <= :qtde";
                        // The current range is bound straight from EditValue; the prior-year run
                        // casts the same values to DateTime.
                        MyCommand3.Parameters.Add("datainicial", OracleDbType.Date).Value = dtpStartDate.EditValue;
                        MyCommand3.Parameters.Add("datafinal", OracleDbType.Date).Value = dtpEndDate.EditValue;
                        MyCommand3.Parameters.Add("qtde", OracleDbType.Int32).Value = int.Parse(qtde);
                        OracleDataReader dr = MyCommand3.ExecuteReader();
                        DataTable table = new DataTable();
                        table.Load(dr);
                        // Detach, set members, then attach the new table, as in the multi-unit
                        // overload.
                        this.chartControlRkgGrupo.Series[0].DataSource = null;
                        chartControlRkgGrupo.Series[0].ArgumentDataMember = "GRUPO";
                        chartControlRkgGrupo.Series[0].ColorDataMember = "GRUPO";
                        chartControlRkgGrupo.Series[0].ValueDataMembers.AddRange(new string[] { "VALOR" });
                        this.chartControlRkgGrupo.Series[0].DataSource = table;
                        dr.Close();






                        // The prior-year run reuses the command text with both dates moved back
                        // one year. Its top qtde groups are chosen independently of the current
                        // period's.
                        MyCommand3.Parameters.Clear();
                        MyCommand3.Parameters.Add("datainicial", OracleDbType.Date).Value = ((DateTime)dtpStartDate.EditValue).AddYears(-1);
                        MyCommand3.Parameters.Add("datafinal", OracleDbType.Date).Value = ((DateTime)dtpEndDate.EditValue).AddYears(-1);
                        MyCommand3.Parameters.Add("qtde", OracleDbType.Int32).Value = int.Parse(qtde);
                        dr = MyCommand3.ExecuteReader();
                        table = new DataTable();
                        table.Load(dr);
                        this.chartControlRkgGrupo.Series[1].DataSource = null;
                        chartControlRkgGrupo.Series[1].ArgumentDataMember = "GRUPO";
                        chartControlRkgGrupo.Series[1].ColorDataMember = "GRUPO";
                        chartControlRkgGrupo.Series[1].ValueDataMembers.AddRange(new string[] { "VALOR" });
                        this.chartControlRkgGrupo.Series[1].DataSource = table;
                        // Named after the start year minus one, whatever year the range ends in.
                        this.chartControlRkgGrupo.Series[1].Name = (((DateTime)dtpStartDate.EditValue).Year - 1).ToString();
                        dr.Close();



                        // Both branches replace the cmbGrupo title with a two-line heading whose
                        // second line is the focused row's unit text. Only the first line and the
                        // palette differ between them.
                        if (this.mostraSubgrupo)
                        {
                            ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
                            chartTitle1.Text = "SubGrupos Mercadorias";
                            ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
                            // An empty or non-numeric Und cell throws here, and the catch reports
                            // it.
                            chartTitle2.Text = Conexao.getUnidades(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()), nomeloja);


                            this.chartControlRkgGrupo.Titles.Clear();
                            this.chartControlRkgGrupo.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
                        chartTitle1,
                        chartTitle2});
                            // Subgroup view starts the palette at entry 1; the group view below
                            // uses 0.
                            chartControlRkgGrupo.PaletteBaseColorNumber = 1;

                        }
                        else
                        {
                            // The heading follows cmbGrupo, as the title set above does.
                            ChartTitle chartTitle = new DevExpress.XtraCharts.ChartTitle();
                            chartTitle.Text = (cmbGrupo.Text == "TODOS" ? "" : "Top " + cmbGrupo.Text + " - ") + "Grupos Mercadorias";
                            ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
                            // Built the same way as in the subgroup branch, from the focused row's
                            // Und cell rather than from codUND.
                            chartTitle2.Text = Conexao.getUnidades(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()), nomeloja);


                            this.chartControlRkgGrupo.Titles.Clear();
                            this.chartControlRkgGrupo.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
                        chartTitle,
                        chartTitle2});
                            // Base palette entry 0 for the group view, distinct from the subgroup
                            // view's 1.
                            chartControlRkgGrupo.PaletteBaseColorNumber = 0;

                        }



                    }
                }



            }
            catch (Exception ex)
            {
                // Resets the cursor and closes the wait form before showing the error, so the
                // message box is not hidden behind it.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {

                // Runs on every path; the IsSplashFormVisible check keeps a close after the catch
                // from acting twice.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();


            }


        }
    }
}
