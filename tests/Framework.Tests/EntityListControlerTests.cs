/*
 * Drives the generic list and edit screens against an NHibernate SQLite file, acting as a user
 * would. Ocio pumps Windows messages until the application is idle. ArticuloListView presses
 * toolbar buttons by caption and reads grid rows in display order. ArticuloEditForm enters a name
 * and accepts as soon as it appears. Each test instance maps Articulo, creates the schema in a new
 * temporary file and builds a session factory, and Dispose removes both. The test adds, edits and
 * deletes through the buttons, checking the grid after each step and the stored rows at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Castle.Facilities.NHibernateIntegration;
using Jalrerex.Framework.Domain.Interfaces;
using Jalrerex.Framework.Gui;
using Jalrerex.Framework.Gui.Interfaces;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Dialect;
using NHibernate.Driver;
using NHibernate.Mapping.ByCode;
using NHibernate.Tool.hbm2ddl;
using NHibernate.Validator.Engine;
using Xunit;

namespace Framework.Tests
{
    /// <summary>Runs the message loop until the application goes idle, as it does between a user's actions.</summary>
    public static class Ocio
    {
        public static void Espera()
        {
            using (var espera = new Form { ShowInTaskbar = false })
            {
                // The handler is declared before it is assigned so the lambda can refer to itself
                // and unsubscribe.
                EventHandler salir = null;
                // It removes itself on the first idle event, so it closes this dialog once and
                // never touches it after disposal.
                salir = (o, e) => { Application.Idle -= salir; espera.Close(); };
                // Idle is subscribed only after Shown, so the modal loop is already running and
                // pending messages have been processed when the dialog closes and ShowDialog
                // returns.
                espera.Shown += (o, e) => Application.Idle += salir;
                espera.ShowDialog();
            }
        }
    }

    public class Articulo : IIdentifiable<long>
    {
        /// <summary>
        /// The members are virtual so NHibernate can create proxies for the class.
        /// </summary>
        public virtual long Id { get; set; }
        public virtual string Nombre { get; set; }
    }

    /// <summary>The grid screen of the test, answering yes when asked to delete.</summary>
    public class ArticuloListView : EntityListGridView<Articulo, long>, IEntityListSeleccionableView<Articulo, long>
    {
        /// <summary>
        /// Explicit implementation of the confirmation, so Eliminar deletes without showing a
        /// question.
        /// </summary>
        bool IEntityListView<Articulo, long>.ConfirmDelete(Articulo entity) { return true; }

        public void Pulsa(string caption)
        {
            // Looks for ToolStrips only among the view's direct child controls; Single throws if
            // no button, or more than one, has that caption.
            var boton = Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<ToolStrip>())
                .SelectMany(t => t.Items.OfType<ToolStripButton>()).Single(b => b.Text == caption);
            // Waits for idle first so the button's Enabled state reflects the current selection
            // before it is asserted.
            Ocio.Espera();
            Assert.True(boton.Enabled, caption);
            boton.PerformClick();
        }

        public string[] Nombres()
        {
            // The row count comes from the binding source list; each row is read from the grid by
            // index, so the names appear in the order displayed.
            return Enumerable.Range(0, ((System.ComponentModel.IBindingList)bsEntities.List).Count)
                .Select(i => ((Articulo)gridView1.GetRow(i)).Nombre).ToArray();
        }
    }

    /// <summary>The edit dialog of the test: as shown, it types Nombre and presses Aceptar.</summary>
    public class ArticuloEditForm : EntityEditForm<Articulo, long>
    {
        private readonly string nombre;
        public ArticuloEditForm(string nombre) { this.nombre = nombre; }

        protected override void OnShown(EventArgs e)
        {
            // After the base handler runs, the bound entity gets the name, and AcceptButton is
            // clicked, which closes the dialog.
            base.OnShown(e);
            ((Articulo)bsEntidad.DataSource).Nombre = nombre;
            ((IButtonControl)AcceptButton).PerformClick();
        }
    }

    public class ArticuloListControler : EntityListGridControler<Articulo, long>
    {
        public ArticuloListControler(ArticuloListView view, ISessionFactory sessionFactory,
            Func<IEntityEditControler<Articulo, long>> nuevo, Func<IEntityEditControler<Articulo, long>> editar)
            : base(view, sessionFactory, nuevo, editar) { }
    }

    public class EntityListControlerTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates an empty file, and SchemaExport creates the tables in it.
        /// </summary>
        private readonly string archivo = Path.GetTempFileName();
        private readonly ISessionFactory sessionFactory;

        public EntityListControlerTests()
        {
            var mapper = new ModelMapper();
            // The Native generator lets the database assign Id.
            mapper.Class<Articulo>(c => { c.Id(a => a.Id, m => m.Generator(Generators.Native)); c.Property(a => a.Nombre); });
            var cfg = new Configuration().DataBaseIntegration(db =>
            {
                db.Dialect<SQLiteDialect>();
                db.Driver<SQLite20Driver>();
                db.ConnectionString = "Data Source=" + archivo;
            });
            cfg.AddMapping(mapper.CompileMappingForAllExplicitlyAddedEntities());
            // Create(false, true) executes the DDL against the file without echoing the script.
            new SchemaExport(cfg).Create(false, true);
            sessionFactory = cfg.BuildSessionFactory();
        }

        public void Dispose()
        {
            sessionFactory.Dispose();
            // The factory is disposed before the file is deleted.
            File.Delete(archivo);
        }

        private string[] NombresEnBase()
        {
            // A new session reads the committed rows rather than objects cached by the
            // controller's sessions.
            using (var session = sessionFactory.OpenSession())
                return session.QueryOver<Articulo>().List().Select(a => a.Nombre).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void AgregaModificaYEliminaDesdeLaLista()
        {
            using (var session = sessionFactory.OpenSession())
            {
                session.Save(new Articulo { Nombre = "Tornillo" });
                session.Save(new Articulo { Nombre = "Tuerca" });
                session.Flush();
            }
            // The factory lambda captures nombre, so each edit form it creates takes the value set
            // just before the button is pressed. New and edit share the same factory.
            string nombre = null;
            Func<IEntityEditControler<Articulo, long>> editor = () => new EntityEditControler<Articulo, long>(
                new ArticuloEditForm(nombre), new DefaultSessionManager(sessionFactory), new ValidatorEngine());
            var view = new ArticuloListView();
            using (var form = new Form())
            using (var controler = new ArticuloListControler(view, sessionFactory, editor, editor))
            {
                form.Controls.Add(view);
                view.Dock = DockStyle.Fill;
                form.Show();

                nombre = "Arandela";
                view.Pulsa("&Nuevo");
                // The new article is appended at the end of the grid.
                Assert.Equal(new[] { "Tornillo", "Tuerca", "Arandela" }, view.Nombres());

                nombre = "Clavo";
                // Detalles edits the focused row, the first one, so "Tornillo" becomes "Clavo" in
                // place.
                view.Pulsa("&Detalles");
                Assert.Equal(new[] { "Clavo", "Tuerca", "Arandela" }, view.Nombres());

                // Eliminar removes the focused first row, now "Clavo".
                view.Pulsa("&Eliminar");
                Assert.Equal(new[] { "Tuerca", "Arandela" }, view.Nombres());
            }
            // Read after the controller is disposed, the database holds the two remaining names,
            // sorted.
            Assert.Equal(new[] { "Arandela", "Tuerca" }, NombresEnBase());
        }
    }
}
