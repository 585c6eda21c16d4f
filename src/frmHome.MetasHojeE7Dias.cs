/*
 * Refreshes the goal gauges and the period buttons of the home dashboard. atualizaMeta reads the
 * focused unit's meta and BiG Meta from the table dt and sums both columns over every row of dt
 * for the group. It then draws red, blue and green bands on an arc gauge for the unit and on a
 * linear gauge for the group, and queries Oracle for the month's sales to set the needles and
 * percentage labels. atualizaMetaGrupos loads one unit's group goals for a month from SQL Server
 * into dtMetaGrupo. The two click handlers set the date range, refill the grid through
 * atualizadados, refresh the ranking, hourly, band and profitability views, and call atualizaMeta
 * last.
 */
using DevExpress.XtraCharts;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Core.Model;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DashBoard {
	public partial class frmHome : DevExpress.XtraEditors.XtraForm {

		/// <summary>
		/// Only the first row of dt that matches codUnidadeMeta is read, with no length check. A
		/// code that is absent from dt makes rows[0] throw IndexOutOfRangeException, and the outer
		/// catch shows that as a message box. When painelMetas converts to false, the only work
		/// done is setting the two month labels at the end.
		/// </summary>
		private void atualizaMeta(string codUnidadeMeta) {
			try {
				if (Convert.ToBoolean(painelMetas)) {
					// A wait form left open by an earlier call is closed first, so a fresh one is
					// shown with this call's caption and description.
					if (splashScreenManager1.IsSplashFormVisible) {
						splashScreenManager1.CloseWaitForm();
					}
					splashScreenManager1.ShowWaitForm();
					splashScreenManager1.SetWaitFormCaption("Aguarde");
					splashScreenManager1.SetWaitFormDescription("Carregando Metas");

					// The code is pasted into a DataTable filter expression, so it must parse
					// there as a literal. For example "12" gives the filter "TPED_UNIDADE_FK_PK =
					// 12".
					DataRow[] rows = dt.Select("TPED_UNIDADE_FK_PK = " + codUnidadeMeta);
					// A DBNull goal becomes 0. The red band then ends at -1, and porcUnidade is
					// forced to 0 further down.
					decimal meta = rows[0]["MTA_META"] != DBNull.Value ? Convert.ToDecimal(rows[0]["MTA_META"]) : 0;
					decimal bigMeta = rows[0]["MTA_BIG_META"] != DBNull.Value ? Convert.ToDecimal(rows[0]["MTA_BIG_META"]) : 0;

					// These sums run over every row of dt, not just the focused unit's, and so
					// feed the group gauge and the group percentage. For example, rows holding
					// 100000, DBNull and 50000 give a sum of 150000.
					decimal somaMeta = dt.AsEnumerable().Sum(row => row["MTA_META"] != DBNull.Value ? Convert.ToDecimal(row["MTA_META"]) : 0);
					decimal somaBigMeta = dt.AsEnumerable().Sum(row => row["MTA_BIG_META"] != DBNull.Value ? Convert.ToDecimal(row["MTA_BIG_META"]) : 0);

					// The casts to int drop the fraction before FormatNumber, so 12345.67 is
					// passed as 12345. GetRowCellValue must return a non-null Nome, or ToString
					// throws into the outer catch.
					labelControl11.Text = gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Nome").ToString() + " - Meta: " + FormatNumber((int)(meta)) + ", BiG Meta: " + FormatNumber((int)(bigMeta));
					// "C" uses the current culture's currency symbol and separators.
					lblMeta.Text = somaMeta.ToString("C");
					lblBigMeta.Text = somaBigMeta.ToString("C");

					arcScaleComponent1.MinValue = 0;
					// The scale runs 50000 past the BiG Meta so the green band has visible width.
					// For example, meta 100000 and bigMeta 130000 give red 0..99999, blue
					// 100000..129999 and green 130000..180000.
					arcScaleComponent1.MaxValue = (float)bigMeta + 50000;

					// The bands are below meta, meta up to BiG Meta, and BiG Meta onward. Each
					// lower band ends one unit short of the next band's start, so no boundary
					// value belongs to two colours.
					ArcScaleRange arcRange1 = new DevExpress.XtraGauges.Core.Model.ArcScaleRange();
					arcRange1.AppearanceRange.ContentBrush = new SolidBrushObject("Color:#DA1F28");
					arcRange1.StartValue = 0;
					arcRange1.EndValue = (float)meta - 1;
					ArcScaleRange arcRange2 = new DevExpress.XtraGauges.Core.Model.ArcScaleRange();
					arcRange2.AppearanceRange.ContentBrush = new SolidBrushObject(Color.CornflowerBlue);
					arcRange2.StartValue = (float)meta;
					arcRange2.EndValue = (float)bigMeta - 1;
					ArcScaleRange arcRange3 = new DevExpress.XtraGauges.Core.Model.ArcScaleRange();
					arcRange3.AppearanceRange.ContentBrush = new SolidBrushObject("Color:#59BB71");
					arcRange3.StartValue = (float)bigMeta;
					arcRange3.EndValue = (float)bigMeta + 50000;


					// Clearing first replaces the previous unit's bands; without it each call
					// would stack three more ranges on the gauge.
					arcScaleComponent1.Ranges.Clear();
					arcScaleComponent1.Ranges.AddRange(new ArcScaleRange[] { arcRange1, arcRange2, arcRange3});
					arcScaleComponent1.EndUpdate();

					linearScaleComponentGrupal.MinValue = 0;
					// The group gauge uses the summed goals with a 300000 margin. For example,
					// somaMeta 500000 and somaBigMeta 650000 give red 0..499999, blue
					// 500000..649999 and green 650000..950000, and a maximum of 950000.
					linearScaleComponentGrupal.MaxValue = (float)somaBigMeta + 300000;
					LinearScaleRange linearRange1 = new DevExpress.XtraGauges.Core.Model.LinearScaleRange();
					linearRange1.AppearanceRange.ContentBrush = new SolidBrushObject("Color:#DA1F28");
					linearRange1.StartValue = 0;
					linearRange1.EndValue = (float)somaMeta - 1;
					LinearScaleRange linearRange2 = new DevExpress.XtraGauges.Core.Model.LinearScaleRange();
					linearRange2.AppearanceRange.ContentBrush = new SolidBrushObject(Color.CornflowerBlue);
					linearRange2.StartValue = (float)somaMeta;
					linearRange2.EndValue = (float)somaBigMeta - 1;
					LinearScaleRange linearRange3 = new DevExpress.XtraGauges.Core.Model.LinearScaleRange();
					linearRange3.AppearanceRange.ContentBrush = new SolidBrushObject("Color:#59BB71");
					linearRange3.StartValue = (float)somaBigMeta;
					linearRange3.EndValue = (float)somaBigMeta + 300000;


					linearScaleComponentGrupal.Ranges.Clear();
					linearScaleComponentGrupal.Ranges.AddRange(new LinearScaleRange[] { linearRange1, linearRange2, linearRange3 });
					linearScaleComponentGrupal.EndUpdate();

					//// meta grupal

					string unidadesValidadas = string.Join(",", unidades.Split(',').Select(int.Parse));

					// unidadesValidadas, built just above, parses each comma-separated entry of
					// unidades as an int and joins the results again. For example " 3, 7" becomes
					// "3,7", while a blank or non-numeric entry throws FormatException before any
					// connection opens.
					using (OracleConnection con = new OracleConnection(Conexao.getconnString("OracleProton"))) {
						con.Open();
						using (OracleCommand cmd = new OracleCommand()) {
							cmd.Connection = con;
							// The SQL repeats :datainicial and :datafinal many times and :unidade
							// twice. Binding by name lets one parameter of each serve every
							// occurrence; positional binding would need one parameter per
							// placeholder.
							cmd.BindByName = true;
							// T1 totals the BIG_METAS goals whose MTA_MES_ANO equals the first day
							// of the month. T2 totals, over all listed units, orders from both the
							// current and the history sales tables with the given status and
							// nature codes, less each unit's TMOV_EXTRA amount for the same dates.
							// T3 computes the same figures for :unidade alone. T1 and T2 aggregate
							// without GROUP BY, so each gives exactly one row. T3 is attached with
							// ON 1 = 1.
							cmd.CommandText = @"SELECT
	                                                                    T1.SOMA_META AS META_GRUPAL,
	                                                                    T1.SOMA_BIG_META AS BIG_META_GRUPAL,
	                                                                    NVL( T2.SOMA_VALOR, 0 ) AS VALOR_GRUPAL,
	                                                                    T2.SOMA_QTD AS QTD_GRUPAL,
	                                                                    NVL( T3.VALOR, 0 ) AS VALOR,
	                                                                    T3.QTD
                                                                    FROM
	                                                                    ( SELECT SUM( BIG_METAS.MTA_META ) AS SOMA_META, SUM( BIG_METAS.MTA_BIG_META ) AS SOMA_BIG_META FROM DBAUSER.BIG_METAS WHERE BIG_METAS.MTA_MES_ANO = :datainicial ) T1 
                                                                    CROSS	JOIN (
	                                                                    SELECT
		                                                                    SUM( VALOR ) AS SOMA_VALOR,
		                                                                    SUM( QTD ) AS SOMA_QTD 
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
					                                                                    AND TMOV_DATA_DOCUMENTO BETWEEN :datainicial AND :datafinal 
				                                                                    ),
				                                                                    0 
			                                                                    ) AS VALOR,
			                                                                    SUM( QTD ) AS QTD 
		                                                                    FROM
			                                                                    (
			                                                                    SELECT
				                                                                    TPED_UNIDADE_FK_PK,
				                                                                    COUNT( TPED_NUMERO_PEDIDO_PK ) AS QTD,
				                                                                    SUM( TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
			                                                                    FROM
				                                                                    TPED_PEDIDO_VENDA 
			                                                                    WHERE
				                                                                    TPED_UNIDADE_FK_PK IN (" + unidadesValidadas + @") AND TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal 
				                                                                    AND TPED_STATUS_PEDIDO = 'MA' 
				                                                                    AND TPED_NATUREZA_MOVIMENTACAO = 'VM' 
			                                                                    GROUP BY
				                                                                    TPED_UNIDADE_FK_PK 
			                                                                    UNION ALL
			                                                                    SELECT
				                                                                    TPED_UNIDADE_FK_PK,
				                                                                    COUNT( TPED_NUMERO_PEDIDO_PK ) AS QTD,
				                                                                    SUM( TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
			                                                                    FROM
				                                                                    TPED_HISTORICO_VENDA 
			                                                                    WHERE
				                                                                    TPED_UNIDADE_FK_PK IN (" + unidadesValidadas + @") AND TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal 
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
	                                                                    ) T2
	                                                                    LEFT	JOIN (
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
					                                                                    AND TMOV_DATA_DOCUMENTO BETWEEN :datainicial AND :datafinal 
				                                                                    ),
				                                                                    0 
			                                                                    ) AS VALOR,
			                                                                    SUM( QTD ) AS QTD 
		                                                                    FROM
			                                                                    (
			                                                                    SELECT
				                                                                    TPED_UNIDADE_FK_PK,
				                                                                    COUNT( TPED_NUMERO_PEDIDO_PK ) AS QTD,
				                                                                    SUM( TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
			                                                                    FROM
				                                                                    TPED_PEDIDO_VENDA 
			                                                                    WHERE
				                                                                    TPED_UNIDADE_FK_PK = :unidade
				                                                                    AND TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal 
				                                                                    AND TPED_STATUS_PEDIDO = 'MA' 
				                                                                    AND TPED_NATUREZA_MOVIMENTACAO = 'VM' 
			                                                                    GROUP BY
				                                                                    TPED_UNIDADE_FK_PK 
			                                                                    UNION ALL
			                                                                    SELECT
				                                                                    TPED_UNIDADE_FK_PK,
				                                                                    COUNT( TPED_NUMERO_PEDIDO_PK ) AS QTD,
				                                                                    SUM( TPED_VALOR_TOTAL_PEDIDO ) AS TPED_VALOR_TOTAL_PEDIDO 
			                                                                    FROM
				                                                                    TPED_HISTORICO_VENDA 
			                                                                    WHERE
				                                                                    TPED_UNIDADE_FK_PK = :unidade
				                                                                    AND TPED_DATA_EMISSAO BETWEEN :datainicial AND :datafinal 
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
	                                                                    ) T3 ON 1 = 1";

							cmd.Parameters.Clear();
							// Both dates come from the month of dtpEndDate, from its first to its
							// last day. For example, an end date in February of a leap year gives
							// the 1st and the 29th.
							cmd.Parameters.Add("datainicial", OracleDbType.Date).Value = new DateTime(dtpEndDate.DateTime.Year, dtpEndDate.DateTime.Month, 1);
							cmd.Parameters.Add("datafinal", OracleDbType.Date).Value = new DateTime(dtpEndDate.DateTime.Year, dtpEndDate.DateTime.Month, DateTime.DaysInMonth(dtpEndDate.DateTime.Year, dtpEndDate.DateTime.Month));
							// The string code is bound to an Int64 parameter, so it has to hold an
							// integer for the provider to convert.
							cmd.Parameters.Add("unidade", OracleDbType.Int64).Value = codUnidadeMeta;

							OracleDataReader reader = cmd.ExecuteReader();
							DataTable dtValores = new DataTable();
							dtValores.Load(reader);

							// T3 holds the unit's sales in the month. It is LEFT JOINed, so a unit
							// with no sales still gets the group row, with its own VALOR as 0.
							if (dtValores.Rows.Count > 0) {
								// NVL keeps both values from being null. Should Field<decimal>
								// still throw, this inner catch leaves the gauge values and labels
								// as they were before this call, with no message shown.
								try {
									// Field<decimal> relies on the Oracle NUMBER results loading
									// as decimal. The needles take float copies of the group total
									// and the unit total.
									linearScaleComponentGrupal.Value = (float)dtValores.Rows[0].Field<decimal>("VALOR_GRUPAL");
									arcScaleComponent1.Value = (float)dtValores.Rows[0].Field<decimal>("VALOR");

									// The expression reduces to VALOR / meta - 1. For example,
									// meta 100000 and VALOR 80000 give (100 - 80) / 100 * -1 =
									// -0.20, a shortfall of 20%. VALOR 120000 gives 0.20, or 20%
									// over the goal.
									decimal porcUnidade = meta != 0 ? ((100m - dtValores.Rows[0].Field<decimal>("VALOR") / meta * 100) / 100) * -1 : 0;
									// porcUnidadeGrupo is -(VALOR_GRUPAL / somaMeta), so porcGrupo
									// = -1 - porcUnidadeGrupo = VALOR_GRUPAL / somaMeta - 1. For
									// example, somaMeta 500000 and VALOR_GRUPAL 550000 give -1.10,
									// then 0.10. A zero somaMeta yields 0 for both.
									decimal porcUnidadeGrupo = somaMeta != 0 ? -((dtValores.Rows[0].Field<decimal>("VALOR_GRUPAL") / somaMeta * 100) / 100) : 0;
									decimal porcGrupo = (somaMeta != 0 ? -1m - porcUnidadeGrupo : 0);


									// "P2" multiplies by 100 and shows two decimals with the
									// culture's percent sign, so -0.20 is shown as -20.00%.
									labelComponent1.Text = porcUnidade.ToString("P2");
									labelComponent2.Text = porcGrupo.ToString("P2");

									// The test is strictly greater than zero. A unit exactly on
									// its goal gives 0 and still reads "Para alcançar a Meta".
									if (porcUnidade > 0) labelComponent3.Text = "Parabéns! Vamos a BiG Meta"; else labelComponent3.Text = "Para alcançar a Meta";
									if (porcGrupo > 0) labelComponent4.Text = "Parabéns! Vamos a BiG Meta"; else labelComponent4.Text = "Para alcançar a Meta";
								}								
								catch { }
							}
							else {
								// Only the needles are reset here; the percentage labels keep
								// their previous text.
								linearScaleComponentGrupal.Value = 0;
								arcScaleComponent1.Value = 0;
							}
						}
					}
				}

				// Both month labels follow dtpEndDate even when the goals panel is off. An
				// exception thrown earlier skips them.
				labelControl17.Text = dtpEndDate.DateTime.ToString("MM/yyyy");
				labelControl18.Text = dtpEndDate.DateTime.ToString("MM/yyyy");
			}
			catch (Exception ex) {
				// The wait form is closed before the message box opens so the box is not left
				// behind it. The finally block repeats both steps, and the visibility check turns
				// the second close into a no-op.
				this.Cursor = Cursors.Default;
				if (splashScreenManager1.IsSplashFormVisible) { splashScreenManager1.CloseWaitForm(); }
				DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
			}
			finally {
				this.Cursor = Cursors.Default;
				if (splashScreenManager1.IsSplashFormVisible) { splashScreenManager1.CloseWaitForm(); }
			}
		}

		/// <summary>
		/// Loads the group goals of one unit for the month of dtpStartDate from the MetasGrupo
		/// table in SQL Server into dtMetaGrupo, sorted by grupo. It uses the same panel flag, wait
		/// form and error handling as atualizaMeta.
		/// </summary>
		private void atualizaMetaGrupos(string codUnidadeMeta) {
			try {
				if (Convert.ToBoolean(painelMetas)) {
					if (splashScreenManager1.IsSplashFormVisible) {
						splashScreenManager1.CloseWaitForm();
					}
					splashScreenManager1.ShowWaitForm();
					splashScreenManager1.SetWaitFormCaption("Aguarde");
					splashScreenManager1.SetWaitFormDescription("Carregando Metas");
					using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(Conexao.getconnString("DashboardVarejo"))) {
						conn.Open();
						using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand()) {
							cmd.Connection = conn;
							// Both sides are rendered as MM/yyyy, so a mesAno stored on any day of
							// the month matches the picker's month.
							cmd.CommandText = @"SELECT
	                                                    codigo,
	                                                    codUnidade,
	                                                    mesAno,
	                                                    grupo,
	                                                    valor 
                                                    FROM
	                                                    MetasGrupo 
                                                    WHERE
	                                                    FORMAT (mesAno, 'MM/yyyy') = @mesAno AND codUnidade = @codUnidade ORDER BY grupo";
							cmd.Parameters.AddWithValue("@mesAno", dtpStartDate.DateTime.ToString("MM/yyyy"));
							// A null code is sent as DBNull. Under SQL's null comparison,
							// codUnidade = NULL matches no row, so dtMetaGrupo is left empty.
							cmd.Parameters.AddWithValue("@codUnidade", (object)codUnidadeMeta ?? DBNull.Value);
							System.Data.SqlClient.SqlDataReader metareader = cmd.ExecuteReader();
							// Clearing first keeps rows from the previous unit or month; Load
							// alone would add the new rows to them.
							dtMetaGrupo.Clear();
							dtMetaGrupo.Load(metareader);
							metareader.Close();

							XYDiagram diagram = (XYDiagram)chartControlVendas.Diagram;
						}
					}
				}
			}
			catch (Exception ex) {
				this.Cursor = Cursors.Default;
				if (splashScreenManager1.IsSplashFormVisible) { splashScreenManager1.CloseWaitForm(); }
				DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
			}
			finally {
				this.Cursor = Cursors.Default;
				if (splashScreenManager1.IsSplashFormVisible) { splashScreenManager1.CloseWaitForm(); }
			}
		}

		private void btnHoje_CheckedChanged(object sender, EventArgs e) {
		}

		/// <summary>
		/// Shows today's figures. The comparison switch is forced on and locked, and the date
		/// pickers and OK button are turned off. The stopwatch covers the grid refresh and the
		/// dependent views, but not atualizaMeta, which runs after it stops.
		/// </summary>
		private void btnHoje_Click(object sender, EventArgs e) {
			stopwatch.Reset();
			stopwatch.Start();
			mostraSubgrupo = false;

			toggleSwitchComparativo.IsOn = true;
			toggleSwitchComparativo.Enabled = false;
			dtpStartDate.Enabled = false;
			dtpEndDate.Enabled = false;
			btnOk.Visible = false;

			// The range starts at midnight today (Today) and ends at the current time (Now).
			dtpStartDate.EditValue = DateTime.Today;
			dtpEndDate.EditValue = DateTime.Now;
			// Each entry of unidades is parsed as an int; a non-numeric entry throws
			// FormatException, which this handler does not catch.
			List<int> lojasSistema = unidades.Split(',').Select(int.Parse).ToList();
			// The second argument is true here and false in btn7Dias_Click.
			atualizadados(lojasSistema, true);
			// With grouping off, the per-unit views use the focused row's Und, but only when the
			// grid holds more than one row; with one row or none they keep their old data. With
			// grouping on, the overloads without a unit are called.
			if (!toggleSwitchAgrupaamento.IsOn) {
				if (gridViewResumo.RowCount > 1) {
					rankingGrupo(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
					vendasPorHora(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
					vendasPorFaixa(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
				}
			}
			else {
				rankingGrupo();
				vendasPorHora();
				vendasPorFaixa();
			}

			// Both branches make the same choice: rentabilidade over all system units when
			// toggleSwitchRentabilidade is on, otherwise rentabilidadePorFornecedor.
			if (toggleSwitchAgrupaamento.IsOn) {
				if (toggleSwitchRentabilidade.IsOn)
					rentabilidade(lojasSistema);
				else
					rentabilidadePorFornecedor();
			}
			else {
				if (toggleSwitchRentabilidade.IsOn)
					rentabilidade(lojasSistema);
				else
					rentabilidadePorFornecedor();
			}
			// Unchecks the other period buttons and hides btnVoltarGrupo.
			btnPersonalizar.Checked = false;
			btn7Dias.Checked = false;
			btn30Dias.Checked = false;
			btnEsteMes.Checked = false;
			btnVoltarGrupo.Visible = false;
			stopwatch.Stop();
			// "0.##" keeps at most two decimals and drops trailing zeros. For example, 2.3456
			// seconds is shown as "2.35" and 2.5 as "2.5".
			barTempo.Caption = "Tempo de resposta: " + stopwatch.Elapsed.TotalSeconds.ToString("0.##") + " segundos.";
			barUltimaAtualizacao.Caption = "Última atualização: " + DateTime.Now.ToString();

			// atualizaMeta runs last, so it reads the focused row after atualizadados has refilled
			// the grid. An empty grid has no focused unit, and the gauges are then left as they are.
			if (gridViewResumo.RowCount > 0)
				atualizaMeta(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString());
		}

		/// <summary>
		/// Same sequence as btnHoje_Click, with three differences: the range starts seven days
		/// back, the comparison switch is re-enabled but keeps its current state, and atualizadados
		/// receives false.
		/// </summary>
		private void btn7Dias_Click(object sender, EventArgs e) {
			stopwatch.Reset();
			stopwatch.Start();
			mostraSubgrupo = false;
			toggleSwitchComparativo.Enabled = true;
			dtpStartDate.Enabled = false;
			dtpEndDate.Enabled = false;
			btnOk.Visible = false;

			// The start is midnight seven days before today and the end is now, so the range spans
			// eight calendar days including today. For example, a click on a Wednesday afternoon
			// covers the previous Wednesday at 00:00 up to that moment.
			dtpStartDate.EditValue = DateTime.Today.AddDays(-7);
			dtpEndDate.EditValue = DateTime.Now;
			List<int> lojasSistema = unidades.Split(',').Select(int.Parse).ToList();
			atualizadados(lojasSistema, false);
			if (!toggleSwitchAgrupaamento.IsOn) {
				if (gridViewResumo.RowCount > 1) {
					rankingGrupo(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
					vendasPorHora(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
					vendasPorFaixa(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
				}
			}
			else {
				rankingGrupo();
				vendasPorHora();
				vendasPorFaixa();
			}

			if (toggleSwitchAgrupaamento.IsOn) {
				if (toggleSwitchRentabilidade.IsOn)
					rentabilidade(lojasSistema);
				else
					rentabilidadePorFornecedor();
			}
			else {
				if (toggleSwitchRentabilidade.IsOn)
					rentabilidade(lojasSistema);
				else
					rentabilidadePorFornecedor();
			}
			btnPersonalizar.Checked = false;
			btnHoje.Checked = false;
			btn30Dias.Checked = false;
			btnEsteMes.Checked = false;
			btnVoltarGrupo.Visible = false;
			stopwatch.Stop();
			// This caption reads "Tempo da consulta", while btnHoje_Click writes "Tempo de
			// resposta" with a closing period; both show the same measured seconds.
			barTempo.Caption = "Tempo da consulta: " + stopwatch.Elapsed.TotalSeconds.ToString("0.##") + " segundos";
			barUltimaAtualizacao.Caption = "Última atualização: " + DateTime.Now.ToString();

			// As in btnHoje_Click, the goals refresh after the stopwatch stops and only when the
			// refilled grid has a focused row to read.
			if (gridViewResumo.RowCount > 0)
				atualizaMeta(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString());
		}
	}
}
