/*
 * Loads gross margin per unit for the date range chosen in dtpStartDate and dtpEndDate, and shows
 * it both in chartControlRentabilidade and in the summary grid backed by dtResumo. One Oracle
 * query sums sales per unit from current and historical order items, subtracts the matching
 * TMOV_EXTRA movements from value and cost, and returns one row per unit ordered by unit number.
 * The rows go into a DataTable that becomes the first series' data source. Point labels in the
 * first two series are then rewritten through Conexao.getUnidades, and the same rows are merged
 * into dtResumo. A wait form is shown during the load and closed, with the cursor reset, whether
 * the load succeeds or fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using Oracle.ManagedDataAccess.Client;

namespace DashBoard
{
    public partial class frmHome : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Rebuilds the chart title and the first series binding on each call, but dtResumo keeps
        /// earlier rows, which are updated or extended by unit key. An error at any step, from
        /// connecting to merging, ends in the catch block as a message box.
        /// </summary>
        private void rentabilidade(int unidade)
        {
            try
            {
                // A wait form left open by an earlier load is closed first, so a fresh one with
                // this caption can be shown.
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();

                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormCaption("Aguarde");
                splashScreenManager1.SetWaitFormDescription("Carregando Margem Bruta");

                ChartTitle tit = new DevExpress.XtraCharts.ChartTitle();
                tit.Font = new System.Drawing.Font("Tahoma", 14.25F);
                tit.Text = "Margem Bruta por Unidade";
                // Clearing before adding keeps exactly one title on the chart when the method runs
                // again.
                chartControlRentabilidade.Titles.Clear();

                chartControlRentabilidade.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
                        tit});


                // The connection string is looked up by the key OracleProton, and the using block
                // closes the connection even when the query throws.
                using (OracleConnection connection = new OracleConnection(Conexao.getconnString("OracleProton")))
                {
                    connection.Open();

                    using (OracleCommand command = new OracleCommand())
                    {
                        // Each date name appears several times in the SQL. Binding by name lets
                        // the single datainicial and datafinal parameters serve every occurrence,
                        // whereas positional binding would expect one parameter per placeholder.
                        command.BindByName = true;
                        command.Connection = connection;
                        // Innermost, current order items and history items are each summed per
                        // unit: quantity, net value, quantity times average real cost, and value
                        // minus that cost. Both are restricted to status MA, nature VM and the
                        // emission date range, combined by UNION ALL, and added per unit at the
                        // next level. The level above subtracts the unit's TMOV_EXTRA value and
                        // cost for the same range, with NVL turning a missing total into 0. The
                        // outer select recomputes LUCRO as adjusted VALOR minus adjusted CUSTO.
                        // The unit filter is the text of unidades placed into each IN list.
                        command.CommandText = @"SELECT 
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
                                                       TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN( " + unidades + " ) AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK IN( " + unidades + " ) AND TPED_PEDIDO_VENDA.TPED_UNIDADE_FK_PK IN( " + unidades + " ) AND TPED_PEDIDO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TMER_ESTOQUE.TMER_UNIDADE_FK_PK " + @"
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
                                                       TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK IN( " + unidades + " ) AND TMER_ESTOQUE.TMER_UNIDADE_FK_PK IN( " + unidades + " ) AND TPED_HISTORICO_VENDA.TPED_UNIDADE_FK_PK IN(" + unidades + @") AND TPED_HISTORICO_VENDA_ITEM.TPED_UNIDADE_FK_PK = TMER_ESTOQUE.TMER_UNIDADE_FK_PK 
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

                        // EditValue is passed as is, and BETWEEN includes both ends, so documents
                        // dated exactly on either boundary value are counted.
                        command.Parameters.Add("datainicial", OracleDbType.Date).Value = dtpStartDate.EditValue;
                        command.Parameters.Add("datafinal", OracleDbType.Date).Value = dtpEndDate.EditValue;
                        // The reader is closed explicitly further down, after its rows have been
                        // copied and merged.
                        OracleDataReader oraReader = command.ExecuteReader();

                        DataTable dataTable = new DataTable();
                        // Load copies every row and creates columns named after the select list.
                        // Oracle returns unquoted aliases in upper case, so the quantity column
                        // arrives as QNTMERC, while UND, TUND_FANTASIA and RENTABILIDADE are the
                        // names used below.
                        dataTable.Load(oraReader);

                        // Detaching the data source first means the argument and value members
                        // below are set while the series is unbound. Reassigning the table then
                        // builds one point per row, in table order.
                        chartControlRentabilidade.Series[0].DataSource = null;
                        chartControlRentabilidade.Series[0].ArgumentDataMember = "TUND_FANTASIA";
                        // RENTABILIDADE is a fraction rounded to four places, computed from the
                        // sales-only LUCRO and VALOR before the TMOV_EXTRA adjustments. With sales
                        // value 1000, cost 700 and adjustments of 100 in value and 60 in cost, the
                        // row shows VALOR 900, CUSTO 640, LUCRO 260 and RENTABILIDADE 0.3, that is
                        // 300 / 1000.
                        chartControlRentabilidade.Series[0].ValueDataMembers.AddRange(new string[] { "RENTABILIDADE" });
                        chartControlRentabilidade.Series[0].DataSource = dataTable;

                        // Row i is taken to match point i because the points were generated from
                        // the rows in order, and the row's UND value drives the new label.
                        for (int i = 0; i < dataTable.Rows.Count; i++)
                        {
                            try
                            {
                                // The argument label is replaced with the name that
                                // Conexao.getUnidades gives the row's unit. If no point exists at
                                // index i, the exception is swallowed and the loop moves on.
                                chartControlRentabilidade.Series[0].Points[i].Argument = Conexao.getUnidades(Convert.ToInt32(dataTable.Rows[i]["UND"]), nomeloja);
                            }
                            catch
                            {

                            }
                            // The same label goes to point i of the second series. If that series
                            // or point is missing, the empty catch ignores the error so the
                            // remaining rows are still processed.
                            try
                            {
                                chartControlRentabilidade.Series[1].Points[i].Argument = Conexao.getUnidades(Convert.ToInt32(dataTable.Rows[i]["UND"]), nomeloja);
                            }
                            catch
                            {

                            }
                        }

                        //Resumo Grid
                        dtResumo.PrimaryKey = new DataColumn[] { dtResumo.Columns["Und"] };
                        // Merge matches incoming rows to existing ones through the Und primary key
                        // set just above. A unit already in dtResumo has its values overwritten,
                        // since preserveChanges is false, and a new unit is appended, so repeated
                        // loads update the summary rather than duplicating units.
                        dtResumo.Merge(dataTable, false);


                        oraReader.Close();

                        // Column widths are refitted after the merge because new columns or longer
                        // values may have arrived.
                        gridViewResumo.BestFitColumns();
                    }
                }
            }
            catch (Exception ex)
            {
                // The cursor and wait form are reset before the message box opens, so the box is
                // not shown while the wait form is still up. The finally block repeats both steps,
                // and the visibility check keeps the second close from running when no wait form
                // is shown.
                this.Cursor = Cursors.Default;

                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();

                // Only the exception message is shown. The load stops at the failing step, so the
                // chart or grid may keep whatever was set before the failure.
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs after success and failure alike, so the wait form shown at the start is
                // closed on every path.
                this.Cursor = Cursors.Default;

                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }


        }
    }
}
