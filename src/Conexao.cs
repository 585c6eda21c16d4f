/*
 * Maps names and codes read from configuration to display strings. getconnString looks up one of
 * two named connection strings. getUnidades turns a unit code into a label, picking its table from
 * the demo app setting and, outside demo mode, from the group name it is given. Both methods are
 * static, share no state and return an empty string when no case matches.
 */
using System.Configuration;

namespace DashBoard
{
    public class Conexao
    {
        /// <summary>
        /// Compares the name with ==, so the match is exact and case-sensitive: "OracleProton" and
        /// "DashboardVarejo" read the entry of the same name, and anything else, null included,
        /// returns an empty string. A matched entry must exist in the configuration file, because
        /// the ConnectionStrings indexer gives null for an absent name and reading ConnectionString
        /// from that null then throws.
        /// </summary>
        public static string getconnString (string nome)
        {
            string connString = "";
            if (nome == "OracleProton")
                connString = System.Configuration.ConfigurationManager.ConnectionStrings["OracleProton"].ConnectionString;
            else if (nome == "DashboardVarejo")
                connString = System.Configuration.ConfigurationManager.ConnectionStrings["DashboardVarejo"].ConnectionString;
            else
                connString = "";

            return connString;
        }

        /// <summary>
        /// Starts from an empty label and overwrites it only in a matching case, so an unknown
        /// group or an unlisted code returns an empty string rather than throwing.
        /// </summary>
        public static string getUnidades (int codigo, string nome)
        {
            string unidade = "";


            // Only the exact value "N" selects the per-group tables. Any other value, including
            // "n" or a missing key read as null, takes the demo branch, where the nome argument is
            // ignored.
            string demo = ConfigurationManager.AppSettings["demo"];
            if (demo == "N")
            {
                if (nome == "welsanix")
                {
                    // The codes here are sparse: 6, 8, 11, 12 and 15 to 17 have no case. For
                    // example, with demo set to "N", getUnidades(13, "welsanix") returns "Rede
                    // Beta Itabuna 02", while getUnidades(6, "welsanix") returns an empty string.
                    switch (codigo)
                    {
                        case 1:
                            unidade = "Central Compras";
                            break;
                        case 2:
                            unidade = "Lojas Alfa";
                            break;
                        case 3:
                            unidade = "Lojas Gama";
                            break;
                        case 4:
                            unidade = "Alfa Atacadão";
                            break;
                        case 5:
                            unidade = "Rede Beta Ipiaú 01";
                            break;                
                        case 7:
                            unidade = "Rede Beta Jaguaquara";
                            break;
                        case 9:
                            unidade = "Rede Beta Ilhéus";
                            break;
                        case 10:
                            unidade = "Rede Beta Itabuna 01";
                            break;
                        case 13:
                            unidade = "Rede Beta Itabuna 02";
                            break;
                        case 14:
                            unidade = "Rede Beta Jequié";
                            break;
                        case 18:
                            unidade = "Rede Beta Ipiaú 02";
                            break;
                        case 19:
                            unidade = "Rede Beta VCA 01";
                            break;



                    }
                }
                else if (nome == "barreiras")
                {
                    // A code means different things per group. Code 3 gives "Rede Beta 02" for
                    // "barreiras" and "cajazeiras", but for "av7" and "sfilho" that label comes
                    // from code 2, and code 3 returns empty.
                    switch (codigo)
                    {
                        case 1:
                            unidade = "Rede Beta 01";
                            break;
                        case 3:
                            unidade = "Rede Beta 02";
                            break;
                    }
                }
                else if (nome == "av7")
                {
                    switch (codigo)
                    {
                        case 1:
                            unidade = "Rede Beta 01";
                            break;
                        case 2:
                            unidade = "Rede Beta 02";
                            break;
                    }
                }
                else if (nome == "cajazeiras")
                {
                    switch (codigo)
                    {
                        case 1:
                            unidade = "Rede Beta 01";
                            break;
                        case 3:
                            unidade = "Rede Beta 02";
                            break;
                    }
                }
                else if (nome == "sfilho")
                {
                    switch (codigo)
                    {
                        case 1:
                            unidade = "Rede Beta 01";
                            break;
                        case 2:
                            unidade = "Rede Beta 02";
                            break;
                    }
                }
                else if (nome == "bigbaby")
                {
                    // Only code 1 is mapped for this group, and every other code yields an empty
                    // string.
                    switch (codigo)
                    {
                        case 1:
                            unidade = "Loja Delta";
                            break;
                    }
                }
            }

            else // Demo
            {
                // The demo table covers the same codes as the "welsanix" table plus 6 and 8, so 1
                // to 10, 13, 14, 18 and 19 all return a label here.
                switch (codigo)
                {
                    case 1:
                        unidade = "Loja Matriz";
                        break;
                    case 2:
                        unidade = "Loja Salvador";
                        break;
                    case 3:
                        unidade = "Loja FSA";
                        break;
                    case 4:
                        unidade = "Loja VCA";
                        break;
                    case 5:
                        unidade = "Loja Ilhéus";
                        break;
                    case 6:
                        unidade = "Loja Jacobina";
                        break;
                    case 7:
                        unidade = "Loja Paulo Afonso";
                        break;
                    case 8:
                        unidade = "Loja Aracajú";
                        break;
                    case 9:
                        unidade = "Loja Maceió";
                        break;
                    case 10:
                        unidade = "Loja Belo Horizonte";
                        break;                    
                    case 13:
                        unidade = "Loja Uberlândia";
                        break;
                    case 14:
                        unidade = "Loja SP";
                        break;
                    case 18:
                        unidade = "Loja Brusque";
                        break;
                    case 19:
                        unidade = "Loja DF";
                        break;
                }
            }

            return unidade;
        }
    }
}
