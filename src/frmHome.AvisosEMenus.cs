/*
 * Event handlers for the home dashboard form: a scrolling notice in an editor, a rotating
 * status-bar caption, toggles and combos that reload charts, and popup-menu and chart double-click
 * handlers that open report dialogs. Most handlers read the shared comma-separated store list in
 * unidades and the grouping switch toggleSwitchAgrupaamento. When grouping is on, they act on
 * every store in unidades; when it is off, they use the store code from the focused row of
 * gridViewResumo. offsetCounter is kept between calls so the notice moves one character per call.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace DashBoard
{
    public partial class frmHome : XtraForm
    {
        private void buttonEdit1_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Each call advances offsetCounter, so every request for the display text shifts the
            // notice by one character.
            e.DisplayText = GetDisplayText("Vendas dos PDVs não integradas não serão contabilizadas.");
        }

        private string GetDisplayText(string fullTextToShow)
        {
            // The result has the same length as the text, so the visible width stays fixed while
            // the characters slide.
            char[] chars = new char[fullTextToShow.Length];
            for (int i = 0; i < fullTextToShow.Length; i++)
            {
                // Slot i shows the character at i plus the offset, or a blank if that index falls
                // outside the text. For example, with "abcde" and offset 2 the result is "cde  ",
                // and with offset -2 it is "  abc".
                if (i + offsetCounter >= 0 && i + offsetCounter < fullTextToShow.Length)
                {
                    chars[i] = fullTextToShow[i + offsetCounter];
                }
                else
                    chars[i] = ' ';
            }

            offsetCounter++;
            // Once the offset passes the length the window is fully blank, so it restarts at minus
            // the length, which starts with the text off to one side and lets it scroll in again.
            if (offsetCounter > fullTextToShow.Length)
                offsetCounter = -fullTextToShow.Length;

            return new string(chars);
        }
        private void toggleSwitchHora_Toggled(object sender, EventArgs e)
        {
            // With grouping off, the focused row's "Und" cell must hold integer text for
            // int.Parse.
            if (toggleSwitchAgrupaamento.IsOn)
                vendasPorHora();
            else
                vendasPorHora(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // This rotates the caption left by one character, so "abc" becomes "bca". It needs a
            // non-empty caption, because texto[0] throws on an empty one.
            string texto = barStaticItem5.Caption;
            char primeiraLetraMovida = texto[0];
            texto = texto.Substring(1);
            barStaticItem5.Caption = texto + primeiraLetraMovida;
        }
        private void barStaticItem1_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            // The link text is handed to Process.Start, which opens it with its default handler.
            Process.Start(e.Link);
        }
        private void toggleSwitchRentabilidade_Toggled(object sender, EventArgs e)
        {
            // Each comma-separated part of unidades must parse as an int, so "1,3" gives [1, 3]. A
            // blank part throws FormatException.
            List<int> lojasSistema = unidades.Split(',').Select(int.Parse).ToList();

            // The store-level view hides cmbRentabilidade, while the per-supplier view shows it;
            // its value change reloads that chart.
            if (toggleSwitchRentabilidade.IsOn)
            {
                rentabilidade(lojasSistema);
                cmbRentabilidade.Visible = false;
            }
            else
            {
                rentabilidadePorFornecedor();
                cmbRentabilidade.Visible = true;
            }
        }

        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {

            if (toggleSwitchAgrupaamento.IsOn)
            {
                // The popup menu is closed before ShowDialog blocks on the modal report.
                e.Item.Manager.CloseMenus();
                // Grouped mode passes the whole unidades string, and single-store mode passes
                // column 0 parsed as the store number. Column 1 of the focused row is passed in
                // both modes.
                var rp = new Relatorios.frmRentabilidadePorMercadoria(dtpStartDate.Text, dtpEndDate.Text, unidades, gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, gridViewResumo.Columns[1]).ToString());
                rp.ShowDialog();
            }
            else
            {
                e.Item.Manager.CloseMenus();
                var rp = new Relatorios.frmRentabilidadePorMercadoria(dtpStartDate.Text, dtpEndDate.Text, int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, gridViewResumo.Columns[0]).ToString()), gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, gridViewResumo.Columns[1]).ToString());
                rp.ShowDialog();
            }
        }

        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            e.Item.Manager.CloseMenus();
            // Columns 1 and 0 of the focused row are passed as strings, in that order.
            var rp = new Relatorios.frmVendasPorCheckout(dtpStartDate.Text, dtpEndDate.Text, gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, gridViewResumo.Columns[1]).ToString(), gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, gridViewResumo.Columns[0]).ToString());
            rp.ShowDialog();
        }

        private void chartControlRentabilidade_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Drill-down works only in the per-supplier view, that is, with the rentabilidade
            // switch off.
            if (!toggleSwitchRentabilidade.IsOn)
            {
                var hit = chartControlRentabilidade.CalcHitInfo(e.X, e.Y);
                var point = hit.SeriesPoint;

                // The point is null when the double-click misses every series point.
                if (point != null)
                {
                    if (toggleSwitchAgrupaamento.IsOn)
                    {
                        // Only the text before the first '-' of the point's argument is passed, so
                        // "12-X" gives "12".
                        var rp = new DashBoard.Relatorios.frmRentabilidadePorMercadoria(dtpStartDate.Text, dtpEndDate.Text, unidades, gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, gridViewResumo.Columns[1]).ToString(), point.Argument.Split('-')[0]);
                        rp.ShowDialog();
                    }
                    else
                    {
                        var rp = new DashBoard.Relatorios.frmRentabilidadePorMercadoria(dtpStartDate.Text, dtpEndDate.Text, int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, gridViewResumo.Columns[0]).ToString()), gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, gridViewResumo.Columns[1]).ToString(), point.Argument.Split('-')[0]);
                        rp.ShowDialog();
                    }                    
                }
            }
        }
        private void cmbRentabilidade_SelectedValueChanged(object sender, EventArgs e)
        {
            List<int> lojasSistema = unidades.Split(',').Select(int.Parse).ToList();

            // Both arms of the outer if make the same choice, so only toggleSwitchRentabilidade
            // decides which chart reloads.
            if (toggleSwitchAgrupaamento.IsOn)
                if (toggleSwitchRentabilidade.IsOn)
                    rentabilidade(lojasSistema);
                else
                    rentabilidadePorFornecedor();
            else
                if (toggleSwitchRentabilidade.IsOn)
                    rentabilidade(lojasSistema);
                else
                    rentabilidadePorFornecedor();
        }
        private void cmbGrupo_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                List<int> lojasSistema = unidades.Split(',').Select(int.Parse).ToList();

                if (toggleSwitchAgrupaamento.IsOn)
                    rankingGrupo();
                else
                    rankingGrupo(int.Parse(gridViewResumo.GetRowCellValue(gridViewResumo.FocusedRowHandle, "Und").ToString()));

            }
            catch (Exception ex)
            {
                // The cursor is reset and the wait form is closed before the error message
                // appears. The IsSplashFormVisible check avoids closing a wait form that is not
                // shown.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                // The cleanup runs again after success or failure, so the cursor never stays busy.
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }

        private void chbUnidades_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // unidades is updated before the parse below, so the new selection is kept even if
                // that parse fails.
                unidades = chbUnidades.Properties.GetCheckedItems().ToString();
                // Parsing here only checks that the checked items form an integer list; a failure
                // goes to the message box.
                List<int> lojasSistema = unidades.Split(',').Select(int.Parse).ToList();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();

                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }

        private void barButtonItemConexoes_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The connections dialog is modal and blocks the home form until it closes.
            frmConexoes conexoes = new frmConexoes();
            conexoes.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose, not from the
            // finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
