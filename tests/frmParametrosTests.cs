/*
 * Drives the settings form frmParametros through xUnit tests covering its connection, goal,
 * daily-weight and user tabs. Each test rebuilds the base with Ambiente.NovaBase, empties the
 * cloud table conexoes_proton, and then runs its steps inside Tela, which opens the form under
 * pt-BR and always closes and disposes it afterwards. Steps act through the form's controls, focus
 * moves and protected On... methods, then check three things: the controls, the messages gathered
 * in Ambiente.Mensagens, and the rows read back through Nuvem (MySQL) and Oracle (SQLite files
 * with the ERP attached). Vendas recomputes expected sales on its own, so the history the form
 * shows can be compared, and failure cases are staged with SQLite triggers that abort one chosen
 * write.
 */
using System;
using System.Configuration;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using MySql.Data.MySqlClient;
using Xunit;

using static DashBoard.Tests.Ambiente;

namespace DashBoard.Tests
{
    /// <summary>Settings form: connections, goals, daily weights and users.</summary>
    public class frmParametrosTests
    {
        /// <summary>
        /// Read once, when the type loads, from the MySQLNuvem entry; each Nuvem call opens its own
        /// connection with it. If the entry is absent, the type initializer throws and every test
        /// in the class fails.
        /// </summary>
        private static readonly string nuvem = ConfigurationManager.ConnectionStrings["MySQLNuvem"].ConnectionString;
        /// <summary>
        /// Captured once at type load, so every month calculation below uses the same day even if a
        /// run crosses midnight.
        /// </summary>
        private static readonly DateTime hoje = DateTime.Today;
        /// <summary>
        /// First day of the current month; history windows are taken from it by subtracting one or
        /// two years.
        /// </summary>
        private static readonly DateTime inicioMes = new DateTime(hoje.Year, hoje.Month, 1);
        /// <summary>
        /// Expected number of weight rows for the goal month: one per day, e.g. 30 for April.
        /// </summary>
        private static readonly int diasMes = DateTime.DaysInMonth(hoje.Year, hoje.Month);
        /// <summary>
        /// Runs well past 100 characters, the limit the tests expect the cloud to enforce, so
        /// saving it must fail.
        /// </summary>
        private const string NomeLongo = "Loja Salvador - Shopping da Bahia - Avenida Tancredo Neves, 3133 - Caminho das Árvores - Salvador, BA, Brasil";

        [Fact]
        public void Conexoes_novo_salvar_editar_cancelar_e_checar()
        {
            Ambiente.NovaBase();
            Nuvem("TRUNCATE TABLE conexoes_proton");
            Tela(f =>
            {
                var grade = C<GridView>(f, "gridViewParametros");
                // The table was just truncated, so the grid must open empty.
                Assert.Equal(0, grade.RowCount);

                // The first store points at this machine; the second uses hosts under the reserved
                // .invalid name, which never resolve, so the later connection check must mark it
                // inactive.
                Nova(f, "Loja Salvador", "localhost", "127.0.0.1", "LOJA02", "2", local: true);
                Nova(f, "Loja Ilheus", "loja-remota.invalid", "loja-remota.invalid", "LOJA05", "5", local: false);
                Assert.Equal(2, grade.RowCount);
                // Counting the success messages shows that each of the two saves reported success
                // on its own.
                Assert.Equal(2, Ambiente.Mensagens.Count(m => m == "Dados salvos com sucesso!"));

                // pick the second one, edit and save (update)
                grade.FocusedRowHandle = 1;
                // Setting FocusedRowHandle alone must fill the edit boxes from that row; row 1 is
                // expected to be the second store saved.
                Assert.Equal("Loja Ilheus", C<TextEdit>(f, "txtNome").Text);
                Assert.Equal("LOJA05", C<TextEdit>(f, "txtSID").Text);
                // Adding the accent makes the stored name distinguishable from the old value.
                C<TextEdit>(f, "txtNome").Text = "Loja Ilhéus";
                Clicar(C<SimpleButton>(f, "btnSalvar"));
                // The count stays at 2, which proves the save updated the row rather than
                // inserting a new one.
                Assert.Equal(2, Convert.ToInt32(Nuvem("SELECT COUNT(*) FROM conexoes_proton")));
                Assert.Equal("Loja Ilhéus", Nuvem("SELECT nome FROM conexoes_proton WHERE sid = 'LOJA05'"));

                // new, typed, then cancelled: nothing is written and the fields are cleared
                Clicar(C<CheckButton>(f, "btnNovo"));
                C<TextEdit>(f, "txtNome").Text = "Rascunho";
                Clicar(C<SimpleButton>(f, "btnCancelar"));
                // The cancelled draft must leave the row count unchanged.
                Assert.Equal(2, Convert.ToInt32(Nuvem("SELECT COUNT(*) FROM conexoes_proton")));
                Assert.Equal("", C<TextEdit>(f, "txtNome").Text);

                // check all: the store on this machine answers, the remote one does not
                Clicar(C<CheckButton>(f, "btnChecaConexoes"));
                Assert.Contains("Conexões checadas com sucesso", Ambiente.Mensagens);
                // ativo is 1 only for the store whose host answered during the check.
                Assert.Equal(1, Convert.ToInt32(Nuvem("SELECT ativo FROM conexoes_proton WHERE sid = 'LOJA02'")));
                Assert.Equal(0, Convert.ToInt32(Nuvem("SELECT ativo FROM conexoes_proton WHERE sid = 'LOJA05'")));
                // conexaoLocal is stored from the toggle that Nova set for this store.
                Assert.True(Convert.ToBoolean(Nuvem("SELECT conexaoLocal FROM conexoes_proton WHERE sid = 'LOJA02'")));
                // The rows are keyed by sid rather than by position, so the asserts do not depend
                // on the grid's order after the check reloads it; ToDictionary also throws if a
                // sid appears twice.
                var ativos = Enumerable.Range(0, grade.RowCount).ToDictionary(
                    i => (string)grade.GetRowCellValue(i, "sid"), i => Convert.ToBoolean(grade.GetRowCellValue(i, "ativo")));
                Assert.True(ativos["LOJA02"]);
                Assert.False(ativos["LOJA05"]);
            });
        }

