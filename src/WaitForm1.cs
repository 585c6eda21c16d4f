using System;
using DevExpress.XtraWaitForm;

namespace DashBoard
{
    /// <summary>
    /// Wait form shown by every splashScreenManager1 while a query runs: a caption and a
    /// description, both set through the manager.
    /// </summary>
    public partial class WaitForm1 : WaitForm
    {
        public WaitForm1()
        {
            InitializeComponent();
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            this.lblTitulo.Text = caption;
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            this.lblDescricao.Text = description;
        }
    }
}
