namespace DashBoard
{
    partial class frmConexoes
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
            this.lblTitulo = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.gridControlConexoes = new DevExpress.XtraGrid.GridControl();
            this.gridViewConexoes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtNome = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtEmpresa = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtHostLocal = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtHostRemoto = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtPorta = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtSID = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtUser = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtPass = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtCodUnidade = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.toggleSwitchStatus = new DevExpress.XtraEditors.ToggleSwitch();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.toggleSwitchConexao = new DevExpress.XtraEditors.ToggleSwitch();
            this.btnNovo = new DevExpress.XtraEditors.SimpleButton();
            this.btnSalvar = new DevExpress.XtraEditors.SimpleButton();
            this.btnExcluir = new DevExpress.XtraEditors.SimpleButton();
            this.btnChecaConexoes = new DevExpress.XtraEditors.SimpleButton();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::DashBoard.WaitForm1), true, true);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlConexoes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewConexoes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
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
            this.lblTitulo.Size = new System.Drawing.Size(1000, 45);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Conexões Locais";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.gridControlConexoes);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 45);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(610, 515);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "Conexões";
            // 
            // gridControlConexoes
            // 
            this.gridControlConexoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlConexoes.Location = new System.Drawing.Point(2, 23);
            this.gridControlConexoes.MainView = this.gridViewConexoes;
            this.gridControlConexoes.Name = "gridControlConexoes";
            this.gridControlConexoes.Size = new System.Drawing.Size(606, 490);
            this.gridControlConexoes.TabIndex = 0;
            this.gridControlConexoes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewConexoes});
            // 
            // gridViewConexoes
            // 
            this.gridViewConexoes.GridControl = this.gridControlConexoes;
            this.gridViewConexoes.Name = "gridViewConexoes";
            this.gridViewConexoes.OptionsBehavior.Editable = false;
            this.gridViewConexoes.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewConexoes.OptionsView.ColumnAutoWidth = false;
            this.gridViewConexoes.OptionsView.ShowGroupPanel = false;
            this.gridViewConexoes.OptionsView.ShowIndicator = false;
            this.gridViewConexoes.RowHeight = 30;
            this.gridViewConexoes.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewConexoes_FocusedRowChanged);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.labelControl1);
            this.groupControl2.Controls.Add(this.txtNome);
            this.groupControl2.Controls.Add(this.labelControl2);
            this.groupControl2.Controls.Add(this.txtEmpresa);
            this.groupControl2.Controls.Add(this.labelControl3);
            this.groupControl2.Controls.Add(this.txtHostLocal);
            this.groupControl2.Controls.Add(this.labelControl4);
            this.groupControl2.Controls.Add(this.txtHostRemoto);
            this.groupControl2.Controls.Add(this.labelControl5);
            this.groupControl2.Controls.Add(this.txtPorta);
            this.groupControl2.Controls.Add(this.labelControl6);
            this.groupControl2.Controls.Add(this.txtSID);
            this.groupControl2.Controls.Add(this.labelControl7);
            this.groupControl2.Controls.Add(this.txtUser);
            this.groupControl2.Controls.Add(this.labelControl8);
            this.groupControl2.Controls.Add(this.txtPass);
            this.groupControl2.Controls.Add(this.labelControl9);
            this.groupControl2.Controls.Add(this.txtCodUnidade);
            this.groupControl2.Controls.Add(this.labelControl10);
            this.groupControl2.Controls.Add(this.toggleSwitchStatus);
            this.groupControl2.Controls.Add(this.labelControl11);
            this.groupControl2.Controls.Add(this.toggleSwitchConexao);
            this.groupControl2.Controls.Add(this.btnNovo);
            this.groupControl2.Controls.Add(this.btnSalvar);
            this.groupControl2.Controls.Add(this.btnExcluir);
            this.groupControl2.Controls.Add(this.btnChecaConexoes);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupControl2.Location = new System.Drawing.Point(610, 45);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(390, 515);
            this.groupControl2.TabIndex = 2;
            this.groupControl2.Text = "Cadastro de Conexão";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 41);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(100, 16);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Nome";
            // 
            // txtNome
            // 
            this.txtNome.Location = new System.Drawing.Point(120, 38);
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(220, 22);
            this.txtNome.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 71);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(100, 16);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Id Empresa";
            // 
            // txtEmpresa
            // 
            this.txtEmpresa.Location = new System.Drawing.Point(120, 68);
            this.txtEmpresa.Name = "txtEmpresa";
            this.txtEmpresa.Size = new System.Drawing.Size(220, 22);
            this.txtEmpresa.TabIndex = 3;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 101);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(100, 16);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Host Local";
            // 
            // txtHostLocal
            // 
            this.txtHostLocal.Location = new System.Drawing.Point(120, 98);
            this.txtHostLocal.Name = "txtHostLocal";
            this.txtHostLocal.Size = new System.Drawing.Size(220, 22);
            this.txtHostLocal.TabIndex = 5;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(12, 131);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(100, 16);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "Host Remoto";
            // 
            // txtHostRemoto
            // 
            this.txtHostRemoto.Location = new System.Drawing.Point(120, 128);
            this.txtHostRemoto.Name = "txtHostRemoto";
            this.txtHostRemoto.Size = new System.Drawing.Size(220, 22);
            this.txtHostRemoto.TabIndex = 7;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(12, 161);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(100, 16);
            this.labelControl5.TabIndex = 8;
            this.labelControl5.Text = "Porta";
            // 
            // txtPorta
            // 
            this.txtPorta.Location = new System.Drawing.Point(120, 158);
            this.txtPorta.Name = "txtPorta";
            this.txtPorta.Size = new System.Drawing.Size(220, 22);
            this.txtPorta.TabIndex = 9;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 191);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(100, 16);
            this.labelControl6.TabIndex = 10;
            this.labelControl6.Text = "SID";
            // 
            // txtSID
            // 
            this.txtSID.Location = new System.Drawing.Point(120, 188);
            this.txtSID.Name = "txtSID";
            this.txtSID.Size = new System.Drawing.Size(220, 22);
            this.txtSID.TabIndex = 11;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(12, 221);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(100, 16);
            this.labelControl7.TabIndex = 12;
            this.labelControl7.Text = "User";
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(120, 218);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(220, 22);
            this.txtUser.TabIndex = 13;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(12, 251);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(100, 16);
            this.labelControl8.TabIndex = 14;
            this.labelControl8.Text = "Pass";
            // 
            // txtPass
            // 
            this.txtPass.Location = new System.Drawing.Point(120, 248);
            this.txtPass.Name = "txtPass";
            this.txtPass.Properties.UseSystemPasswordChar = true;
            this.txtPass.Size = new System.Drawing.Size(220, 22);
            this.txtPass.TabIndex = 15;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(12, 281);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(100, 16);
            this.labelControl9.TabIndex = 16;
            this.labelControl9.Text = "Cod Unds";
            // 
            // txtCodUnidade
            // 
            this.txtCodUnidade.Location = new System.Drawing.Point(120, 278);
            this.txtCodUnidade.Name = "txtCodUnidade";
            this.txtCodUnidade.Size = new System.Drawing.Size(220, 22);
            this.txtCodUnidade.TabIndex = 17;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(12, 311);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(100, 16);
            this.labelControl10.TabIndex = 18;
            this.labelControl10.Text = "Ativa";
            // 
            // toggleSwitchStatus
            // 
            this.toggleSwitchStatus.Location = new System.Drawing.Point(120, 308);
            this.toggleSwitchStatus.Name = "toggleSwitchStatus";
            this.toggleSwitchStatus.Properties.OffText = "Não";
            this.toggleSwitchStatus.Properties.OnText = "Sim";
            this.toggleSwitchStatus.Size = new System.Drawing.Size(110, 24);
            this.toggleSwitchStatus.TabIndex = 19;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(12, 341);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(100, 16);
            this.labelControl11.TabIndex = 20;
            this.labelControl11.Text = "Conexão Local";
            // 
            // toggleSwitchConexao
            // 
            this.toggleSwitchConexao.Location = new System.Drawing.Point(120, 338);
            this.toggleSwitchConexao.Name = "toggleSwitchConexao";
            this.toggleSwitchConexao.Properties.OffText = "Não";
            this.toggleSwitchConexao.Properties.OnText = "Sim";
            this.toggleSwitchConexao.Size = new System.Drawing.Size(110, 24);
            this.toggleSwitchConexao.TabIndex = 21;
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(12, 378);
            this.btnNovo.Name = "btnNovo";
            this.btnNovo.Size = new System.Drawing.Size(164, 32);
            this.btnNovo.TabIndex = 22;
            this.btnNovo.Text = "Novo";
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(186, 378);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(164, 32);
            this.btnSalvar.TabIndex = 23;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(12, 420);
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new System.Drawing.Size(164, 32);
            this.btnExcluir.TabIndex = 24;
            this.btnExcluir.Text = "Excluir";
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnChecaConexoes
            // 
            this.btnChecaConexoes.Location = new System.Drawing.Point(186, 420);
            this.btnChecaConexoes.Name = "btnChecaConexoes";
            this.btnChecaConexoes.Size = new System.Drawing.Size(164, 32);
            this.btnChecaConexoes.TabIndex = 25;
            this.btnChecaConexoes.Text = "Checar Conexões";
            this.btnChecaConexoes.Click += new System.EventHandler(this.btnChecaConexoes_Click);
            // 
            // splashScreenManager1
            // 
            this.splashScreenManager1.ClosingDelay = 500;
            // 
            // frmConexoes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 560);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.lblTitulo);
            this.IconOptions.Image = global::DashBoard.Properties.Resources.dash_welsanix;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "frmConexoes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Conexões";
            this.Load += new System.EventHandler(this.frmConexoes_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmConexoes_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlConexoes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewConexoes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblTitulo;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.GridControl gridControlConexoes;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewConexoes;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtNome;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtEmpresa;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtHostLocal;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtHostRemoto;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtPorta;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtSID;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtUser;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtPass;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtCodUnidade;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchStatus;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchConexao;
        private DevExpress.XtraEditors.SimpleButton btnNovo;
        private DevExpress.XtraEditors.SimpleButton btnSalvar;
        private DevExpress.XtraEditors.SimpleButton btnExcluir;
        private DevExpress.XtraEditors.SimpleButton btnChecaConexoes;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
    }
}
