/*
 * Base for the admin screen tests: each instance builds the example program's container over a
 * fresh temp database, and tears down the window, container and file in that order on Dispose.
 * Guarda saves an entity in its own flushed session. Muestra docks a controller's view into one
 * shared window and shows it. Acepta must be called before the action that opens a modal dialog,
 * since it acts on that dialog from the Idle event while the dialog's loop runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Castle.Windsor;
using DevExpress.XtraEditors;
using Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Ejemplo;
using Jalrerex.Framework.Gui.Interfaces;
using NHibernate;

namespace SecurityAdmin.Tests
{
    /// <summary>
    /// The example's container over a new database file, and a window showing a screen's view.
    /// </summary>
    public abstract class Pantalla : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates an empty file with a unique name, so each test instance works on
        /// a new database.
        /// </summary>
        private readonly string archivo = Path.GetTempFileName();
        private readonly Form ventana = new Form();
        protected readonly IWindsorContainer container;

        protected Pantalla()
        {
            container = Program.CreaContenedor("Data Source=" + archivo);
        }

        public void Dispose()
        {
            ventana.Dispose();
            container.Dispose();
            File.Delete(archivo);
        }

        protected T Guarda<T>(T entidad)
        {
            // Each save opens and closes its own session, and Flush before disposing is what
            // writes the entity so screens and later queries see it.
            using (ISession session = container.Resolve<ISessionFactory>().OpenSession())
            {
                session.Save(entidad);
                session.Flush();
            }
            return entidad;
        }

        protected T Muestra<T>(T controler) where T : IControler
        {
            Control control = controler.GetView().GetControl();
            control.Dock = DockStyle.Fill;
            ventana.Controls.Add(control);
            ventana.Show();
            return controler;
        }

        /// <summary>
        /// When the next dialog shows, types the values into its editors by name and accepts it.
        /// </summary>
        protected static void Acepta(params string[] editoresYValores)
        {
            EventHandler alMostrarse = null;
            // The handler holds a reference to itself so it can unsubscribe once it has found the
            // dialog, acting on that one dialog only.
            alMostrarse = (o, e) =>
            {
                // Until a modal form is open, Idle events return without doing anything.
                Form dialogo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialogo == null) return;
                Application.Idle -= alMostrarse;
                // Arguments come in pairs of editor name then value: ("txtNombre", "Ana") sets
                // that editor to "Ana".
                for (int i = 0; i < editoresYValores.Length; i += 2)
                    ((TextEdit)dialogo.Controls.Find(editoresYValores[i], true).Single()).EditValue = editoresYValores[i + 1];
                // Validating first pushes the typed values through to the bindings, and setting
                // DialogResult on the modal form then closes it as accepted.
                dialogo.ValidateChildren();
                dialogo.DialogResult = DialogResult.OK;
            };
            Application.Idle += alMostrarse;
        }
    }
}
