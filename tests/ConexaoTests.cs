/*
 * Tests the connection helpers. Connection strings are read from the configuration by name. A read
 * through Cripto runs in an AppDomain of its own over a copied config file, and a byte-for-byte
 * comparison shows the read writes nothing back. Unit names depend on the "demo" appSetting.
 */
using System;
using System.IO;
using Xunit;

namespace DashBoard.Tests
{
    public class ConexaoTests
    {
        [Fact]
        public void getconnString_resolve_os_dois_nomes_do_config()
        {
            Assert.Contains("SERVICE_NAME=PROTON", Conexao.getconnString("OracleProton"));
            Assert.Contains("DashboardVarejo", Conexao.getconnString("DashboardVarejo"));
            // A name that getconnString resolves to an empty string rather than an exception.
            Assert.Equal("", Conexao.getconnString("MySQLNuvem"));
        }

        [Fact]
        public void GetConnectionString_le_sem_gravar_o_config()
        {
            // A domain of its own, over a copy of the config, so the test's own file stays as it is.
            // (Mono cannot protect a section: its RSA provider fails on Save, so the copy stays plain.)
            string config = Path.Combine(Path.GetTempPath(), "dashboard-cripto-" + Guid.NewGuid().ToString("N") + ".config");
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, config);
            // The bytes are captured before the other domain loads the copy, so any rewrite of the
            // file shows up in the comparison, even one that changes only formatting.
            byte[] original = File.ReadAllBytes(config);
            AppDomain dominio = AppDomain.CreateDomain("Cripto", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                // DoCallBack runs Ler inside the new domain, and the result comes back through
                // that domain's "valor" data slot.
                dominio.DoCallBack(Ler);
                Assert.Contains("SERVICE_NAME=PROTON", (string)dominio.GetData("valor"));
                Assert.Equal(original, File.ReadAllBytes(config));
            }
            finally
            {
                // Being in finally, the unload and delete happen even when an assertion fails.
                AppDomain.Unload(dominio);
                File.Delete(config);
            }
        }

        private static void Ler() => AppDomain.CurrentDomain.SetData("valor", Cripto.GetConnectionString());

        [Fact]
        public void getUnidades_usa_tabela_real_so_com_demo_N()
        {
            Ambiente.NovaBase();
            Assert.Equal("Loja Matriz", Conexao.getUnidades(1, "welsanix"));
            // Config holds until the next NovaBase, so the same calls before and after it show the
            // switch between the default answer and the table lookup.
            Ambiente.Config("demo", "N");
            Assert.Equal("Central Compras", Conexao.getUnidades(1, "welsanix"));
            Assert.Equal("Rede Beta 02", Conexao.getUnidades(3, "barreiras"));
            Assert.Equal("", Conexao.getUnidades(2, "barreiras"));
            Assert.Equal("", Conexao.getUnidades(1, "outra"));
        }
    }
}
