namespace DashBoard
{
    partial class frmHome
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series("Unidade 1", DevExpress.XtraCharts.ViewType.Line);
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series("Unidade 2", DevExpress.XtraCharts.ViewType.Line);
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series("Unidade 3", DevExpress.XtraCharts.ViewType.Line);
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series("Unidade 4", DevExpress.XtraCharts.ViewType.Line);
            DevExpress.XtraCharts.Series series5 = new DevExpress.XtraCharts.Series("Ano anterior", DevExpress.XtraCharts.ViewType.Bar);
            DevExpress.XtraCharts.Series series6 = new DevExpress.XtraCharts.Series("Atual", DevExpress.XtraCharts.ViewType.Bar);
            DevExpress.XtraCharts.Series series7 = new DevExpress.XtraCharts.Series("Meta", DevExpress.XtraCharts.ViewType.Bar);
            DevExpress.XtraCharts.Series series8 = new DevExpress.XtraCharts.Series("BigMeta", DevExpress.XtraCharts.ViewType.Bar);
            DevExpress.XtraCharts.Series series9 = new DevExpress.XtraCharts.Series("Projecao", DevExpress.XtraCharts.ViewType.Line);
            DevExpress.XtraCharts.Series series10 = new DevExpress.XtraCharts.Series("Atual", DevExpress.XtraCharts.ViewType.Bar);
            DevExpress.XtraCharts.Series series11 = new DevExpress.XtraCharts.Series("Ano anterior", DevExpress.XtraCharts.ViewType.Bar);
            DevExpress.XtraCharts.Series series12 = new DevExpress.XtraCharts.Series("Faixa", DevExpress.XtraCharts.ViewType.Doughnut);
            DevExpress.XtraCharts.Series series13 = new DevExpress.XtraCharts.Series("Vendas", DevExpress.XtraCharts.ViewType.Bar);
            DevExpress.XtraCharts.Series series14 = new DevExpress.XtraCharts.Series("Margem", DevExpress.XtraCharts.ViewType.Bar);
            DevExpress.XtraCharts.Series series15 = new DevExpress.XtraCharts.Series("Período", DevExpress.XtraCharts.ViewType.Bar);
            DevExpress.XtraCharts.Series series16 = new DevExpress.XtraCharts.Series("Ano anterior", DevExpress.XtraCharts.ViewType.Bar);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemConexoes = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem4 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem5 = new DevExpress.XtraBars.BarStaticItem();
            this.barTempo = new DevExpress.XtraBars.BarStaticItem();
            this.barUltimaAtualizacao = new DevExpress.XtraBars.BarStaticItem();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::DashBoard.WaitForm1), true, true);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.panelTopo = new System.Windows.Forms.Panel();
            this.pictureEditLogo = new DevExpress.XtraEditors.PictureEdit();
            this.btnHoje = new DevExpress.XtraEditors.CheckButton();
            this.btn7Dias = new DevExpress.XtraEditors.CheckButton();
            this.btn30Dias = new DevExpress.XtraEditors.CheckButton();
            this.btnEsteMes = new DevExpress.XtraEditors.CheckButton();
            this.btnPersonalizar = new DevExpress.XtraEditors.CheckButton();
            this.dtpStartDate = new DevExpress.XtraEditors.DateEdit();
            this.dtpEndDate = new DevExpress.XtraEditors.DateEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.chbUnidades = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.toggleSwitchAgrupaamento = new DevExpress.XtraEditors.ToggleSwitch();
            this.toggleSwitchAtualizar = new DevExpress.XtraEditors.ToggleSwitch();
            this.lblMinutos = new DevExpress.XtraEditors.LabelControl();
            this.txtMinutos = new DevExpress.XtraEditors.TextEdit();
            this.panelSecundario = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelMetas = new System.Windows.Forms.TableLayoutPanel();
            this.panelVendas = new System.Windows.Forms.Panel();
            this.chartControlVendas = new DevExpress.XtraCharts.ChartControl();
            this.chartControlComparativo = new DevExpress.XtraCharts.ChartControl();
            this.toggleSwitchComparativo = new DevExpress.XtraEditors.ToggleSwitch();
            this.redmVendas = new System.Windows.Forms.PictureBox();
            this.panelPorFaixa = new System.Windows.Forms.Panel();
            this.chartControlVendaPorFaixa = new DevExpress.XtraCharts.ChartControl();
            this.redmVendasPorFaixa = new System.Windows.Forms.PictureBox();
            this.panelresumo = new System.Windows.Forms.Panel();
            this.gridControlResumo = new DevExpress.XtraGrid.GridControl();
            this.gridViewResumo = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelTotais = new System.Windows.Forms.Panel();
            this.lblTotalRevenue = new DevExpress.XtraEditors.LabelControl();
            this.lblValorTotal = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.lblQntdVendas = new DevExpress.XtraEditors.LabelControl();
            this.lblTotalProfit = new DevExpress.XtraEditors.LabelControl();
            this.lblTicketMedio = new DevExpress.XtraEditors.LabelControl();
            this.redmResumo = new System.Windows.Forms.PictureBox();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.panelHorario = new System.Windows.Forms.Panel();
            this.chartControlHorarios = new DevExpress.XtraCharts.ChartControl();
            this.toggleSwitchHora = new DevExpress.XtraEditors.ToggleSwitch();
            this.redmHorario = new System.Windows.Forms.PictureBox();
            this.panelmetas = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.panelMetaUnidade = new System.Windows.Forms.Panel();
            this.gaugeControl1 = new DevExpress.XtraGauges.Win.GaugeControl();
            this.circularGauge1 = new DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge();
            this.arcScaleComponent1 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent();
            this.labelComponent1 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.labelComponent3 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.panelMetaGrupo = new System.Windows.Forms.Panel();
            this.gaugeControl2 = new DevExpress.XtraGauges.Win.GaugeControl();
            this.linearGauge1 = new DevExpress.XtraGauges.Win.Gauges.Linear.LinearGauge();
            this.linearScaleComponentGrupal = new DevExpress.XtraGauges.Win.Gauges.Linear.LinearScaleComponent();
            this.labelComponent2 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.labelComponent4 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.lblMeta = new DevExpress.XtraEditors.LabelControl();
            this.lblBigMeta = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.redmMetas = new System.Windows.Forms.PictureBox();
            this.dateEditMeta = new DevExpress.XtraEditors.DateEdit();
            this.panelRentabilidade = new System.Windows.Forms.Panel();
            this.chartControlRentabilidade = new DevExpress.XtraCharts.ChartControl();
            this.gridControlRentabilidade = new DevExpress.XtraGrid.GridControl();
            this.gridViewRentabilidade = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.toggleSwitchRentabilidade = new DevExpress.XtraEditors.ToggleSwitch();
            this.cmbRentabilidade = new DevExpress.XtraEditors.ComboBoxEdit();
            this.redmRentabilidade = new System.Windows.Forms.PictureBox();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panelGruMerc = new System.Windows.Forms.Panel();
            this.chartControlRkgGrupo = new DevExpress.XtraCharts.ChartControl();
            this.cmbGrupo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnVoltarGrupo = new DevExpress.XtraEditors.SimpleButton();
            this.redmGruMerc = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.panelTopo.SuspendLayout();
            this.panelSecundario.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanelMetas.SuspendLayout();
            this.panelVendas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlVendas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlComparativo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redmVendas)).BeginInit();
            this.panelPorFaixa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlVendaPorFaixa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redmVendasPorFaixa)).BeginInit();
            this.panelresumo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlResumo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewResumo)).BeginInit();
            this.panelTotais.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.redmResumo)).BeginInit();
            this.panelHorario.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlHorarios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redmHorario)).BeginInit();
            this.panelmetas.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.panelMetaUnidade.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.circularGauge1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent3)).BeginInit();
            this.panelMetaGrupo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.linearGauge1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linearScaleComponentGrupal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redmMetas)).BeginInit();
            this.panelRentabilidade.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlRentabilidade)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRentabilidade)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRentabilidade)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redmRentabilidade)).BeginInit();
            this.panel11.SuspendLayout();
            this.panelGruMerc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlRkgGrupo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redmGruMerc)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barSubItem2,
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItemConexoes,
            this.barStaticItem1,
            this.barStaticItem4,
            this.barStaticItem5,
            this.barTempo,
            this.barUltimaAtualizacao});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Menu principal";
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.ItemLinks.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barSubItem2});
            // 
            // bar3
            // 
            this.bar3.BarName = "Barra de status";
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.ItemLinks.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStaticItem1,
            this.barTempo,
            this.barUltimaAtualizacao,
            this.barStaticItem4,
            this.barStaticItem5});
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Relatórios";
            this.barSubItem1.ItemLinks.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItem3,
            this.barButtonItem4});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Configurações";
            this.barSubItem2.ItemLinks.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem2,
            this.barButtonItemConexoes});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Ranking por participação";
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Parâmetros";
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Rentabilidade por mercadoria";
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Vendas por checkout";
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItemConexoes
            // 
            this.barButtonItemConexoes.Caption = "Conexões";
            this.barButtonItemConexoes.Name = "barButtonItemConexoes";
            this.barButtonItemConexoes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemConexoes_ItemClick);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.barStaticItem1_HyperlinkClick);
            // 
            // barStaticItem4
            // 
            this.barStaticItem4.Name = "barStaticItem4";
            this.barStaticItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barStaticItem4_ItemClick);
            // 
            // barStaticItem5
            // 
            this.barStaticItem5.Caption = "Painel de vendas: valores líquidos de devoluções.     ";
            this.barStaticItem5.Name = "barStaticItem5";
            // 
            // barTempo
            // 
            this.barTempo.Caption = "Tempo de resposta";
            this.barTempo.Name = "barTempo";
            // 
            // barUltimaAtualizacao
            // 
            this.barUltimaAtualizacao.Caption = "Última atualização";
            this.barUltimaAtualizacao.Name = "barUltimaAtualizacao";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 300;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // panelTopo
            // 
            this.panelTopo.Controls.Add(this.pictureEditLogo);
            this.panelTopo.Controls.Add(this.btnHoje);
            this.panelTopo.Controls.Add(this.btn7Dias);
            this.panelTopo.Controls.Add(this.btn30Dias);
            this.panelTopo.Controls.Add(this.btnEsteMes);
            this.panelTopo.Controls.Add(this.btnPersonalizar);
            this.panelTopo.Controls.Add(this.dtpStartDate);
            this.panelTopo.Controls.Add(this.dtpEndDate);
            this.panelTopo.Controls.Add(this.btnOk);
            this.panelTopo.Controls.Add(this.chbUnidades);
            this.panelTopo.Controls.Add(this.toggleSwitchAgrupaamento);
            this.panelTopo.Controls.Add(this.toggleSwitchAtualizar);
            this.panelTopo.Controls.Add(this.lblMinutos);
            this.panelTopo.Controls.Add(this.txtMinutos);
            this.panelTopo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopo.Location = new System.Drawing.Point(0, 24);
            this.panelTopo.Name = "panelTopo";
            this.panelTopo.Size = new System.Drawing.Size(1366, 56);
            this.panelTopo.TabIndex = 0;
            // 
            // pictureEditLogo
            // 
            this.pictureEditLogo.Location = new System.Drawing.Point(5, 3);
            this.pictureEditLogo.Name = "pictureEditLogo";
            this.pictureEditLogo.Size = new System.Drawing.Size(110, 50);
            this.pictureEditLogo.TabIndex = 0;
            // 
            // btnHoje
            // 
            this.btnHoje.GroupIndex = 1;
            this.btnHoje.Location = new System.Drawing.Point(125, 14);
            this.btnHoje.Name = "btnHoje";
            this.btnHoje.Size = new System.Drawing.Size(70, 28);
            this.btnHoje.TabIndex = 1;
            this.btnHoje.Text = "Hoje";
            this.btnHoje.CheckedChanged += new System.EventHandler(this.btnHoje_CheckedChanged);
            this.btnHoje.Click += new System.EventHandler(this.btnHoje_Click);
            // 
            // btn7Dias
            // 
            this.btn7Dias.GroupIndex = 1;
            this.btn7Dias.Location = new System.Drawing.Point(200, 14);
            this.btn7Dias.Name = "btn7Dias";
            this.btn7Dias.Size = new System.Drawing.Size(70, 28);
            this.btn7Dias.TabIndex = 2;
            this.btn7Dias.Text = "7 dias";
            this.btn7Dias.CheckedChanged += new System.EventHandler(this.btn7Dias_CheckedChanged);
            this.btn7Dias.Click += new System.EventHandler(this.btn7Dias_Click);
            // 
            // btn30Dias
            // 
            this.btn30Dias.GroupIndex = 1;
            this.btn30Dias.Location = new System.Drawing.Point(275, 14);
            this.btn30Dias.Name = "btn30Dias";
            this.btn30Dias.Size = new System.Drawing.Size(70, 28);
            this.btn30Dias.TabIndex = 3;
            this.btn30Dias.Text = "30 dias";
            this.btn30Dias.CheckedChanged += new System.EventHandler(this.btn30Dias_CheckedChanged);
            this.btn30Dias.Click += new System.EventHandler(this.btn30Dias_Click);
            // 
            // btnEsteMes
            // 
            this.btnEsteMes.GroupIndex = 1;
            this.btnEsteMes.Location = new System.Drawing.Point(350, 14);
            this.btnEsteMes.Name = "btnEsteMes";
            this.btnEsteMes.Size = new System.Drawing.Size(80, 28);
            this.btnEsteMes.TabIndex = 4;
            this.btnEsteMes.Text = "Este mês";
            this.btnEsteMes.CheckedChanged += new System.EventHandler(this.btnEsteMes_CheckedChanged);
            this.btnEsteMes.Click += new System.EventHandler(this.btnEsteMes_Click);
            // 
            // btnPersonalizar
            // 
            this.btnPersonalizar.GroupIndex = 1;
            this.btnPersonalizar.Location = new System.Drawing.Point(435, 14);
            this.btnPersonalizar.Name = "btnPersonalizar";
            this.btnPersonalizar.Size = new System.Drawing.Size(90, 28);
            this.btnPersonalizar.TabIndex = 5;
            this.btnPersonalizar.Text = "Personalizar";
            this.btnPersonalizar.CheckedChanged += new System.EventHandler(this.btnPersonalizar_CheckedChanged);
            this.btnPersonalizar.Click += new System.EventHandler(this.btnPersonalizar_Click);
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Enabled = false;
            this.dtpStartDate.Location = new System.Drawing.Point(530, 17);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(100, 22);
            this.dtpStartDate.TabIndex = 6;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Enabled = false;
            this.dtpEndDate.Location = new System.Drawing.Point(635, 17);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(100, 22);
            this.dtpEndDate.TabIndex = 7;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(740, 14);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(40, 28);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "Ok";
            this.btnOk.Visible = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // chbUnidades
            // 
            this.chbUnidades.Location = new System.Drawing.Point(790, 17);
            this.chbUnidades.Name = "chbUnidades";
            this.chbUnidades.Size = new System.Drawing.Size(160, 22);
            this.chbUnidades.TabIndex = 10;
            this.chbUnidades.EditValueChanged += new System.EventHandler(this.chbUnidades_EditValueChanged);
            // 
            // toggleSwitchAgrupaamento
            // 
            this.toggleSwitchAgrupaamento.Location = new System.Drawing.Point(960, 14);
            this.toggleSwitchAgrupaamento.Name = "toggleSwitchAgrupaamento";
            this.toggleSwitchAgrupaamento.Properties.OffText = "Por loja";
            this.toggleSwitchAgrupaamento.Properties.OnText = "Todas as lojas";
            this.toggleSwitchAgrupaamento.Size = new System.Drawing.Size(150, 28);
            this.toggleSwitchAgrupaamento.TabIndex = 11;
            this.toggleSwitchAgrupaamento.Toggled += new System.EventHandler(this.toggleSwitchAgrupaamento_Toggled);
            // 
            // toggleSwitchAtualizar
            // 
            this.toggleSwitchAtualizar.Location = new System.Drawing.Point(1115, 14);
            this.toggleSwitchAtualizar.Name = "toggleSwitchAtualizar";
            this.toggleSwitchAtualizar.Properties.OffText = "Auto: não";
            this.toggleSwitchAtualizar.Properties.OnText = "Auto: sim";
            this.toggleSwitchAtualizar.Size = new System.Drawing.Size(120, 28);
            this.toggleSwitchAtualizar.TabIndex = 12;
            this.toggleSwitchAtualizar.Toggled += new System.EventHandler(this.toggleSwitchAtualizar_Toggled);
            // 
            // lblMinutos
            // 
            this.lblMinutos.Location = new System.Drawing.Point(1240, 20);
            this.lblMinutos.Name = "lblMinutos";
            this.lblMinutos.Size = new System.Drawing.Size(50, 16);
            this.lblMinutos.TabIndex = 13;
            this.lblMinutos.Text = "Minutos:";
            this.lblMinutos.Visible = false;
            // 
            // txtMinutos
            // 
            this.txtMinutos.EditValue = "10";
            this.txtMinutos.Location = new System.Drawing.Point(1292, 17);
            this.txtMinutos.Name = "txtMinutos";
            this.txtMinutos.Size = new System.Drawing.Size(40, 22);
            this.txtMinutos.TabIndex = 14;
            this.txtMinutos.Visible = false;
            this.txtMinutos.EditValueChanged += new System.EventHandler(this.txtMinutos_EditValueChanged);
            // 
            // panelSecundario
            // 
            this.panelSecundario.Controls.Add(this.tableLayoutPanel1);
            this.panelSecundario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSecundario.Location = new System.Drawing.Point(0, 80);
            this.panelSecundario.Name = "panelSecundario";
            this.panelSecundario.Size = new System.Drawing.Size(1366, 600);
            this.panelSecundario.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 68F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelMetas, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1366, 600);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel8, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel7, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(928, 600);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 64F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36F));
            this.tableLayoutPanel8.Controls.Add(this.panelVendas, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.panelPorFaixa, 1, 0);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 1;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(928, 330);
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 64F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36F));
            this.tableLayoutPanel7.Controls.Add(this.panelresumo, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.panelHorario, 1, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(928, 270);
            this.tableLayoutPanel7.TabIndex = 1;
            // 
            // tableLayoutPanelMetas
            // 
            this.tableLayoutPanelMetas.ColumnCount = 1;
            this.tableLayoutPanelMetas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMetas.Controls.Add(this.panelmetas, 0, 0);
            this.tableLayoutPanelMetas.Controls.Add(this.panelRentabilidade, 0, 1);
            this.tableLayoutPanelMetas.Controls.Add(this.panel11, 0, 2);
            this.tableLayoutPanelMetas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMetas.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMetas.Name = "tableLayoutPanelMetas";
            this.tableLayoutPanelMetas.RowCount = 3;
            this.tableLayoutPanelMetas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 28.34283F));
            this.tableLayoutPanelMetas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 38.32383F));
            this.tableLayoutPanelMetas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelMetas.Size = new System.Drawing.Size(438, 600);
            this.tableLayoutPanelMetas.TabIndex = 1;
            // 
            // panelVendas
            // 
            this.panelVendas.Controls.Add(this.toggleSwitchComparativo);
            this.panelVendas.Controls.Add(this.redmVendas);
            this.panelVendas.Controls.Add(this.chartControlVendas);
            this.panelVendas.Controls.Add(this.chartControlComparativo);
            this.panelVendas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelVendas.Name = "panelVendas";
            this.panelVendas.Size = new System.Drawing.Size(588, 324);
            this.panelVendas.TabIndex = 0;
            // 
            // chartControlVendas
            // 
            series1.ArgumentDataMember = "DATA";
            series1.ValueDataMembers.AddRange(new string[] {
            "VALOR"});
            series1.Visible = false;
            series2.ArgumentDataMember = "DATA";
            series2.ValueDataMembers.AddRange(new string[] {
            "VALOR"});
            series2.Visible = false;
            series3.ArgumentDataMember = "DATA";
            series3.ValueDataMembers.AddRange(new string[] {
            "VALOR"});
            series3.Visible = false;
            series4.ArgumentDataMember = "DATA";
            series4.ValueDataMembers.AddRange(new string[] {
            "VALOR"});
            series4.Visible = false;
            this.chartControlVendas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControlVendas.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartControlVendas.Name = "chartControlVendas";
            this.chartControlVendas.Series.AddRange(new DevExpress.XtraCharts.Series[] {
            series1,
            series2,
            series3,
            series4,
            series5,
            series6,
            series7,
            series8,
            series9});
            this.chartControlVendas.Size = new System.Drawing.Size(588, 324);
            this.chartControlVendas.TabIndex = 0;
            // 
            // chartControlComparativo
            // 
            this.chartControlComparativo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControlComparativo.Name = "chartControlComparativo";
            this.chartControlComparativo.Series.AddRange(new DevExpress.XtraCharts.Series[] {
            series10,
            series11});
            this.chartControlComparativo.Size = new System.Drawing.Size(588, 324);
            this.chartControlComparativo.TabIndex = 1;
            // 
            // toggleSwitchComparativo
            // 
            this.toggleSwitchComparativo.EditValue = true;
            this.toggleSwitchComparativo.Location = new System.Drawing.Point(5, 5);
            this.toggleSwitchComparativo.Name = "toggleSwitchComparativo";
            this.toggleSwitchComparativo.Properties.OffText = "Diário";
            this.toggleSwitchComparativo.Properties.OnText = "Mês x metas";
            this.toggleSwitchComparativo.Size = new System.Drawing.Size(130, 24);
            this.toggleSwitchComparativo.TabIndex = 2;
            this.toggleSwitchComparativo.Toggled += new System.EventHandler(this.toggleSwitchComparativo_Toggled);
            // 
            // redmVendas
            // 
            this.redmVendas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.redmVendas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.redmVendas.Image = global::DashBoard.Properties.Resources.icons8_arrow_32;
            this.redmVendas.Location = new System.Drawing.Point(559, 5);
            this.redmVendas.Name = "redmVendas";
            this.redmVendas.Size = new System.Drawing.Size(24, 24);
            this.redmVendas.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.redmVendas.TabIndex = 3;
            this.redmVendas.TabStop = false;
            this.redmVendas.Click += new System.EventHandler(this.pictureBoxRedimensionar_Click);
            // 
            // panelPorFaixa
            // 
            this.panelPorFaixa.Controls.Add(this.redmVendasPorFaixa);
            this.panelPorFaixa.Controls.Add(this.chartControlVendaPorFaixa);
            this.panelPorFaixa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPorFaixa.Name = "panelPorFaixa";
            this.panelPorFaixa.Size = new System.Drawing.Size(328, 324);
            this.panelPorFaixa.TabIndex = 1;
            // 
            // chartControlVendaPorFaixa
            // 
            this.chartControlVendaPorFaixa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControlVendaPorFaixa.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartControlVendaPorFaixa.Name = "chartControlVendaPorFaixa";
            this.chartControlVendaPorFaixa.Series.AddRange(new DevExpress.XtraCharts.Series[] {
            series12});
            this.chartControlVendaPorFaixa.Size = new System.Drawing.Size(328, 324);
            this.chartControlVendaPorFaixa.TabIndex = 0;
            // 
            // redmVendasPorFaixa
            // 
            this.redmVendasPorFaixa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.redmVendasPorFaixa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.redmVendasPorFaixa.Image = global::DashBoard.Properties.Resources.icons8_arrow_32;
            this.redmVendasPorFaixa.Location = new System.Drawing.Point(299, 5);
            this.redmVendasPorFaixa.Name = "redmVendasPorFaixa";
            this.redmVendasPorFaixa.Size = new System.Drawing.Size(24, 24);
            this.redmVendasPorFaixa.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.redmVendasPorFaixa.TabIndex = 1;
            this.redmVendasPorFaixa.TabStop = false;
            this.redmVendasPorFaixa.Click += new System.EventHandler(this.redmVendasPorFaixa_Click);
            // 
            // panelresumo
            // 
            this.panelresumo.Controls.Add(this.gridControlResumo);
            this.panelresumo.Controls.Add(this.buttonEdit1);
            this.panelresumo.Controls.Add(this.panelTotais);
            this.panelresumo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelresumo.Name = "panelresumo";
            this.panelresumo.Size = new System.Drawing.Size(588, 264);
            this.panelresumo.TabIndex = 0;
            // 
            // gridControlResumo
            // 
            this.gridControlResumo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlResumo.Location = new System.Drawing.Point(0, 50);
            this.gridControlResumo.MainView = this.gridViewResumo;
            this.gridControlResumo.Name = "gridControlResumo";
            this.gridControlResumo.Size = new System.Drawing.Size(588, 192);
            this.gridControlResumo.TabIndex = 1;
            this.gridControlResumo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewResumo});
            // 
            // gridViewResumo
            // 
            this.gridViewResumo.GridControl = this.gridControlResumo;
            this.gridViewResumo.Name = "gridViewResumo";
            this.gridViewResumo.OptionsBehavior.Editable = false;
            this.gridViewResumo.OptionsView.ShowGroupPanel = false;
            this.gridViewResumo.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewResumo_SelectionChanged);
            this.gridViewResumo.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewResumo_FocusedRowChanged);
            this.gridViewResumo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewResumo_KeyDown);
            // 
            // panelTotais
            // 
            this.panelTotais.Controls.Add(this.lblTotalRevenue);
            this.panelTotais.Controls.Add(this.lblValorTotal);
            this.panelTotais.Controls.Add(this.labelControl8);
            this.panelTotais.Controls.Add(this.lblQntdVendas);
            this.panelTotais.Controls.Add(this.lblTotalProfit);
            this.panelTotais.Controls.Add(this.lblTicketMedio);
            this.panelTotais.Controls.Add(this.redmResumo);
            this.panelTotais.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTotais.Name = "panelTotais";
            this.panelTotais.Size = new System.Drawing.Size(588, 50);
            this.panelTotais.TabIndex = 0;
            // 
            // lblTotalRevenue
            // 
            this.lblTotalRevenue.Location = new System.Drawing.Point(10, 5);
            this.lblTotalRevenue.Name = "lblTotalRevenue";
            this.lblTotalRevenue.Size = new System.Drawing.Size(150, 16);
            this.lblTotalRevenue.TabIndex = 0;
            this.lblTotalRevenue.Text = "Total Vendas";
            this.lblTotalRevenue.Click += new System.EventHandler(this.lblTotalRevenue_Click);
            // 
            // lblValorTotal
            // 
            this.lblValorTotal.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblValorTotal.Appearance.Options.UseFont = true;
            this.lblValorTotal.Location = new System.Drawing.Point(10, 24);
            this.lblValorTotal.Name = "lblValorTotal";
            this.lblValorTotal.Size = new System.Drawing.Size(170, 22);
            this.lblValorTotal.TabIndex = 1;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(200, 5);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(150, 16);
            this.labelControl8.TabIndex = 2;
            this.labelControl8.Text = "Qtde Vendas";
            this.labelControl8.Click += new System.EventHandler(this.labelControl8_Click);
            // 
            // lblQntdVendas
            // 
            this.lblQntdVendas.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblQntdVendas.Appearance.Options.UseFont = true;
            this.lblQntdVendas.Location = new System.Drawing.Point(200, 24);
            this.lblQntdVendas.Name = "lblQntdVendas";
            this.lblQntdVendas.Size = new System.Drawing.Size(150, 22);
            this.lblQntdVendas.TabIndex = 3;
            // 
            // lblTotalProfit
            // 
            this.lblTotalProfit.Location = new System.Drawing.Point(370, 5);
            this.lblTotalProfit.Name = "lblTotalProfit";
            this.lblTotalProfit.Size = new System.Drawing.Size(150, 16);
            this.lblTotalProfit.TabIndex = 4;
            this.lblTotalProfit.Text = "Ticket Médio";
            this.lblTotalProfit.Click += new System.EventHandler(this.lblTotalProfit_Click);
            // 
            // lblTicketMedio
            // 
            this.lblTicketMedio.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblTicketMedio.Appearance.Options.UseFont = true;
            this.lblTicketMedio.Location = new System.Drawing.Point(370, 24);
            this.lblTicketMedio.Name = "lblTicketMedio";
            this.lblTicketMedio.Size = new System.Drawing.Size(170, 22);
            this.lblTicketMedio.TabIndex = 5;
            // 
            // redmResumo
            // 
            this.redmResumo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.redmResumo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.redmResumo.Image = global::DashBoard.Properties.Resources.icons8_arrow_32;
            this.redmResumo.Location = new System.Drawing.Point(559, 5);
            this.redmResumo.Name = "redmResumo";
            this.redmResumo.Size = new System.Drawing.Size(24, 24);
            this.redmResumo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.redmResumo.TabIndex = 6;
            this.redmResumo.TabStop = false;
            this.redmResumo.Click += new System.EventHandler(this.redmResumo_Click);
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonEdit1.Location = new System.Drawing.Point(0, 242);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Size = new System.Drawing.Size(588, 22);
            this.buttonEdit1.TabIndex = 2;
            this.buttonEdit1.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.buttonEdit1_CustomDisplayText);
            // 
            // panelHorario
            // 
            this.panelHorario.Controls.Add(this.toggleSwitchHora);
            this.panelHorario.Controls.Add(this.redmHorario);
            this.panelHorario.Controls.Add(this.chartControlHorarios);
            this.panelHorario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHorario.Name = "panelHorario";
            this.panelHorario.Size = new System.Drawing.Size(328, 264);
            this.panelHorario.TabIndex = 1;
            // 
            // chartControlHorarios
            // 
            this.chartControlHorarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControlHorarios.Name = "chartControlHorarios";
            this.chartControlHorarios.Series.AddRange(new DevExpress.XtraCharts.Series[] {
            series13});
            this.chartControlHorarios.Size = new System.Drawing.Size(328, 264);
            this.chartControlHorarios.TabIndex = 0;
            // 
            // toggleSwitchHora
            // 
            this.toggleSwitchHora.Location = new System.Drawing.Point(5, 5);
            this.toggleSwitchHora.Name = "toggleSwitchHora";
            this.toggleSwitchHora.Properties.OffText = "Ticket médio";
            this.toggleSwitchHora.Properties.OnText = "Total";
            this.toggleSwitchHora.Size = new System.Drawing.Size(120, 24);
            this.toggleSwitchHora.TabIndex = 1;
            this.toggleSwitchHora.Toggled += new System.EventHandler(this.toggleSwitchHora_Toggled);
            // 
            // redmHorario
            // 
            this.redmHorario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.redmHorario.Cursor = System.Windows.Forms.Cursors.Hand;
            this.redmHorario.Image = global::DashBoard.Properties.Resources.icons8_arrow_32;
            this.redmHorario.Location = new System.Drawing.Point(299, 5);
            this.redmHorario.Name = "redmHorario";
            this.redmHorario.Size = new System.Drawing.Size(24, 24);
            this.redmHorario.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.redmHorario.TabIndex = 2;
            this.redmHorario.TabStop = false;
            this.redmHorario.Click += new System.EventHandler(this.redmHorario_Click);
            // 
            // panelmetas
            // 
            this.panelmetas.Controls.Add(this.panel6);
            this.panelmetas.Controls.Add(this.dateEditMeta);
            this.panelmetas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelmetas.Name = "panelmetas";
            this.panelmetas.Size = new System.Drawing.Size(432, 164);
            this.panelmetas.TabIndex = 0;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.tableLayoutPanel9);
            this.panel6.Controls.Add(this.labelControl11);
            this.panel6.Controls.Add(this.redmMetas);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(432, 164);
            this.panel6.TabIndex = 0;
            // 
            // labelControl11
            // 
            this.labelControl11.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(432, 20);
            this.labelControl11.TabIndex = 0;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel9.Controls.Add(this.panelMetaUnidade, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.panelMetaGrupo, 1, 0);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(432, 144);
            this.tableLayoutPanel9.TabIndex = 1;
            // 
            // panelMetaUnidade
            // 
            this.panelMetaUnidade.Controls.Add(this.gaugeControl1);
            this.panelMetaUnidade.Controls.Add(this.labelControl17);
            this.panelMetaUnidade.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMetaUnidade.Name = "panelMetaUnidade";
            this.panelMetaUnidade.Size = new System.Drawing.Size(210, 138);
            this.panelMetaUnidade.TabIndex = 0;
            // 
            // gaugeControl1
            // 
            this.gaugeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugeControl1.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] {
            this.circularGauge1});
            this.gaugeControl1.Name = "gaugeControl1";
            this.gaugeControl1.Size = new System.Drawing.Size(210, 122);
            this.gaugeControl1.TabIndex = 0;
            // 
            // circularGauge1
            // 
            this.circularGauge1.Labels.AddRange(new DevExpress.XtraGauges.Win.Base.LabelComponent[] {
            this.labelComponent1,
            this.labelComponent3});
            this.circularGauge1.Name = "circularGauge1";
            this.circularGauge1.Scales.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent[] {
            this.arcScaleComponent1});
            // 
            // arcScaleComponent1
            // 
            this.arcScaleComponent1.Name = "arcScaleComponent1";
            // 
            // labelComponent1
            // 
            this.labelComponent1.Name = "labelComponent1";
            // 
            // labelComponent3
            // 
            this.labelComponent3.Name = "labelComponent3";
            // 
            // labelControl17
            // 
            this.labelControl17.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(210, 16);
            this.labelControl17.TabIndex = 1;
            // 
            // panelMetaGrupo
            // 
            this.panelMetaGrupo.Controls.Add(this.gaugeControl2);
            this.panelMetaGrupo.Controls.Add(this.labelControl12);
            this.panelMetaGrupo.Controls.Add(this.lblMeta);
            this.panelMetaGrupo.Controls.Add(this.lblBigMeta);
            this.panelMetaGrupo.Controls.Add(this.labelControl18);
            this.panelMetaGrupo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMetaGrupo.Name = "panelMetaGrupo";
            this.panelMetaGrupo.Size = new System.Drawing.Size(210, 138);
            this.panelMetaGrupo.TabIndex = 1;
            // 
            // gaugeControl2
            // 
            this.gaugeControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugeControl2.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] {
            this.linearGauge1});
            this.gaugeControl2.Name = "gaugeControl2";
            this.gaugeControl2.Size = new System.Drawing.Size(210, 74);
            this.gaugeControl2.TabIndex = 0;
            // 
            // linearGauge1
            // 
            this.linearGauge1.Labels.AddRange(new DevExpress.XtraGauges.Win.Base.LabelComponent[] {
            this.labelComponent2,
            this.labelComponent4});
            this.linearGauge1.Name = "linearGauge1";
            this.linearGauge1.Scales.AddRange(new DevExpress.XtraGauges.Win.Gauges.Linear.LinearScaleComponent[] {
            this.linearScaleComponentGrupal});
            // 
            // linearScaleComponentGrupal
            // 
            this.linearScaleComponentGrupal.Name = "linearScaleComponentGrupal";
            // 
            // labelComponent2
            // 
            this.labelComponent2.Name = "labelComponent2";
            // 
            // labelComponent4
            // 
            this.labelComponent4.Name = "labelComponent4";
            // 
            // labelControl12
            // 
            this.labelControl12.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(210, 16);
            this.labelControl12.TabIndex = 1;
            this.labelControl12.Text = "Grupo - Meta / BiG Meta:";
            // 
            // lblMeta
            // 
            this.lblMeta.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblMeta.Name = "lblMeta";
            this.lblMeta.Size = new System.Drawing.Size(210, 16);
            this.lblMeta.TabIndex = 2;
            // 
            // lblBigMeta
            // 
            this.lblBigMeta.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblBigMeta.Name = "lblBigMeta";
            this.lblBigMeta.Size = new System.Drawing.Size(210, 16);
            this.lblBigMeta.TabIndex = 3;
            // 
            // labelControl18
            // 
            this.labelControl18.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(210, 16);
            this.labelControl18.TabIndex = 4;
            // 
            // redmMetas
            // 
            this.redmMetas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.redmMetas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.redmMetas.Image = global::DashBoard.Properties.Resources.icons8_arrow_32;
            this.redmMetas.Location = new System.Drawing.Point(405, 0);
            this.redmMetas.Name = "redmMetas";
            this.redmMetas.Size = new System.Drawing.Size(24, 20);
            this.redmMetas.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.redmMetas.TabIndex = 2;
            this.redmMetas.TabStop = false;
            this.redmMetas.Click += new System.EventHandler(this.redmMetas_Click);
            // 
            // dateEditMeta
            // 
            this.dateEditMeta.Location = new System.Drawing.Point(0, 0);
            this.dateEditMeta.Name = "dateEditMeta";
            this.dateEditMeta.Size = new System.Drawing.Size(100, 22);
            this.dateEditMeta.TabIndex = 1;
            this.dateEditMeta.Visible = false;
            this.dateEditMeta.EditValueChanged += new System.EventHandler(this.dateEditMeta_EditValueChanged);
            // 
            // panelRentabilidade
            // 
            this.panelRentabilidade.Controls.Add(this.toggleSwitchRentabilidade);
            this.panelRentabilidade.Controls.Add(this.cmbRentabilidade);
            this.panelRentabilidade.Controls.Add(this.redmRentabilidade);
            this.panelRentabilidade.Controls.Add(this.chartControlRentabilidade);
            this.panelRentabilidade.Controls.Add(this.gridControlRentabilidade);
            this.panelRentabilidade.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRentabilidade.Name = "panelRentabilidade";
            this.panelRentabilidade.Size = new System.Drawing.Size(432, 224);
            this.panelRentabilidade.TabIndex = 1;
            // 
            // chartControlRentabilidade
            // 
            this.chartControlRentabilidade.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControlRentabilidade.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartControlRentabilidade.Name = "chartControlRentabilidade";
            this.chartControlRentabilidade.Series.AddRange(new DevExpress.XtraCharts.Series[] {
            series14});
            this.chartControlRentabilidade.Size = new System.Drawing.Size(432, 224);
            this.chartControlRentabilidade.TabIndex = 0;
            this.chartControlRentabilidade.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.chartControlRentabilidade_MouseDoubleClick);
            // 
            // gridControlRentabilidade
            // 
            this.gridControlRentabilidade.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlRentabilidade.Location = new System.Drawing.Point(0, 0);
            this.gridControlRentabilidade.MainView = this.gridViewRentabilidade;
            this.gridControlRentabilidade.Name = "gridControlRentabilidade";
            this.gridControlRentabilidade.Size = new System.Drawing.Size(432, 224);
            this.gridControlRentabilidade.TabIndex = 1;
            this.gridControlRentabilidade.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewRentabilidade});
            // 
            // gridViewRentabilidade
            // 
            this.gridViewRentabilidade.GridControl = this.gridControlRentabilidade;
            this.gridViewRentabilidade.Name = "gridViewRentabilidade";
            this.gridViewRentabilidade.OptionsBehavior.Editable = false;
            this.gridViewRentabilidade.OptionsView.ShowGroupPanel = false;
            // 
            // toggleSwitchRentabilidade
            // 
            this.toggleSwitchRentabilidade.Location = new System.Drawing.Point(5, 5);
            this.toggleSwitchRentabilidade.Name = "toggleSwitchRentabilidade";
            this.toggleSwitchRentabilidade.Properties.OffText = "Por fornecedor";
            this.toggleSwitchRentabilidade.Properties.OnText = "Por loja";
            this.toggleSwitchRentabilidade.Size = new System.Drawing.Size(140, 24);
            this.toggleSwitchRentabilidade.TabIndex = 2;
            this.toggleSwitchRentabilidade.Toggled += new System.EventHandler(this.toggleSwitchRentabilidade_Toggled);
            // 
            // cmbRentabilidade
            // 
            this.cmbRentabilidade.EditValue = "30";
            this.cmbRentabilidade.Location = new System.Drawing.Point(150, 6);
            this.cmbRentabilidade.Name = "cmbRentabilidade";
            this.cmbRentabilidade.Properties.Items.AddRange(new object[] {
            "10",
            "20",
            "30",
            "50",
            "TODOS"});
            this.cmbRentabilidade.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbRentabilidade.Size = new System.Drawing.Size(70, 22);
            this.cmbRentabilidade.TabIndex = 3;
            this.cmbRentabilidade.SelectedValueChanged += new System.EventHandler(this.cmbRentabilidade_SelectedValueChanged);
            // 
            // redmRentabilidade
            // 
            this.redmRentabilidade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.redmRentabilidade.Cursor = System.Windows.Forms.Cursors.Hand;
            this.redmRentabilidade.Image = global::DashBoard.Properties.Resources.icons8_arrow_32;
            this.redmRentabilidade.Location = new System.Drawing.Point(403, 5);
            this.redmRentabilidade.Name = "redmRentabilidade";
            this.redmRentabilidade.Size = new System.Drawing.Size(24, 24);
            this.redmRentabilidade.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.redmRentabilidade.TabIndex = 4;
            this.redmRentabilidade.TabStop = false;
            this.redmRentabilidade.Click += new System.EventHandler(this.redmRentabilidade_Click);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.panelGruMerc);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(432, 194);
            this.panel11.TabIndex = 2;
            // 
            // panelGruMerc
            // 
            this.panelGruMerc.Controls.Add(this.cmbGrupo);
            this.panelGruMerc.Controls.Add(this.btnVoltarGrupo);
            this.panelGruMerc.Controls.Add(this.redmGruMerc);
            this.panelGruMerc.Controls.Add(this.chartControlRkgGrupo);
            this.panelGruMerc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGruMerc.Name = "panelGruMerc";
            this.panelGruMerc.Size = new System.Drawing.Size(432, 194);
            this.panelGruMerc.TabIndex = 0;
            // 
            // chartControlRkgGrupo
            // 
            this.chartControlRkgGrupo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControlRkgGrupo.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartControlRkgGrupo.Name = "chartControlRkgGrupo";
            this.chartControlRkgGrupo.Series.AddRange(new DevExpress.XtraCharts.Series[] {
            series15,
            series16});
            this.chartControlRkgGrupo.Size = new System.Drawing.Size(432, 194);
            this.chartControlRkgGrupo.TabIndex = 0;
            this.chartControlRkgGrupo.SelectedItemsChanged += new DevExpress.XtraCharts.SelectedItemsChangedEventHandler(this.chartControlRkgGrupo_SelectedItemsChanged);
            this.chartControlRkgGrupo.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.chartControlRkgGrupo_MouseDoubleClick);
            // 
            // cmbGrupo
            // 
            this.cmbGrupo.EditValue = "10";
            this.cmbGrupo.Location = new System.Drawing.Point(5, 6);
            this.cmbGrupo.Name = "cmbGrupo";
            this.cmbGrupo.Properties.Items.AddRange(new object[] {
            "5",
            "10",
            "15",
            "20",
            "TODOS"});
            this.cmbGrupo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbGrupo.Size = new System.Drawing.Size(70, 22);
            this.cmbGrupo.TabIndex = 1;
            this.cmbGrupo.SelectedValueChanged += new System.EventHandler(this.cmbGrupo_SelectedValueChanged);
            // 
            // btnVoltarGrupo
            // 
            this.btnVoltarGrupo.Location = new System.Drawing.Point(5, 5);
            this.btnVoltarGrupo.Name = "btnVoltarGrupo";
            this.btnVoltarGrupo.Size = new System.Drawing.Size(70, 24);
            this.btnVoltarGrupo.TabIndex = 2;
            this.btnVoltarGrupo.Text = "Voltar";
            this.btnVoltarGrupo.Visible = false;
            this.btnVoltarGrupo.Click += new System.EventHandler(this.btnVoltarGrupo_Click);
            // 
            // redmGruMerc
            // 
            this.redmGruMerc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.redmGruMerc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.redmGruMerc.Image = global::DashBoard.Properties.Resources.icons8_arrow_32;
            this.redmGruMerc.Location = new System.Drawing.Point(403, 5);
            this.redmGruMerc.Name = "redmGruMerc";
            this.redmGruMerc.Size = new System.Drawing.Size(24, 24);
            this.redmGruMerc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.redmGruMerc.TabIndex = 3;
            this.redmGruMerc.TabStop = false;
            this.redmGruMerc.Click += new System.EventHandler(this.redmGruMerc_Click);
            // 
            // frmHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1366, 705);
            this.Controls.Add(this.panelSecundario);
            this.Controls.Add(this.panelTopo);
            this.Name = "frmHome";
            this.Text = "DashBoard";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmHome_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.panelTopo.ResumeLayout(false);
            this.panelSecundario.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanelMetas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartControlVendas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControlComparativo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redmVendas)).EndInit();
            this.panelVendas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartControlVendaPorFaixa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redmVendasPorFaixa)).EndInit();
            this.panelPorFaixa.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlResumo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewResumo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redmResumo)).EndInit();
            this.panelTotais.ResumeLayout(false);
            this.panelresumo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartControlHorarios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redmHorario)).EndInit();
            this.panelHorario.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.circularGauge1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent3)).EndInit();
            this.panelMetaUnidade.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.linearGauge1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linearScaleComponentGrupal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent4)).EndInit();
            this.panelMetaGrupo.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.redmMetas)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panelmetas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartControlRentabilidade)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRentabilidade)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRentabilidade)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redmRentabilidade)).EndInit();
            this.panelRentabilidade.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartControlRkgGrupo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redmGruMerc)).EndInit();
            this.panelGruMerc.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItemConexoes;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem4;
        private DevExpress.XtraBars.BarStaticItem barStaticItem5;
        private DevExpress.XtraBars.BarStaticItem barTempo;
        private DevExpress.XtraBars.BarStaticItem barUltimaAtualizacao;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Panel panelTopo;
        private DevExpress.XtraEditors.PictureEdit pictureEditLogo;
        private DevExpress.XtraEditors.CheckButton btnHoje;
        private DevExpress.XtraEditors.CheckButton btn7Dias;
        private DevExpress.XtraEditors.CheckButton btn30Dias;
        private DevExpress.XtraEditors.CheckButton btnEsteMes;
        private DevExpress.XtraEditors.CheckButton btnPersonalizar;
        private DevExpress.XtraEditors.DateEdit dtpStartDate;
        private DevExpress.XtraEditors.DateEdit dtpEndDate;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.CheckedComboBoxEdit chbUnidades;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchAgrupaamento;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchAtualizar;
        private DevExpress.XtraEditors.LabelControl lblMinutos;
        private DevExpress.XtraEditors.TextEdit txtMinutos;
        private System.Windows.Forms.Panel panelSecundario;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMetas;
        private System.Windows.Forms.Panel panelVendas;
        private DevExpress.XtraCharts.ChartControl chartControlVendas;
        private DevExpress.XtraCharts.ChartControl chartControlComparativo;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchComparativo;
        private System.Windows.Forms.PictureBox redmVendas;
        private System.Windows.Forms.Panel panelPorFaixa;
        private DevExpress.XtraCharts.ChartControl chartControlVendaPorFaixa;
        private System.Windows.Forms.PictureBox redmVendasPorFaixa;
        private System.Windows.Forms.Panel panelresumo;
        private DevExpress.XtraGrid.GridControl gridControlResumo;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewResumo;
        private System.Windows.Forms.Panel panelTotais;
        private DevExpress.XtraEditors.LabelControl lblTotalRevenue;
        private DevExpress.XtraEditors.LabelControl lblValorTotal;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl lblQntdVendas;
        private DevExpress.XtraEditors.LabelControl lblTotalProfit;
        private DevExpress.XtraEditors.LabelControl lblTicketMedio;
        private System.Windows.Forms.PictureBox redmResumo;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private System.Windows.Forms.Panel panelHorario;
        private DevExpress.XtraCharts.ChartControl chartControlHorarios;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchHora;
        private System.Windows.Forms.PictureBox redmHorario;
        private System.Windows.Forms.Panel panelmetas;
        private System.Windows.Forms.Panel panel6;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.Panel panelMetaUnidade;
        private DevExpress.XtraGauges.Win.GaugeControl gaugeControl1;
        private DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge circularGauge1;
        private DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent arcScaleComponent1;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent1;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent3;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private System.Windows.Forms.Panel panelMetaGrupo;
        private DevExpress.XtraGauges.Win.GaugeControl gaugeControl2;
        private DevExpress.XtraGauges.Win.Gauges.Linear.LinearGauge linearGauge1;
        private DevExpress.XtraGauges.Win.Gauges.Linear.LinearScaleComponent linearScaleComponentGrupal;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent2;
        private DevExpress.XtraGauges.Win.Base.LabelComponent labelComponent4;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl lblMeta;
        private DevExpress.XtraEditors.LabelControl lblBigMeta;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private System.Windows.Forms.PictureBox redmMetas;
        private DevExpress.XtraEditors.DateEdit dateEditMeta;
        private System.Windows.Forms.Panel panelRentabilidade;
        private DevExpress.XtraCharts.ChartControl chartControlRentabilidade;
        private DevExpress.XtraGrid.GridControl gridControlRentabilidade;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewRentabilidade;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchRentabilidade;
        private DevExpress.XtraEditors.ComboBoxEdit cmbRentabilidade;
        private System.Windows.Forms.PictureBox redmRentabilidade;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panelGruMerc;
        private DevExpress.XtraCharts.ChartControl chartControlRkgGrupo;
        private DevExpress.XtraEditors.ComboBoxEdit cmbGrupo;
        private DevExpress.XtraEditors.SimpleButton btnVoltarGrupo;
        private System.Windows.Forms.PictureBox redmGruMerc;
    }
}