        [Fact]
        public void Conexao_nova_recusada_pela_nuvem_nao_e_dada_como_salva()
        {
            Ambiente.NovaBase();
            Nuvem("TRUNCATE TABLE conexoes_proton");
            Tela(f =>
            {
                // the cloud refuses a name past its 100 characters: the form keeps what was typed
                Nova(f, NomeLongo, "localhost", "127.0.0.1", "LOJA02", "2", local: true);
                // The refusal message must name the offending column.
                Assert.Contains(Ambiente.Mensagens, m => m.Contains("nome"));
                Assert.DoesNotContain("Dados salvos com sucesso!", Ambiente.Mensagens);
                // Nothing reaches the cloud table after the refusal.
                Assert.Equal(0, Convert.ToInt32(Nuvem("SELECT COUNT(*) FROM conexoes_proton")));
                // The typed values stay in the boxes, so the user can correct them instead of
                // retyping everything.
                Assert.Equal(NomeLongo, C<TextEdit>(f, "txtNome").Text);
                Assert.Equal("LOJA02", C<TextEdit>(f, "txtSID").Text);
            });
        }

        [Fact]
        public void Conexao_editada_recusada_pela_nuvem_mantem_a_edicao()
        {
            Ambiente.NovaBase();
            Nuvem("TRUNCATE TABLE conexoes_proton");
            Tela(f =>
            {
                Nova(f, "Loja Salvador", "localhost", "127.0.0.1", "LOJA02", "2", local: true);
                Nova(f, "Loja Ilheus", "loja-remota.invalid", "loja-remota.invalid", "LOJA05", "5", local: false);
                C<GridView>(f, "gridViewParametros").FocusedRowHandle = 1;
                // Clearing the messages here keeps the two earlier successes from satisfying or
                // confusing the checks for the refused edit.
                Ambiente.Mensagens.Clear();
                C<TextEdit>(f, "txtNome").Text = NomeLongo;
                Clicar(C<SimpleButton>(f, "btnSalvar"));
                Assert.Contains(Ambiente.Mensagens, m => m.Contains("nome"));
                Assert.DoesNotContain("Dados salvos com sucesso!", Ambiente.Mensagens);
                // The stored row still holds the name from before the refused edit.
                Assert.Equal("Loja Ilheus", Nuvem("SELECT nome FROM conexoes_proton WHERE sid = 'LOJA05'"));
                Assert.Equal(NomeLongo, C<TextEdit>(f, "txtNome").Text);
                Assert.Equal("LOJA05", C<TextEdit>(f, "txtSID").Text);
            });
        }

