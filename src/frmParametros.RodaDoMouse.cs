/*
 * Lets the mouse wheel nudge the decimal in the weights grid's active text editor by 0.001 per
 * notch, then redraws the goal chart for the focused row's date; it also frees the form's
 * components on disposal.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Data;
using System.Windows.Forms;

namespace DashBoard
{
    public partial class frmParametros : XtraForm
    {
        #region Coisas de Interface

        private void ActiveEditor_MouseWheel(object sender, MouseEventArgs e)
        {
            TextEdit editor = gridViewPesos.ActiveEditor as TextEdit;
            decimal val = 0;
            if (editor != null)
            {
                if (decimal.TryParse(editor.Text, out val))
                {
                    // The step is fixed whatever the Delta size, so 1.25 with the wheel turned up
                    // becomes 1.251.
                    val = val + (e.Delta > 0 ? 0.001m : -0.001m);
                    editor.Text = val.ToString("0.####");

                    // Text that does not parse leaves the chart as it is.
                    atualizaGraficoMeta((DateTime)gridViewPesos.GetRowCellValue(gridViewPesos.FocusedRowHandle, "MTA_DATA"), (double)val);
                }
                // Puts the caret at the end, even when the text didn't parse.
                editor.Select(editor.Text.Length, 0);
            }
        }

        private void gridViewPesos_MouseWheel(object sender, MouseEventArgs e)
        {
           
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created none.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
