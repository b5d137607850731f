using System;
using System.Windows.Forms;

namespace Compras
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Compras.Domain.ConnectionSingleton.Connection = System.Configuration.ConfigurationManager.ConnectionStrings["Compras"].ConnectionString;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Principal());
        }
    }
}
