/*
 * Builds a two-series chart of net sales value per merchandise subgroup. It queries Oracle once
 * for the selected date range and once for the same range a year earlier, and binds each result to
 * its own series of chartControlRkgGrupo. The subgroups are those whose key starts with the first
 * character of the given group code. The form's date pickers, the mostraSubgrupo field, the
 * grouping toggle and the focused row of gridViewResumo together decide what is loaded and which
 * chart titles appear. A wait form is shown for the duration and closed on every exit path.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Oracle.ManagedDataAccess.Client;

namespace DashBoard
{
    public partial class frmHome : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Runs entirely on the calling (UI) thread and blocks it while both queries execute. grupo
        /// must be non-empty because its first character is taken, and its full text also appears
        /// in the subgroup title.
        /// </summary>
        private void rankingSubGrupo(string grupo)
        {
            try
            {
                // Closes any wait form still open from an earlier call before showing a new one,
                // so at most one is visible at a time.
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Aguarde");
                splashScreenManager1.SetWaitFormDescription("Carregando Top Grupos");

                // A fresh connection is opened per call and the using block disposes it even when
                // a query or the chart binding throws.
                using (OracleConnection conn = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    conn.Open();
                    using (OracleCommand cmd = new OracleCommand())
                    {
                        // With BindByName, each of :datainicial, :datafinal and :grupo is bound
                        // once yet fills both places it appears, one in each UNION ALL branch.
                        cmd.BindByName = true;
                        cmd.Connection = conn;

                        // The inner UNION ALL sums net item value per subgroup from the current
                        // order tables and from the history tables. The middle query sums again
                        // per "COD - SUBGRUPO", so a subgroup found in both is merged. For
                        // example, 500 in orders plus 300 in history gives one row of 800. Labels
                        // are cut to their first 15 characters. The outer ORDER BY 2 sorts the
                        // final rows by that label text.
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
			                                                    TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( 2, 3, 4, 5, 7, 9, 10, 13, 14, 18, 19 ) 
			                                                    AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK IN ( 2, 3, 4, 5, 7, 9, 10, 13, 14, 18, 19 ) 
			                                                    AND TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN ( 2, 3, 4, 5, 7, 9, 10, 13, 14, 18, 19 ) 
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
		                                                    TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN ( 2, 3, 4, 5, 7, 9, 10, 13, 14, 18, 19 ) 
		                                                    AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK IN ( 2, 3, 4, 5, 7, 9, 10, 13, 14, 18, 19 ) 
		                                                    AND TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN ( 2, 3, 4, 5, 7, 9, 10, 13, 14, 18, 19 ) 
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

                        // The picker values are bound as they are, so a null EditValue reaches
                        // Oracle as-is rather than failing here.
                        cmd.Parameters.Add("datainicial", OracleDbType.Date).Value = dtpStartDate.EditValue;
                        cmd.Parameters.Add("datafinal", OracleDbType.Date).Value = dtpEndDate.EditValue;
                        // Store filtering comes from the fixed IN lists in the SQL, so no store
                        // value is bound: by name, Oracle refuses a parameter the SQL lacks.
                        // Only the first character is bound, so the LIKE :grupo || '%' filter
                        // matches every subgroup key that starts with that character; grupo must
                        // be at least one character long or Substring throws.
                        cmd.Parameters.Add("grupo", OracleDbType.Varchar2).Value = grupo.Substring(0, 1);

                        // DataTable.Load copies every row into memory, so the table stays usable
                        // after the reader is closed below.
                        OracleDataReader rd = cmd.ExecuteReader();
                        DataTable dt = new DataTable();
                        dt.Load(rd);

                        // Clearing DataSource first makes the series rebind with the new data
                        // members when the table is assigned again.
                        chartControlRkgGrupo.Series[0].DataSource = null;
                        chartControlRkgGrupo.Series[0].ArgumentDataMember = "SUBGRUPO";
                        chartControlRkgGrupo.Series[0].ColorDataMember = "SUBGRUPO";
                        chartControlRkgGrupo.Series[0].ValueDataMembers.AddRange(new string[] { "VALOR" });
                        chartControlRkgGrupo.Series[0].DataSource = dt;
                        // The reader is closed before reusing the command, because the connection
                        // is still needed for the second query.
                        rd.Close();

                        // The parameters are cleared and re-added so that each name is bound once
                        // for the second run instead of being duplicated.
                        cmd.Parameters.Clear();
                        // Both bounds move back one calendar year through DateTime.AddYears, and a
                        // Feb 29 bound becomes Feb 28. The cast throws if a picker holds no
                        // DateTime, and the catch block below reports it.
                        cmd.Parameters.Add("datainicial", OracleDbType.Date).Value = ((DateTime)dtpStartDate.EditValue).AddYears(-1);
                        cmd.Parameters.Add("datafinal", OracleDbType.Date).Value = ((DateTime)dtpEndDate.EditValue).AddYears(-1);
                        cmd.Parameters.Add("grupo", OracleDbType.Varchar2).Value = grupo.Substring(0, 1);

                        rd = cmd.ExecuteReader();
                        dt = new DataTable();
                        dt.Load(rd);

                        chartControlRkgGrupo.Series[1].DataSource = null;
                        chartControlRkgGrupo.Series[1].ArgumentDataMember = "SUBGRUPO";
                        chartControlRkgGrupo.Series[1].ColorDataMember = "SUBGRUPO";
                        chartControlRkgGrupo.Series[1].ValueDataMembers.AddRange(new string[] { "VALOR" });
                        // The comparison series is named after the year before the start date's
                        // year, so a start date in year N labels it N-1, whatever the end date is.
                        chartControlRkgGrupo.Series[1].Name = (((DateTime)dtpStartDate.EditValue).Year - 1).ToString();
                        chartControlRkgGrupo.Series[1].DataSource = dt;
                        rd.Close();

                        // mostraSubgrupo picks the title text: "SubGrupo - " plus the full grupo
                        // string when true, and the fixed top-10 caption otherwise.
                        if (mostraSubgrupo)
                        {
                            // When the grouping toggle is on, only the single main title is shown,
                            // with no store line.
                            if(toggleSwitchAgrupaamento.IsOn)
                            {
                                DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
                                chartTitle1.Text = "SubGrupo - " + grupo;
                                chartControlRkgGrupo.Titles.Clear();
                                chartControlRkgGrupo.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] { chartTitle1 });
                            }
                            else
                            {
                                DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
                                chartTitle1.Text = "SubGrupo - " + grupo;
                                DevExpress.XtraCharts.ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
                                // The store title comes from the "Und" cell of the focused grid
                                // row, parsed as an integer. A missing row value or a non-numeric
                                // cell throws, and the catch block below shows the message.
                                chartTitle2.Text = Conexao.getUnidades(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()), nomeloja);
                                chartControlRkgGrupo.Titles.Clear();
                                chartControlRkgGrupo.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] { chartTitle1 });
                                chartControlRkgGrupo.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] { chartTitle2 });
                            }
                        }
                        else
                        {
                            // This mirrors the subgroup branch above, except that the caption does
                            // not depend on grupo.
                            if (toggleSwitchAgrupaamento.IsOn)
                            {
                                DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
                                chartTitle1.Text = "Top 10 - Grupos Mercadorias";
                                chartControlRkgGrupo.Titles.Clear();
                                chartControlRkgGrupo.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] { chartTitle1 });
                            }
                            else
                            {
                                DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
                                chartTitle1.Text = "Top 10 - Grupos Mercadorias";
                                DevExpress.XtraCharts.ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
                                // This is the same store-title lookup as in the subgroup branch,
                                // and it fails in the same way.
                                chartTitle2.Text = Conexao.getUnidades(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()), nomeloja);
                                chartControlRkgGrupo.Titles.Clear();
                                chartControlRkgGrupo.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] { chartTitle1 });
                                chartControlRkgGrupo.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] { chartTitle2 });
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The wait form is closed before the message box so that the error is not shown
                // while the wait form is still up.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
            }
            finally
            {
                // This runs on success and after the catch block. It resets the cursor and closes
                // the wait form if it is still visible, so repeated closing does no harm.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }
        }
    }
}
