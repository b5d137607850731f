using System.Windows.Forms;

namespace Compras
{
    /// <summary>
    /// Ventana principal: contenedor MDI de los catálogos y reportes.
    /// </summary>
    public class Principal : Form
    {
        public Principal()
        {
            Text = "Compras";
            IsMdiContainer = true;
            WindowState = FormWindowState.Maximized;
            MainMenuStrip = new MenuStrip();
            Controls.Add(MainMenuStrip);
            MainMenuStrip.Items.Add("Reportes", null, (sender, e) => AbreReportes());
        }

        /// <summary>Abre el explorador de reportes dentro de la ventana principal.</summary>
        private void AbreReportes()
        {
            var explorador = new Compras.AdministradorReportes.UI.ReportExplorerViewCompras { MdiParent = this };
            explorador.Init();
            explorador.Show();
        }
    }
}