        [Fact]
        public void Metas_carregar_historico_crescimento_atualizar_e_nova()
        {
            // NovaBase returns the folder that Oracle and Vendas read from.
            string pasta = Ambiente.NovaBase();
            Nuvem("TRUNCATE TABLE conexoes_proton");
            Tela(f =>
            {
                var metas = C<GridView>(f, "gridViewMetas");
                Aba(f, "xtraTabPage3");
                Clicar(C<SimpleButton>(f, "btnSelecionaMesMeta"));
                // The seeded goals for the current month belong to stores 2, 3 and 4, in that
                // order.
                Assert.Equal(new[] { "2", "3", "4" }, Enumerable.Range(0, metas.RowCount).Select(i => metas.GetRowCellValue(i, "MTA_UNIDADE_FK_PK").ToString()));

                // pick store 3: its goal, last year's and the year before's sales, its weights
                metas.FocusedRowHandle = 1;
                // A double-click opens the goal on the focused row, which here is store 3.
                DuploClique(C<GridControl>(f, "gridControlMetas"));
                Assert.Equal("3", C<TextEdit>(f, "txtMetaCodUnd").Text);
                Assert.Equal("LOJA FSA", C<TextEdit>(f, "txtMetaFantasia").Text);
                // Expected sales for the same month one and two years back, computed straight from
                // the ERP tables.
                decimal venda1 = Vendas(pasta, 3, inicioMes.AddYears(-1)), venda2 = Vendas(pasta, 3, inicioMes.AddYears(-2));
                // Tela set pt-BR, so "C" produces the same currency text the form shows.
                Assert.Equal(venda1.ToString("C"), C<TextEdit>(f, "txtMetaVenda1Ano").Text);
                Assert.Equal(venda2.ToString("C"), C<TextEdit>(f, "txtMetaVenda2Anos").Text);
                Assert.EndsWith("Und:3", C<RadioButton>(f, "chkTotal1Ano").Text);
                // The weights grid holds one row per day of the current month.
                Assert.Equal(diasMes, C<GridView>(f, "gridViewPesos").RowCount);

                // growth on last year's sales, then update the goal
                C<RadioButton>(f, "chkTotal1Ano").Checked = true;
                // The history button is expected to be enabled once a history period is chosen.
                Assert.True(C<SimpleButton>(f, "btnCarregaHistorico").Enabled);
                C<TextEdit>(f, "txtMetaCrescDesejado").Text = "10";
                C<TextEdit>(f, "txtBiGMetaCrescDesejado").Text = "30";
                C<TextEdit>(f, "txtMetaTktDesejado").Text = "5";
                Clicar(C<SimpleButton>(f, "btnAplicaCrescimento"));
                // The goal is last year's sales plus 10%, rounded to whole units with Math.Round's
                // default to-even rule; e.g. 12345.67 × 1.1 = 13580.237, which becomes 13580. Only
                // the 10 feeds this figure; the 30 and the 5 go to other boxes.
                decimal meta = Math.Round(venda1 * 1.1m);
                Assert.Equal(meta.ToString("C"), C<TextEdit>(f, "txtMetaMeta").Text);
                Clicar(C<CheckButton>(f, "btnSalvarMeta"));
                Assert.Contains("Dados salvos com sucesso!", Ambiente.Mensagens);
                // The stored MTA_META must equal the value shown.
                Assert.Equal(meta, Convert.ToDecimal(Oracle(pasta, "SELECT MTA_META FROM BIG_METAS WHERE MTA_UNIDADE_FK_PK = 3")));

                // a goal opened, then a new one for store 5, which sold nothing: its history comes from store 2
                DuploClique(C<GridControl>(f, "gridControlMetas"));
                // A goal is loaded before the new one is started.
                Assert.NotEqual("", C<TextEdit>(f, "txtMetaCodUnd").Text);
                Ambiente.Mensagens.Clear();
                // The next confirmation is answered Yes, so the question about using another store
                // opens the substitute panel.
                Ambiente.Resposta = DialogResult.Yes;
                Clicar(C<SimpleButton>(f, "btnNovaMeta"));
                // Store 5 has no sales in the seeded base, so validating its code raises that
                // question.
                Validar(f, C<TextEdit>(f, "txtMetaCodUnd"), "5");
                Assert.Contains(Ambiente.Mensagens, m => m.EndsWith("Considerar outra unidade?"));
                Assert.True(C<GroupControl>(f, "grpConsideraOutraUND").Visible);
                // Store 2 stands in for both the one-year and the two-year history.
                C<TextEdit>(f, "txtMetaCodUnd1Ano").Text = "2";
                C<TextEdit>(f, "txtMetaCodUnd2Anos").Text = "2";
                Clicar(C<SimpleButton>(f, "btnOkConsideraOutraUND"));
                // The one-year history now shows store 2's sales for last year's month.
                Assert.Equal(Vendas(pasta, 2, inicioMes.AddYears(-1)).ToString("C"), C<TextEdit>(f, "txtMetaVenda1Ano").Text);
                // Values are typed in pt-BR currency format: dot for thousands, comma for
                // decimals.
                C<TextEdit>(f, "txtMetaMeta").Text = "R$ 50.000,00";
                C<TextEdit>(f, "txtMetaBiGMeta").Text = "R$ 60.000,00";
                C<TextEdit>(f, "txtMetaTktMedio").Text = "R$ 80,00";
                Clicar(C<CheckButton>(f, "btnSalvarMeta"));
                Assert.Contains("Dados salvos com sucesso!", Ambiente.Mensagens);
                // The new goal for store 5 is stored with the typed amount.
                Assert.Equal(50000m, Convert.ToDecimal(Oracle(pasta, "SELECT MTA_META FROM BIG_METAS WHERE MTA_UNIDADE_FK_PK = 5")));
                // The saved goal adds a fourth row to the list of stores 2, 3 and 4.
                Assert.Equal(4, metas.RowCount);
            });
        }

        [Fact]
        public void Historico_de_dois_anos_pode_ser_escolhido()
        {
            Ambiente.NovaBase();
            Nuvem("TRUNCATE TABLE conexoes_proton");
            Tela(f =>
            {
                var um = C<RadioButton>(f, "chkTotal1Ano");
                var dois = C<RadioButton>(f, "chkTotal2Anos");
                Aba(f, "xtraTabPage3");
                um.Checked = true;
                // the user picks two years; both boxes' handlers run, as for a change of each
                dois.Checked = true;
                // Each private handler is called with its own box as sender, the one-year box
                // first. GetMethod returns null if a handler is renamed, and then Invoke throws.
                foreach (var (caixa, metodo) in new[] { (um, "chkTotal1Ano_CheckedChanged"), (dois, "chkTotal2Anos_CheckedChanged") })
                {
                    typeof(frmParametros).GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { caixa, EventArgs.Empty });
                    Ambiente.Eventos();
                }
                // After both handlers have run, the two-year choice must win and the one-year box
                // must end up unchecked.
                Assert.True(dois.Checked);
                Assert.False(um.Checked);
            });
        }

        [Fact]
        public void Metas_sem_mes_escolhido_nao_derrubam_a_tela()
        {
            Ambiente.NovaBase();
            Nuvem("TRUNCATE TABLE conexoes_proton");
            Tela(f =>
            {
                Aba(f, "xtraTabPage3");
                // A null EditValue means no month is chosen.
                C<DateEdit>(f, "dateEditMeta").EditValue = null;
                Clicar(C<SimpleButton>(f, "btnSelecionaMesMeta"));
                // Loading goals without a month must give an empty list rather than an exception.
                Assert.Equal(0, C<GridView>(f, "gridViewMetas").RowCount);
                Clicar(C<CheckButton>(f, "btnSalvarMeta"));
                // Saving with nothing loaded must not report success.
                Assert.DoesNotContain("Dados salvos com sucesso!", Ambiente.Mensagens);
            });
        }

