using System.Linq;
using Jalrerex.Commons.Services.Security.Domain;
using NHibernate;
using NHibernate.Linq;

namespace Jalrerex.Commons.Services.Security.Gui.WinForms {
	/// <summary>
	/// Autentica a los usuarios y establece su contraseña en la base de datos de seguridad.
	/// </summary>
	public class LoginServices {
		private readonly ISessionFactory sessionFactory;

		public LoginServices(ISessionFactory sessionFactory) {
			this.sessionFactory = sessionFactory;
		}

		/// <summary>
		/// Gives the user whose account and password match; throws NonExistentUserException when no
		/// user has the account and InvalidPasswordUserException when the password differs.
		/// </summary>
		public void Login(string account, string password, out User user) {
			User found;
			using (var session = sessionFactory.OpenSession()) {
				found = session.Query<User>().SingleOrDefault(u => u.Account == account);
			}

			if (found == null) {
				throw new NonExistentUserException(account);
			}

			if (found.Password != password) {
				throw new InvalidPasswordUserException(account);
			}

			user = found;
		}

		/// <summary>
		/// Sets the user's password and saves the user (a new user is inserted).
		/// </summary>
		public void ChangePassword(User user, string password) {
			using (var session = sessionFactory.OpenSession())
			using (var transaction = session.BeginTransaction()) {
				user.Password = password;
				session.SaveOrUpdate(user);
				transaction.Commit();
			}
		}
	}
}
