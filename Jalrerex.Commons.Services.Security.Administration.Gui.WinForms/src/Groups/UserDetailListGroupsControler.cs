/*
 * The user-side counterpart of the members list. Elementos lists the user's UsersGroups by name.
 * Agrega and Quita call AddToGroup and RemoveFromGroup on the user, and groups are picked through
 * a GroupSelectionControler factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Facilities.NHibernateIntegration;
using Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Users;
using Jalrerex.Commons.Services.Security.Domain;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Groups
{
    /// <summary>
    /// Grupos de un usuario. Agregar elige grupos en la selección de grupos y Quitar saca al
    /// usuario del grupo actual.
    /// </summary>
    public class UserDetailListGroupsControler : DetailListMxMControler<User, long, UsersGroup, Guid>
    {
        public UserDetailListGroupsControler(UserDetailListGroupsView view, ISessionManager sessionManager,
            Func<GroupSelectionControler> groupSelectionControlerFactory)
            : base(view, sessionManager, groupSelectionControlerFactory)
        {
        }

        protected override IEnumerable<UsersGroup> Elementos(User user)
        {
            return user.UsersGroups.OrderBy(g => g.Name);
        }

        /// <summary>
        /// Changes go through User here, the same as in the group's member list, so both screens
        /// change the relation the same way.
        /// </summary>
        protected override void Agrega(User user, UsersGroup group)
        {
            user.AddToGroup(group);
        }

        protected override void Quita(User user, UsersGroup group)
        {
            user.RemoveFromGroup(group);
        }
    }
}
