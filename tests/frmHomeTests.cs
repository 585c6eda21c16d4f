/*
 * Drives the dashboard form against the demo databases: period buttons, store choice, toggles and
 * combos, chart drill-downs, menus, panel maximize and restore, cell copy, automatic refresh and
 * an unreachable server. Most tests call NovaBase, optionally change the config or the ERP SQLite
 * file, and then run their checks inside ComHome. ComHome shows frmHome, lets its Load finish and
 * always closes and disposes it afterwards. Private methods of the form are reached by reflection
 * for paths no button takes. ConfereTotais and ConferePainel hold the shared checks, and the
 * server test compiles and runs a small launcher in a child process.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Win.Gauges.Linear;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

using static DashBoard.Tests.Ambiente;

namespace DashBoard.Tests
{
    /// <summary>The dashboard: frmHome as Program starts it, on the demo databases.</summary>
    public class frmHomeTests
    {
        /// <summary>
        /// With goals off, the goals panel is hidden and its row has zero height. Clicking the
        /// version item in the status bar launches a browser.
        /// </summary>
        [Fact]
        public void Abrir_sem_metas_e_link_da_versao()
        {
            Ambiente.NovaBase();
            // The config value is written before ComHome, because the form reads it while it
            // loads.
            Ambiente.Config("metas", "False");
            // The fake browser must be on PATH before the click reaches Process.Start.
            string programas = FalsoNavegador("https://releases.example/dashboard/releases");
            ComHome(f =>
            {
                Assert.False(C<Panel>(f, "panel6").Visible);
                Assert.Equal(0F, C<TableLayoutPanel>(f, "tableLayoutPanelMetas").RowStyles[0].Height);

                string produto = FileVersionInfo.GetVersionInfo(typeof(frmHome).Assembly.Location).ProductName;
                // Single throws unless exactly one status item starts with the assembly's product
                // name.
                ToolStripItem link = f.Controls.OfType<StatusStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text.StartsWith(produto));
                link.PerformClick();
            });
            // This runs after the form is closed, because the browser process runs on its own; the
            // marker file proves it started, waiting up to 10 s.
            Assert.True(Esperar(() => File.Exists(programas)));
        }

        /// <summary>
        /// The first load lists stores 2, 3 and 4, selects Today and fills one summary row per
        /// store.
        /// </summary>
        [Fact]
        public void Primeira_carga_lista_lojas_e_mostra_hoje()
        {
            Ambiente.NovaBase();
            ComHome(f =>
            {
                Assert.Equal(new[] { "2", "3", "4" }, C<CheckedComboBoxEdit>(f, "chbUnidades").Properties.Items.Select(i => i.ToString()));
                Assert.True(C<CheckButton>(f, "btnHoje").Checked);
                Assert.Equal(DateTime.Today, C<DateEdit>(f, "dtpStartDate").DateTime);
                Assert.Equal(3, C<GridView>(f, "gridViewResumo").RowCount);
                ConfereTotais(f);
                // The Atual series has one point per store.
                Assert.Equal(3, C<ChartControl>(f, "chartControlVendas").Series["Atual"].Points.Count);
                Assert.Empty(Ambiente.Mensagens);
            });
        }

        /// <summary>
        /// With no sales today the form still opens on Today and shows zero totals.
        /// </summary>
        [Fact]
        public void Sem_vendas_hoje_abre_com_resumo_vazio()
        {
            string pasta = Ambiente.NovaBase();
            // Only the live order table is cleared from today on, by SQLite local time; history is
            // left as it is.
            Erp(pasta, "DELETE FROM TPED_PEDIDO_VENDA WHERE TPED_DATA_EMISSAO >= date('now', 'localtime')");
            ComHome(f =>
            {
                Assert.True(C<CheckButton>(f, "btnHoje").Checked);
                Assert.Equal(0, C<GridView>(f, "gridViewResumo").RowCount);
                // The zero is formatted in the current culture, so the label must use that culture
                // too.
                Assert.Equal(0m.ToString("C"), C<LabelControl>(f, "lblValorTotal").Text);

                // a custom range with no sales either
                Personalizado(f, DateTime.Today.AddDays(1), DateTime.Today.AddDays(2));
                // The custom range in the future must also leave the grid empty.
                Assert.Equal(0, C<GridView>(f, "gridViewResumo").RowCount);
            });
        }

        [Fact]
        public void Periodos_preenchem_o_painel()
        {
            Ambiente.NovaBase();
            ComHome(f =>
            {
                // Expected start date per button. Today is among them, so the toggle check below
                // covers both of its cases.
                var inicio = new Dictionary<string, DateTime>
                {
                    ["btn7Dias"] = DateTime.Today.AddDays(-7),
                    ["btn30Dias"] = DateTime.Today.AddDays(-30),
                    ["btnEsteMes"] = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1),
                    ["btnHoje"] = DateTime.Today,
                };
                foreach (var p in inicio)
                {
                    C<CheckButton>(f, p.Key).PerformClick();
                    Assert.Equal(p.Value, C<DateEdit>(f, "dtpStartDate").DateTime);
                    // Exactly one of the four period buttons is checked after each click.
                    Assert.Equal(new[] { p.Key }, inicio.Keys.Where(b => C<CheckButton>(f, b).Checked));
                    // The comparison toggle is disabled only for Today.
                    Assert.Equal(p.Key == "btnHoje", !C<ToggleSwitch>(f, "toggleSwitchComparativo").Enabled);
                    ConferePainel(f);
                }

                // Custom range: the start picker is enabled and OK appears, but nothing refreshes
                // until OK is clicked.
                C<CheckButton>(f, "btnPersonalizar").PerformClick();
                Assert.True(C<DateEdit>(f, "dtpStartDate").Enabled);
                Assert.True(C<SimpleButton>(f, "btnOk").Visible);
                C<DateEdit>(f, "dtpStartDate").EditValue = DateTime.Today.AddDays(-3);
                C<DateEdit>(f, "dtpEndDate").EditValue = DateTime.Today;
                C<SimpleButton>(f, "btnOk").PerformClick();
                Assert.True(C<CheckButton>(f, "btnPersonalizar").Checked);
                // A custom range of several days keeps the comparison toggle enabled; compare the
                // one-day case further down.
                Assert.True(C<ToggleSwitch>(f, "toggleSwitchComparativo").Enabled);
                ConferePainel(f);
                Assert.Empty(Ambiente.Mensagens);
            });
        }

        /// <summary>
        /// The automatic refresh reapplies the checked period, not the dates in the pickers. Moving
        /// the start date by hand is undone, back to today minus 7.
        /// </summary>
        [Fact]
        public void Atualizacao_automatica_repete_o_periodo_marcado()
        {
            Ambiente.NovaBase();
            ComHome(f =>
            {
                C<CheckButton>(f, "btn7Dias").PerformClick();
                C<DateEdit>(f, "dtpStartDate").EditValue = DateTime.Today;
                C<ToggleSwitch>(f, "toggleSwitchAtualizar").IsOn = true;
                Assert.True(C<TextEdit>(f, "txtMinutos").Visible);
                // "0" minutes gives the shortest interval, so the refresh happens within Esperar's
                // 10 s.
                C<TextEdit>(f, "txtMinutos").Text = "0";
                Assert.True(Esperar(() => C<DateEdit>(f, "dtpStartDate").DateTime == DateTime.Today.AddDays(-7)));
                C<ToggleSwitch>(f, "toggleSwitchAtualizar").IsOn = false;
                // Turning it off hides the minutes label again.
                Assert.False(C<LabelControl>(f, "lblMinutos").Visible);
            });
        }

        /// <summary>
        /// Checking items 0 and 2, which are stores 2 and 4, limits the next refresh to those two
        /// stores.
        /// </summary>
        [Fact]
        public void Escolher_lojas_limita_a_atualizacao()
        {
            Ambiente.NovaBase();
            ComHome(f =>
            {
                var lojas = C<CheckedComboBoxEdit>(f, "chbUnidades").Properties.Items;
                lojas[0].CheckState = CheckState.Checked;
                lojas[2].CheckState = CheckState.Checked;
                C<CheckButton>(f, "btn7Dias").PerformClick();
                var grade = C<GridView>(f, "gridViewResumo");
                // Und holds int values; the codes are sorted before comparing because the grid
                // order is not checked.
                Assert.Equal(new[] { 2, 4 }, Enumerable.Range(0, grade.RowCount).Select(r => (int)grade.GetRowCellValue(r, "Und")).OrderBy(u => u));
                Assert.Equal(2, C<ChartControl>(f, "chartControlVendas").Series["Atual"].Points.Count);
                ConfereTotais(f);
            });
        }

        /// <summary>
        /// Focusing a summary row retitles and refills the store charts for that store.
        /// </summary>
        [Fact]
        public void Focar_loja_mostra_os_graficos_dela()
        {
            Ambiente.NovaBase();
            ComHome(f =>
            {
                C<CheckButton>(f, "btn7Dias").PerformClick();
                var grade = C<GridView>(f, "gridViewResumo");
                // The hours chart is read before the focus change, to prove afterwards that it
                // changed.
                string horasAntes = Pontos(C<ChartControl>(f, "chartControlHorarios"));
                grade.FocusedRowHandle = 1;
                string nome = grade.GetRowCellValue(1, "Nome").ToString();

                // The final true ignores case, since a chart title may differ in case from the
                // grid name.
                Assert.Equal(nome, C<ChartControl>(f, "chartControlRkgGrupo").Titles[1].Text, true);
                Assert.Equal(new[] { "Vendas por horário", nome }, C<ChartControl>(f, "chartControlHorarios").Titles.Select(t => t.Text), StringComparer.OrdinalIgnoreCase);
                Assert.Equal(nome, C<ChartControl>(f, "chartControlVendaPorFaixa").Titles[1].Text, true);
                Assert.Equal(nome + " - Rentb. por Fornc.", C<ChartControl>(f, "chartControlRentabilidade").Titles[0].Text);
                Assert.StartsWith(nome + " - Meta: ", C<LabelControl>(f, "labelControl11").Text);
                Assert.NotEqual(horasAntes, Pontos(C<ChartControl>(f, "chartControlHorarios")));
                Assert.Empty(Ambiente.Mensagens);
            });
        }

        /// <summary>
        /// A store with no sales this month: its goal gauge reads 0 while the group gauge still
        /// shows progress.
        /// </summary>
        [Fact]
        public void Loja_sem_vendas_no_mes_mostra_o_grupo()
        {
            string pasta = Ambiente.NovaBase();
            // Both live and history rows of store 4 are removed from the first of this month on.
            foreach (string tabela in new[] { "TPED_PEDIDO_VENDA", "TPED_HISTORICO_VENDA" })
                Erp(pasta, "DELETE FROM " + tabela + " WHERE TPED_UNIDADE_FK_PK = 4 AND TPED_DATA_EMISSAO >= date('now', 'localtime', 'start of month')");
            DateTime mes = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            ComHome(f =>
            {
                // Store 4 sold nothing this month: last month's goals, then the daily view from
                // last month to today, which lists store 4, and its row is picked.
                Personalizado(f, mes.AddMonths(-1), mes.AddDays(-1));
                // With the comparison off, the next refresh uses the daily view.
                C<ToggleSwitch>(f, "toggleSwitchComparativo").IsOn = false;
                Personalizado(f, mes.AddMonths(-1), DateTime.Today);
                var grade = C<GridView>(f, "gridViewResumo");
                // Single picks the row of store 4, which must appear exactly once.
                grade.FocusedRowHandle = Enumerable.Range(0, grade.RowCount).Single(r => (int)grade.GetRowCellValue(r, "Und") == 4);
                // The store's gauge is exactly zero and the group gauge is above zero.
                Assert.Equal(0f, C<ArcScaleComponent>(f, "arcScaleComponent1").Value);
                Assert.True(C<LinearScaleComponent>(f, "linearScaleComponentGrupal").Value > 0);
                Assert.Empty(Ambiente.Mensagens);
            });
        }

        /// <summary>
        /// Checks how each toggle and combo changes the charts it controls.
        /// </summary>
        [Fact]
        public void Chaves_e_combos_trocam_as_visoes()
        {
            Ambiente.NovaBase();
            ComHome(f =>
            {
                C<CheckButton>(f, "btn7Dias").PerformClick();

                // With grouping on, the charts carry one generic title and no store title.
                C<ToggleSwitch>(f, "toggleSwitchAgrupaamento").IsOn = true;
                Assert.Equal(new[] { "Top 10 - Grupo Mercadorias" }, C<ChartControl>(f, "chartControlRkgGrupo").Titles.Select(t => t.Text));
                Assert.Equal(new[] { "Por Faixa de Preços" }, C<ChartControl>(f, "chartControlVendaPorFaixa").Titles.Select(t => t.Text));

                var vendas = C<ChartControl>(f, "chartControlVendas");
                // The daily view makes one series per store. From today minus 7 to today inclusive
                // is 8 days, hence 8 points.
                C<ToggleSwitch>(f, "toggleSwitchComparativo").IsOn = false;
                Assert.Equal("Loja Salvador", vendas.Series[0].Name);
                Assert.True(vendas.Series[0].Visible);
                Assert.Equal(8, vendas.Series[0].Points.Count);
                ConfereTotais(f);
                C<ToggleSwitch>(f, "toggleSwitchComparativo").IsOn = true;
                // Turning the comparison back on restores one Atual point per store.
                Assert.Equal(3, vendas.Series["Atual"].Points.Count);

                var horas = C<ChartControl>(f, "chartControlHorarios").Series[0];
                // Only the relation matters here: after the switch, the summed hour values must be
                // larger.
                double ticket = horas.Points.Sum(p => p.Values[0]);
                C<ToggleSwitch>(f, "toggleSwitchHora").IsOn = true;
                Assert.True(horas.Points.Sum(p => p.Values[0]) > ticket);

                var margem = C<ChartControl>(f, "chartControlRentabilidade");
                // In the per-store margin view the top-N combo is hidden and each point is named
                // after its store.
                C<ToggleSwitch>(f, "toggleSwitchRentabilidade").IsOn = true;
                Assert.False(C<ComboBoxEdit>(f, "cmbRentabilidade").Visible);
                Assert.Equal(new[] { "Loja Salvador", "Loja FSA", "Loja VCA" }, margem.Series[0].Points.Select(p => p.Argument));
                C<ToggleSwitch>(f, "toggleSwitchRentabilidade").IsOn = false;
                // With the top-10 choice the supplier view has 1 to 10 points, each named "code -
                // name".
                C<ComboBoxEdit>(f, "cmbRentabilidade").SelectedItem = "10";
                Assert.InRange(margem.Series[0].Points.Count, 1, 10);
                Assert.Contains(" - ", margem.Series[0].Points[0].Argument);

                // Five groups give five points and "Top 5" in the title.
                C<ComboBoxEdit>(f, "cmbGrupo").SelectedItem = "5";
                Assert.Equal(5, C<ChartControl>(f, "chartControlRkgGrupo").Series[0].Points.Count);
                Assert.Equal("Top 5 - Grupo Mercadorias", C<ChartControl>(f, "chartControlRkgGrupo").Titles[0].Text);
                Assert.Empty(Ambiente.Mensagens);
            });
        }

        /// <summary>
        /// Turning the comparison off keeps the supplier-margin view for the first store.
        /// </summary>
        [Fact]
        public void Comparativo_mantem_a_margem_por_fornecedor()
        {
            Ambiente.NovaBase();
            ComHome(f =>
            {
                C<CheckButton>(f, "btn7Dias").PerformClick();
                string loja = C<GridView>(f, "gridViewResumo").GetRowCellValue(0, "Nome").ToString();
                var margem = C<ChartControl>(f, "chartControlRentabilidade");
                C<ToggleSwitch>(f, "toggleSwitchComparativo").IsOn = false;
                Assert.Equal(loja + " - Rentb. por Fornc.", margem.Titles[0].Text);
                // Every argument has the "code - name" supplier form.
                Assert.All(margem.Series[0].Points, p => Assert.Contains(" - ", p.Argument));
                Assert.Empty(Ambiente.Mensagens);
            });
        }

        /// <summary>
        /// With the config list reversed, the per-store margin points are still named Salvador,
        /// FSA, VCA. The names follow each point's own store, not the config order.
        /// </summary>
        [Fact]
        public void Margem_por_loja_nomeia_cada_ponto_pela_sua_loja()
        {
            Ambiente.NovaBase();
            Ambiente.Config("unidades", "4,3,2");
            ComHome(f =>
            {
                C<ToggleSwitch>(f, "toggleSwitchRentabilidade").IsOn = true;
                var margem = C<ChartControl>(f, "chartControlRentabilidade");
                Assert.Equal(new[] { "Loja Salvador", "Loja FSA", "Loja VCA" }, margem.Series[0].Points.Select(p => p.Argument));
            });
        }

        [Fact]
        public void Margem_de_uma_loja_nomeia_cada_ponto_pela_sua_loja()
        {
            Ambiente.NovaBase();
            ComHome(f =>
            {
                // The Type[] argument selects the rentabilidade(int) overload; a null result would
                // throw on Invoke.
                typeof(frmHome).GetMethod("rentabilidade", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(int) }, null).Invoke(f, new object[] { 2 });
                var margem = C<ChartControl>(f, "chartControlRentabilidade");
                Assert.Equal(new[] { "Loja Salvador", "Loja FSA", "Loja VCA" }, margem.Series[0].Points.Select(p => p.Argument));
                Assert.Empty(Ambiente.Mensagens);
            });
        }

        /// <summary>
        /// A supplier whose only item sells at zero value must not empty the margin chart, with or
        /// without grouping.
        /// </summary>
        [Fact]
        public void Fornecedor_sem_venda_liquida_nao_impede_a_margem()
        {
            // The inserts add supplier 109, product 7001 with stock in every unit, and one
            // zero-value item on each 'MA' sale order dated today.
            string pasta = Ambiente.NovaBase();
            // A giveaway: supplier 109's only item sells today at no value in every store.
            using (var c = new SQLiteConnection("Data Source=" + Path.Combine(pasta, "oracle", "PROTON.db")))
            using (var cmd = new SQLiteCommand(
                "INSERT INTO TFOR_FORNECEDOR VALUES (109, 'BRINDES IOTA LTDA');" +
                "INSERT INTO TMER_MERCADORIA VALUES (7001, 'BRINDE CHAVEIRO', 'REF-7001', 6, 601);" +
                "INSERT INTO TMER_ESTOQUE SELECT 7001, TUND_UNIDADE_PK, 1.5, 109 FROM TUND_UNIDADE;" +
                "INSERT INTO TPED_PEDIDO_VENDA_ITEM SELECT TPED_NUMERO_PEDIDO_PK, TPED_UNIDADE_FK_PK, 7001, 1, 0, 0, 0 FROM TPED_PEDIDO_VENDA " +
                "WHERE TPED_STATUS_PEDIDO = 'MA' AND TPED_NATUREZA_MOVIMENTACAO = 'VM' AND TPED_DATA_EMISSAO >= date('now', 'localtime');", c))
            {
                c.Open();
                // The count covers all four statements together; for example, three units give 1 +
                // 1 + 3 rows before any item row.
                Assert.True(cmd.ExecuteNonQuery() > 3);
            }
            ComHome(f =>
            {
                var margem = C<ChartControl>(f, "chartControlRentabilidade");
                Assert.NotEmpty(margem.Series[0].Points);
                C<ToggleSwitch>(f, "toggleSwitchAgrupaamento").IsOn = true;
                Assert.NotEmpty(margem.Series[0].Points);
                Assert.Empty(Ambiente.Mensagens);
            });
        }

        /// <summary>
        /// Refreshing twice with the last-year line must give the same points and a single
        /// "comparativo" series.
        /// </summary>
        [Fact]
        public void Diario_com_ano_anterior_traz_cada_loja_uma_vez()
        {
            Ambiente.NovaBase();
            ComHome(f =>
            {
                C<CheckButton>(f, "btn7Dias").PerformClick();
                C<ToggleSwitch>(f, "toggleSwitchComparativo").IsOn = false;
                var vendas = C<ChartControl>(f, "chartControlVendas");
                string antes = AnoAnterior(f);
                // The second call must replace the line, not append to it.
                Assert.Equal(antes, AnoAnterior(f));
                Assert.Single(vendas.Series, s => s.Name == "comparativo");
                // The arguments of the last-year line are store codes, each appearing once.
                Assert.Equal(new[] { "2", "3", "4" }, vendas.Series["comparativo"].Points.Select(p => p.Argument).Distinct());
                Assert.Empty(Ambiente.Mensagens);
            });
        }

        /// <summary>
        /// The last-year line must not change when the thread culture changes.
        /// </summary>
        [Fact]
        public void Diario_com_ano_anterior_em_outra_cultura()
        {
            Ambiente.NovaBase();
            ComHome(f =>
            {
                C<CheckButton>(f, "btn7Dias").PerformClick();
                C<ToggleSwitch>(f, "toggleSwitchComparativo").IsOn = false;
                string ptBR = AnoAnterior(f);
                CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // The culture is restored in finally, so the rest of the test runs in the original
                // culture.
                try { Assert.Equal(ptBR, AnoAnterior(f)); }
                finally { Thread.CurrentThread.CurrentCulture = cultura; }
                Assert.Empty(Ambiente.Mensagens);
            });
        }

        /// <summary>
        /// Double-clicking a group opens its subgroups; the back button returns to the groups.
        /// </summary>
        [Fact]
        public void Duplo_clique_no_grupo_abre_subgrupos_e_volta()
        {
            Ambiente.NovaBase();
            ComHome(f =>
            {
                var grafico = C<ChartControl>(f, "chartControlRkgGrupo");
                SeriesPoint grupo = DuploClique(grafico);
                string[] subgrupos = grafico.Series[0].Points.Select(p => p.Argument).ToArray();
                Assert.StartsWith("SubGrupo - ", grafico.Titles[0].Text);
                // In the demo data, subgroups share the first character of their group's name.
                Assert.All(subgrupos, s => Assert.StartsWith(grupo.Argument.Substring(0, 1), s));
                Assert.True(C<SimpleButton>(f, "btnVoltarGrupo").Visible);
                Assert.False(C<ComboBoxEdit>(f, "cmbGrupo").Visible);

                C<SimpleButton>(f, "btnVoltarGrupo").PerformClick();
                // The exact title text after going back differs from the grouped title checked
                // earlier.
                Assert.Equal("Top 10 - Grupos Mercadorias", grafico.Titles[0].Text);
                // The group clicked may be in either of the two series.
                Assert.Contains(grupo.Argument, grafico.Series[0].Points.Select(p => p.Argument).Concat(grafico.Series[1].Points.Select(p => p.Argument)));
                Assert.True(C<ComboBoxEdit>(f, "cmbGrupo").Visible);

                // All stores: the subgroups of every store.
                C<ToggleSwitch>(f, "toggleSwitchAgrupaamento").IsOn = true;
                // With grouping on, the drill-down title names the group and the chart still has
                // points.
                grupo = DuploClique(grafico);
                Assert.Equal("SubGrupo - " + grupo.Argument, grafico.Titles[0].Text);
                Assert.NotEmpty(grafico.Series[0].Points);
                Assert.Empty(Ambiente.Mensagens);
            });
        }

        /// <summary>
        /// Double-clicking a supplier point opens the margin report for the first store and the
        /// pickers' period.
        /// </summary>
        [Fact]
        public void Duplo_clique_no_fornecedor_abre_o_relatorio()
        {
            Ambiente.NovaBase();
            ComHome(f =>
            {
                string titulo = null;
                // The callback is registered before the double-click and captures the report's
                // title as the report opens.
                Ambiente.AoAbrir<Relatorios.frmRentabilidadePorMercadoria>(r => titulo = C<Control>(r, "lblTitulo").Text);
                DuploClique(C<ChartControl>(f, "chartControlRentabilidade"));
                string loja = C<GridView>(f, "gridViewResumo").GetRowCellValue(0, "Nome").ToString();
                // The period text is taken from the pickers' Text, the same text the report
                // receives.
                Assert.Equal(loja + " - Rentabilidade de Mercadoria (" + C<DateEdit>(f, "dtpStartDate").Text + " - " + C<DateEdit>(f, "dtpEndDate").Text + ")", titulo);
            });
        }

        /// <summary>
        /// Each maximize button moves its panel into panelSecundario and back to its original
        /// place. Ctrl+C on the summary table copies the focused cell.
        /// </summary>
        [Fact]
        public void Maximizar_restaurar_paineis_e_copiar_celula()
        {
            Ambiente.NovaBase();
            ComHome(f =>
            {
                var secundario = C<Panel>(f, "panelSecundario");
                // Each tuple is a button, the panel it moves and the panel's original container.
                foreach (var (botao, painel, casa) in new[]
                {
                    ("redmVendas", "panelVendas", "tableLayoutPanel8"), ("redmVendasPorFaixa", "panelPorFaixa", "tableLayoutPanel8"),
                    ("redmResumo", "panelresumo", "tableLayoutPanel7"), ("redmHorario", "panelHorario", "tableLayoutPanel7"),
                    ("redmMetas", "panelmetas", "tableLayoutPanelMetas"), ("redmRentabilidade", "panelRentabilidade", "tableLayoutPanelMetas"),
                    ("redmGruMerc", "panelGruMerc", "panel11"),
                })
                {
                    Control p = C<Control>(f, painel);
                    Control origem = C<Control>(f, casa);
                    // The cell is recorded only when the container is a TableLayoutPanel; for
                    // panel11 it stays null and only the parent is checked.
                    var celula = (origem as TableLayoutPanel)?.GetCellPosition(p);
                    // The protected OnClick is raised by name, as a click on the control would
                    // raise it.
                    Chamar(C<Control>(f, botao), "OnClick", EventArgs.Empty);
                    Assert.Same(secundario, p.Parent);
                    // Index 0 puts the maximized panel at the front of the z-order.
                    Assert.Equal(0, secundario.Controls.GetChildIndex(p));
                    Chamar(C<Control>(f, botao), "OnClick", EventArgs.Empty);
                    Assert.Same(origem, p.Parent);
                    // The second click must put the panel back in its original cell.
                    if (celula != null) Assert.Equal(celula, ((TableLayoutPanel)origem).GetPositionFromControl(p));
                }

                var grade = C<GridView>(f, "gridViewResumo");
                // Single throws unless the grid control contains exactly one DataGridView.
                Control tabela = C<GridControl>(f, "gridControlResumo").Controls.OfType<DataGridView>().Single();
                Chamar(tabela, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
                // The clipboard must hold the text of the focused cell.
                Assert.Equal(grade.GetRowCellValue(grade.FocusedRowHandle, grade.FocusedColumn).ToString(), Clipboard.GetText());
            });
        }

        /// <summary>
        /// Each menu item opens its form; titles are recorded in click order.
        /// </summary>
        [Fact]
        public void Menus_abrem_os_outros_formularios()
        {
            Ambiente.NovaBase();
            ComHome(f =>
            {
                string loja = C<GridView>(f, "gridViewResumo").GetRowCellValue(0, "Nome").ToString();
                string periodo = " (" + C<DateEdit>(f, "dtpStartDate").Text + " - " + C<DateEdit>(f, "dtpEndDate").Text + ")";
                var titulos = new List<string>();
                // Collects the title label of every form opened from here on.
                Action<Form> titulo = x => titulos.Add(C<Control>(x, "lblTitulo").Text);

                // Each callback is registered before its click, so the order of titles matches the
                // order of clicks.
                Ambiente.AoAbrir<frmRankingPorParticipacao>(titulo);
                C<BarButtonItem>(f, "barButtonItem1").PerformClick();
                Ambiente.AoAbrir<Relatorios.frmRentabilidadePorMercadoria>(titulo);
                C<BarButtonItem>(f, "barButtonItem3").PerformClick();
                Ambiente.AoAbrir<Relatorios.frmVendasPorCheckout>(titulo);
                C<BarButtonItem>(f, "barButtonItem4").PerformClick();
                Ambiente.AoAbrir<frmConexoes>(titulo);
                C<BarButtonItem>(f, "barButtonItemConexoes").PerformClick();
                Assert.Equal(new[]
                {
                    "Ranking - Top 100 Mercadorias" + periodo,
                    loja + " Rentabilidade de Mercadoria" + periodo,
                    loja + " Vendas por Checkout" + periodo,
                    "Conexões Locais",
                }, titulos);

                string parametros = null;
                // The parameters menu goes through the login form first, which is filled in and
                // confirmed as it opens.
                Ambiente.AoAbrir<frmLogin>(l =>
                {
                    C<TextEdit>(l, "txtUsuario").Text = "1";
                    C<TextEdit>(l, "txtSenha").Text = "admin";
                    C<SimpleButton>(l, "btnEntrar").PerformClick();
                });
                Ambiente.AoAbrir<frmParametros>(p => parametros = p.Text);
                C<BarButtonItem>(f, "barButtonItem2").PerformClick();
                // The parameters form opens after a successful login.
                Assert.Equal("Parâmetros", parametros);
            });
        }

        [Fact]
        public void Oracle_fora_do_ar_avisa_Offline_e_encerra()
        {
            string pasta = Ambiente.NovaBase();
            // frmHome_Load ends the process (Environment.Exit), so it runs in a child process: a
            // small program that answers the message box and opens frmHome as Program does.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The program's files are copied to a folder of their own, so the launcher can have
            // its own config next to them.
            string lanca = Path.Combine(pasta, "lanca");
            Directory.CreateDirectory(lanca);
            foreach (string arq in Directory.GetFiles(bin).Where(a => a.EndsWith(".dll") || a.EndsWith(".exe") || a.EndsWith(".config")))
                File.Copy(arq, Path.Combine(lanca, Path.GetFileName(arq)));
            // OracleProton names a host that is not this machine, as an unreachable server would.
            File.WriteAllText(Path.Combine(lanca, "Lanca.exe.config"),
                File.ReadAllText(Path.Combine(bin, "DashBoard.exe.config")).Replace("HOST=localhost", "HOST=erp.invalid"));
            // The launcher prints each message-box text, answers OK and then runs frmHome.
            File.WriteAllText(Path.Combine(lanca, "Lanca.cs"),
                "static class Lanca { [System.STAThread] static void Main() {" +
                " DevExpress.XtraEditors.XtraMessageBox.AutoAnswer = t => { System.Console.WriteLine(t); return System.Windows.Forms.DialogResult.OK; };" +
                " System.Windows.Forms.Application.Run(new DashBoard.frmHome()); } }");
            // The compile must succeed before the run means anything.
            Assert.Equal(0, Executar("mcs", "-out:Lanca.exe -r:DashBoard.exe -r:DevExpress.StandIn.dll -r:System.Windows.Forms.dll Lanca.cs", lanca, out _));

            // The child process sees the test's ERP folder through the environment; its standard
            // output is captured.
            int saida = Executar("mono", "Lanca.exe", lanca, out string texto, Path.Combine(pasta, "oracle"));

            Assert.Equal(1, saida);
            // The only output is the connection message, and the exit code above must be 1.
            Assert.Equal("Não foi possível conectar ao banco de dados. A aplicação será encerrada.", texto.Trim());
        }

        /// <summary>
        /// A custom range of one day turns the comparison back on and locks it, so per-store points
        /// are shown again.
        /// </summary>
        [Fact]
        public void Personalizado_de_um_dia_forca_a_comparacao_do_mes()
        {
            Ambiente.NovaBase();
            ComHome(f =>
            {
                C<CheckButton>(f, "btn7Dias").PerformClick();
                C<ToggleSwitch>(f, "toggleSwitchComparativo").IsOn = false;
                C<CheckButton>(f, "btnPersonalizar").PerformClick();
                C<DateEdit>(f, "dtpStartDate").EditValue = DateTime.Today.AddDays(-2);
                C<DateEdit>(f, "dtpEndDate").EditValue = DateTime.Today.AddDays(-2);
                C<SimpleButton>(f, "btnOk").PerformClick();
                Assert.True(C<ToggleSwitch>(f, "toggleSwitchComparativo").IsOn);
                Assert.False(C<ToggleSwitch>(f, "toggleSwitchComparativo").Enabled);
                Assert.Equal(3, C<ChartControl>(f, "chartControlVendas").Series["Atual"].Points.Count);
                ConfereTotais(f);
            });
        }

        /// <summary>
        /// In the per-store margin view a double-click opens no report.
        /// </summary>
        [Fact]
        public void Duplo_clique_na_margem_por_loja_nao_abre_relatorio()
        {
            Ambiente.NovaBase();
            ComHome(f =>
            {
                C<ToggleSwitch>(f, "toggleSwitchRentabilidade").IsOn = true;
                bool aberto = false;
                // Disposing the registration ends it at the close of this block.
                using (Ambiente.AoAbrir<Relatorios.frmRentabilidadePorMercadoria>(r => aberto = true))
                {
                    DuploClique(C<ChartControl>(f, "chartControlRentabilidade"));
                    // Pending events are handled inside the block, so an open queued by the
                    // double-click would still be seen.
                    Ambiente.Eventos();
                }
                Assert.False(aberto);
            });
        }

        // ---- support ----

        /// <summary>Opens frmHome as Program does (its Load runs on Show), runs the test, closes it.</summary>
        private static void ComHome(Action<frmHome> teste)
        {
            // The form is built, shown and closed inside Ambiente.Ui.
            Ambiente.Ui(() =>
            {
                var f = new frmHome();
                try
                {
                    // Showing the form runs its Load, which fills the panel.
                    f.Show();
                    Ambiente.Eventos();
                    teste(f);
                }
                finally
                {
                    // Close and Dispose run even when a check fails, so the next test starts
                    // without this form.
                    f.Close();
                    f.Dispose();
                }
            });
        }

        /// <summary>Double-clicks the first point found on the chart; returns it.</summary>
        private static SeriesPoint DuploClique(ChartControl grafico)
        {
            // Scans every 3 pixels, row by row from the top left, and double-clicks the first
            // point found. It throws when no point is found, for example on an empty or zero-sized
            // chart.
            for (int y = 0; y < grafico.Height; y += 3)
                for (int x = 0; x < grafico.Width; x += 3)
                {
                    SeriesPoint p = grafico.CalcHitInfo(x, y).SeriesPoint;
                    if (p == null) continue;
                    // The event is raised at the pixel where the point was found, with a click
                    // count of 2.
                    Chamar(grafico, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, x, y, 0));
                    return p;
                }
            throw new InvalidOperationException("nenhum ponto no gráfico " + grafico.Name);
        }

        /// <summary>Runs SQL on the ERP database of the test folder.</summary>
        private static void Erp(string pasta, string sql)
        {
            // Runs a single statement on PROTON.db in the test folder.
            using (var c = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(pasta, "oracle", "PROTON.db")))
            using (var cmd = new System.Data.SQLite.SQLiteCommand(sql, c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Picks a custom period and clicks OK.</summary>
        private static void Personalizado(frmHome f, DateTime inicio, DateTime fim)
        {
            // Personalizar enables the pickers, the dates are set, and OK applies them; this order
            // is required.
            C<CheckButton>(f, "btnPersonalizar").PerformClick();
            C<DateEdit>(f, "dtpStartDate").EditValue = inicio;
            C<DateEdit>(f, "dtpEndDate").EditValue = fim;
            C<SimpleButton>(f, "btnOk").PerformClick();
        }

        /// <summary>Refreshes the sales chart with the last-year line, as atualizadados(lojas, true) does
        /// (no button passes true with the daily view on); returns the points of that line.</summary>
        private static string AnoAnterior(frmHome f)
        {
            // The method is looked up by name only, which works only while atualizadados has no
            // overloads.
            typeof(frmHome).GetMethod("atualizadados", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { new List<int> { 2, 3, 4 }, true });
            Series s = C<ChartControl>(f, "chartControlVendas").Series["comparativo"];
            // Values are printed with the invariant culture, so the string can be compared across
            // cultures; null means there is no last-year series.
            return s == null ? null : string.Join(";", s.Points.Select(p => p.Argument + "=" + p.Values[0].ToString(CultureInfo.InvariantCulture)));
        }

        private static string Pontos(ChartControl grafico)
        {
            // Values use the current culture, so only strings built in the same culture are
            // comparable.
            return string.Join(";", grafico.Series[0].Points.Select(p => p.Argument + "=" + p.Values[0]));
        }

        /// <summary>Total, count and average ticket labels agree with the summary grid.</summary>
        private static void ConfereTotais(frmHome f)
        {
            var grade = C<GridView>(f, "gridViewResumo");
            var linhas = Enumerable.Range(0, grade.RowCount).ToList();
            // Vendas must hold decimal values; QntVendas is parsed from its text whatever its
            // type.
            decimal total = linhas.Sum(r => (decimal)grade.GetRowCellValue(r, "Vendas"));
            int vendas = linhas.Sum(r => int.Parse(grade.GetRowCellValue(r, "QntVendas").ToString()));
            Assert.True(total > 0);
            Assert.Equal(total.ToString("C"), C<LabelControl>(f, "lblValorTotal").Text);
            Assert.Equal(vendas.ToString(), C<LabelControl>(f, "lblQntdVendas").Text);
            // The average ticket uses three decimals, for example 1000 over 8 sales gives 125.000
            // in the current currency format.
            Assert.Equal((total / vendas).ToString("C3"), C<LabelControl>(f, "lblTicketMedio").Text);
        }

        /// <summary>Every panel of a period refresh is filled.</summary>
        private static void ConferePainel(frmHome f)
        {
            ConfereTotais(f);
            var grade = C<GridView>(f, "gridViewResumo");
            // The shares must add up to 1 after rounding to 6 places.
            Assert.Equal(1m, Math.Round(Enumerable.Range(0, grade.RowCount).Sum(r => (decimal)grade.GetRowCellValue(r, "Representatividade")), 6));
            // Last year's sales must be a decimal, not DBNull, on the first row.
            Assert.IsType<decimal>(grade.GetRowCellValue(0, "VendaAnoAnterior"));
            Assert.NotEmpty(C<ChartControl>(f, "chartControlRkgGrupo").Series[0].Points);
            Assert.NotEmpty(C<ChartControl>(f, "chartControlHorarios").Series[0].Points);
            // The price-band chart always has five points.
            Assert.Equal(5, C<ChartControl>(f, "chartControlVendaPorFaixa").Series[0].Points.Count);
            Assert.NotEmpty(C<ChartControl>(f, "chartControlRentabilidade").Series[0].Points);
            Assert.True(C<ArcScaleComponent>(f, "arcScaleComponent1").Value > 0);
            Assert.EndsWith("%", C<LabelComponent>(f, "labelComponent1").Text);
            // The month label is the end date as MM/yyyy.
            Assert.Equal(C<DateEdit>(f, "dtpEndDate").DateTime.ToString("MM/yyyy"), C<LabelControl>(f, "labelControl17").Text);
            // The pattern accepts "da" or "de" and "resposta" or "consulta", followed by digits
            // and commas.
            Assert.Matches(@"^Tempo d[ae] (resposta|consulta): [0-9,]+ segundos", C<BarStaticItem>(f, "barTempo").Caption);
            Assert.StartsWith("Última atualização: ", C<BarStaticItem>(f, "barUltimaAtualizacao").Caption);
        }

        /// <summary>Pumps events until the condition holds (at most 10 s).</summary>
        private static bool Esperar(Func<bool> condicao)
        {
            // Polls the condition, handling events every 50 ms; it gives false after 10 s.
            var relogio = Stopwatch.StartNew();
            while (!condicao())
            {
                if (relogio.Elapsed.TotalSeconds > 10) return false;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>Stands in for the browser: Mono 6.8 starts a URL given to Process.Start only
        /// when a program of that name is on PATH (its xdg-open fallback is broken), so a small
        /// program under that name records the call. Returns the file it writes.</summary>
        private static string FalsoNavegador(string url)
        {
            string pasta = Path.Combine(Environment.CurrentDirectory, "navegador");
            string programa = Path.Combine(pasta, url.Replace("://", ":/"));
            string aberto = Path.Combine(pasta, "aberto");
            Directory.CreateDirectory(Path.GetDirectoryName(programa));
            // The script only creates the marker file.
            File.WriteAllText(programa, "#!/bin/sh\ntouch '" + aberto + "'\n");
            Executar("chmod", "+x '" + programa + "'", pasta, out _);
            string path = Environment.GetEnvironmentVariable("PATH");
            // The folder is prepended only once, so repeated calls do not grow PATH.
            if (!path.StartsWith(pasta)) Environment.SetEnvironmentVariable("PATH", pasta + ":" + path);
            return aberto;
        }

        private static int Executar(string programa, string argumentos, string pasta, out string saida, string oracle = null)
        {
            // No shell is used and standard output is read as UTF-8.
            var info = new ProcessStartInfo(programa, argumentos)
            {
                WorkingDirectory = pasta, UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8,
            };
            // LANG is set so the child writes accented text as UTF-8.
            info.EnvironmentVariables["LANG"] = "C.UTF-8";
            if (oracle != null) info.EnvironmentVariables["ORACLE_STANDIN_DIR"] = oracle;
            using (Process p = Process.Start(info))
            {
                // After 120 s the process is killed and -1 is returned, with empty output.
                if (!p.WaitForExit(120000)) { p.Kill(); saida = ""; return -1; }
                saida = p.StandardOutput.ReadToEnd();
                return p.ExitCode;
            }
        }
    }
}
