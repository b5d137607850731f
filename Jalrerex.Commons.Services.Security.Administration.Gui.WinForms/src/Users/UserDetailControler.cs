using Castle.Facilities.NHibernateIntegration;
using Jalrerex.Commons.Services.Security.Domain;
using Jalrerex.Framework.Gui;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Users
{
    /// <summary>
    /// Detalle del usuario dentro de la edición del usuario.
    /// </summary>
    public class UserDetailControler : EntityDetailControler<User, long>
    {
        public UserDetailControler(UserDetailView userDetailView, ISessionManager sessionManager)
            : base(userDetailView, sessionManager)
        {
        }
    }
}
