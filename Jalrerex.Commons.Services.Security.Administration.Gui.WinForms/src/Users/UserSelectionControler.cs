using Jalrerex.Commons.Services.Security.Domain;
using Jalrerex.Framework.Gui;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Users
{
    /// <summary>
    /// Selección de usuarios sobre la lista de usuarios.
    /// </summary>
    public class UserSelectionControler : EntitySelectionControler<User, long>
    {
        public UserSelectionControler(UserSelectionForm userSelectionForm, UserListControler userListControler)
            : base(userSelectionForm, userListControler)
        {
        }
    }
}