        [Fact]
        public void Pesos_sugerir_preencher_deslocar_roda_e_salvar()
        {
            string pasta = Ambiente.NovaBase();
            Nuvem("TRUNCATE TABLE conexoes_proton");
            Tela(f =>
            {
                var pesos = C<GridView>(f, "gridViewPesos");
                var sugestao = C<GridView>(f, "gridViewSugestao");
                // The Meta series of the sales chart, kept so the test can check that the chart
                // follows changes to the weights.
                var meta = C<ChartControl>(f, "chartControlVendas").Series["Meta"];
                Aba(f, "xtraTabPage3");
                Clicar(C<SimpleButton>(f, "btnSelecionaMesMeta"));
                // Without a focus change, the double-click opens the first goal, store 2.
                DuploClique(C<GridControl>(f, "gridControlMetas"));          // store 2
                C<RadioButton>(f, "chkTotal1Ano").Checked = true;

                // suggestion: one row per day of last year's month, shares of its sales
                Clicar(C<SimpleButton>(f, "btnCarregaHistorico"));
                // Last year's month can differ in length from this one, as February does in a leap
                // year.
                int diasAntes = DateTime.DaysInMonth(hoje.Year - 1, hoje.Month);
                Assert.Equal(diasAntes, sugestao.RowCount);
                Assert.Equal(diasAntes, C<ChartControl>(f, "chartControlHistorico").Series["Meta"].Points.Count);
                // The suggested daily shares of last year's sales add up to 1 when rounded to two
                // places.
                Assert.Equal(1m, Math.Round(Soma(sugestao, "PERCENTUAL_DO_DIA"), 2));

                // even split: sums to exactly 1, the chart follows
                Clicar(C<SimpleButton>(f, "btnPreenchePesosVazio"));
                Assert.Equal(diasMes, pesos.RowCount);
                // The even split must add up to exactly 1, not merely after rounding.
                Assert.Equal(1m, Soma(pesos, "MTA_PESO"));
                Assert.Equal(diasMes, meta.Points.Count);

                // copy by day: day d gets the suggestion's day d
                Clicar(C<SimpleButton>(f, "btnPreenchePesos"));
                // The values are compared as boxed objects, so the suggestion and the weight cell
                // must have the same type as well as the same value.
                Assert.Equal(sugestao.GetRowCellValue(0, "PERCENTUAL_DO_DIA"), pesos.GetRowCellValue(0, "MTA_PESO"));
                Assert.Equal(new DateTime(hoje.Year, hoje.Month, 1), pesos.GetRowCellValue(0, "MTA_DATA"));

                // by weekday: the first weighted day has the suggestion's first weekday
                Clicar(C<SimpleButton>(f, "simpleButton1"));
                Assert.Equal(diasMes, pesos.RowCount);
                // Index of the first day with a nonzero weight; days before it received no share
                // from the weekday fill.
                int primeiro = Enumerable.Range(0, pesos.RowCount).First(i => Convert.ToDecimal(pesos.GetRowCellValue(i, "MTA_PESO")) != 0);
                // That first weighted day falls on the same weekday as the suggestion's first day.
                Assert.Equal(((DateTime)sugestao.GetRowCellValue(0, "TPED_DATA_EMISSAO")).DayOfWeek, ((DateTime)pesos.GetRowCellValue(primeiro, "MTA_DATA")).DayOfWeek);

                // one day forward: day 2 gets the suggestion's day 1
                Clicar(C<SimpleButton>(f, "btnD2"));
                // Shifting forward moves the suggestion one day later: suggestion row 0 lands in
                // weight row 1.
                Assert.Equal(Convert.ToDecimal(sugestao.GetRowCellValue(0, "PERCENTUAL_DO_DIA")), Convert.ToDecimal(pesos.GetRowCellValue(1, "MTA_PESO")));
                // one day back: day 1 gets the suggestion's day 2
                Clicar(C<SimpleButton>(f, "btnD1"));
                // Shifting back moves it one day earlier: suggestion row 1 lands in weight row 0.
                Assert.Equal(Convert.ToDecimal(sugestao.GetRowCellValue(1, "PERCENTUAL_DO_DIA")), Convert.ToDecimal(pesos.GetRowCellValue(0, "MTA_PESO")));

                // the mouse wheel on the weight being edited nudges it by 0.001 and the chart shows it
                Clicar(C<SimpleButton>(f, "btnPreenchePesosVazio"));
                TextEdit editor = Editar(C<GridControl>(f, "gridControlPesos"), pesos, 0, "MTA_PESO");
                decimal antes = decimal.Parse(editor.Text);
                // A delta of +120 is one notch of the wheel away from the user.
                Roda(editor, 120);
                Assert.Equal(antes + 0.001m, decimal.Parse(editor.Text));
                // The chart holds doubles, so the comparison uses a precision of 6 decimal places.
                Assert.Equal((double)(antes + 0.001m), meta.Points[0].Values[0], 6);

                // save: the stored weights are replaced by the grid's
                Clicar(C<SimpleButton>(f, "btnPreenchePesosVazio"));
                Clicar(C<SimpleButton>(f, "btnSalvarPesos"));
                Assert.Contains("Dados salvos com sucesso!", Ambiente.Mensagens);
                // COUNT comes back from SQLite as an integer type, so both sides are compared as
                // strings.
                Assert.Equal(diasMes.ToString(), Oracle(pasta, "SELECT COUNT(*) FROM BIG_METAS_PESO WHERE MTA_UNIDADE_FK_PK = 2").ToString());
                // The sum is rounded to 4 places before comparing, so small decimal leftovers in
                // the stored weights do not fail the check.
                Assert.Equal(1m, Convert.ToDecimal(Oracle(pasta, "SELECT ROUND(SUM(MTA_PESO), 4) FROM BIG_METAS_PESO WHERE MTA_UNIDADE_FK_PK = 2")));
            });
        }

