/*
 * Group list built on the base grid controller. LoadEntities queries all groups by name in the
 * inherited session. After confirmation, ExecuteDelete removes the selected group through an
 * authorization repository built on that same session, then drops it from the displayed
 * collection.
 */
using System;
using System.Collections.Generic;
using Jalrerex.Framework.Gui;
using NHibernate;
using Rhino.Security.Interfaces;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Groups
{
    /// <summary>
    /// Lista de grupos; Eliminar borra el grupo con sus permisos y sus miembros.
    /// </summary>
    public class GroupListControler : EntityListGridControler<UsersGroup, Guid>
    {
        /// <summary>
        /// Builds the repository on a given session, so its deletes join this controller's
        /// transaction.
        /// </summary>
        private readonly Func<ISession, IAuthorizationRepository> authorizationRepositoryFactory;

        public GroupListControler(GroupListView groupListView, ISessionFactory sessionFactory,
            Func<GroupNewControler> groupNewControlerFactory, Func<GroupEditControler> groupEditControlerFactory,
            Func<ISession, IAuthorizationRepository> authorizationRepositoryFactory)
            : base(groupListView, sessionFactory, groupNewControlerFactory, groupEditControlerFactory)
        {
            this.authorizationRepositoryFactory = authorizationRepositoryFactory;
        }

        protected override IList<UsersGroup> LoadEntities()
        {
            return this.session.QueryOver<UsersGroup>().OrderBy(g => g.Name).Asc.List();
        }

        public override void ExecuteDelete()
        {
            UsersGroup group = GetSeleccionableView().CurrentEntity;
            if (!GetSeleccionableView().ConfirmDelete(group))
                return;
            using (ITransaction transaction = this.session.BeginTransaction())
            {
                // The group is removed by its name, not by its id.
                this.authorizationRepositoryFactory(this.session).RemoveUsersGroup(group.Name);
                transaction.Commit();
            }
            // The displayed collection changes only after the commit. If Commit throws, this line
            // is never reached and the group stays listed.
            this.colEntities.Remove(group);
        }
    }
}
