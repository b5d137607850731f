/*
 * Controller for creating a user. It passes the new-user form, the session manager and the
 * validator engine to the generic edit controller and adds no behaviour of its own.
 */
using Castle.Facilities.NHibernateIntegration;
using Jalrerex.Commons.Services.Security.Domain;
using Jalrerex.Framework.Gui;
using NHibernate.Validator.Engine;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Users
{
    /// <summary>
    /// Alta de un usuario con su contraseña.
    /// </summary>
    public class UserNewControler : EntityEditControler<User, long>
    {
        public UserNewControler(UserNewForm userNewForm, ISessionManager sessionManager, ValidatorEngine validatorEngine)
            : base(userNewForm, sessionManager, validatorEngine)
        {
        }
    }
}
