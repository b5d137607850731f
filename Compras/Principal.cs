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
        }
    }
}
