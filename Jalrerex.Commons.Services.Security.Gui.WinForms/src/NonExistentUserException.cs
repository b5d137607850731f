using System;

namespace Jalrerex.Commons.Services.Security.Gui.WinForms {
	/// <summary>
	/// No user has the account given to LoginServices.Login.
	/// </summary>
	public class NonExistentUserException : Exception {
		public NonExistentUserException(string account)
			: base(string.Format("La cuenta de usuario \"{0}\" no existe", account)) {
		}
	}
}
