/*
 * Specializes the generic many-to-many list for a group's users. Elementos lists the group's Users
 * ordered by Account. Agrega and Quita both act from the user side, through AddToGroup and
 * RemoveFromGroup, and users are picked through a UserSelectionControler factory.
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
    /// Miembros de un grupo. Agregar elige usuarios en la selección de usuarios y Quitar saca del
    /// grupo al usuario actual.
    /// </summary>
    public class GroupDetailListMembersControler : DetailListMxMControler<UsersGroup, Guid, User, long>
    {
        public GroupDetailListMembersControler(GroupDetailListMembersView view, ISessionManager sessionManager,
            Func<UserSelectionControler> userSelectionControlerFactory)
            : base(view, sessionManager, userSelectionControlerFactory)
        {
        }

        protected override IEnumerable<User> Elementos(UsersGroup group)
        {
            // Cast gives the group's Users as User, to match the generic child type. Sorting by
            // Account sets the grid's display order.
            return group.Users.Cast<User>().OrderBy(u => u.Account);
        }

        protected override void Agrega(UsersGroup group, User user)
        {
            user.AddToGroup(group);
        }

        protected override void Quita(UsersGroup group, User user)
        {
            user.RemoveFromGroup(group);
        }
    }
}