        [Fact]
        public void Pesos_de_fevereiro_bissexto_vao_para_ano_comum()
        {
            Ambiente.NovaBase();
            Nuvem("TRUNCATE TABLE conexoes_proton");
            Tela(f =>
            {
                var pesos = C<GridView>(f, "gridViewPesos");
                Aba(f, "xtraTabPage3");
                Clicar(C<SimpleButton>(f, "btnSelecionaMesMeta"));
                DuploClique(C<GridControl>(f, "gridControlMetas"));          // store 2
                // The goal month is set to February 2025, a common year, so last year's month has
                // 29 days.
                C<DateEdit>(f, "dateEditMeta").EditValue = new DateTime(2025, 2, 1);
                C<RadioButton>(f, "chkTotal1Ano").Checked = true;
                Clicar(C<SimpleButton>(f, "btnCarregaHistorico"));
                // The suggestion covers February 2024, a leap year, with 29 rows.
                Assert.Equal(29, C<GridView>(f, "gridViewSugestao").RowCount);   // February 2024

                // each fill keeps the days February 2025 has, and the day shifts still work
                foreach (string botao in new[] { "btnPreenchePesos", "btnD2", "btnD1" })
                {
                    Clicar(C<SimpleButton>(f, botao));
                    // Every fill keeps only the 28 days of the goal month, so the suggestion's
                    // 29th day is not carried over.
                    Assert.Equal(28, pesos.RowCount);
                    Assert.Equal(new DateTime(2025, 2, 1), pesos.GetRowCellValue(0, "MTA_DATA"));
                    Assert.Equal(new DateTime(2025, 2, 28), pesos.GetRowCellValue(27, "MTA_DATA"));
                }
                // Mensagens must be empty here, so no step in the test showed a message.
                Assert.Empty(Ambiente.Mensagens);
            });
        }

        [Fact]
        public void Pesos_com_insercao_recusada_mantem_os_pesos_antigos()
        {
            string pasta = Ambiente.NovaBase();
            Nuvem("TRUNCATE TABLE conexoes_proton");
            // the database refuses the weight of the 15th
            Oracle(pasta, "CREATE TRIGGER recusa_dia_15 BEFORE INSERT ON BIG_METAS_PESO WHEN strftime('%d', NEW.MTA_DATA) = '15' " +
                "BEGIN SELECT RAISE(ABORT, 'ORA-01653: unable to extend table'); END");
            Tela(f =>
            {
                Aba(f, "xtraTabPage3");
                Clicar(C<SimpleButton>(f, "btnSelecionaMesMeta"));
                DuploClique(C<GridControl>(f, "gridControlMetas"));          // store 2
                Clicar(C<SimpleButton>(f, "btnPreenchePesosVazio"));
                Clicar(C<SimpleButton>(f, "btnSalvarPesos"));
                // The database's error text reaches the user.
                Assert.Contains(Ambiente.Mensagens, m => m.Contains("ORA-01653"));
                Assert.DoesNotContain("Dados salvos com sucesso!", Ambiente.Mensagens);
                // The stored weights still number one per day of the month, so the failed insert
                // did not wipe the previous set.
                Assert.Equal(diasMes.ToString(), Oracle(pasta, "SELECT COUNT(*) FROM BIG_METAS_PESO WHERE MTA_UNIDADE_FK_PK = 2").ToString());
            });
        }

        [Fact]
        public void Usuarios_listar_editar_novo_e_apagar()
        {
            string pasta = Ambiente.NovaBase();
            Nuvem("TRUNCATE TABLE conexoes_proton");
            Tela(f =>
            {
                var usuarios = C<GridView>(f, "gridViewUsuario");
                Aba(f, "xtraTabPage4");
                // The seeded base has two users; their stores are shown joined as "2, 3, 4".
                Assert.Equal(2, usuarios.RowCount);
                Assert.Equal("2, 3, 4", usuarios.GetRowCellValue(0, "USU_COD_UNIDADE"));

                // pick user 2 and change its stores and board flag
                usuarios.FocusedRowHandle = 1;
                Assert.Equal("2", C<TextEdit>(f, "txtUsuCodigo").Text);
                Assert.Equal("OPERADOR DEMO", C<TextEdit>(f, "txtUsuNome").Text);
                C<TextEdit>(f, "txtUsuUnidades").Text = "3, 4";
                // The board toggle is stored as "S" when on.
                C<ToggleSwitch>(f, "swtUsuDiretoria").IsOn = true;
                Clicar(C<SimpleButton>(f, "btnUsuSalvar"));
                // GROUP_CONCAT over the ordered subquery yields "3,4" without spaces, which proves
                // the form split the typed "3, 4" into one access row per store.
                Assert.Equal("3,4", Oracle(pasta, "SELECT GROUP_CONCAT(USU_COD_UNIDADE) FROM (SELECT USU_COD_UNIDADE FROM BIG_USUARIOS_ACESSOS WHERE USU_USUARIO_FK_PK = 2 ORDER BY 1)"));
                Assert.Equal("S", Oracle(pasta, "SELECT USU_DIRETORIA FROM BIG_USUARIOS WHERE USU_USUARIO_FK_PK = 2"));

                // new user 3: the name comes from the ERP's user table
                Clicar(C<CheckButton>(f, "btnUsuNovo"));
                // The code box becomes editable only for a new user.
                Assert.True(C<TextEdit>(f, "txtUsuCodigo").Enabled);
                C<TextEdit>(f, "txtUsuCodigo").Text = "3";
                // Typing the code fills in the name from the ERP's user table.
                Assert.Equal("GERENTE LOJA FSA", C<TextEdit>(f, "txtUsuNome").Text);
                C<TextEdit>(f, "txtUsuSenha").Text = "fsa123";
                C<TextEdit>(f, "txtUsuRepeteSenha").Text = "fsa123";
                C<TextEdit>(f, "txtUsuUnidades").Text = "3";
                Clicar(C<SimpleButton>(f, "btnUsuSalvar"));
                Assert.Equal(3, usuarios.RowCount);
                Assert.Equal("fsa123", Oracle(pasta, "SELECT USU_SENHA FROM BIG_USUARIOS WHERE USU_USUARIO_FK_PK = 3"));
                // ToString is used because SQLite may return the store code as an integer.
                Assert.Equal("3", Oracle(pasta, "SELECT USU_COD_UNIDADE FROM BIG_USUARIOS_ACESSOS WHERE USU_USUARIO_FK_PK = 3").ToString());

                // delete it again, after confirming
                usuarios.FocusedRowHandle = 2;
                Assert.Equal("3", C<TextEdit>(f, "txtUsuCodigo").Text);
                // Answers Yes to the delete confirmation.
                Ambiente.Resposta = DialogResult.Yes;
                Clicar(C<SimpleButton>(f, "btnApagar"));
                Assert.Contains("Usuário deletado com sucesso!", Ambiente.Mensagens);
                Assert.Equal(2, usuarios.RowCount);
                // Deleting the user also removes its access rows.
                Assert.Equal("0", Oracle(pasta, "SELECT COUNT(*) FROM BIG_USUARIOS_ACESSOS WHERE USU_USUARIO_FK_PK = 3").ToString());
            });
        }

