namespace DashBoard
{
    partial class frmRankingPorParticipacao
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRankingPorParticipacao));
            this.gridControlMercadorias = new DevExpress.XtraGrid.GridControl();
            this.gridViewMercadorias = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblTitulo = new DevExpress.XtraEditors.LabelControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnExcel = new DevExpress.XtraEditors.SimpleButton();
            this.barTempoMercadorias = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.gridControlUnidades = new DevExpress.XtraGrid.GridControl();
            this.gridViewUnidades = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barTempoUnidades = new DevExpress.XtraEditors.LabelControl();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::DashBoard.WaitForm1), true, true);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gridControlParametros = new DevExpress.XtraGrid.GridControl();
            this.gridViewParametros = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.svgImageCollection1 = new DevExpress.Utils.SvgImageCollection(this.components);
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMercadorias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMercadorias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).BeginInit();
            this.splitContainerControl1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).BeginInit();
            this.splitContainerControl1.Panel2.SuspendLayout();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlUnidades)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUnidades)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlParametros)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParametros)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControlMercadorias
            // 
            this.gridControlMercadorias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlMercadorias.Location = new System.Drawing.Point(2, 27);
            this.gridControlMercadorias.LookAndFeel.SkinName = "The Bezier";
            this.gridControlMercadorias.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControlMercadorias.MainView = this.gridViewMercadorias;
            this.gridControlMercadorias.Name = "gridControlMercadorias";
            this.gridControlMercadorias.Size = new System.Drawing.Size(761, 549);
            this.gridControlMercadorias.TabIndex = 4;
            this.gridControlMercadorias.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMercadorias});
            // 
            // gridViewMercadorias
            // 
            this.gridViewMercadorias.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridViewMercadorias.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewMercadorias.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridViewMercadorias.Appearance.Row.Options.UseFont = true;
            this.gridViewMercadorias.GridControl = this.gridControlMercadorias;
            this.gridViewMercadorias.Name = "gridViewMercadorias";
            this.gridViewMercadorias.OptionsBehavior.AllowGroupExpandAnimation = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewMercadorias.OptionsBehavior.AllowSortAnimation = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewMercadorias.OptionsBehavior.Editable = false;
            this.gridViewMercadorias.OptionsImageLoad.AnimationType = DevExpress.Utils.ImageContentAnimationType.None;
            this.gridViewMercadorias.OptionsScrollAnnotations.ShowSelectedRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewMercadorias.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewMercadorias.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewMercadorias.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.NeverAnimate;
            this.gridViewMercadorias.OptionsView.ColumnAutoWidth = false;
            this.gridViewMercadorias.OptionsView.ShowGroupPanel = false;
            this.gridViewMercadorias.OptionsView.ShowIndicator = false;
            this.gridViewMercadorias.OptionsView.WaitAnimationOptions = DevExpress.XtraEditors.WaitAnimationOptions.Panel;
            this.gridViewMercadorias.RowHeight = 30;
            this.gridViewMercadorias.RowSeparatorHeight = 1;
            this.gridViewMercadorias.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewMercadorias_SelectionChanged);
            this.gridViewMercadorias.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewMercadorias_FocusedRowChanged);
            // 
            // lblTitulo
            // 
            this.lblTitulo.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F);
            this.lblTitulo.Appearance.Options.UseFont = true;
            this.lblTitulo.Appearance.Options.UseTextOptions = true;
            this.lblTitulo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblTitulo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblTitulo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Default;
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitulo.Location = new System.Drawing.Point(0, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.lblTitulo.Size = new System.Drawing.Size(1196, 45);
            this.lblTitulo.TabIndex = 22;
            this.lblTitulo.Text = "Ranking - Top 100 Mercadorias";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(3, 3);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.groupControl1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.groupControl2);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(903, 649);
            this.splitContainerControl1.SplitterPosition = 765;
            this.splitContainerControl1.TabIndex = 8;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.gridControlMercadorias);
            this.groupControl1.Controls.Add(this.btnExcel);
            this.groupControl1.Controls.Add(this.barTempoMercadorias);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(765, 649);
            this.groupControl1.TabIndex = 6;
            this.groupControl1.Text = "Ranking Top 100";
            // 
            // btnExcel
            // 
            this.btnExcel.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.btnExcel.Appearance.Options.UseFont = true;
            this.btnExcel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnExcel.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnExcel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnExcel.ImageOptions.SvgImage")));
            this.btnExcel.Location = new System.Drawing.Point(2, 576);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(761, 40);
            this.btnExcel.TabIndex = 6;
            this.btnExcel.Text = "Exportar .xlsx";
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // barTempoMercadorias
            // 
            this.barTempoMercadorias.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.barTempoMercadorias.Appearance.Options.UseFont = true;
            this.barTempoMercadorias.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.barTempoMercadorias.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barTempoMercadorias.Location = new System.Drawing.Point(2, 616);
            this.barTempoMercadorias.Name = "barTempoMercadorias";
            this.barTempoMercadorias.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.barTempoMercadorias.Size = new System.Drawing.Size(761, 31);
            this.barTempoMercadorias.TabIndex = 5;
            this.barTempoMercadorias.Text = "Tempo de resposta";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.gridControlUnidades);
            this.groupControl2.Controls.Add(this.barTempoUnidades);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(0, 0);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(128, 649);
            this.groupControl2.TabIndex = 7;
            this.groupControl2.Text = "Merc Por Unidade";
            // 
            // gridControlUnidades
            // 
            this.gridControlUnidades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlUnidades.Location = new System.Drawing.Point(2, 27);
            this.gridControlUnidades.LookAndFeel.SkinName = "The Bezier";
            this.gridControlUnidades.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControlUnidades.MainView = this.gridViewUnidades;
            this.gridControlUnidades.Name = "gridControlUnidades";
            this.gridControlUnidades.Size = new System.Drawing.Size(124, 589);
            this.gridControlUnidades.TabIndex = 5;
            this.gridControlUnidades.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewUnidades});
            // 
            // gridViewUnidades
            // 
            this.gridViewUnidades.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridViewUnidades.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewUnidades.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridViewUnidades.Appearance.Row.Options.UseFont = true;
            this.gridViewUnidades.GridControl = this.gridControlUnidades;
            this.gridViewUnidades.Name = "gridViewUnidades";
            this.gridViewUnidades.OptionsBehavior.AllowGroupExpandAnimation = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewUnidades.OptionsBehavior.AllowSortAnimation = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewUnidades.OptionsBehavior.Editable = false;
            this.gridViewUnidades.OptionsImageLoad.AnimationType = DevExpress.Utils.ImageContentAnimationType.None;
            this.gridViewUnidades.OptionsScrollAnnotations.ShowSelectedRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewUnidades.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewUnidades.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewUnidades.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.NeverAnimate;
            this.gridViewUnidades.OptionsView.ColumnAutoWidth = false;
            this.gridViewUnidades.OptionsView.ShowGroupPanel = false;
            this.gridViewUnidades.OptionsView.ShowIndicator = false;
            this.gridViewUnidades.OptionsView.WaitAnimationOptions = DevExpress.XtraEditors.WaitAnimationOptions.Panel;
            this.gridViewUnidades.RowHeight = 30;
            this.gridViewUnidades.RowSeparatorHeight = 1;
            // 
            // barTempoUnidades
            // 
            this.barTempoUnidades.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.barTempoUnidades.Appearance.Options.UseFont = true;
            this.barTempoUnidades.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.barTempoUnidades.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barTempoUnidades.Location = new System.Drawing.Point(2, 616);
            this.barTempoUnidades.Name = "barTempoUnidades";
            this.barTempoUnidades.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.barTempoUnidades.Size = new System.Drawing.Size(124, 31);
            this.barTempoUnidades.TabIndex = 6;
            this.barTempoUnidades.Text = "Tempo de resposta";
            // 
            // splashScreenManager1
            // 
            this.splashScreenManager1.ClosingDelay = 500;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 287F));
            this.tableLayoutPanel1.Controls.Add(this.groupControl3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainerControl1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 45);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1196, 655);
            this.tableLayoutPanel1.TabIndex = 23;
            // 
            // gridControlParametros
            // 
            this.gridControlParametros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlParametros.Location = new System.Drawing.Point(2, 27);
            this.gridControlParametros.LookAndFeel.SkinName = "The Bezier";
            this.gridControlParametros.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControlParametros.MainView = this.gridViewParametros;
            this.gridControlParametros.Name = "gridControlParametros";
            this.gridControlParametros.Size = new System.Drawing.Size(277, 620);
            this.gridControlParametros.TabIndex = 9;
            this.gridControlParametros.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewParametros});
            // 
            // gridViewParametros
            // 
            this.gridViewParametros.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridViewParametros.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewParametros.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridViewParametros.Appearance.Row.Options.UseFont = true;
            this.gridViewParametros.GridControl = this.gridControlParametros;
            this.gridViewParametros.Name = "gridViewParametros";
            this.gridViewParametros.OptionsBehavior.AllowGroupExpandAnimation = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewParametros.OptionsBehavior.AllowSortAnimation = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewParametros.OptionsBehavior.Editable = false;
            this.gridViewParametros.OptionsImageLoad.AnimationType = DevExpress.Utils.ImageContentAnimationType.None;
            this.gridViewParametros.OptionsScrollAnnotations.ShowSelectedRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewParametros.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewParametros.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewParametros.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.NeverAnimate;
            this.gridViewParametros.OptionsView.ColumnAutoWidth = false;
            this.gridViewParametros.OptionsView.ShowGroupPanel = false;
            this.gridViewParametros.OptionsView.ShowIndicator = false;
            this.gridViewParametros.OptionsView.WaitAnimationOptions = DevExpress.XtraEditors.WaitAnimationOptions.Panel;
            this.gridViewParametros.RowHeight = 30;
            this.gridViewParametros.RowSeparatorHeight = 1;
            this.gridViewParametros.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewParametros_CustomDrawCell);
            // 
            // svgImageCollection1
            // 
            this.svgImageCollection1.Add("checked", "image://svgimages/icon builder/actions_checkcircled.svg");
            this.svgImageCollection1.Add("unchecked", "image://svgimages/icon builder/actions_deletecircled.svg");
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "checked");
            this.imageCollection1.Images.SetKeyName(1, "unchecked");
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.gridControlParametros);
            this.groupControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl3.Location = new System.Drawing.Point(912, 3);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(281, 649);
            this.groupControl3.TabIndex = 24;
            this.groupControl3.Text = "Status das Unidades";
            // 
            // frmRankingPorParticipacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1196, 700);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lblTitulo);
            this.IconOptions.Image = global::DashBoard.Properties.Resources.dash_welsanix;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "frmRankingPorParticipacao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmRankingPorParticipacao_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRankingPorParticipacao_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMercadorias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMercadorias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).EndInit();
            this.splitContainerControl1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).EndInit();
            this.splitContainerControl1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlUnidades)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUnidades)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlParametros)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParametros)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevExpress.XtraGrid.GridControl gridControlMercadorias;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMercadorias;
        private DevExpress.XtraEditors.LabelControl lblTitulo;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraGrid.GridControl gridControlUnidades;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewUnidades;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.XtraEditors.LabelControl barTempoMercadorias;
        private DevExpress.XtraEditors.LabelControl barTempoUnidades;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton btnExcel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraGrid.GridControl gridControlParametros;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewParametros;
        private DevExpress.Utils.SvgImageCollection svgImageCollection1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.GroupControl groupControl3;
    }
}
