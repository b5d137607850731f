using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Controllers;
using Controllers.Catalogos;

namespace Compras
{
    /// <summary>
    /// Ventana principal: contenedor MDI de los catálogos y reportes. Guarda las formas de alta y
    /// edición abiertas (FormulariosEnEdicion) y pregunta antes de salir si alguna tiene cambios.
    /// </summary>
    public class Principal : Form, ICatalogoEditable
    {
        /// <summary>
        /// Los catálogos que ofrece el menú Catálogos, cada uno con su controlador.
        /// </summary>
        public static readonly Dictionary<string, Func<CatalogoController>> Catalogos = new Dictionary<string, Func<CatalogoController>>
        {
            { "Parámetros", () => new ParametroController() },
        };

        private bool cancelarSalida;

        public Principal()
        {
            Text = "Compras";
            IsMdiContainer = true;
            Size = new System.Drawing.Size(1024, 720);
            WindowState = FormWindowState.Maximized;
            MainMenuStrip = new MenuStrip();
            Controls.Add(MainMenuStrip);
            var catalogos = new ToolStripMenuItem("Catálogos");
            foreach (var nombre in Catalogos.Keys)
                catalogos.DropDownItems.Add(nombre, null, (sender, e) => AbreCatalogo(nombre));
            MainMenuStrip.Items.Add(catalogos);
            MainMenuStrip.Items.Add("Reportes", null, (sender, e) => AbreReportes());
            FormClosing += (sender, e) => e.Cancel = e.CloseReason == CloseReason.UserClosing && CancelarSalida;
        }

        /// <summary>Abre el catálogo dentro de la ventana principal.</summary>
        public CatalogoForm AbreCatalogo(string nombre)
        {
            var forma = new CatalogoForm(Catalogos[nombre](), nombre) { MdiParent = this };
            forma.Show();
            return forma;
        }

        /// <summary>Abre el explorador de reportes dentro de la ventana principal.</summary>
        private void AbreReportes()
        {
            var explorador = new Compras.AdministradorReportes.UI.ReportExplorerViewCompras { MdiParent = this };
            explorador.Init();
            explorador.Show();
        }

        public Dictionary<string, Form> FormulariosEnEdicion { get; set; } = new Dictionary<string, Form>();

        public void OnMyClose(object sender, string s) => FormulariosEnEdicion.Remove(s);

        public void RefrescaDatos<C>() where C : CatalogoController, new()
        {
            foreach (var forma in MdiChildren.OfType<CatalogoForm>().Where(f => f.Controller is C))
                forma.Controller.RefreshData();
        }

        /// <summary>
        /// Verdadero si no se debe salir: se fijó así, o hay registros en edición y el usuario no
        /// confirma la salida.
        /// </summary>
        public bool CancelarSalida
        {
            get => cancelarSalida || FormulariosEnEdicion.Values.OfType<AddEditForm>().Any(f => f.ItemEnEdicion())
                && !Preguntas.ConfirmationYN(this, "Hay registros en edición. ¿Salir sin guardarlos?");
            set => cancelarSalida = value;
        }
    }
}
