/*
 * Drives the dashboard's refreshes and panel layout from its buttons, switches, timer and summary
 * grid. Each period button sets the date pickers and runs atualizadados over the store ids parsed
 * from unidades. It then redraws the ranking, hourly and price-band charts, either for the store
 * in gridViewResumo's focused row or through overloads that take no store, and then the
 * profitability chart. The status bar gets timing and refresh time, and finally the goal gauges
 * update. timer1_Tick repeats a refresh by clicking the checked period button once counter, set
 * from txtMinutos, runs out. mostraSubgrupo, primeiraSelecaoFeita and the maximize flags carry
 * state between handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraCharts;
using MySql.Data.MySqlClient;
using System.Data.SQLite;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Views.Base;

namespace DashBoard
{
    public partial class frmHome : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Loads the last 30 days. The steps run in order: dates first, then atualizadados, then
        /// charts that read the summary grid's focused row as it stands after that call, then the
        /// status bar and gauges.
        /// </summary>
        private void btn30Dias_Click(object sender, EventArgs e)
        {
            // The stopwatch is reset and started here and stopped just before the captions, so
            // barTempo reports the whole refresh, queries and chart drawing included.
            stopwatch.Reset();
            stopwatch.Start();
            // Clearing mostraSubgrupo puts the group ranking back at group level; btnVoltarGrupo
            // is hidden at the end to match.
            mostraSubgrupo = false;
            toggleSwitchComparativo.Enabled = true;
            // Only the custom period lets the user edit the pickers, so preset periods lock them
            // and hide OK.
            dtpStartDate.Enabled = false;
            dtpEndDate.Enabled = false;
            btnOk.Visible = false;
            // Today is midnight, so the range starts at 00:00 thirty days back and ends at the
            // current time, covering thirty whole days plus today so far.
            dtpStartDate.EditValue = DateTime.Today.AddDays(-30);
            dtpEndDate.EditValue = DateTime.Now;

            // unidades is a comma-separated list of store ids, so "1,2,3" gives [1, 2, 3]; a blank
            // or non-numeric entry such as in "1,,2" makes int.Parse throw, and this handler has
            // no catch.
            List<int> lojasSistema = unidades.Split(',').Select(int.Parse).ToList();
            // The second argument is false for preset periods; btnOk passes true when start and
            // end show the same text.
            atualizadados(lojasSistema,false);
            // With grouping off the charts follow the focused store; each call re-reads and parses
            // that row's "Und" cell. With one row or none, these three charts keep what they
            // showed before.
            if (!toggleSwitchAgrupaamento.IsOn)
            {
                if (gridViewResumo.RowCount > 1)
                {

                    rankingGrupo(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
                    vendasPorHora(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
                    vendasPorFaixa(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));

                }
            }
            else
            {
                // With grouping on, the overloads without a store id are used, so the focused row
                // does not matter.
                rankingGrupo();
                vendasPorHora();
                vendasPorFaixa();
            }
            // Both arms of the grouping switch make the same choice: the profitability switch
            // alone picks rentabilidade, which takes the full store list, or
            // rentabilidadePorFornecedor, which takes none.
            if (toggleSwitchAgrupaamento.IsOn)
            {
                if (toggleSwitchRentabilidade.IsOn)
                {
                    rentabilidade(lojasSistema);

                }
                else
                {
                    rentabilidadePorFornecedor();
                }
            }
            else
            {
                if (toggleSwitchRentabilidade.IsOn)
                {

                    rentabilidade(lojasSistema);

                }
                else
                {
                    rentabilidadePorFornecedor();
                }
            }

            // Only the other period buttons are cleared; timer1_Tick later repeats whichever
            // button stays checked.
            btnPersonalizar.Checked = false;
            btn7Dias.Checked = false;
            btnHoje.Checked = false;
            btnEsteMes.Checked = false;
            btnVoltarGrupo.Visible = false;
            stopwatch.Stop();
            // "0.##" keeps up to two decimals and drops trailing zeros, so 1.5 s shows "1.5", 2.0
            // s shows "2" and 0.456 s shows "0.46".
            barTempo.Caption = "Tempo da consulta: " + stopwatch.Elapsed.TotalSeconds.ToString("0.##") + " segundos";
            barUltimaAtualizacao.Caption = "Última atualização: " + DateTime.Now.ToString();
            // This reads the focused row's "Und" cell; an empty summary grid has none, and the
            // gauges are then left as they are.
            if (gridViewResumo.RowCount > 0)
                atualizaMeta(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString());

        }

        /// <summary>
        /// Same sequence as btn30Dias_Click, with the range starting on the first day of the
        /// current month at midnight and ending now.
        /// </summary>
        private void btnEsteMes_Click(object sender, EventArgs e)
        {
            stopwatch.Reset();
            stopwatch.Start();
            mostraSubgrupo = false;
            toggleSwitchComparativo.Enabled = true;
            dtpStartDate.Enabled = false;
            dtpEndDate.Enabled = false;
            btnOk.Visible = false;
            // Built from Today's year and month with day 1, so the time part is 00:00.
            dtpStartDate.EditValue = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtpEndDate.EditValue = DateTime.Now;

            List<int> lojasSistema = unidades.Split(',').Select(int.Parse).ToList();
            atualizadados(lojasSistema, false);

            if (!toggleSwitchAgrupaamento.IsOn)
            {
                if (gridViewResumo.RowCount > 1)
                {

                    rankingGrupo(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
                    vendasPorHora(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
                    vendasPorFaixa(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));

                }
            }
            else
            {
                rankingGrupo();
                vendasPorHora();
                vendasPorFaixa();
            }

            if (toggleSwitchAgrupaamento.IsOn)
            {
                if (toggleSwitchRentabilidade.IsOn)
                {
                    rentabilidade(lojasSistema);

                }
                else
                {
                    rentabilidadePorFornecedor();
                }
            }
            else
            {
                if (toggleSwitchRentabilidade.IsOn)
                {

                    rentabilidade(lojasSistema);

                }
                else
                {
                    rentabilidadePorFornecedor();
                }
            }
            if (!toggleSwitchAgrupaamento.IsOn)
            {
                if (gridViewResumo.RowCount > 1)
                {
                    vendasPorFaixa(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
                }
            }
            else
                vendasPorFaixa();
            // As in the other presets, only the other period buttons are unchecked here.
            btnPersonalizar.Checked = false;
            btn7Dias.Checked = false;
            btn30Dias.Checked = false;
            btnHoje.Checked = false;
            btnVoltarGrupo.Visible = false;
            stopwatch.Stop();            
            barTempo.Caption = "Tempo da consulta: " + stopwatch.Elapsed.TotalSeconds.ToString("0.##") + " segundos";
            barUltimaAtualizacao.Caption = "Última atualização: " + DateTime.Now.ToString();
            if (gridViewResumo.RowCount > 0)
                atualizaMeta(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString());
        }

        /// <summary>
        /// Runs no query: it unlocks the pickers, shows OK and unchecks the presets. The pickers
        /// keep the last range as a starting point, and OK does the reload.
        /// </summary>
        private void btnPersonalizar_Click(object sender, EventArgs e)
        {
            dtpStartDate.Enabled = true;
            dtpEndDate.Enabled = true;
            btnOk.Visible = true;
            btnHoje.Checked = false;
            btn7Dias.Checked = false;
            btn30Dias.Checked = false;
            btnEsteMes.Checked = false;


        }

        private void gridViewResumo_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
        }

        /// <summary>
        /// Reloads the per-store charts and the gauges when the user picks another row in the
        /// summary grid.
        /// </summary>
        private void gridViewResumo_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            try
            {
                // primeiraSelecaoFeita is false on the first selection event, so that first event
                // does no queries; after that, every selection change reloads the charts.
                if (primeiraSelecaoFeita)
                {
                    // The store charts follow the selection only with grouping off; with grouping
                    // on, the all-store charts do not depend on the row.
                    if (!toggleSwitchAgrupaamento.IsOn)
                    {
                        mostraSubgrupo = false;
                        if (gridViewResumo.RowCount > 1)
                        {
                            rankingGrupo(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
                            vendasPorHora(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
                            vendasPorFaixa(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));

                        }
                        // Only the per-supplier profitability view is redrawn on a row change;
                        // rentabilidade is not called from this handler.
                        if (!toggleSwitchRentabilidade.IsOn)
                            rentabilidadePorFornecedor();
                    }
                    // The gauges update only when painelMetas converts to true, and this happens
                    // whatever the grouping switch shows.
                    if (Convert.ToBoolean(painelMetas))
                    {
                        atualizaMeta(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString());

                    }
                }
                primeiraSelecaoFeita = true;
            }
            catch (Exception ex)
            {
                // Any failure in the queries above ends here: the wait cursor and the splash form
                // are cleared and the exception message is shown, and the handler then returns
                // normally.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                // finally repeats the cleanup so the cursor and splash are also reset on success.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible) splashScreenManager1.CloseWaitForm();
            }
        }

        private void btn7Dias_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnOkCustomDate_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reloads the custom range chosen in the pickers, forcing the comparison mode when start
        /// and end match.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            stopwatch.Reset();
            stopwatch.Start();
            mostraSubgrupo = false;

            List<int> lojasSistema = unidades.Split(',').Select(int.Parse).ToList();

            // Compares the editors' display text, not their DateTime values, so two values that
            // display the same count as one day.
            if (dtpStartDate.Text == dtpEndDate.Text)
            {
                // For a single day the comparison switch is forced on and locked, and
                // atualizadados runs with true; for any other range the switch is unlocked and
                // false is passed.
                toggleSwitchComparativo.IsOn = true;
                toggleSwitchComparativo.Enabled = false;
                atualizadados(lojasSistema, true);
            }
            else
            {
                toggleSwitchComparativo.Enabled = true;
                atualizadados(lojasSistema, false);
            }

            if (!toggleSwitchAgrupaamento.IsOn)
            {
                if (gridViewResumo.RowCount > 1)
                {
                    rankingGrupo(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
                    vendasPorHora(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
                    vendasPorFaixa(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
                }
            }
            else
            {
                rankingGrupo();
                vendasPorHora();
                vendasPorFaixa();
            }

            // The group ranking was just reloaded at group level, so the back button that leaves
            // the subgroup view is hidden.
            btnVoltarGrupo.Visible = false;

            if (toggleSwitchAgrupaamento.IsOn)
            {
                if (toggleSwitchRentabilidade.IsOn)
                {
                    rentabilidade(lojasSistema);
                }
                else
                {
                    rentabilidadePorFornecedor();
                }
            }
            else
            {
                if (toggleSwitchRentabilidade.IsOn)
                {
                    rentabilidade(lojasSistema);
                }
                else
                {
                    rentabilidadePorFornecedor();
                }
            }
            stopwatch.Stop();
            barTempo.Caption = "Tempo da consulta: " + stopwatch.Elapsed.TotalSeconds.ToString("0.##") + " segundos";
            barUltimaAtualizacao.Caption = "Última atualização: " + DateTime.Now.ToString();
            if (gridViewResumo.RowCount > 0)
                atualizaMeta(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString());
        }

        private void btnEsteMes_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void lblTotalRevenue_Click(object sender, EventArgs e)
        {
        }

        private void lblTotalProfit_Click(object sender, EventArgs e)
        {
        }

        private void labelControl8_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// counter counts down once per tick. When it reaches zero, the checked period button (OK
        /// for a custom range) is clicked again so its own handler redoes the whole refresh.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (toggleSwitchAtualizar.IsOn)
            {
                // counter drops by one per tick while auto-refresh is on; <= also covers a counter
                // that starts at zero or below.
                counter--;
                if (counter <= 0)
                {
                    if (btnPersonalizar.Checked)
                    {
                        // The custom button only unlocks the pickers; OK reloads the chosen range.
                        btnOk.PerformClick();
                    }
                    else if (btnHoje.Checked)
                    {
                        btnHoje.PerformClick();
                    }
                    else if (btn7Dias.Checked)
                    {
                        btn7Dias.PerformClick();
                    }
                    else if (btn30Dias.Checked)
                    {
                        btn30Dias.PerformClick();
                    }
                    else if (btnEsteMes.Checked)
                    {
                        btnEsteMes.PerformClick();
                    }

                    // The countdown restarts from txtMinutos after the refresh, e.g. "5" gives 300
                    // ticks. It also restarts when no period button is checked and nothing was
                    // reloaded. Non-numeric text makes int.Parse throw here.
                    counter = int.Parse(txtMinutos.Text) * 60;
                }
            }
        }

        private void btnPersonalizar_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles the sales panel between enlarged and normal. Adding panelVendas to
        /// panelSecundario's Controls reparents it, since a WinForms control has one parent.
        /// BringToFront lifts it above the other panels there. The legend shows only while
        /// enlarged, and the icon changes with the state.
        /// </summary>
        private void pictureBoxRedimensionar_Click(object sender, EventArgs e)
        {
            if (!maximizeVendas)
            {
                chartControlVendas.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
                panelSecundario.Controls.Add(panelVendas);
                panelVendas.BringToFront();
                redmVendas.Image = global::DashBoard.Properties.Resources.icons8_arrows_32;
                maximizeVendas = true;
            }
            else
            {
                chartControlVendas.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
                // Restoring puts the panel back into tableLayoutPanel8, its normal container, and
                // clears maximizeVendas so the next click enlarges again.
                tableLayoutPanel8.Controls.Add(panelVendas);
                redmVendas.Image = global::DashBoard.Properties.Resources.icons8_arrow_32;
                maximizeVendas = false;
            }
        }

        private void redmRentabilidade_Click(object sender, EventArgs e)
        {
            if (!maximizeRentabilidade)
            {
                if (cmbRentabilidade.Text != "TODOS")
                    chartControlRentabilidade.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
                panelSecundario.Controls.Add(panelRentabilidade);
                panelRentabilidade.BringToFront();
                redmRentabilidade.Image = global::DashBoard.Properties.Resources.icons8_arrows_32;
                maximizeRentabilidade = true;
            }
            else
            {
                chartControlRentabilidade.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
                // The normal container for this panel is tableLayoutPanelMetas, which also holds
                // panelmetas.
                tableLayoutPanelMetas.Controls.Add(panelRentabilidade);
                redmRentabilidade.Image = global::DashBoard.Properties.Resources.icons8_arrow_32;
                maximizeRentabilidade = false;
            }
        }
        /// <summary>
        /// Same toggle for the group ranking panel, which returns to panel11 when restored.
        /// </summary>
        private void redmGruMerc_Click(object sender, EventArgs e)
        {
            if (!maximizeGruMerc)
            {
                chartControlRkgGrupo.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
                panelSecundario.Controls.Add(panelGruMerc);
                panelGruMerc.BringToFront();
                redmGruMerc.Image = global::DashBoard.Properties.Resources.icons8_arrows_32;
                maximizeGruMerc = true;

            }
            else
            {
                chartControlRkgGrupo.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
                panel11.Controls.Add(panelGruMerc);
                redmGruMerc.Image = global::DashBoard.Properties.Resources.icons8_arrow_32;
                maximizeGruMerc = false;
            }
        }

        /// <summary>
        /// Same toggle for the hourly panel, which returns to tableLayoutPanel7 and changes no
        /// legend.
        /// </summary>
        private void redmHorario_Click(object sender, EventArgs e)
        {
            if (!maximizeHorario)
            {
                panelSecundario.Controls.Add(panelHorario);
                panelHorario.BringToFront();
                redmHorario.Image = global::DashBoard.Properties.Resources.icons8_arrows_32;
                maximizeHorario = true;

            }
            else
            {
                tableLayoutPanel7.Controls.Add(panelHorario);
                redmHorario.Image = global::DashBoard.Properties.Resources.icons8_arrow_32;
                maximizeHorario = false;
            }
        }

        /// <summary>
        /// Same toggle for the summary grid panel, which shares tableLayoutPanel7 with the hourly
        /// panel.
        /// </summary>
        private void redmResumo_Click(object sender, EventArgs e)
        {
            if (!maximizeResumo)
            {
                panelSecundario.Controls.Add(panelresumo);
                panelresumo.BringToFront();
                redmResumo.Image = global::DashBoard.Properties.Resources.icons8_arrows_32;
                maximizeResumo = true;
            }
            else
            {
                tableLayoutPanel7.Controls.Add(panelresumo);
                redmResumo.Image = global::DashBoard.Properties.Resources.icons8_arrow_32;
                maximizeResumo = false;
            }
        }

        /// <summary>
        /// Same toggle for the price-band panel, which returns to tableLayoutPanel8 beside the
        /// sales panel.
        /// </summary>
        private void redmVendasPorFaixa_Click(object sender, EventArgs e)
        {
            if (!maximizePorFaixa)
            {
                chartControlVendaPorFaixa.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
                panelSecundario.Controls.Add(panelPorFaixa);
                panelPorFaixa.BringToFront();
                redmVendasPorFaixa.Image = global::DashBoard.Properties.Resources.icons8_arrows_32;
                maximizePorFaixa = true;

            }
            else
            {
                chartControlVendaPorFaixa.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
                tableLayoutPanel8.Controls.Add(panelPorFaixa);
                redmVendasPorFaixa.Image = global::DashBoard.Properties.Resources.icons8_arrow_32;
                maximizePorFaixa = false;
            }
        }

        /// <summary>
        /// Redraws profitability and the three ranking-type charts when grouping changes.
        /// Profitability comes first in both branches, chosen by its own switch.
        /// </summary>
        private void toggleSwitchAgrupaamento_Toggled(object sender, EventArgs e)
        {
            if (!toggleSwitchAgrupaamento.IsOn)
            {
                if (toggleSwitchRentabilidade.IsOn)
                {
                    rentabilidade(unidades.Split(',').Select(int.Parse).ToList());
                }
                else
                {
                    rentabilidadePorFornecedor();
                }
                mostraSubgrupo = false;
                // With grouping off and more than one row, each chart is redrawn for the focused
                // store. Its Titles are then cleared and replaced by two titles: a fixed heading
                // and the store name from Conexao.getUnidades. Because the titles are set after
                // each chart call, these are the titles left on the chart.
                if (gridViewResumo.RowCount > 1)
                {
                    vendasPorFaixa(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
                    ChartTitle chartTitleNew1 = new ChartTitle();
                    chartTitleNew1.Text = "Por Faixa de Preços";
                    ChartTitle chartTitleNew2 = new ChartTitle();
                    chartTitleNew2.Text = Conexao.getUnidades(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()), nomeloja);
                    chartControlVendaPorFaixa.Titles.Clear();
                    chartControlVendaPorFaixa.Titles.AddRange(new ChartTitle[] { chartTitleNew1 });
                    chartControlVendaPorFaixa.Titles.AddRange(new ChartTitle[] { chartTitleNew2 });
                    rankingGrupo(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));

                    ChartTitle chartTitleNew3 = new ChartTitle();
                    chartTitleNew3.Text = "Top 10 - Grupos Mercadorias";
                    ChartTitle chartTitleNew4 = new ChartTitle();
                    chartTitleNew4.Text = Conexao.getUnidades(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()), nomeloja);
                    chartControlRkgGrupo.Titles.Clear();
                    chartControlRkgGrupo.Titles.AddRange(new ChartTitle[] { chartTitleNew3 });
                    chartControlRkgGrupo.Titles.AddRange(new ChartTitle[] { chartTitleNew4 });


                    vendasPorHora(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
                    ChartTitle chartTitleNew5 = new ChartTitle();
                    chartTitleNew5.Text = "Vendas por horário";
                    ChartTitle chartTitleNew6 = new ChartTitle();
                    chartTitleNew6.Text = Conexao.getUnidades(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()), nomeloja);
                    chartControlHorarios.Titles.Clear();
                    chartControlHorarios.Titles.AddRange(new ChartTitle[] { chartTitleNew5 });
                    chartControlHorarios.Titles.AddRange(new ChartTitle[] { chartTitleNew6 });

                }
            }
            else
            {
                // With grouping on, the overloads without a store id redraw the charts, and no
                // titles are set here. mostraSubgrupo is reset only in the other branch.
                if (toggleSwitchRentabilidade.IsOn)
                {
                    rentabilidade(unidades.Split(',').Select(int.Parse).ToList());
                }
                else
                {
                    rentabilidadePorFornecedor();
                }
                vendasPorFaixa();
                rankingGrupo();
                vendasPorHora();
            }
        }
        /// <summary>
        /// Only shows or hides the minutes input; counter is left as it was, and timer1_Tick checks
        /// the switch on every tick.
        /// </summary>
        private void toggleSwitchAtualizar_Toggled(object sender, EventArgs e)
        {
            if (toggleSwitchAtualizar.IsOn)
            {
                lblMinutos.Visible = true;
                txtMinutos.Visible = true;
            }
            else
            {
                lblMinutos.Visible = false;
                txtMinutos.Visible = false;
            }
        }

        /// <summary>
        /// Every edit restarts the countdown at minutes × 60, e.g. "10" gives 600. Empty or
        /// non-numeric text makes int.Parse throw: the message is shown and counter keeps its last
        /// value.
        /// </summary>
        private void txtMinutos_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                counter = int.Parse(txtMinutos.Text) * 60;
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
        /// Reloads the summary with comparison on or off, then redraws profitability for the same
        /// store list. The ranking, hourly and price-band charts are not redrawn here.
        /// </summary>
        private void toggleSwitchComparativo_Toggled(object sender, EventArgs e)
        {
            List<int> loja = new List<int>();
            //carrega lojas do grupo
            if (nomeloja == "welsanix")
            {
                loja = unidades.Split(',').Select(int.Parse).ToList();
                // For that one nomeloja value, store id 5 is dropped from the list. List.Remove
                // removes only the first match and does nothing if 5 is absent. The period buttons
                // pass the full list instead.
                loja.Remove(5);
            }
            else
            {
                loja = unidades.Split(',').Select(int.Parse).ToList();
            }

            if (toggleSwitchComparativo.IsOn)
            {
                atualizadados(loja, true);
            }
            else
            {
                atualizadados(loja, false);
            }



            // The profitability switch picks the view, as in the period buttons.
            if (toggleSwitchRentabilidade.IsOn)
                rentabilidade(loja);
            else
                rentabilidadePorFornecedor();
        }

        private void chartControlRkgGrupo_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
        }

        /// <summary>
        /// Drills the group ranking into the subgroups of the group that was double-clicked.
        /// </summary>
        private void chartControlRkgGrupo_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // CalcHitInfo maps the mouse position to chart elements. SeriesPoint is null when the
            // click missed every point, and then nothing happens.
            ChartHitInfo ht = chartControlRkgGrupo.CalcHitInfo(e.X, e.Y);
            SeriesPoint seriesPoint = ht.SeriesPoint;
            if (seriesPoint != null)
            {
                // Drilling works only from group level. A second double-click while subgroups show
                // does nothing until btnVoltarGrupo resets mostraSubgrupo.
                if (!mostraSubgrupo)
                {
                    mostraSubgrupo = true;
                    cmbGrupo.Visible = false;


                    if (toggleSwitchAgrupaamento.IsOn)
                    {
                        // The clicked point's Argument, its label on the chart, names the group.
                        // With grouping off the focused store's "Und" is passed as well.
                        rankingSubGrupo(seriesPoint.Argument);

                    }
                    else
                    {
                        rankingSubGrupo(seriesPoint.Argument, int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
                    }
                    btnVoltarGrupo.Visible = true;
                    // Base color 1 sets the subgroup view's palette apart; btnVoltarGrupo_Click
                    // sets it back to 0.
                    chartControlRkgGrupo.PaletteBaseColorNumber = 1;
                }
            }
        }

        /// <summary>
        /// Leaves the subgroup view: clears the flag, reloads the group ranking the same way the
        /// period buttons do, and shows cmbGrupo again. With grouping off and one row or none, the
        /// chart keeps the subgroup data, but the flag and controls are still reset.
        /// </summary>
        private void btnVoltarGrupo_Click(object sender, EventArgs e)
        {
            mostraSubgrupo = false;
            if (!toggleSwitchAgrupaamento.IsOn)
            {
                if (gridViewResumo.RowCount > 1)
                    rankingGrupo(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
            }
            else
            {
                rankingGrupo();
            }
            btnVoltarGrupo.Visible = false;
            cmbGrupo.Visible = true;
            chartControlRkgGrupo.PaletteBaseColorNumber = 0;

        }

        private void btn30Dias_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same enlarge and restore toggle for the goals panel, which returns to
        /// tableLayoutPanelMetas.
        /// </summary>
        private void redmMetas_Click(object sender, EventArgs e)
        {
            if (!maximizeMetas)
            {
                panelSecundario.Controls.Add(panelmetas);
                panelmetas.BringToFront();
                redmMetas.Image = global::DashBoard.Properties.Resources.icons8_arrows_32;
                maximizeMetas = true;
            }
            else
            {
                tableLayoutPanelMetas.Controls.Add(panelmetas);
                redmMetas.Image = global::DashBoard.Properties.Resources.icons8_arrow_32;
                maximizeMetas = false;
            }
        }

        private void dateEditMeta_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ctrl+C copies the focused cell's text to the clipboard. A null or empty cell shows a
        /// message instead. Either way e.Handled stops the grid's own handling of the key. The
        /// handler treats sender as a GridView.
        /// </summary>
        private void gridViewResumo_KeyDown(object sender, KeyEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.Control && e.KeyCode == Keys.C)
            {
                if (view.GetRowCellValue(view.FocusedRowHandle, view.FocusedColumn) != null &&
                 view.GetRowCellValue(view.FocusedRowHandle, view.FocusedColumn).ToString() != string.Empty)
                    Clipboard.SetText(view.GetRowCellValue(view.FocusedRowHandle, view.FocusedColumn).ToString());
                else
                    MessageBox.Show("The value in the selected cell is null or empty!");
                e.Handled = true;
            }
        }
        private void RankingPorParticipacao_Click(object sender, EventArgs e)
        {
        }
        private void barStaticItem4_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        /// <summary>
        /// Menus are closed before the modal ranking form opens. It receives the pickers' display
        /// text and the raw unidades string, not parsed ids.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            e.Item.Manager.CloseMenus();
            frmRankingPorParticipacao rkgPart = new frmRankingPorParticipacao(dtpStartDate.Text, dtpEndDate.Text, unidades);
            rkgPart.ShowDialog();
        }

        /// <summary>
        /// The parameters form opens only after frmLogin, created with true, returns OK. A
        /// cancelled login leaves the menus open and opens nothing.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmLogin login = new frmLogin(true);
            if (login.ShowDialog() == DialogResult.OK)
            {
                e.Item.Manager.CloseMenus();
                frmParametros parametros = new frmParametros();
                parametros.ShowDialog();
            }
        }
    }
}
