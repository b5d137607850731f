using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Castle.Windsor;
using Compras.Domain;
using Compras.Seguridad;
using Jalrerex.Commons.Services.Security.Domain;
using Jalrerex.Commons.Services.Security.Gui.WinForms;
using NHibernate;
using NHibernate.Linq;

namespace Compras
{
    public static class Program
    {
        /// <summary>
        /// Cuenta que se crea cuando la base de datos de seguridad no tiene usuarios.
        /// </summary>
        private const string CuentaInicial = "admin";

        [STAThread]
        public static void Main()
        {
            ConnectionSingleton.Connection = ConfigurationManager.ConnectionStrings["Compras"].ConnectionString;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using (var container = new WindsorContainer())
            {
                container.Install(new LoginServicesInstaller(ConfigurationManager.ConnectionStrings["Seguridad"].ConnectionString));
                var loginServices = container.Resolve<LoginServices>();

                using (var login = new UserLoginDialog(loginServices))
                {
                    if (!PideCuentaInicial(container.Resolve<ISessionFactory>(), loginServices, login))
                    {
                        return;
                    }

                    // A cancelled login ends the program.
                    if (login.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    SeguridadSingleton.GetInstance().Seguridad.UserName = login.LoggedUser.Account;
                }

                Application.Run(new Principal());
            }
        }

        /// <summary>
        /// While no account has a password (a new security database), asks for the password of the
        /// initial account and saves it, then offers that account to the login. The login requires a
        /// password, so an empty one asks again. Returns false when cancelled, which ends the program.
        /// </summary>
        private static bool PideCuentaInicial(ISessionFactory sessionFactory, LoginServices loginServices, UserLoginDialog login)
        {
            User administrador;
            using (var session = sessionFactory.OpenSession())
            {
                if (session.Query<User>().Any(u => u.Password != null && u.Password != ""))
                {
                    return true;
                }

                administrador = session.Query<User>().SingleOrDefault(u => u.Account == CuentaInicial)
                    ?? new User { Account = CuentaInicial, Name = "Administrador", IsFromSystem = true };
            }

            while (string.IsNullOrEmpty(administrador.Password))
            {
                using (var dialogo = new UserChangePasswordDialog(loginServices, administrador))
                {
                    dialogo.Text = "Establecer contraseña de la cuenta " + CuentaInicial;
                    if (dialogo.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                }
            }

            login.NombreUsuario = CuentaInicial;
            return true;
        }
    }
}
