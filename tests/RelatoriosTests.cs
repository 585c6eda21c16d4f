/*
 * Checks the ranking-by-share form and the product-margin form against a fresh demo folder per
 * test. Each test builds that folder with NovaBase and may seed or alter it first. It then opens a
 * form through Abrir and inspects controls fetched by name with C<T>. Grid quantities are compared
 * with Quantidades, which sums the same sales straight from the SQLite ERP file. Any seeding with
 * Brinde or Local has to run before Abrir, since the forms read their data while they are being
 * built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

using static DashBoard.Tests.Ambiente;

namespace DashBoard.Tests
{
    /// <summary>The two reports: ranking by share and product margin.</summary>
    public class RelatoriosTests
    {
        // frmHome passes its date pickers' text.
        private static readonly DateTime de = DateTime.Today.AddDays(-30), ate = DateTime.Today;
        /// <summary>
        /// The invariant culture keeps the slashes literal, so the text is day/month/year with '/'
        /// under any thread culture. The same string is both passed to the forms and expected
        /// inside their titles. Both values are fixed once per process, when the class loads.
        /// </summary>
        private static readonly string inicio = de.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        /// <summary>
        /// Quantidades filters on de and ate themselves, so the SQL window covers the same two days
        /// as this text.
        /// </summary>
        private static readonly string fim = ate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

        /// <summary>
        /// Opens the ranking for stores 2, 3 and 4. It checks the link status, the top-100 grid and
        /// its drill-down per store, then the export and closing with Escape.
        /// </summary>
        [Fact]
        public void Ranking_checa_lojas_top100_quantidade_por_loja_exporta_e_fecha()
        {
            // Later Local and Quantidades calls read from the folder returned here, so every check
            // in this test sees this test's own data.
            string pasta = Ambiente.NovaBase();
            string arquivo = Path.Combine(pasta, "ranking.xlsx");
            // The form is built inside Abrir from the factory; "2,3,4" is the comma-separated list
            // of store codes the form receives.
            Abrir(() => new frmRankingPorParticipacao(inicio, fim, "2,3,4"), f =>
            {
                // every link was tried: the remote one is written back inactive and shown so
                Assert.Equal("Loja FSA=1,Loja Ilheus=0,Loja Salvador=1,Loja VCA=1",
                    Local(pasta, "SELECT group_concat(nome || '=' || ativo) FROM (SELECT * FROM conexoes_proton ORDER BY nome)"));
                // The parameters grid keeps its own order, which is not the alphabetical order of
                // the SQL above: the inactive link comes last, and the assertion pins that exact
                // sequence.
                var lojas = C<GridView>(f, "gridViewParametros");
                Assert.Equal(new[] { "Loja Salvador=1", "Loja FSA=1", "Loja VCA=1", "Loja Ilheus=0" },
                    Enumerable.Range(0, lojas.RowCount).Select(i => lojas.GetRowCellValue(i, "nome") + "=" + lojas.GetRowCellValue(i, "ativo")));

                // top products over the three stores that answer, by quantity
                var merc = C<GridView>(f, "gridViewMercadorias");
                // The title embeds the period exactly as the form received it.
                Assert.Equal("Ranking - Top 100 Mercadorias (" + inicio + " - " + fim + ")", C<LabelControl>(f, "lblTitulo").Text);
                // Only the first five columns are checked, by index, so extra hidden columns after
                // them would not fail this test.
                Assert.Equal(new[] { "Ranking", "Cód Merc", "Mercadoria", "Qntd Vendida", "Rentabilidade" }, Enumerable.Range(0, 5).Select(i => merc.Columns[i].Caption));
                // A null supplier puts DBNull into the query, which makes the supplier clause true
                // for every row, so this is the quantity per product over all three stores.
                Dictionary<int, decimal> esperado = Quantidades(pasta, "2,3,4", null);
                // The grid must show every product the demo data sold. That holds only while the
                // number of distinct products stays within the top-100 limit.
                Assert.Equal(esperado.Count, merc.RowCount);
                // The casts require the grid's columns to hold int and decimal values; any other
                // type makes the cast throw.
                var linhas = Enumerable.Range(0, merc.RowCount).Select(i => new
                {
                    cod = (int)merc.GetRowCellValue(i, "COD"),
                    qtde = (decimal)merc.GetRowCellValue(i, "QTDE_VENDIDA"),
                    margem = (decimal)merc.GetRowCellValue(i, "RENTABILIDADE"),
                }).ToList();
                // Both sides are sorted by code so row order does not matter here. ToDictionary
                // throws on a repeated code, so each product must appear on one row only.
                Assert.Equal(esperado.OrderBy(p => p.Key), linhas.ToDictionary(l => l.cod, l => l.qtde).OrderBy(p => p.Key));
                // Row order is checked on its own: quantities must not increase down the grid.
                Assert.Equal(linhas.Select(l => l.qtde).OrderByDescending(q => q), linhas.Select(l => l.qtde));
                // Margins are fractions, so 0.05 to 0.6 means 5% to 60%.
                Assert.All(linhas, l => Assert.InRange(l.margem, 0.05m, 0.6m));
                Assert.StartsWith("Tempo de resposta: ", C<LabelControl>(f, "barTempoMercadorias").Text);

                // focusing a product shows its quantity in each store
                merc.FocusedRowHandle = 2;
                // Called so that the focused-row change is handled before the units grid is read.
                Ambiente.Eventos();
                var und = C<GridView>(f, "gridViewUnidades");
                // There is one row per store, even for a store that did not sell the focused
                // product.
                Assert.Equal(3, und.RowCount);
                // The expected value per store is computed one store at a time; TryGetValue yields
                // 0 for a store with no sale of that product. The list is sorted descending
                // because the units grid orders by quantity.
                Assert.Equal(new[] { "2", "3", "4" }.Select(l => Quantidades(pasta, l, null).TryGetValue(linhas[2].cod, out decimal q) ? q : 0m).OrderByDescending(q => q),
                    Enumerable.Range(0, 3).Select(i => (decimal)und.GetRowCellValue(i, "QTDE_VENDIDA")));
                Assert.StartsWith("Tempo de resposta: ", C<LabelControl>(f, "barTempoUnidades").Text);

                // The export file goes into the test folder under the label text read just before.
                Exportar(f, arquivo, C<LabelControl>(f, "lblTitulo").Text);

                Esc(f);
            });
        }

        /// <summary>
        /// A product sold only as a zero-value giveaway in store 2 must still be ranked, with
        /// quantity 1 and margin 0, and without any message.
        /// </summary>
        [Fact]
        public void Ranking_mercadoria_so_de_brinde_entra_sem_margem()
        {
            string pasta = Ambiente.NovaBase();
            // The seed goes into LOJA02.db, which this form reads for store 2. The margin test
            // below seeds PROTON.db instead.
            Brinde(pasta, "LOJA02");
            Abrir(() => new frmRankingPorParticipacao(inicio, fim, "2,3,4"), f =>
            {
                Assert.Empty(Ambiente.Mensagens);
                var merc = C<GridView>(f, "gridViewMercadorias");
                // Single throws when code 9001 is missing or appears twice, so this also proves it
                // appears on exactly one row.
                int i = Enumerable.Range(0, merc.RowCount).Single(r => (int)merc.GetRowCellValue(r, "COD") == 9001);
                // Brinde inserts a single item of quantity 1, hence exactly 1.
                Assert.Equal(1m, (decimal)merc.GetRowCellValue(i, "QTDE_VENDIDA"));
                // With zero net value, the margin shows as 0.
                Assert.Equal(0m, (decimal)merc.GetRowCellValue(i, "RENTABILIDADE"));
            });
        }

        /// <summary>
        /// Covers the four constructor modes of the margin form: one store or a list of stores,
        /// each with and without a supplier filter.
        /// </summary>
        [Fact]
        public void Rentabilidade_por_mercadoria_loja_lista_e_fornecedor_exporta_e_fecha()
        {
            string pasta = Ambiente.NovaBase();
            // The store name is passed in every mode, but only the single-store constructors put
            // it into the title.
            string titulo = "Rentabilidade de Mercadoria (" + inicio + " - " + fim + ")";

            // frmHome's margin menu, one store (grouping off) and the store list (grouping on)
            Abrir(() => new Relatorios.frmRentabilidadePorMercadoria(inicio, fim, 2, "LOJA SALVADOR"), f =>
            {
                // every link was tried on opening: the remote one is written back inactive
                Assert.Equal("0", Local(pasta, "SELECT ativo FROM conexoes_proton WHERE nome = 'Loja Ilheus'"));
                // The int constructor without a supplier joins store and title with a single
                // space.
                Assert.Equal("LOJA SALVADOR " + titulo, C<LabelControl>(f, "lblTitulo").Text);
                // In this mode the columns start with Cod and have no Posição column.
                var g = Colunas(f, "Cod", "Mercadoria", "Referência", "Fornecedor", "Qtd Vendida", "Rentabilidade");
                // The reference column is named TMER_REFERENCIA in the modes without a supplier
                // and REFERENCIA in the supplier modes.
                Margens(g, pasta, "2", null, "TMER_REFERENCIA");
                Exportar(f, Path.Combine(pasta, "rentabilidade.xlsx"), C<LabelControl>(f, "lblTitulo").Text);
                Esc(f);
            });
            // The string constructor takes the store list; its title leaves out the store name.
            Abrir(() => new Relatorios.frmRentabilidadePorMercadoria(inicio, fim, "2,3,4", "LOJA SALVADOR"), f =>
            {
                Assert.Equal(titulo, C<LabelControl>(f, "lblTitulo").Text);
                // The list mode adds Posição first and spells the code caption COD.
                var g = Colunas(f, "Posição", "COD", "Mercadoria", "Referência", "Fornecedor", "Qtd Vendida", "Rentabilidade");
                Margens(g, pasta, "2,3,4", null, "TMER_REFERENCIA");
                // The Ranking column numbers the rows 1 to n in grid order.
                Assert.Equal(Enumerable.Range(1, g.RowCount), Enumerable.Range(0, g.RowCount).Select(i => (int)g.GetRowCellValue(i, "Ranking")));
            });

            // double-click on a supplier's point: the argument up to its first '-', e.g. "106 "
            string fornecedor = "106 - QUIMICA ZETA INDUSTRIA LTDA".Split('-')[0];
            // Only the code and its trailing space, "106 ", reach the constructor.
            Abrir(() => new Relatorios.frmRentabilidadePorMercadoria(inicio, fim, 3, "LOJA FSA", fornecedor), f =>
            {
                // With a single store and a supplier, the title joins them with " - ".
                Assert.Equal("LOJA FSA - " + titulo, C<LabelControl>(f, "lblTitulo").Text);
                // The supplier modes add the average sold value and the average unit cost.
                var g = Colunas(f, "Posição", "Cod", "Mercadoria", "Referência", "Fornecedor", "Qtd Vendida", "Média Vlr Vendido", "Custo Médio Und", "Rentabilidade");
                // Margens also checks that every row's supplier text starts with "106 - ".
                Margens(g, pasta, "3", 106, "REFERENCIA");
            });
            // The list-plus-supplier mode has no Posição column and no store name in the title.
            Abrir(() => new Relatorios.frmRentabilidadePorMercadoria(inicio, fim, "2,3,4", "LOJA SALVADOR", fornecedor), f =>
            {
                Assert.Equal(titulo, C<LabelControl>(f, "lblTitulo").Text);
                var g = Colunas(f, "Cod", "Mercadoria", "Referência", "Fornecedor", "Qtd Vendida", "Média Vlr Vendido", "Custo Médio Und", "Rentabilidade");
                Margens(g, pasta, "2,3,4", 106, "REFERENCIA");
            });
        }

        /// <summary>
        /// A zero-value item seeded into PROTON.db must appear in all four margin modes.
        /// </summary>
        [Fact]
        public void Rentabilidade_mercadoria_so_de_brinde_entra_sem_margem()
        {
            string pasta = Ambiente.NovaBase();
            // The seeded product belongs to supplier 101, which is why the supplier screens below
            // pass "101 ".
            Brinde(pasta, "PROTON");
            Func<Relatorios.frmRentabilidadePorMercadoria>[] telas =
            {
                () => new Relatorios.frmRentabilidadePorMercadoria(inicio, fim, 2, "LOJA SALVADOR"),
                () => new Relatorios.frmRentabilidadePorMercadoria(inicio, fim, "2,3,4", "LOJA SALVADOR"),
                () => new Relatorios.frmRentabilidadePorMercadoria(inicio, fim, 2, "LOJA SALVADOR", "101 "),
                () => new Relatorios.frmRentabilidadePorMercadoria(inicio, fim, "2,3,4", "LOJA SALVADOR", "101 "),
            };
            // Each factory builds a fresh form over the same seeded data.
            foreach (var tela in telas)
                Abrir(tela, f =>
                {
                    Assert.Empty(Ambiente.Mensagens);
                    GridView g = C<GridView>(f, "gridViewVendas");
                    // Convert.ToInt32 accepts whatever integer type the COD column holds in each
                    // mode.
                    Assert.Contains(Enumerable.Range(0, g.RowCount), i => Convert.ToInt32(g.GetRowCellValue(i, "COD")) == 9001);
                });
        }

        /// <summary>
        /// A store already marked inactive in the local config is left out and flagged in the
        /// status text, not in a message box.
        /// </summary>
        [Fact]
        public void Ranking_loja_ja_inativa_fica_fora_e_avisa()
        {
            string pasta = Ambiente.NovaBase();
            // This must run before the form opens, because the form reads the link list while it
            // loads.
            Local(pasta, "UPDATE conexoes_proton SET ativo = 0 WHERE nome = 'Loja FSA'");
            Abrir(() => new frmRankingPorParticipacao(inicio, fim, "2,3,4"), f =>
            {
                // The warning is appended at the end of the response-time text.
                Assert.EndsWith("*existem conexões inativas*", C<LabelControl>(f, "barTempoMercadorias").Text);
                var merc = C<GridView>(f, "gridViewMercadorias");
                // Store 3 is Loja FSA, so the total must equal the sales of stores 2 and 4 alone.
                Assert.Equal(Quantidades(pasta, "2,4", null).Values.Sum(), Enumerable.Range(0, merc.RowCount).Sum(i => (decimal)merc.GetRowCellValue(i, "QTDE_VENDIDA")));
                // Only the two active stores appear in the units grid.
                Assert.Equal(2, C<GridView>(f, "gridViewUnidades").RowCount);
                Assert.Empty(Ambiente.Mensagens);
            });
        }

        /// <summary>
        /// A period with no sales gives an empty grid, and the export then shows a message instead
        /// of writing a file.
        /// </summary>
        [Fact]
        public void Periodo_sem_vendas_nao_exporta()
        {
            Ambiente.NovaBase();
            // Start and end are the same day five years back.
            string antes = ate.AddYears(-5).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            Abrir(() => new Relatorios.frmRentabilidadePorMercadoria(antes, antes, 2, "LOJA SALVADOR"), f =>
            {
                Assert.Equal(0, C<GridView>(f, "gridViewVendas").RowCount);
                C<SimpleButton>(f, "btnExcel").PerformClick();
                // Exactly one message, with this text.
                Assert.Equal(new[] { "Não existem dados para exportar" }, Ambiente.Mensagens);
            });
        }

        /// <summary>
        /// With no ERP database to reach, the margin form shows one message and leaves the grid
        /// unbound.
        /// </summary>
        [Fact]
        public void Rentabilidade_sem_servidor_avisa()
        {
            string pasta = Ambiente.NovaBase();
            // The ERP database folder is redirected to a new, empty directory before the form
            // opens.
            Environment.SetEnvironmentVariable("ORACLE_STANDIN_DIR", Directory.CreateDirectory(Path.Combine(pasta, "vazio")).FullName);
            Abrir(() => new Relatorios.frmRentabilidadePorMercadoria(inicio, fim, "2,3,4", "LOJA SALVADOR"), f =>
            {
                Assert.Single(Ambiente.Mensagens);
                // A null DataSource means the failed query bound nothing.
                Assert.Null(C<GridControl>(f, "gridControlVendas").DataSource);
            });
        }

        // ---------- helpers ----------

        private static GridView Colunas(Form f, params string[] titulos)
        {
            // Captions are checked in the order of the DataTable columns, not the visual order. A
            // data column with no matching grid column makes g.Columns[...] null and throws.
            GridView g = C<GridView>(f, "gridViewVendas");
            var campos = ((DataTable)g.GridControl.DataSource).Columns.Cast<DataColumn>();
            Assert.Equal(titulos, campos.Select(c => g.Columns[c.ColumnName].Caption));
            // Every mode has to report its query time in this label.
            Assert.StartsWith("Tempo de resposta: ", C<LabelControl>(f, "barTempoMercadorias").Text);
            return g;
        }

        /// <summary>The grid holds the stores' sales (of the supplier) by product, best margin first.</summary>
        private static void Margens(GridView g, string pasta, string lojas, int? fornecedor, string referencia)
        {
            // A non-empty grid is required, since the checks below pass on an empty one.
            Assert.NotEqual(0, g.RowCount);
            var linhas = Enumerable.Range(0, g.RowCount).ToList();
            // One product can occupy several rows, so quantities are summed per code before the
            // comparison.
            var porProduto = linhas.GroupBy(i => Convert.ToInt32(g.GetRowCellValue(i, "COD")))
                .ToDictionary(p => p.Key, p => p.Sum(i => (decimal)g.GetRowCellValue(i, "QTDE_VENDIDA")));
            // The expected values come from the same stores and supplier, read directly from
            // PROTON.db.
            Assert.Equal(Quantidades(pasta, lojas, fornecedor).OrderBy(p => p.Key), porProduto.OrderBy(p => p.Key));
            var margens = linhas.Select(i => Convert.ToDecimal(g.GetRowCellValue(i, "RENTABILIDADE"))).ToList();
            // Rows must be ordered by margin, highest first.
            Assert.Equal(margens.OrderByDescending(m => m), margens);
            // The demo data gives each product the reference "REF-" plus its code, as Brinde also
            // does with REF-9001.
            Assert.All(linhas, i => Assert.Equal("REF-" + g.GetRowCellValue(i, "COD"), g.GetRowCellValue(i, referencia)));
            // For supplier 106, every row's supplier text must start with "106 - ".
            if (fornecedor != null)
                Assert.All(linhas, i => Assert.StartsWith(fornecedor + " - ", (string)g.GetRowCellValue(i, "FORNECEDOR")));
        }

        /// <summary>A product only given away free in store 2 this week (net value 0), in the given service's database.</summary>
        private static void Brinde(string pasta, string servico)
        {
            // The database is the file named after the service in the oracle subfolder, for
            // example oracle/LOJA02.db.
            using (var c = new SQLiteConnection("Data Source=" + Path.Combine(pasta, "oracle", servico + ".db")))
            using (var cmd = new SQLiteCommand("INSERT INTO TMER_MERCADORIA VALUES (9001, 'BRINDE CANETA', 'REF-9001', 1, 101); " +
                "INSERT INTO TMER_ESTOQUE VALUES (9001, 2, 1.5, 101); " +
                "INSERT INTO TPED_PEDIDO_VENDA_ITEM SELECT TPED_NUMERO_PEDIDO_PK, 2, 9001, 1, 0, 0, 0 FROM TPED_PEDIDO_VENDA " +
                "WHERE TPED_UNIDADE_FK_PK = 2 AND TPED_STATUS_PEDIDO IN ('CL', 'MA') AND TPED_NATUREZA_MOVIMENTACAO = 'VM' ORDER BY 1 LIMIT 1", c))
            {
                c.Open();
                // The three statements run in order within this one call.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Quantity sold per product in the period, straight from the ERP demo database.</summary>
        private static Dictionary<int, decimal> Quantidades(string pasta, string lojas, int? fornecedor)
        {
            // Live and history tables are merged for both items and headers, and joined on order
            // number plus unit. The join to TMER_ESTOQUE supplies the main supplier, and items
            // with no stock row are left out. The store list is pasted into IN (...), so it must
            // be comma-separated integers such as "2,4". date() drops the time part, so BETWEEN on
            // yyyy-MM-dd strings takes in the whole end day.
            string sql = "SELECT I.TPED_CODIGO_PRI_FK_PK, SUM(I.TPED_QTDE_PEDIDA) FROM " +
                "(SELECT * FROM TPED_PEDIDO_VENDA_ITEM UNION ALL SELECT * FROM TPED_HISTORICO_VENDA_ITEM) I " +
                "JOIN (SELECT * FROM TPED_PEDIDO_VENDA UNION ALL SELECT * FROM TPED_HISTORICO_VENDA) P " +
                "ON P.TPED_NUMERO_PEDIDO_PK = I.TPED_NUMERO_PEDIDO_FK_PK AND P.TPED_UNIDADE_FK_PK = I.TPED_UNIDADE_FK_PK " +
                "JOIN TMER_ESTOQUE E ON E.TMER_CODIGO_PRI_FK_PK = I.TPED_CODIGO_PRI_FK_PK AND E.TMER_UNIDADE_FK_PK = I.TPED_UNIDADE_FK_PK " +
                "WHERE I.TPED_UNIDADE_FK_PK IN (" + lojas + ") AND date(P.TPED_DATA_EMISSAO) BETWEEN @de AND @ate " +
                "AND P.TPED_STATUS_PEDIDO IN ('CL', 'MA') AND P.TPED_NATUREZA_MOVIMENTACAO = 'VM' " +
                "AND (@fornecedor IS NULL OR E.TMER_FORNECEDOR_PRINCIPAL_FK = @fornecedor) GROUP BY 1";
            var resultado = new Dictionary<int, decimal>();
            // Every store is read from the single PROTON.db file.
            using (var c = new SQLiteConnection("Data Source=" + Path.Combine(pasta, "oracle", "PROTON.db")))
            using (var cmd = new SQLiteCommand(sql, c))
            {
                c.Open();
                // In "yyyy-MM-dd" the dashes are literal, so the parameter keeps that shape under
                // any culture and compares correctly with date().
                cmd.Parameters.AddWithValue("@de", de.ToString("yyyy-MM-dd"));
                cmd.Parameters.AddWithValue("@ate", ate.ToString("yyyy-MM-dd"));
                // DBNull makes "@fornecedor IS NULL" true, which turns the supplier filter off.
                cmd.Parameters.AddWithValue("@fornecedor", (object)fornecedor ?? DBNull.Value);
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) resultado[r.GetInt32(0)] = Convert.ToDecimal(r.GetValue(1));
            }
            return resultado;
        }
    }
}
