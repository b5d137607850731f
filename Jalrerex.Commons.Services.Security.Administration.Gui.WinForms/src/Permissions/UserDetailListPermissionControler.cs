/*
 * Lists, for one user, each permission held by the groups the user belongs to. The controller
 * opens its own NHibernate session on construction and keeps it until Dispose. Each SetEntity call
 * reloads the user through that session and gives the view a list of operation, group and allowed
 * rows.
 */
using System;
using System.Linq;
using Castle.Facilities.NHibernateIntegration;
using Jalrerex.Commons.Services.Security.Domain;
using Jalrerex.Framework.Gui;
using Jalrerex.Framework.Gui.Interfaces;
using NHibernate;
using NHibernate.Linq;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Permissions
{
    /// <summary>
    /// Permisos de un usuario: los de los grupos a los que pertenece, por operación.
    /// </summary>
    public class UserDetailListPermissionControler : Controler, IEntityDetailControler<User, long>, IDisposable
    {
        private readonly ISession session;
        private readonly UserDetailListPermissionView view;

        public UserDetailListPermissionControler(UserDetailListPermissionView view, ISessionManager sessionManager)
            : base(view)
        {
            this.session = sessionManager.OpenSession();
            this.view = view;
        }

        public void SetEntity(User user)
        {
            // A null user gives an empty array of group ids instead of reloading anything.
            // Otherwise the user is fetched again by Id through this controller's own session.
            var groups = user == null ? new Guid[0] : session.Get<User>(user.Id).UsersGroups.Select(g => g.Id).ToArray();
            // Rows are sorted by operation name, then group name. Their property names Operacion,
            // Grupo and Permitido match the FieldName of each column in
            // UserDetailListPermissionView.
            view.SetDataSource(session.Query<Permission>()
                .Where(p => groups.Contains(p.UsersGroup.Id))
                .OrderBy(p => p.Operation.Name).ThenBy(p => p.UsersGroup.Name)
                .Select(p => new { Operacion = p.Operation.Name, Grupo = p.UsersGroup.Name, Permitido = p.Allow })
                .ToList());
        }

        public void Dispose()
        {
            session.Dispose();
        }
    }
}
