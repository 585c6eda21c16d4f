namespace DashBoard
{
    partial class frmParametros
    {
        // The control fields, components and Dispose are in frmParametros.cs and frmParametros.RodaDoMouse.cs.

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series("Meta", DevExpress.XtraCharts.ViewType.Line);
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series("Meta", DevExpress.XtraCharts.ViewType.Bar);
            DevExpress.XtraCharts.ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::DashBoard.WaitForm1), true, true);
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.gridControlParametros = new DevExpress.XtraGrid.GridControl();
            this.gridViewParametros = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtNome = new DevExpress.XtraEditors.TextEdit();
            this.lblIdEmpresa = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdEmpresa = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtHostLocal = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtHostRemoto = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtPorta = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtSID = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtUser = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtPass = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtCodUnidade = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.toggleSwitchStatus = new DevExpress.XtraEditors.ToggleSwitch();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.toggleSwitchConexao = new DevExpress.XtraEditors.ToggleSwitch();
            this.btnNovo = new DevExpress.XtraEditors.CheckButton();
            this.btnSalvar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnChecaConexoes = new DevExpress.XtraEditors.CheckButton();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.groupControl6 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.dateEditMeta = new DevExpress.XtraEditors.DateEdit();
            this.btnSelecionaMesMeta = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlMetas = new DevExpress.XtraGrid.GridControl();
            this.gridViewMetas = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl7 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.txtMetaCodUnd = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.txtMetaFantasia = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.txtMetaMeta = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.txtMetaBiGMeta = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.txtMetaTktMedio = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.btnNovaMeta = new DevExpress.XtraEditors.SimpleButton();
            this.btnSalvarMeta = new DevExpress.XtraEditors.CheckButton();
            this.splitContainerControl3 = new DevExpress.XtraEditors.SplitContainerControl();
            this.group1 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.chkTotal1Ano = new System.Windows.Forms.RadioButton();
            this.txtMetaVenda1Ano = new DevExpress.XtraEditors.TextEdit();
            this.txtTkt1Ano = new DevExpress.XtraEditors.TextEdit();
            this.chkTotal2Anos = new System.Windows.Forms.RadioButton();
            this.txtMetaVenda2Anos = new DevExpress.XtraEditors.TextEdit();
            this.txtTkt2Anos = new DevExpress.XtraEditors.TextEdit();
            this.btnCarregaHistorico = new DevExpress.XtraEditors.SimpleButton();
            this.grpConsideraOutraUND = new DevExpress.XtraEditors.GroupControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.txtMetaCodUnd1Ano = new DevExpress.XtraEditors.TextEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.txtMetaCodUnd2Anos = new DevExpress.XtraEditors.TextEdit();
            this.btnOkConsideraOutraUND = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl10 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.txtMetaCrescDesejado = new DevExpress.XtraEditors.TextEdit();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.txtBiGMetaCrescDesejado = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.txtMetaTktDesejado = new DevExpress.XtraEditors.TextEdit();
            this.btnAplicaCrescimento = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.groupControl8 = new DevExpress.XtraEditors.GroupControl();
            this.gridControlSugestao = new DevExpress.XtraGrid.GridControl();
            this.gridViewSugestao = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl9 = new DevExpress.XtraEditors.GroupControl();
            this.gridControlPesos = new DevExpress.XtraGrid.GridControl();
            this.gridViewPesos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.chartControlHistorico = new DevExpress.XtraCharts.ChartControl();
            this.chartControlVendas = new DevExpress.XtraCharts.ChartControl();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.btnPreenchePesosVazio = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreenchePesos = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnD1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnD2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnSalvarPesos = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl11 = new DevExpress.XtraEditors.GroupControl();
            this.gridControlUsuario = new DevExpress.XtraGrid.GridControl();
            this.gridViewUsuario = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl12 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
            this.txtUsuCodigo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
            this.txtUsuNome = new DevExpress.XtraEditors.TextEdit();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.txtUsuSenha = new DevExpress.XtraEditors.TextEdit();
            this.labelControl37 = new DevExpress.XtraEditors.LabelControl();
            this.txtUsuRepeteSenha = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.txtUsuUnidades = new DevExpress.XtraEditors.TextEdit();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.swtUsuAdmin = new DevExpress.XtraEditors.ToggleSwitch();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.swtUsuDiretoria = new DevExpress.XtraEditors.ToggleSwitch();
            this.btnUsuNovo = new DevExpress.XtraEditors.CheckButton();
            this.btnUsuSalvar = new DevExpress.XtraEditors.SimpleButton();
            this.btnApagar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).BeginInit();
            this.splitContainerControl1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).BeginInit();
            this.splitContainerControl1.Panel2.SuspendLayout();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlParametros)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParametros)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2.Panel1)).BeginInit();
            this.splitContainerControl2.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2.Panel2)).BeginInit();
            this.splitContainerControl2.Panel2.SuspendLayout();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).BeginInit();
            this.groupControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMetas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMetas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).BeginInit();
            this.groupControl7.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl3.Panel1)).BeginInit();
            this.splitContainerControl3.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl3.Panel2)).BeginInit();
            this.splitContainerControl3.Panel2.SuspendLayout();
            this.splitContainerControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group1)).BeginInit();
            this.group1.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpConsideraOutraUND)).BeginInit();
            this.grpConsideraOutraUND.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl10)).BeginInit();
            this.groupControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).BeginInit();
            this.groupControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSugestao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSugestao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl9)).BeginInit();
            this.groupControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPesos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPesos)).BeginInit();
            this.tableLayoutPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlHistorico)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlVendas)).BeginInit();
            this.tableLayoutPanel7.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl11)).BeginInit();
            this.groupControl11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlUsuario)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUsuario)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl12)).BeginInit();
            this.groupControl12.SuspendLayout();
            this.SuspendLayout();
            // 
            // splashScreenManager1
            // 
            this.splashScreenManager1.ClosingDelay = 500;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(1280, 760);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage3,
            this.xtraTabPage4});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.splitContainerControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(1278, 735);
            this.xtraTabPage1.Text = "Conexões";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = true;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.gridControlParametros);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.groupControl1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1278, 735);
            this.splitContainerControl1.SplitterPosition = 700;
            this.splitContainerControl1.TabIndex = 0;
            // 
            // gridControlParametros
            // 
            this.gridControlParametros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlParametros.Location = new System.Drawing.Point(0, 0);
            this.gridControlParametros.MainView = this.gridViewParametros;
            this.gridControlParametros.Name = "gridControlParametros";
            this.gridControlParametros.Size = new System.Drawing.Size(700, 735);
            this.gridControlParametros.TabIndex = 0;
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
            this.gridViewParametros.OptionsBehavior.Editable = false;
            this.gridViewParametros.OptionsView.ColumnAutoWidth = false;
            this.gridViewParametros.OptionsView.ShowGroupPanel = false;
            this.gridViewParametros.OptionsView.ShowIndicator = false;
            this.gridViewParametros.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewParametros_FocusedRowChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.txtNome);
            this.groupControl1.Controls.Add(this.lblIdEmpresa);
            this.groupControl1.Controls.Add(this.cmbIdEmpresa);
            this.groupControl1.Controls.Add(this.groupControl2);
            this.groupControl1.Controls.Add(this.btnNovo);
            this.groupControl1.Controls.Add(this.btnSalvar);
            this.groupControl1.Controls.Add(this.btnCancelar);
            this.groupControl1.Controls.Add(this.btnChecaConexoes);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(568, 735);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Cadastro de Loja";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 38);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(90, 16);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Nome";
            // 
            // txtNome
            // 
            this.txtNome.Location = new System.Drawing.Point(120, 35);
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(300, 22);
            this.txtNome.TabIndex = 1;
            // 
            // lblIdEmpresa
            // 
            this.lblIdEmpresa.Location = new System.Drawing.Point(12, 68);
            this.lblIdEmpresa.Name = "lblIdEmpresa";
            this.lblIdEmpresa.Size = new System.Drawing.Size(90, 16);
            this.lblIdEmpresa.TabIndex = 2;
            this.lblIdEmpresa.Text = "Id Empresa";
            // 
            // cmbIdEmpresa
            // 
            this.cmbIdEmpresa.Location = new System.Drawing.Point(120, 65);
            this.cmbIdEmpresa.Name = "cmbIdEmpresa";
            this.cmbIdEmpresa.Size = new System.Drawing.Size(150, 22);
            this.cmbIdEmpresa.TabIndex = 3;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.labelControl2);
            this.groupControl2.Controls.Add(this.txtHostLocal);
            this.groupControl2.Controls.Add(this.labelControl3);
            this.groupControl2.Controls.Add(this.txtHostRemoto);
            this.groupControl2.Controls.Add(this.labelControl4);
            this.groupControl2.Controls.Add(this.txtPorta);
            this.groupControl2.Controls.Add(this.labelControl5);
            this.groupControl2.Controls.Add(this.txtSID);
            this.groupControl2.Controls.Add(this.labelControl6);
            this.groupControl2.Controls.Add(this.txtUser);
            this.groupControl2.Controls.Add(this.labelControl7);
            this.groupControl2.Controls.Add(this.txtPass);
            this.groupControl2.Controls.Add(this.labelControl8);
            this.groupControl2.Controls.Add(this.txtCodUnidade);
            this.groupControl2.Controls.Add(this.labelControl9);
            this.groupControl2.Controls.Add(this.toggleSwitchStatus);
            this.groupControl2.Controls.Add(this.labelControl10);
            this.groupControl2.Controls.Add(this.toggleSwitchConexao);
            this.groupControl2.Location = new System.Drawing.Point(12, 100);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(540, 290);
            this.groupControl2.TabIndex = 4;
            this.groupControl2.Text = "Conexão Oracle da loja";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 38);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(100, 16);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Host Local";
            // 
            // txtHostLocal
            // 
            this.txtHostLocal.Location = new System.Drawing.Point(130, 35);
            this.txtHostLocal.Name = "txtHostLocal";
            this.txtHostLocal.Size = new System.Drawing.Size(250, 22);
            this.txtHostLocal.TabIndex = 1;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 68);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(100, 16);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Host Remoto";
            // 
            // txtHostRemoto
            // 
            this.txtHostRemoto.Location = new System.Drawing.Point(130, 65);
            this.txtHostRemoto.Name = "txtHostRemoto";
            this.txtHostRemoto.Size = new System.Drawing.Size(250, 22);
            this.txtHostRemoto.TabIndex = 3;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(12, 98);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(100, 16);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = "Porta";
            // 
            // txtPorta
            // 
            this.txtPorta.Location = new System.Drawing.Point(130, 95);
            this.txtPorta.Name = "txtPorta";
            this.txtPorta.Size = new System.Drawing.Size(80, 22);
            this.txtPorta.TabIndex = 5;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(12, 128);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(100, 16);
            this.labelControl5.TabIndex = 6;
            this.labelControl5.Text = "SID";
            // 
            // txtSID
            // 
            this.txtSID.Location = new System.Drawing.Point(130, 125);
            this.txtSID.Name = "txtSID";
            this.txtSID.Size = new System.Drawing.Size(150, 22);
            this.txtSID.TabIndex = 7;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 158);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(100, 16);
            this.labelControl6.TabIndex = 8;
            this.labelControl6.Text = "User";
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(130, 155);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(150, 22);
            this.txtUser.TabIndex = 9;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(12, 188);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(100, 16);
            this.labelControl7.TabIndex = 10;
            this.labelControl7.Text = "Pass";
            // 
            // txtPass
            // 
            this.txtPass.Location = new System.Drawing.Point(130, 185);
            this.txtPass.Name = "txtPass";
            this.txtPass.Properties.UseSystemPasswordChar = true;
            this.txtPass.Size = new System.Drawing.Size(150, 22);
            this.txtPass.TabIndex = 11;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(12, 218);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(100, 16);
            this.labelControl8.TabIndex = 12;
            this.labelControl8.Text = "Cod Unds";
            // 
            // txtCodUnidade
            // 
            this.txtCodUnidade.Location = new System.Drawing.Point(130, 215);
            this.txtCodUnidade.Name = "txtCodUnidade";
            this.txtCodUnidade.Size = new System.Drawing.Size(250, 22);
            this.txtCodUnidade.TabIndex = 13;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(12, 252);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(100, 16);
            this.labelControl9.TabIndex = 14;
            this.labelControl9.Text = "Ativo";
            // 
            // toggleSwitchStatus
            // 
            this.toggleSwitchStatus.Location = new System.Drawing.Point(130, 247);
            this.toggleSwitchStatus.Name = "toggleSwitchStatus";
            this.toggleSwitchStatus.Properties.OffText = "Não";
            this.toggleSwitchStatus.Properties.OnText = "Sim";
            this.toggleSwitchStatus.Size = new System.Drawing.Size(110, 24);
            this.toggleSwitchStatus.TabIndex = 15;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(270, 252);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(100, 16);
            this.labelControl10.TabIndex = 16;
            this.labelControl10.Text = "Conexão Local";
            // 
            // toggleSwitchConexao
            // 
            this.toggleSwitchConexao.Location = new System.Drawing.Point(380, 247);
            this.toggleSwitchConexao.Name = "toggleSwitchConexao";
            this.toggleSwitchConexao.Properties.OffText = "Não";
            this.toggleSwitchConexao.Properties.OnText = "Sim";
            this.toggleSwitchConexao.Size = new System.Drawing.Size(110, 24);
            this.toggleSwitchConexao.TabIndex = 17;
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(12, 405);
            this.btnNovo.Name = "btnNovo";
            this.btnNovo.Size = new System.Drawing.Size(100, 32);
            this.btnNovo.TabIndex = 5;
            this.btnNovo.Text = "Novo";
            this.btnNovo.CheckedChanged += new System.EventHandler(this.btnNovo_CheckedChanged);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(122, 405);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(100, 32);
            this.btnSalvar.TabIndex = 6;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(232, 405);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(100, 32);
            this.btnCancelar.TabIndex = 7;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnChecaConexoes
            // 
            this.btnChecaConexoes.Location = new System.Drawing.Point(392, 405);
            this.btnChecaConexoes.Name = "btnChecaConexoes";
            this.btnChecaConexoes.Size = new System.Drawing.Size(160, 32);
            this.btnChecaConexoes.TabIndex = 8;
            this.btnChecaConexoes.Text = "Checar Conexões";
            this.btnChecaConexoes.CheckedChanged += new System.EventHandler(this.btnChecaConexoes_CheckedChanged);
            // Nothing in the code handles this button; it stays hidden.
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.splitContainerControl2);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(1278, 735);
            this.xtraTabPage3.Text = "Metas e Pesos";
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Horizontal = true;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            // 
            // splitContainerControl2.Panel1
            // 
            this.splitContainerControl2.Panel1.Controls.Add(this.groupControl6);
            this.splitContainerControl2.Panel1.Controls.Add(this.groupControl7);
            this.splitContainerControl2.Panel1.Text = "Panel1";
            // 
            // splitContainerControl2.Panel2
            // 
            this.splitContainerControl2.Panel2.Controls.Add(this.splitContainerControl3);
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(1278, 735);
            this.splitContainerControl2.SplitterPosition = 420;
            this.splitContainerControl2.TabIndex = 0;
            // 
            // groupControl6
            // 
            this.groupControl6.Controls.Add(this.labelControl11);
            this.groupControl6.Controls.Add(this.dateEditMeta);
            this.groupControl6.Controls.Add(this.btnSelecionaMesMeta);
            this.groupControl6.Controls.Add(this.gridControlMetas);
            this.groupControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl6.Location = new System.Drawing.Point(0, 0);
            this.groupControl6.Name = "groupControl6";
            this.groupControl6.Size = new System.Drawing.Size(420, 495);
            this.groupControl6.TabIndex = 0;
            this.groupControl6.Text = "Metas do Mês";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(12, 38);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(60, 16);
            this.labelControl11.TabIndex = 0;
            this.labelControl11.Text = "Mês/Ano";
            // 
            // dateEditMeta
            // 
            this.dateEditMeta.Location = new System.Drawing.Point(80, 35);
            this.dateEditMeta.Name = "dateEditMeta";
            this.dateEditMeta.Size = new System.Drawing.Size(120, 22);
            this.dateEditMeta.TabIndex = 1;
            // 
            // btnSelecionaMesMeta
            // 
            this.btnSelecionaMesMeta.Location = new System.Drawing.Point(210, 32);
            this.btnSelecionaMesMeta.Name = "btnSelecionaMesMeta";
            this.btnSelecionaMesMeta.Size = new System.Drawing.Size(150, 28);
            this.btnSelecionaMesMeta.TabIndex = 2;
            this.btnSelecionaMesMeta.Text = "Carregar Metas";
            this.btnSelecionaMesMeta.Click += new System.EventHandler(this.checkButton5_CheckedChanged);
            // 
            // gridControlMetas
            // 
            this.gridControlMetas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlMetas.Location = new System.Drawing.Point(2, 68);
            this.gridControlMetas.MainView = this.gridViewMetas;
            this.gridControlMetas.Name = "gridControlMetas";
            this.gridControlMetas.Size = new System.Drawing.Size(416, 425);
            this.gridControlMetas.TabIndex = 3;
            this.gridControlMetas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMetas});
            // 
            // gridViewMetas
            // 
            this.gridViewMetas.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridViewMetas.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewMetas.GridControl = this.gridControlMetas;
            this.gridViewMetas.Name = "gridViewMetas";
            this.gridViewMetas.OptionsBehavior.Editable = false;
            this.gridViewMetas.OptionsView.ColumnAutoWidth = false;
            this.gridViewMetas.OptionsView.ShowGroupPanel = false;
            this.gridViewMetas.OptionsView.ShowIndicator = false;
            this.gridViewMetas.DoubleClick += new System.EventHandler(this.gridViewMetas_DoubleClick);
            // 
            // groupControl7
            // 
            this.groupControl7.Controls.Add(this.labelControl12);
            this.groupControl7.Controls.Add(this.txtMetaCodUnd);
            this.groupControl7.Controls.Add(this.labelControl13);
            this.groupControl7.Controls.Add(this.txtMetaFantasia);
            this.groupControl7.Controls.Add(this.labelControl14);
            this.groupControl7.Controls.Add(this.txtMetaMeta);
            this.groupControl7.Controls.Add(this.labelControl15);
            this.groupControl7.Controls.Add(this.txtMetaBiGMeta);
            this.groupControl7.Controls.Add(this.labelControl16);
            this.groupControl7.Controls.Add(this.txtMetaTktMedio);
            this.groupControl7.Controls.Add(this.tableLayoutPanel8);
            this.groupControl7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupControl7.Location = new System.Drawing.Point(0, 495);
            this.groupControl7.Name = "groupControl7";
            this.groupControl7.Size = new System.Drawing.Size(420, 240);
            this.groupControl7.TabIndex = 1;
            this.groupControl7.Text = "Meta da Unidade";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(12, 38);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(90, 16);
            this.labelControl12.TabIndex = 0;
            this.labelControl12.Text = "Cód Und";
            // 
            // txtMetaCodUnd
            // 
            this.txtMetaCodUnd.Location = new System.Drawing.Point(110, 35);
            this.txtMetaCodUnd.Name = "txtMetaCodUnd";
            this.txtMetaCodUnd.Size = new System.Drawing.Size(80, 22);
            this.txtMetaCodUnd.TabIndex = 1;
            this.txtMetaCodUnd.Validating += new System.ComponentModel.CancelEventHandler(this.txtMetaCodUnd_Validating);
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(12, 68);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(90, 16);
            this.labelControl13.TabIndex = 2;
            this.labelControl13.Text = "Descrição";
            // 
            // txtMetaFantasia
            // 
            this.txtMetaFantasia.Location = new System.Drawing.Point(110, 65);
            this.txtMetaFantasia.Name = "txtMetaFantasia";
            this.txtMetaFantasia.Properties.ReadOnly = true;
            this.txtMetaFantasia.Size = new System.Drawing.Size(290, 22);
            this.txtMetaFantasia.TabIndex = 3;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(12, 98);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(90, 16);
            this.labelControl14.TabIndex = 4;
            this.labelControl14.Text = "Meta";
            // 
            // txtMetaMeta
            // 
            this.txtMetaMeta.Location = new System.Drawing.Point(110, 95);
            this.txtMetaMeta.Name = "txtMetaMeta";
            this.txtMetaMeta.Size = new System.Drawing.Size(150, 22);
            this.txtMetaMeta.TabIndex = 5;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(12, 128);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(90, 16);
            this.labelControl15.TabIndex = 6;
            this.labelControl15.Text = "BiG Meta";
            // 
            // txtMetaBiGMeta
            // 
            this.txtMetaBiGMeta.Location = new System.Drawing.Point(110, 125);
            this.txtMetaBiGMeta.Name = "txtMetaBiGMeta";
            this.txtMetaBiGMeta.Size = new System.Drawing.Size(150, 22);
            this.txtMetaBiGMeta.TabIndex = 7;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(12, 158);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(90, 16);
            this.labelControl16.TabIndex = 8;
            this.labelControl16.Text = "Tkt Médio";
            // 
            // txtMetaTktMedio
            // 
            this.txtMetaTktMedio.Location = new System.Drawing.Point(110, 155);
            this.txtMetaTktMedio.Name = "txtMetaTktMedio";
            this.txtMetaTktMedio.Size = new System.Drawing.Size(150, 22);
            this.txtMetaTktMedio.TabIndex = 9;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel8.Controls.Add(this.btnNovaMeta, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.btnSalvarMeta, 1, 0);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(2, 196);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 1;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(416, 42);
            this.tableLayoutPanel8.TabIndex = 10;
            // 
            // btnNovaMeta
            // 
            this.btnNovaMeta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNovaMeta.Name = "btnNovaMeta";
            this.btnNovaMeta.TabIndex = 0;
            this.btnNovaMeta.Text = "Nova Meta";
            this.btnNovaMeta.Click += new System.EventHandler(this.btnNovaMeta_Click);
            // 
            // btnSalvarMeta
            // 
            this.btnSalvarMeta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSalvarMeta.Name = "btnSalvarMeta";
            this.btnSalvarMeta.TabIndex = 1;
            this.btnSalvarMeta.Text = "Salvar Meta";
            this.btnSalvarMeta.CheckedChanged += new System.EventHandler(this.btnSalvarMeta_CheckedChanged);
            // 
            // splitContainerControl3
            // 
            this.splitContainerControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl3.Horizontal = false;
            this.splitContainerControl3.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl3.Name = "splitContainerControl3";
            // 
            // splitContainerControl3.Panel1
            // 
            this.splitContainerControl3.Panel1.Controls.Add(this.groupControl10);
            this.splitContainerControl3.Panel1.Controls.Add(this.group1);
            this.splitContainerControl3.Panel1.Text = "Panel1";
            // 
            // splitContainerControl3.Panel2
            // 
            this.splitContainerControl3.Panel2.Controls.Add(this.groupControl4);
            this.splitContainerControl3.Panel2.Text = "Panel2";
            this.splitContainerControl3.Size = new System.Drawing.Size(852, 735);
            this.splitContainerControl3.SplitterPosition = 235;
            this.splitContainerControl3.TabIndex = 0;
            // 
            // group1
            // 
            this.group1.Controls.Add(this.tableLayoutPanel5);
            this.group1.Controls.Add(this.btnCarregaHistorico);
            this.group1.Controls.Add(this.grpConsideraOutraUND);
            this.group1.Dock = System.Windows.Forms.DockStyle.Left;
            this.group1.Location = new System.Drawing.Point(0, 0);
            this.group1.Name = "group1";
            this.group1.Size = new System.Drawing.Size(520, 235);
            this.group1.TabIndex = 0;
            this.group1.Text = "Histórico de Vendas";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel5.Controls.Add(this.labelControl19, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.labelControl20, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.chkTotal1Ano, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.txtMetaVenda1Ano, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.txtTkt1Ano, 2, 1);
            this.tableLayoutPanel5.Controls.Add(this.chkTotal2Anos, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.txtMetaVenda2Anos, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.txtTkt2Anos, 2, 2);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(8, 30);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(504, 84);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // labelControl19
            // 
            this.labelControl19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.TabIndex = 0;
            this.labelControl19.Text = "Venda";
            // 
            // labelControl20
            // 
            this.labelControl20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.TabIndex = 1;
            this.labelControl20.Text = "Tkt Médio";
            // 
            // chkTotal1Ano
            // 
            this.chkTotal1Ano.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkTotal1Ano.Name = "chkTotal1Ano";
            this.chkTotal1Ano.TabIndex = 2;
            this.chkTotal1Ano.Text = "1 ano atrás";
            this.chkTotal1Ano.CheckedChanged += new System.EventHandler(this.chkTotal1Ano_CheckedChanged_1);
            // 
            // txtMetaVenda1Ano
            // 
            this.txtMetaVenda1Ano.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMetaVenda1Ano.Name = "txtMetaVenda1Ano";
            this.txtMetaVenda1Ano.Properties.ReadOnly = true;
            this.txtMetaVenda1Ano.TabIndex = 3;
            // 
            // txtTkt1Ano
            // 
            this.txtTkt1Ano.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTkt1Ano.Name = "txtTkt1Ano";
            this.txtTkt1Ano.Properties.ReadOnly = true;
            this.txtTkt1Ano.TabIndex = 4;
            // 
            // chkTotal2Anos
            // 
            this.chkTotal2Anos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkTotal2Anos.Name = "chkTotal2Anos";
            this.chkTotal2Anos.TabIndex = 5;
            this.chkTotal2Anos.Text = "2 anos atrás";
            this.chkTotal2Anos.CheckedChanged += new System.EventHandler(this.chkTotal2Anos_CheckedChanged_1);
            // 
            // txtMetaVenda2Anos
            // 
            this.txtMetaVenda2Anos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMetaVenda2Anos.Name = "txtMetaVenda2Anos";
            this.txtMetaVenda2Anos.Properties.ReadOnly = true;
            this.txtMetaVenda2Anos.TabIndex = 6;
            // 
            // txtTkt2Anos
            // 
            this.txtTkt2Anos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTkt2Anos.Name = "txtTkt2Anos";
            this.txtTkt2Anos.Properties.ReadOnly = true;
            this.txtTkt2Anos.TabIndex = 7;
            // 
            // btnCarregaHistorico
            // 
            this.btnCarregaHistorico.Enabled = false;
            this.btnCarregaHistorico.Location = new System.Drawing.Point(8, 124);
            this.btnCarregaHistorico.Name = "btnCarregaHistorico";
            this.btnCarregaHistorico.Size = new System.Drawing.Size(200, 30);
            this.btnCarregaHistorico.TabIndex = 1;
            this.btnCarregaHistorico.Text = "Sugerir Pesos do Histórico";
            this.btnCarregaHistorico.Click += new System.EventHandler(this.btnSugerirPesos_CheckedChanged);
            // 
            // grpConsideraOutraUND
            // 
            this.grpConsideraOutraUND.Controls.Add(this.labelControl23);
            this.grpConsideraOutraUND.Controls.Add(this.txtMetaCodUnd1Ano);
            this.grpConsideraOutraUND.Controls.Add(this.labelControl24);
            this.grpConsideraOutraUND.Controls.Add(this.txtMetaCodUnd2Anos);
            this.grpConsideraOutraUND.Controls.Add(this.btnOkConsideraOutraUND);
            this.grpConsideraOutraUND.Location = new System.Drawing.Point(220, 120);
            this.grpConsideraOutraUND.Name = "grpConsideraOutraUND";
            this.grpConsideraOutraUND.Size = new System.Drawing.Size(292, 100);
            this.grpConsideraOutraUND.TabIndex = 2;
            this.grpConsideraOutraUND.Text = "Considerar outra unidade";
            this.grpConsideraOutraUND.Visible = false;
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(10, 36);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(80, 16);
            this.labelControl23.TabIndex = 0;
            this.labelControl23.Text = "Und 1 ano";
            // 
            // txtMetaCodUnd1Ano
            // 
            this.txtMetaCodUnd1Ano.Location = new System.Drawing.Point(95, 33);
            this.txtMetaCodUnd1Ano.Name = "txtMetaCodUnd1Ano";
            this.txtMetaCodUnd1Ano.Size = new System.Drawing.Size(70, 22);
            this.txtMetaCodUnd1Ano.TabIndex = 1;
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(10, 66);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(80, 16);
            this.labelControl24.TabIndex = 2;
            this.labelControl24.Text = "Und 2 anos";
            // 
            // txtMetaCodUnd2Anos
            // 
            this.txtMetaCodUnd2Anos.Location = new System.Drawing.Point(95, 63);
            this.txtMetaCodUnd2Anos.Name = "txtMetaCodUnd2Anos";
            this.txtMetaCodUnd2Anos.Size = new System.Drawing.Size(70, 22);
            this.txtMetaCodUnd2Anos.TabIndex = 3;
            // 
            // btnOkConsideraOutraUND
            // 
            this.btnOkConsideraOutraUND.Location = new System.Drawing.Point(180, 33);
            this.btnOkConsideraOutraUND.Name = "btnOkConsideraOutraUND";
            this.btnOkConsideraOutraUND.Size = new System.Drawing.Size(100, 52);
            this.btnOkConsideraOutraUND.TabIndex = 4;
            this.btnOkConsideraOutraUND.Text = "OK";
            this.btnOkConsideraOutraUND.Click += new System.EventHandler(this.btnOkConsideraOutraUND_Click);
            // 
            // groupControl10
            // 
            this.groupControl10.Controls.Add(this.labelControl18);
            this.groupControl10.Controls.Add(this.txtMetaCrescDesejado);
            this.groupControl10.Controls.Add(this.labelControl25);
            this.groupControl10.Controls.Add(this.txtBiGMetaCrescDesejado);
            this.groupControl10.Controls.Add(this.labelControl17);
            this.groupControl10.Controls.Add(this.txtMetaTktDesejado);
            this.groupControl10.Controls.Add(this.btnAplicaCrescimento);
            this.groupControl10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl10.Location = new System.Drawing.Point(520, 0);
            this.groupControl10.Name = "groupControl10";
            this.groupControl10.Size = new System.Drawing.Size(332, 235);
            this.groupControl10.TabIndex = 1;
            this.groupControl10.Text = "Crescimento Desejado (%)";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(12, 38);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(100, 16);
            this.labelControl18.TabIndex = 0;
            this.labelControl18.Text = "Meta";
            // 
            // txtMetaCrescDesejado
            // 
            this.txtMetaCrescDesejado.Location = new System.Drawing.Point(120, 35);
            this.txtMetaCrescDesejado.Name = "txtMetaCrescDesejado";
            this.txtMetaCrescDesejado.Size = new System.Drawing.Size(80, 22);
            this.txtMetaCrescDesejado.TabIndex = 1;
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(12, 68);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(100, 16);
            this.labelControl25.TabIndex = 2;
            this.labelControl25.Text = "BiG Meta";
            // 
            // txtBiGMetaCrescDesejado
            // 
            this.txtBiGMetaCrescDesejado.Location = new System.Drawing.Point(120, 65);
            this.txtBiGMetaCrescDesejado.Name = "txtBiGMetaCrescDesejado";
            this.txtBiGMetaCrescDesejado.Size = new System.Drawing.Size(80, 22);
            this.txtBiGMetaCrescDesejado.TabIndex = 3;
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(12, 98);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(100, 16);
            this.labelControl17.TabIndex = 4;
            this.labelControl17.Text = "Tkt Médio";
            // 
            // txtMetaTktDesejado
            // 
            this.txtMetaTktDesejado.Location = new System.Drawing.Point(120, 95);
            this.txtMetaTktDesejado.Name = "txtMetaTktDesejado";
            this.txtMetaTktDesejado.Size = new System.Drawing.Size(80, 22);
            this.txtMetaTktDesejado.TabIndex = 5;
            // 
            // btnAplicaCrescimento
            // 
            this.btnAplicaCrescimento.Location = new System.Drawing.Point(12, 130);
            this.btnAplicaCrescimento.Name = "btnAplicaCrescimento";
            this.btnAplicaCrescimento.Size = new System.Drawing.Size(188, 30);
            this.btnAplicaCrescimento.TabIndex = 6;
            this.btnAplicaCrescimento.Text = "Aplicar Crescimento";
            this.btnAplicaCrescimento.Click += new System.EventHandler(this.btnAplicaCrescimento_Click);
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.tableLayoutPanel4);
            this.groupControl4.Controls.Add(this.tableLayoutPanel7);
            this.groupControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl4.Location = new System.Drawing.Point(0, 0);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(852, 495);
            this.groupControl4.TabIndex = 0;
            this.groupControl4.Text = "Pesos Diários";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel4.Controls.Add(this.groupControl8, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.groupControl9, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel9, 2, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(2, 27);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(848, 386);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // groupControl8
            // 
            this.groupControl8.Controls.Add(this.gridControlSugestao);
            this.groupControl8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl8.Name = "groupControl8";
            this.groupControl8.TabIndex = 0;
            this.groupControl8.Text = "Sugestão (histórico)";
            // 
            // gridControlSugestao
            // 
            this.gridControlSugestao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlSugestao.MainView = this.gridViewSugestao;
            this.gridControlSugestao.Name = "gridControlSugestao";
            this.gridControlSugestao.TabIndex = 0;
            this.gridControlSugestao.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSugestao});
            // 
            // gridViewSugestao
            // 
            this.gridViewSugestao.GridControl = this.gridControlSugestao;
            this.gridViewSugestao.Name = "gridViewSugestao";
            this.gridViewSugestao.OptionsView.ShowGroupPanel = false;
            this.gridViewSugestao.OptionsView.ShowIndicator = false;
            this.gridViewSugestao.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewSugestao_CellValueChanged);
            // 
            // groupControl9
            // 
            this.groupControl9.Controls.Add(this.gridControlPesos);
            this.groupControl9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl9.Name = "groupControl9";
            this.groupControl9.TabIndex = 1;
            this.groupControl9.Text = "Pesos do Mês";
            // 
            // gridControlPesos
            // 
            this.gridControlPesos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlPesos.MainView = this.gridViewPesos;
            this.gridControlPesos.Name = "gridControlPesos";
            this.gridControlPesos.TabIndex = 0;
            this.gridControlPesos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPesos});
            // 
            // gridViewPesos
            // 
            // ShowingEditor is attached in the constructor (frmParametros.cs).
            this.gridViewPesos.GridControl = this.gridControlPesos;
            this.gridViewPesos.Name = "gridViewPesos";
            this.gridViewPesos.OptionsView.ShowGroupPanel = false;
            this.gridViewPesos.OptionsView.ShowIndicator = false;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 1;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Controls.Add(this.chartControlHistorico, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.chartControlVendas, 0, 1);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 2;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.TabIndex = 2;
            // 
            // chartControlHistorico
            // 
            this.chartControlHistorico.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControlHistorico.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartControlHistorico.Name = "chartControlHistorico";
            this.chartControlHistorico.Series.AddRange(new DevExpress.XtraCharts.Series[] {
            series1});
            this.chartControlHistorico.TabIndex = 0;
            chartTitle1.Text = "Histórico - peso por dia";
            this.chartControlHistorico.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            // 
            // chartControlVendas
            // 
            this.chartControlVendas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControlVendas.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartControlVendas.Name = "chartControlVendas";
            this.chartControlVendas.Series.AddRange(new DevExpress.XtraCharts.Series[] {
            series2});
            this.chartControlVendas.TabIndex = 1;
            chartTitle2.Text = "Meta - peso por dia";
            this.chartControlVendas.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle2});
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 6;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel7.Controls.Add(this.btnPreenchePesosVazio, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnPreenchePesos, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.simpleButton1, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnD1, 3, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnD2, 4, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnSalvarPesos, 5, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(848, 42);
            this.tableLayoutPanel7.TabIndex = 3;
            // 
            // btnPreenchePesosVazio
            // 
            this.btnPreenchePesosVazio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPreenchePesosVazio.Name = "btnPreenchePesosVazio";
            this.btnPreenchePesosVazio.TabIndex = 0;
            this.btnPreenchePesosVazio.Text = "Distribuir Igualmente";
            this.btnPreenchePesosVazio.Click += new System.EventHandler(this.btnPreenchePesosVazio_Click);
            // 
            // btnPreenchePesos
            // 
            this.btnPreenchePesos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPreenchePesos.Name = "btnPreenchePesos";
            this.btnPreenchePesos.TabIndex = 1;
            this.btnPreenchePesos.Text = "Aplicar Sugestão (dia)";
            this.btnPreenchePesos.Click += new System.EventHandler(this.btnAplicaSugestao_CheckedChanged);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.TabIndex = 2;
            this.simpleButton1.Text = "Aplicar Sugestão (dia da semana)";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // btnD1
            // 
            this.btnD1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnD1.Name = "btnD1";
            this.btnD1.TabIndex = 3;
            this.btnD1.Text = "D-1";
            this.btnD1.Click += new System.EventHandler(this.btnD1_Click);
            // 
            // btnD2
            // 
            this.btnD2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnD2.Name = "btnD2";
            this.btnD2.TabIndex = 4;
            this.btnD2.Text = "D+1";
            this.btnD2.Click += new System.EventHandler(this.btnD2_Click);
            // 
            // btnSalvarPesos
            // 
            this.btnSalvarPesos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSalvarPesos.Name = "btnSalvarPesos";
            this.btnSalvarPesos.TabIndex = 5;
            this.btnSalvarPesos.Text = "Salvar Pesos";
            this.btnSalvarPesos.Click += new System.EventHandler(this.btnSalvarPesos_Click);
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.groupControl11);
            this.xtraTabPage4.Controls.Add(this.groupControl12);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(1278, 735);
            this.xtraTabPage4.Text = "Usuários";
            // 
            // groupControl11
            // 
            this.groupControl11.Controls.Add(this.gridControlUsuario);
            this.groupControl11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl11.Location = new System.Drawing.Point(0, 0);
            this.groupControl11.Name = "groupControl11";
            this.groupControl11.Size = new System.Drawing.Size(878, 735);
            this.groupControl11.TabIndex = 0;
            this.groupControl11.Text = "Usuários";
            // 
            // gridControlUsuario
            // 
            this.gridControlUsuario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlUsuario.Location = new System.Drawing.Point(2, 27);
            this.gridControlUsuario.MainView = this.gridViewUsuario;
            this.gridControlUsuario.Name = "gridControlUsuario";
            this.gridControlUsuario.Size = new System.Drawing.Size(874, 706);
            this.gridControlUsuario.TabIndex = 0;
            this.gridControlUsuario.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewUsuario});
            // 
            // gridViewUsuario
            // 
            this.gridViewUsuario.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridViewUsuario.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewUsuario.GridControl = this.gridControlUsuario;
            this.gridViewUsuario.Name = "gridViewUsuario";
            this.gridViewUsuario.OptionsBehavior.Editable = false;
            this.gridViewUsuario.OptionsView.ColumnAutoWidth = false;
            this.gridViewUsuario.OptionsView.ShowGroupPanel = false;
            this.gridViewUsuario.OptionsView.ShowIndicator = false;
            this.gridViewUsuario.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewUsuario_FocusedRowChanged);
            // Nothing in the code handles this button; it stays hidden.
            // 
            // groupControl12
            // 
            this.groupControl12.Controls.Add(this.labelControl33);
            this.groupControl12.Controls.Add(this.txtUsuCodigo);
            this.groupControl12.Controls.Add(this.labelControl36);
            this.groupControl12.Controls.Add(this.txtUsuNome);
            this.groupControl12.Controls.Add(this.labelControl30);
            this.groupControl12.Controls.Add(this.txtUsuSenha);
            this.groupControl12.Controls.Add(this.labelControl37);
            this.groupControl12.Controls.Add(this.txtUsuRepeteSenha);
            this.groupControl12.Controls.Add(this.simpleButton3);
            this.groupControl12.Controls.Add(this.labelControl26);
            this.groupControl12.Controls.Add(this.txtUsuUnidades);
            this.groupControl12.Controls.Add(this.labelControl27);
            this.groupControl12.Controls.Add(this.swtUsuAdmin);
            this.groupControl12.Controls.Add(this.labelControl28);
            this.groupControl12.Controls.Add(this.swtUsuDiretoria);
            this.groupControl12.Controls.Add(this.btnUsuNovo);
            this.groupControl12.Controls.Add(this.btnUsuSalvar);
            this.groupControl12.Controls.Add(this.btnApagar);
            this.groupControl12.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupControl12.Location = new System.Drawing.Point(878, 0);
            this.groupControl12.Name = "groupControl12";
            this.groupControl12.Size = new System.Drawing.Size(400, 735);
            this.groupControl12.TabIndex = 1;
            this.groupControl12.Text = "Cadastro de Usuário";
            // 
            // labelControl33
            // 
            this.labelControl33.Location = new System.Drawing.Point(12, 38);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(100, 16);
            this.labelControl33.TabIndex = 0;
            this.labelControl33.Text = "Código";
            // 
            // txtUsuCodigo
            // 
            this.txtUsuCodigo.Enabled = false;
            this.txtUsuCodigo.Location = new System.Drawing.Point(120, 35);
            this.txtUsuCodigo.Name = "txtUsuCodigo";
            this.txtUsuCodigo.Size = new System.Drawing.Size(80, 22);
            this.txtUsuCodigo.TabIndex = 1;
            this.txtUsuCodigo.EditValueChanged += new System.EventHandler(this.txtUsuCodigo_EditValueChanged);
            // 
            // labelControl36
            // 
            this.labelControl36.Location = new System.Drawing.Point(12, 68);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(100, 16);
            this.labelControl36.TabIndex = 2;
            this.labelControl36.Text = "Nome";
            // 
            // txtUsuNome
            // 
            this.txtUsuNome.Location = new System.Drawing.Point(120, 65);
            this.txtUsuNome.Name = "txtUsuNome";
            this.txtUsuNome.Properties.ReadOnly = true;
            this.txtUsuNome.Size = new System.Drawing.Size(260, 22);
            this.txtUsuNome.TabIndex = 3;
            // 
            // labelControl30
            // 
            this.labelControl30.Location = new System.Drawing.Point(12, 98);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(100, 16);
            this.labelControl30.TabIndex = 4;
            this.labelControl30.Text = "Senha";
            // 
            // txtUsuSenha
            // 
            this.txtUsuSenha.Location = new System.Drawing.Point(120, 95);
            this.txtUsuSenha.Name = "txtUsuSenha";
            this.txtUsuSenha.Properties.UseSystemPasswordChar = true;
            this.txtUsuSenha.Size = new System.Drawing.Size(150, 22);
            this.txtUsuSenha.TabIndex = 5;
            // 
            // labelControl37
            // 
            this.labelControl37.Location = new System.Drawing.Point(12, 128);
            this.labelControl37.Name = "labelControl37";
            this.labelControl37.Size = new System.Drawing.Size(100, 16);
            this.labelControl37.TabIndex = 6;
            this.labelControl37.Text = "Repetir Senha";
            // 
            // txtUsuRepeteSenha
            // 
            this.txtUsuRepeteSenha.Location = new System.Drawing.Point(120, 125);
            this.txtUsuRepeteSenha.Name = "txtUsuRepeteSenha";
            this.txtUsuRepeteSenha.Properties.UseSystemPasswordChar = true;
            this.txtUsuRepeteSenha.Size = new System.Drawing.Size(150, 22);
            this.txtUsuRepeteSenha.TabIndex = 7;
            this.txtUsuRepeteSenha.Leave += new System.EventHandler(this.txtUsuRepeteSenha_Leave);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(280, 94);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(100, 54);
            this.simpleButton3.TabIndex = 8;
            this.simpleButton3.Text = "Limpar Senhas";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(12, 158);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(100, 16);
            this.labelControl26.TabIndex = 9;
            this.labelControl26.Text = "Unidades";
            // 
            // txtUsuUnidades
            // 
            this.txtUsuUnidades.Location = new System.Drawing.Point(120, 155);
            this.txtUsuUnidades.Name = "txtUsuUnidades";
            this.txtUsuUnidades.Size = new System.Drawing.Size(260, 22);
            this.txtUsuUnidades.TabIndex = 10;
            // 
            // labelControl27
            // 
            this.labelControl27.Location = new System.Drawing.Point(12, 192);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(100, 16);
            this.labelControl27.TabIndex = 11;
            this.labelControl27.Text = "Administrador";
            // 
            // swtUsuAdmin
            // 
            this.swtUsuAdmin.Location = new System.Drawing.Point(120, 187);
            this.swtUsuAdmin.Name = "swtUsuAdmin";
            this.swtUsuAdmin.Properties.OffText = "Não";
            this.swtUsuAdmin.Properties.OnText = "Sim";
            this.swtUsuAdmin.Size = new System.Drawing.Size(110, 24);
            this.swtUsuAdmin.TabIndex = 12;
            // 
            // labelControl28
            // 
            this.labelControl28.Location = new System.Drawing.Point(12, 222);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(100, 16);
            this.labelControl28.TabIndex = 13;
            this.labelControl28.Text = "Diretoria";
            // 
            // swtUsuDiretoria
            // 
            this.swtUsuDiretoria.Location = new System.Drawing.Point(120, 217);
            this.swtUsuDiretoria.Name = "swtUsuDiretoria";
            this.swtUsuDiretoria.Properties.OffText = "Não";
            this.swtUsuDiretoria.Properties.OnText = "Sim";
            this.swtUsuDiretoria.Size = new System.Drawing.Size(110, 24);
            this.swtUsuDiretoria.TabIndex = 14;
            // 
            // btnUsuNovo
            // 
            this.btnUsuNovo.Location = new System.Drawing.Point(12, 262);
            this.btnUsuNovo.Name = "btnUsuNovo";
            this.btnUsuNovo.Size = new System.Drawing.Size(110, 32);
            this.btnUsuNovo.TabIndex = 15;
            this.btnUsuNovo.Text = "Novo";
            this.btnUsuNovo.CheckedChanged += new System.EventHandler(this.btnUsuNovo_CheckedChanged);
            // 
            // btnUsuSalvar
            // 
            this.btnUsuSalvar.Location = new System.Drawing.Point(142, 262);
            this.btnUsuSalvar.Name = "btnUsuSalvar";
            this.btnUsuSalvar.Size = new System.Drawing.Size(110, 32);
            this.btnUsuSalvar.TabIndex = 16;
            this.btnUsuSalvar.Text = "Salvar";
            this.btnUsuSalvar.Click += new System.EventHandler(this.btnUsuSalvar_Click);
            // 
            // btnApagar
            // 
            this.btnApagar.Location = new System.Drawing.Point(272, 262);
            this.btnApagar.Name = "btnApagar";
            this.btnApagar.Size = new System.Drawing.Size(110, 32);
            this.btnApagar.TabIndex = 17;
            this.btnApagar.Text = "Apagar";
            this.btnApagar.Click += new System.EventHandler(this.btnApagar_Click);
            // 
            // frmParametros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 760);
            this.Controls.Add(this.xtraTabControl1);
            this.IconOptions.Image = global::DashBoard.Properties.Resources.dash_welsanix;
            this.MinimizeBox = false;
            this.Name = "frmParametros";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parâmetros";
            this.Load += new System.EventHandler(this.frmParametros_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).EndInit();
            this.splitContainerControl1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).EndInit();
            this.splitContainerControl1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlParametros)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParametros)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2.Panel1)).EndInit();
            this.splitContainerControl2.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2.Panel2)).EndInit();
            this.splitContainerControl2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
            this.groupControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMetas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMetas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).EndInit();
            this.groupControl7.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl3.Panel1)).EndInit();
            this.splitContainerControl3.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl3.Panel2)).EndInit();
            this.splitContainerControl3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl3)).EndInit();
            this.splitContainerControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.group1)).EndInit();
            this.group1.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpConsideraOutraUND)).EndInit();
            this.grpConsideraOutraUND.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl10)).EndInit();
            this.groupControl10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).EndInit();
            this.groupControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSugestao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSugestao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl9)).EndInit();
            this.groupControl9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPesos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPesos)).EndInit();
            this.tableLayoutPanel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartControlHistorico)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlVendas)).EndInit();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl11)).EndInit();
            this.groupControl11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlUsuario)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUsuario)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl12)).EndInit();
            this.groupControl12.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        // The one control no field in frmParametros.cs declares (its handler btnD2_Click is in frmParametros.ValorDiaEHistorico.cs).
        private DevExpress.XtraEditors.SimpleButton btnD2;
    }
}
