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
            Assert.Equal("", Conexao.getconnString("MySQLNuvem"));
        }

        [Fact]
        public void getUnidades_usa_tabela_real_so_com_demo_N()
        {
            Ambiente.NovaBase();
            Assert.Equal("Loja Matriz", Conexao.getUnidades(1, "welsanix"));
            Ambiente.Config("demo", "N");
            Assert.Equal("Central Compras", Conexao.getUnidades(1, "welsanix"));
            Assert.Equal("Rede Beta 02", Conexao.getUnidades(3, "barreiras"));
            Assert.Equal("", Conexao.getUnidades(2, "barreiras"));
            Assert.Equal("", Conexao.getUnidades(1, "outra"));
        }
    }
}
