using System;

namespace Jalrerex.Commons.Services.Security.Gui.WinForms {
	/// <summary>
	/// The password given to LoginServices.Login is not the account's password.
	/// </summary>
	public class InvalidPasswordUserException : Exception {
		public InvalidPasswordUserException(string account)
			: base(string.Format("La contraseña de la cuenta \"{0}\" es incorrecta", account)) {
		}
	}
}
