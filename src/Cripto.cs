/*
 * Switches RSA protection of the connectionStrings section in the executable's configuration file
 * on or off, and reads one entry back. Each toggle opens the file, acts only when the current
 * state differs and then saves.
 */
using System.Configuration;


namespace DashBoard
{
    public static class Cripto
    {
        public static void Criptrografar()
        {
            Configuration cf = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            ConfigurationSection cs = cf.ConnectionStrings;

            // The IsProtected check turns a repeated call into a no-op instead of another write of
            // the file.
            if (!cs.SectionInformation.IsProtected)
            {
                cs.SectionInformation.ProtectSection("RsaProtectedConfigurationProvider");
                cs.SectionInformation.ForceSave = true;
                cf.Save();
            }
        }

        public static void Descriptrografar()
        {

            Configuration cf = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            ConfigurationSection cs = cf.ConnectionStrings;

            // Once unprotected and saved, the section sits in the file as plain text until
            // Criptrografar runs again.
            if (cs.SectionInformation.IsProtected)
            {
                cs.SectionInformation.UnprotectSection();
                cs.SectionInformation.ForceSave = true;
                cf.Save();
            }
        }

        /// <summary>
        /// Reads the value through ConfigurationManager, which decrypts a protected section in
        /// memory; the file is not written, so it never holds the plaintext.
        /// </summary>
        public static string GetConnectionString()
        {
            return ConfigurationManager.ConnectionStrings["OracleProton"].ConnectionString;
        }
    }
}
