using System;
using System.IO;
using System.Windows.Forms;
using Castle.Facilities.NHibernateIntegration;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Services;
using Jalrerex.Commons.Services.Security.Gui.WinForms;
using Rhino.Security.Interfaces;
using Rhino.Security.Services;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Ejemplo
{
    /// <summary>
    /// Abre el diálogo de administración de usuarios y permisos, en modo administrador, sobre la
    /// base de datos de seguridad dada (por omisión Seguridad.db junto al programa).
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string archivo = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Seguridad.db");
            Application.EnableVisualStyles();
            using (IWindsorContainer container = CreaContenedor("Data Source=" + archivo))
            using (SecurityDialog dialog = container.Resolve<SecurityDialog>())
            {
                dialog.SecurityEditMode = SecurityEditMode.Administrator;
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// La base de datos (LoginServicesInstaller), las pantallas (ServicesInstaller) y los
        /// servicios que éstas esperan de fuera: el administrador de sesiones y los de Rhino.Security.
        /// </summary>
        public static IWindsorContainer CreaContenedor(string connectionString)
        {
            var container = new WindsorContainer();
            container.Register(
                Component.For<ISessionManager>().ImplementedBy<DefaultSessionManager>(),
                Component.For<IAuthorizationRepository>().ImplementedBy<AuthorizationRepository>().LifestyleTransient(),
                Component.For<IPermissionsBuilderService>().ImplementedBy<PermissionsBuilderService>().LifestyleTransient());
            container.Install(new LoginServicesInstaller(connectionString), new ServicesInstaller());
            return container;
        }
    }
}
