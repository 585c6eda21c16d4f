using System.Drawing;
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
        public void getUnidades_em_demo_usa_nomes_de_demonstracao()
        {
            Assert.Equal("Loja Matriz", Conexao.getUnidades(1, "welsanix"));
            Assert.Equal("", Conexao.getUnidades(99, "welsanix"));
        }

        [Fact]
        public void recursos_carregam()
        {
            var t = typeof(Conexao).Assembly.GetType("DashBoard.Properties.Resources");
            Bitmap b = (Bitmap)t.GetProperty("LOGO", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            Assert.Equal(32, b.Width);
        }
    }
}
