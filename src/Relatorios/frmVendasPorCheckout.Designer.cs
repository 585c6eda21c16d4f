namespace DashBoard.Relatorios
{
    partial class frmVendasPorCheckout
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.barTempoVendas = new DevExpress.XtraEditors.LabelControl();
            this.lblTitulo = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.gridControlVendas = new DevExpress.XtraGrid.GridControl();
            this.gridViewVendas = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnExcel = new DevExpress.XtraEditors.SimpleButton();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(WaitForm1), true, true);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVendas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVendas)).BeginInit();
            this.SuspendLayout();
            // 
            // barTempoVendas
            // 
            this.barTempoVendas.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.barTempoVendas.Appearance.Options.UseFont = true;
            this.barTempoVendas.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.barTempoVendas.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barTempoVendas.Location = new System.Drawing.Point(0, 634);
            this.barTempoVendas.Name = "barTempoVendas";
            this.barTempoVendas.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.barTempoVendas.Size = new System.Drawing.Size(939, 31);
            this.barTempoVendas.TabIndex = 27;
            this.barTempoVendas.Text = "Tempo de resposta";
            // 
            // lblTitulo
            // 
            this.lblTitulo.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F);
            this.lblTitulo.Appearance.Options.UseFont = true;
            this.lblTitulo.Appearance.Options.UseTextOptions = true;
            this.lblTitulo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblTitulo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblTitulo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitulo.Location = new System.Drawing.Point(0, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.lblTitulo.Size = new System.Drawing.Size(939, 45);
            this.lblTitulo.TabIndex = 26;
            this.lblTitulo.Text = "Vendas por Checkout";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.gridControlVendas);
            this.groupControl1.Controls.Add(this.btnExcel);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 45);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(939, 589);
            this.groupControl1.TabIndex = 28;
            this.groupControl1.Text = "groupControl1";
            // 
            // gridControlVendas
            // 
            this.gridControlVendas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlVendas.Location = new System.Drawing.Point(2, 2);
            this.gridControlVendas.LookAndFeel.SkinName = "The Bezier";
            this.gridControlVendas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControlVendas.MainView = this.gridViewVendas;
            this.gridControlVendas.Name = "gridControlVendas";
            this.gridControlVendas.Size = new System.Drawing.Size(935, 545);
            this.gridControlVendas.TabIndex = 4;
            this.gridControlVendas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewVendas});
            // 
            // gridViewVendas
            // 
            this.gridViewVendas.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridViewVendas.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewVendas.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridViewVendas.Appearance.Row.Options.UseFont = true;
            this.gridViewVendas.GridControl = this.gridControlVendas;
            this.gridViewVendas.Name = "gridViewVendas";
            this.gridViewVendas.OptionsBehavior.AllowGroupExpandAnimation = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewVendas.OptionsBehavior.AllowSortAnimation = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewVendas.OptionsBehavior.Editable = false;
            this.gridViewVendas.OptionsImageLoad.AnimationType = DevExpress.Utils.ImageContentAnimationType.None;
            this.gridViewVendas.OptionsScrollAnnotations.ShowSelectedRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewVendas.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewVendas.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewVendas.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.gridViewVendas.OptionsView.ColumnAutoWidth = true;
            this.gridViewVendas.OptionsView.ShowGroupPanel = false;
            this.gridViewVendas.OptionsView.ShowIndicator = false;
            this.gridViewVendas.OptionsView.WaitAnimationOptions = DevExpress.XtraEditors.WaitAnimationOptions.Panel;
            this.gridViewVendas.RowHeight = 30;
            this.gridViewVendas.RowSeparatorHeight = 1;
            // 
            // btnExcel
            // 
            this.btnExcel.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.btnExcel.Appearance.Options.UseFont = true;
            this.btnExcel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnExcel.Location = new System.Drawing.Point(2, 547);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(935, 40);
            this.btnExcel.TabIndex = 6;
            this.btnExcel.Text = "Exportar .xlsx";
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // splashScreenManager1
            // 
            this.splashScreenManager1.ClosingDelay = 500;
            // 
            // frmVendasPorCheckout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(939, 665);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.lblTitulo);
            this.Controls.Add(this.barTempoVendas);
            this.IconOptions.Image = global::DashBoard.Properties.Resources.dash_welsanix;
            this.KeyPreview = true;
            this.Name = "frmVendasPorCheckout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmVendasPorCheckout_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVendas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVendas)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl barTempoVendas;
        private DevExpress.XtraEditors.LabelControl lblTitulo;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.GridControl gridControlVendas;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewVendas;
        private DevExpress.XtraEditors.SimpleButton btnExcel;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
    }
}