        [Fact]
        public void Usuario_que_falha_ao_salvar_fica_como_estava()
        {
            string pasta = Ambiente.NovaBase();
            Nuvem("TRUNCATE TABLE conexoes_proton");
            // Lists user 2's stores in order, joined with commas; it is run after each failed
            // save.
            const string unidades = "SELECT GROUP_CONCAT(USU_COD_UNIDADE) FROM (SELECT USU_COD_UNIDADE FROM BIG_USUARIOS_ACESSOS WHERE USU_USUARIO_FK_PK = 2 ORDER BY 1)";
            Tela(f =>
            {
                Aba(f, "xtraTabPage4");
                var usuarios = C<GridView>(f, "gridViewUsuario");

                // the user's own row cannot be updated: its stores stay as they were
                Oracle(pasta, "CREATE TRIGGER falha_usuario BEFORE UPDATE ON BIG_USUARIOS BEGIN SELECT RAISE(ABORT, 'usuario bloqueado'); END");
                usuarios.FocusedRowHandle = 1;
                C<TextEdit>(f, "txtUsuUnidades").Text = "2, 4";
                Clicar(C<SimpleButton>(f, "btnUsuSalvar"));
                Assert.Contains(Ambiente.Mensagens, m => m.Contains("usuario bloqueado"));
                Assert.DoesNotContain("Dados salvos com sucesso!", Ambiente.Mensagens);
                // User 2 keeps its single store 3 even though "2, 4" was typed.
                Assert.Equal("3", Oracle(pasta, unidades));

                // the second store cannot be inserted: the old stores are not lost
                Oracle(pasta, "DROP TRIGGER falha_usuario");
                // The CAST makes the match work whether the code is stored as an integer or as
                // text.
                Oracle(pasta, "CREATE TRIGGER falha_unidade BEFORE INSERT ON BIG_USUARIOS_ACESSOS WHEN CAST(NEW.USU_COD_UNIDADE AS TEXT) = '9' BEGIN SELECT RAISE(ABORT, 'unidade bloqueada'); END");
                usuarios.FocusedRowHandle = 1;
                C<TextEdit>(f, "txtUsuUnidades").Text = "4, 9";
                Clicar(C<SimpleButton>(f, "btnUsuSalvar"));
                Assert.Contains(Ambiente.Mensagens, m => m.Contains("unidade bloqueada"));
                Assert.DoesNotContain("Dados salvos com sucesso!", Ambiente.Mensagens);
                // Store 3 survives although store 4 came before the refused 9, so the earlier rows
                // of the same save did not stick.
                Assert.Equal("3", Oracle(pasta, unidades));
            });
        }

        [Fact]
        public void Pesos_que_nao_somam_100_nao_sao_salvos()
        {
            string pasta = Ambiente.NovaBase();
            Nuvem("TRUNCATE TABLE conexoes_proton");
            Tela(f =>
            {
                var pesos = C<GridView>(f, "gridViewPesos");
                Aba(f, "xtraTabPage3");
                Clicar(C<SimpleButton>(f, "btnSelecionaMesMeta"));
                DuploClique(C<GridControl>(f, "gridControlMetas"));
                Clicar(C<SimpleButton>(f, "btnPreenchePesosVazio"));
                TextEdit editor = Editar(C<GridControl>(f, "gridControlPesos"), pesos, 0, "MTA_PESO");
                // pt-BR uses a comma as the decimal separator, so this means one half.
                editor.Text = "0,5";
                // Enter commits the editor's text into the cell.
                Enter(editor);
                // With day 1 at 0.5 and the rest from the even split, the total is no longer 1.
                Assert.Equal(0.5m, Convert.ToDecimal(pesos.GetRowCellValue(0, "MTA_PESO")));

                Clicar(C<SimpleButton>(f, "btnSalvarPesos"));
                Assert.Contains("O totalizador dos pesos deve ser 100%!", Ambiente.Mensagens);
                Assert.DoesNotContain("Dados salvos com sucesso!", Ambiente.Mensagens);
                // The stored weights still total 1 after the refusal.
                Assert.Equal(1m, Convert.ToDecimal(Oracle(pasta, "SELECT ROUND(SUM(MTA_PESO), 4) FROM BIG_METAS_PESO WHERE MTA_UNIDADE_FK_PK = 2")));
            });
        }

