using System;
using System.Windows.Forms;

namespace DashBoard
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada: abre o painel principal.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmHome());
        }
    }
}
