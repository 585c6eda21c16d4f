/*
 * Drives the three forms on the shared UI thread. Each test starts from a fresh copy of the demo
 * databases, shows a form modally and acts on its controls through their private fields via C.
 * Message boxes are answered automatically and their texts are collected in Ambiente.Mensagens.
 * Assertions check both what the form shows and what lands in DBParametros.db, or compare against
 * values computed independently from the ERP SQLite file. A failure inside a modal callback is
 * kept and rethrown by Ui after the dialog closes, so it still fails the test.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

using static DashBoard.Tests.Ambiente;

namespace DashBoard.Tests
{
    /// <summary>The three forms frmHome opens: login, connections and sales by checkout.</summary>
    public class FormulariosTests
    {
        [Fact]
        public void Login_so_admin_com_senha_certa()
        {
            Ambiente.NovaBase();
            // The result is captured on the UI thread and checked only after Ui returns, because
            // Ui waits for the queued action to finish.
            DialogResult resultado = DialogResult.None;
            Ambiente.Ui(() =>
            {
                var login = new frmLogin(true);
                // The callback must be armed before ShowDialog, which blocks the UI thread until
                // the form closes; the timer fires inside the modal loop.
                Ambiente.AoAbrir<frmLogin>(f =>
                {
                    string Entrar(string usuario, string senha)
                    {
                        // Taking only the messages added after this count gives the one this click
                        // produced: SingleOrDefault returns null when there is none and throws if
                        // there are two.
                        int antes = Ambiente.Mensagens.Count;
                        C<TextEdit>(f, "txtUsuario").Text = usuario;
                        C<TextEdit>(f, "txtSenha").Text = senha;
                        C<SimpleButton>(f, "btnEntrar").PerformClick();
                        return Ambiente.Mensagens.Skip(antes).SingleOrDefault();
                    }

                    // demo users: 1 admin "admin", 2 not admin "demo"
                    Assert.Equal("Informe o usuário e a senha!", Entrar("1", ""));
                    Assert.Equal("Senha incorreta!", Entrar("1", "demo"));
                    Assert.Equal("Usuário não encontrado!", Entrar("9", "admin"));
                    Assert.Equal("Acesso permitido somente a administradores!", Entrar("2", "demo"));
                    // After four rejected attempts the dialog result is still None, so the form
                    // stayed open.
                    Assert.Equal(DialogResult.None, f.DialogResult);
                    // The one accepted login shows no message and closes the form, which is why
                    // ShowDialog returns OK.
                    Assert.Null(Entrar("1", "admin"));
                });
                resultado = login.ShowDialog();
                login.Dispose();
            });
            Assert.Equal(DialogResult.OK, resultado);
        }

        [Fact]
        public void Conexoes_lista_inclui_altera_exclui_e_checa()
        {
            string pasta = Ambiente.NovaBase();
            Abrir(() => new frmConexoes(), f =>
            {
                GridView g = C<GridView>(f, "gridViewConexoes");
                // grade reads name=ativo from the rows shown and arquivo reads the same pairs from
                // the table, so grid and file can be compared.
                Func<string> grade = () => string.Join(",", Enumerable.Range(0, g.RowCount).Select(i => g.GetRowCellValue(i, "nome") + "=" + g.GetRowCellValue(i, "ativo")));
                Func<string> arquivo = () => Local(pasta, "SELECT group_concat(nome || '=' || ativo) FROM conexoes_proton");
                Assert.Equal("Loja Salvador=1,Loja FSA=1,Loja VCA=1,Loja Ilheus=1", grade());

                // a new link to a service on this machine, saved as inactive
                C<SimpleButton>(f, "btnNovo").PerformClick();
                C<TextEdit>(f, "txtNome").Text = "Loja Nova";
                C<TextEdit>(f, "txtEmpresa").Text = "1";
                C<TextEdit>(f, "txtHostRemoto").Text = "localhost";
                C<TextEdit>(f, "txtPorta").Text = "1521";
                C<TextEdit>(f, "txtSID").Text = "LOJA02";
                C<TextEdit>(f, "txtUser").Text = "DBAUSER";
                C<TextEdit>(f, "txtPass").Text = "dbauser";
                C<TextEdit>(f, "txtCodUnidade").Text = "2";
                C<ToggleSwitch>(f, "toggleSwitchStatus").IsOn = false;
                C<SimpleButton>(f, "btnSalvar").PerformClick();
                Assert.Equal("Dados salvos com sucesso!", Ambiente.Mensagens.Last());
                // The highest id is the row just inserted. The fields are joined in column order,
                // so the inactive toggle appears as the 0 after the password.
                Assert.Equal("Loja Nova|1|localhost|1521|LOJA02|DBAUSER|dbauser|0|2|0",
                    Local(pasta, "SELECT nome || '|' || empresa || '|' || hostRemoto || '|' || porta || '|' || sid || '|' || user || '|' || pass || '|' || ativo || '|' || codUnidade || '|' || conexaoLocal FROM conexoes_proton ORDER BY id DESC LIMIT 1"));

                // edit the remote store's name, delete another
                g.FocusedRowHandle = 3;
                // Focusing row handle 3 loads that row into the edit fields, which this assertion
                // confirms before the name is changed.
                Assert.Equal("Loja Ilheus", C<TextEdit>(f, "txtNome").Text);
                C<TextEdit>(f, "txtNome").Text = "Loja Ilhéus";
                C<SimpleButton>(f, "btnSalvar").PerformClick();
                g.FocusedRowHandle = 2;
                // With Resposta set to Yes, the confirmation box answers Yes and the delete
                // proceeds; the last message is the confirmation text itself.
                Ambiente.Resposta = DialogResult.Yes;
                C<SimpleButton>(f, "btnExcluir").PerformClick();
                Assert.Equal("Tem certeza que deseja excluir a conexão?", Ambiente.Mensagens.Last());
                Assert.Equal("Loja Salvador=1,Loja FSA=1,Loja Ilhéus=1,Loja Nova=0", arquivo());

                // the check opens every link: the new one answers, the remote one does not
                C<SimpleButton>(f, "btnChecaConexoes").PerformClick();
                Assert.Equal("Sucesso", Ambiente.Mensagens.Last());
                // The check reverses both flags: the local link becomes 1 and the remote one 0.
                Assert.Equal("Loja Salvador=1,Loja FSA=1,Loja Ilhéus=0,Loja Nova=1", arquivo());
                // The grid is refreshed from the table, so both show the same pairs.
                Assert.Equal(arquivo(), grade());
            });
        }

        [Fact]
        public void Vendas_por_checkout_da_loja_no_periodo()
        {
            string pasta = Ambiente.NovaBase();
            // two weeks: open orders (last 7 days) and history
            DateTime de = DateTime.Today.AddDays(-14), ate = DateTime.Today;
            // Invariant culture keeps the slashes literal, so the strings passed to the form match
            // the title asserted below.
            string inicio = de.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), fim = ate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            string planilha = Path.Combine(pasta, "checkout.xlsx");

            // sales of store 2 from the ERP rows: sold ('MA') sales ('VM') of the period, per checkout
            var vendas = new List<(long caixa, decimal valor)>();
            // The expected rows are computed straight from PROTON.db in the oracle folder,
            // independently of the form.
            using (var c = new SQLiteConnection("Data Source=" + Path.Combine(pasta, "oracle", "PROTON.db")))
            {
                c.Open();
                foreach (string tabela in new[] { "TPED_PEDIDO_VENDA", "TPED_HISTORICO_VENDA" })
                    using (var cmd = new SQLiteCommand("SELECT TPED_NUMERO_CHECKOUT, CAST(TPED_VALOR_TOTAL_PEDIDO AS TEXT), TPED_STATUS_PEDIDO, TPED_NATUREZA_MOVIMENTACAO, CAST(TPED_DATA_EMISSAO AS TEXT) FROM " + tabela + " WHERE TPED_UNIDADE_FK_PK = 2", c))
                    using (var r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            // Only the first ten characters are parsed, which drops any time part.
                            // Since de and ate are midnights, whole days are compared and sales
                            // made today still count.
                            DateTime dia = DateTime.ParseExact(r.GetString(4).Substring(0, 10), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                            if (r.GetString(2) == "MA" && r.GetString(3) == "VM" && dia >= de && dia <= ate)
                                vendas.Add((r.GetInt64(0), decimal.Parse(r.GetString(1), CultureInfo.InvariantCulture)));
                        }
            }
            // For each checkout: count, total, and the average ticket rounded to two places away
            // from zero. For example, 3 sales totalling 10 give "10" and 3.333 becomes "3.33";
            // "0.##" also turns 10.50 into "10.5".
            var esperado = vendas.GroupBy(v => v.caixa).OrderBy(p => p.Key)
                .Select(p => p.Key + "|" + p.Count() + "|" + p.Sum(v => v.valor).ToString("0.##") + "|" + Math.Round(p.Sum(v => v.valor) / p.Count(), 2, MidpointRounding.AwayFromZero).ToString("0.##")).ToList();
            // At least two checkouts are needed so that grouping and ordering are actually
            // exercised.
            Assert.True(esperado.Count > 1);

            Abrir(() => new Relatorios.frmVendasPorCheckout(inicio, fim, "LOJA SALVADOR", "2"), f =>
            {
                Assert.Equal("LOJA SALVADOR Vendas por Checkout (" + inicio + " - " + fim + ")", C<LabelControl>(f, "lblTitulo").Text);
                Assert.StartsWith("Tempo de resposta: ", C<LabelControl>(f, "barTempoVendas").Text);
                GridView g = C<GridView>(f, "gridViewVendas");
                Assert.Equal(new[] { "Checkout", "Qtd Vendas", "Total", "Ticket Médio" }, Enumerable.Range(0, 4).Select(i => g.Columns[i].Caption));
                // Each cell is converted to decimal and formatted with the same "0.##", so grid
                // values and expected strings compare as text.
                Assert.Equal(esperado, Enumerable.Range(0, g.RowCount).Select(i => string.Join("|",
                    new[] { "CHECKOUT", "QTD", "VALOR", "TICKET_MEDIO" }.Select(c => Convert.ToDecimal(g.GetRowCellValue(i, c)).ToString("0.##")))));

                // Exportar expects the suggested file name to be this title with '/' replaced by
                // '_', since the dates in the title contain slashes.
                Exportar(f, planilha, C<LabelControl>(f, "lblTitulo").Text);

                // Esc closing the form ends ShowDialog, after which Abrir disposes it.
                Esc(f);
            });
        }
    }
}