        [Fact]
        public void Senha_repetida_diferente_e_recusada()
        {
            Ambiente.NovaBase();
            Nuvem("TRUNCATE TABLE conexoes_proton");
            Tela(f =>
            {
                Aba(f, "xtraTabPage4");
                C<TextEdit>(f, "txtUsuSenha").Text = "nova";
                C<TextEdit>(f, "txtUsuRepeteSenha").Text = "outra";
                // Moving the focus out of the repeat box runs the form's check of the two
                // passwords.
                Sair(f, C<TextEdit>(f, "txtUsuRepeteSenha"), C<TextEdit>(f, "txtUsuUnidades"));
                Assert.Contains("As senhas não conferem!", Ambiente.Mensagens);
            });
        }

        [Fact]
        public void Historico_de_unidade_sem_vendas_sem_outra_unidade_fica_vazio()
        {
            Ambiente.NovaBase();
            Nuvem("TRUNCATE TABLE conexoes_proton");
            Tela(f =>
            {
                // Both questions about using another store are answered No.
                Ambiente.Resposta = DialogResult.No;
                Aba(f, "xtraTabPage3");
                Validar(f, C<TextEdit>(f, "txtMetaCodUnd"), "5");
                // The question is expected to be asked exactly twice.
                Assert.Equal(2, Ambiente.Mensagens.Count(m => m.EndsWith("Considerar outra unidade?")));
                // With No answered, the substitute-store panel stays hidden.
                Assert.False(C<GroupControl>(f, "grpConsideraOutraUND").Visible);
                // No history is filled in, but the store's name is still loaded.
                Assert.Equal("", C<TextEdit>(f, "txtMetaVenda1Ano").Text);
                Assert.Equal("LOJA ILHEUS", C<TextEdit>(f, "txtMetaFantasia").Text);
            });
        }

        [Fact]
        public void Sugestao_de_dois_anos_cobre_o_mes_inteiro()
        {
            Ambiente.NovaBase();
            Nuvem("TRUNCATE TABLE conexoes_proton");
            Tela(f =>
            {
                Aba(f, "xtraTabPage3");
                Clicar(C<SimpleButton>(f, "btnSelecionaMesMeta"));
                DuploClique(C<GridControl>(f, "gridControlMetas"));
                C<RadioButton>(f, "chkTotal2Anos").Checked = true;
                Clicar(C<SimpleButton>(f, "btnCarregaHistorico"));
                var sugestao = C<GridView>(f, "gridViewSugestao");
                // Last day of the current month two years back. For a March goal: the first of
                // March two years earlier, plus one month gives the first of April, minus one day
                // gives March 31, so 31 rows are expected.
                DateTime fim = inicioMes.AddYears(-2).AddMonths(1).AddDays(-1);
                Assert.Equal(fim.Day, sugestao.RowCount);
                // The last suggested day must be that date exactly, midnight included.
                Assert.Equal(fim, sugestao.GetRowCellValue(sugestao.RowCount - 1, "TPED_DATA_EMISSAO"));
            });
        }

        // ---------- helpers ----------

        /// <summary>Opens the form as frmHome does (new frmParametros(), shown) in pt-BR, runs the test, closes it.</summary>
        private static void Tela(Action<frmParametros> teste)
        {
            // The form is built, used and disposed entirely inside the block passed to
            // Ambiente.Ui.
            Ambiente.Ui(() =>
            {
                // The thread's culture is saved so that finally can restore it.
                CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
                // pt-BR makes currency and decimal formats match texts such as "R$ 50.000,00" and
                // "0,5".
                Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
                var f = new frmParametros();
                try
                {
                    // Show runs the form's load, so its grids are filled before the test starts.
                    f.Show();
                    Ambiente.Eventos();
                    teste(f);
                }
                finally
                {
                    // This runs even when an assert fails, so the form is closed and disposed and
                    // later work on this thread gets its culture back.
                    f.Close();
                    f.Dispose();
                    Thread.CurrentThread.CurrentCulture = cultura;
                }
            });
        }

        /// <summary>
        /// Starts a new connection, fills in every field, and saves it.
        /// </summary>
        private static void Nova(frmParametros f, string nome, string hostLocal, string hostRemoto, string sid, string codUnidade, bool local)
        {
            var novo = C<CheckButton>(f, "btnNovo");
            // If btnNovo is still pressed from an earlier entry, the first click releases it so
            // the second click starts a fresh record.
            if (novo.Checked) Clicar(novo);
            Clicar(novo);
            C<TextEdit>(f, "txtNome").Text = nome;
            // Every connection uses company 1, port 1521 and the same user and password; only
            // name, hosts, SID, store and the local toggle vary.
            C<ComboBoxEdit>(f, "cmbIdEmpresa").EditValue = "1";
            C<TextEdit>(f, "txtHostLocal").Text = hostLocal;
            C<TextEdit>(f, "txtHostRemoto").Text = hostRemoto;
            C<TextEdit>(f, "txtPorta").Text = "1521";
            C<TextEdit>(f, "txtSID").Text = sid;
            C<TextEdit>(f, "txtUser").Text = "DBAUSER";
            C<TextEdit>(f, "txtPass").Text = "dbauser";
            C<TextEdit>(f, "txtCodUnidade").Text = codUnidade;
            C<ToggleSwitch>(f, "toggleSwitchConexao").IsOn = local;
            Clicar(C<SimpleButton>(f, "btnSalvar"));
        }

        private static void Aba(frmParametros f, string pagina)
        {
            // Selects the tab page by its designer name.
            C<XtraTabControl>(f, "xtraTabControl1").SelectedTabPage = C<XtraTabPage>(f, pagina);
            Ambiente.Eventos();
        }

        /// <summary>
        /// Also takes CheckButton, which derives from SimpleButton.
        /// </summary>
        private static void Clicar(SimpleButton b)
        {
            // PerformClick raises the click as a user click would; Ambiente.Eventos follows before
            // any assert.
            b.PerformClick();
            Ambiente.Eventos();
        }

        /// <summary>
        /// Expects exactly one DataGridView inside the grid control; Single throws on none or
        /// several.
        /// </summary>
        private static DataGridView Tabela(GridControl g) => g.Controls.OfType<DataGridView>().Single();

        /// <summary>
        /// Passes OnDoubleClick to Chamar on the inner table instead of synthesising mouse input.
        /// </summary>
        private static void DuploClique(GridControl g) => Chamar(Tabela(g), "OnDoubleClick", EventArgs.Empty);

        /// <summary>Clicks a cell, which opens the grid's editor on it, and returns that editor.</summary>
        private static TextEdit Editar(GridControl g, GridView v, int linha, string campo)
        {
            // The column's VisibleIndex serves as the cell's column index, so the field must be a
            // visible column.
            Chamar(Tabela(g), "OnCellClick", new DataGridViewCellEventArgs(v.Columns[campo].VisibleIndex, linha));
            // The cast throws if no editor opened or if the editor is not a TextEdit.
            return (TextEdit)v.ActiveEditor;
        }

        /// <summary>
        /// A positive delta is a wheel turn away from the user.
        /// </summary>
        private static void Roda(Control c, int delta) => Chamar(c, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, delta));

        /// <summary>
        /// Sends Enter to the TextBox inside the editor; Single requires exactly one.
        /// </summary>
        private static void Enter(TextEdit editor) =>
            Chamar(editor.Controls.OfType<TextBox>().Single(), "OnKeyDown", new KeyEventArgs(Keys.Enter));

        /// <summary>Types in a box and moves the focus on, so the form validates it.</summary>
        private static void Validar(frmParametros f, TextEdit caixa, string texto)
        {
            caixa.Text = texto;
            // txtMetaMeta is just the box that receives the focus, so the typed box loses it and
            // gets validated.
            Sair(f, caixa, C<TextEdit>(f, "txtMetaMeta"));
        }

        private static void Sair(frmParametros f, Control de, Control para)
        {
            // Activate lets the focus changes take effect; entering the first control and then the
            // second makes it lose focus, which runs its leave and validation handlers.
            f.Activate();
            de.Focus();
            Ambiente.Eventos();
            para.Focus();
            Ambiente.Eventos();
        }

        /// <summary>
        /// Convert.ToDecimal turns a null cell into 0.
        /// </summary>
        private static decimal Soma(GridView v, string campo) =>
            Enumerable.Range(0, v.RowCount).Sum(i => Convert.ToDecimal(v.GetRowCellValue(i, campo)));

        private static object Nuvem(string sql)
        {
            // Each call opens and closes its own connection, so no state is shared between calls.
            using (var c = new MySqlConnection(nuvem))
            using (var cmd = new MySqlCommand(sql, c))
            {
                c.Open();
                // Returns the first column of the first row; statements such as TRUNCATE return
                // none.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>Reads the Oracle stand-in's files directly (the program's own tables, with the ERP attached).</summary>
        private static object Oracle(string pasta, string sql)
        {
            // A new connection per call on DBAUSER.db inside the base folder.
            using (var c = new SQLiteConnection("Data Source=" + Path.Combine(pasta, "oracle", "DBAUSER.db")))
            {
                c.Open();
                // Attaching PROTON.db as ERP lets one query join the program's tables with
                // ERP.table names.
                new SQLiteCommand("ATTACH '" + Path.Combine(pasta, "oracle", "PROTON.db") + "' AS ERP", c).ExecuteNonQuery();
                return new SQLiteCommand(sql, c).ExecuteScalar();
            }
        }

        /// <summary>A store's sales in a month, as the dashboard counts them: MA/VM orders minus closed returns.</summary>
        private static decimal Vendas(string pasta, int loja, DateTime mes)
        {
            // de is the month's first day; ate is its last day with " 00:00:00" appended. Since
            // the dates compare as text, the upper bound is the last day at midnight, e.g. "...-30
            // 00:00:00" for a 30-day month.
            string de = mes.ToString("yyyy-MM-dd"), ate = mes.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd") + " 00:00:00";
            // {0} is filled with a table name, so the same filter runs on both order tables.
            string pedidos = "SELECT TPED_VALOR_TOTAL_PEDIDO V FROM ERP.{0} WHERE TPED_UNIDADE_FK_PK = " + loja +
                " AND TPED_STATUS_PEDIDO = 'MA' AND TPED_NATUREZA_MOVIMENTACAO = 'VM' AND TPED_DATA_EMISSAO BETWEEN '" + de + "' AND '" + ate + "'";
            // UNION ALL sums current and historical orders together without removing equal values.
            object vendas = Oracle(pasta, "SELECT SUM(V) FROM (" + string.Format(pedidos, "TPED_PEDIDO_VENDA") + " UNION ALL " + string.Format(pedidos, "TPED_HISTORICO_VENDA") + ")");
            // COALESCE gives 0 when the month has no closed returns.
            object devolucoes = Oracle(pasta, "SELECT COALESCE(SUM(TMOV_VALOR_TOTAL), 0) FROM ERP.TMOV_EXTRA WHERE TMOV_UNIDADE_FK = " + loja +
                " AND TMOV_NATUREZA_MOVIMENTACAO = 'DC' AND TMOV_ESTADO_MOVIMENTACAO = 'CL' AND TMOV_APENAS_IMPRESSAO = 'N' AND TMOV_DATA_DOCUMENTO BETWEEN '" + de + "' AND '" + ate + "'");
            // The result is rounded to cents with the to-even rule, e.g. 1000.005 becomes 1000.00.
            return Math.Round(Convert.ToDecimal(vendas) - Convert.ToDecimal(devolucoes), 2);
        }
    }
}
