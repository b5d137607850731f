/*
 * Registers with a Windsor container the controllers, views and forms of the security
 * administration screens, all transient, together with Func delegates that resolve a fresh
 * controller from the same container each time they are called. Each ISession is opened from the
 * container's ISessionFactory, and three Func<ISession, ...> delegates resolve Rhino.Security
 * services bound to a session chosen by the caller. The registrations must be installed before any
 * of these components are resolved.
 */
using System;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using NHibernate;
using Rhino.Security.Interfaces;


namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms
{
    public class ServicesInstaller : IWindsorInstaller
    {
        /// <summary>
        /// Each factory lambda below captures this container parameter, so every call resolves from
        /// this same container for as long as it lives.
        /// </summary>
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            // Core
            container.Register(Component.For<Services.SecurityDialog>().LifeStyle.Transient);

            // UserList
            container.Register(Component.For<Users.UserListControler>().LifeStyle.Transient);
            // Views are transient like their controllers, so each resolve that needs a view gets
            // its own new instance rather than sharing one window.
            container.Register(Component.For<Users.UserListView>().LifeStyle.Transient);

            // The delegate itself is the registered instance, so consumers share one Func while
            // each call of it resolves a new transient UserListControler; this lets a screen open
            // another list on demand without holding the container.
            container.Register(Component.For<Func<Users.UserListControler>>().Instance(() => container.Resolve<Users.UserListControler>()).LifeStyle.Transient);

            // UserNew
            container.Register(Component.For<Users.UserNewControler>().LifeStyle.Transient);

            container.Register(Component.For<Func<Users.UserNewControler>>().Instance(() => container.Resolve<Users.UserNewControler>()).LifeStyle.Transient);

            container.Register(Component.For<Users.UserNewForm>().LifeStyle.Transient);

            // UserEdit
            container.Register(Component.For<Users.UserEditControler>().LifeStyle.Transient);

            container.Register(Component.For<Func<Users.UserEditControler>>().Instance(() => container.Resolve<Users.UserEditControler>()).LifeStyle.Transient);

            // UserEditControler takes a UserEditForm in its constructor, so with both transient
            // each resolved edit controller gets its own new form.
            container.Register(Component.For<Users.UserEditForm>().LifeStyle.Transient);

            // UserDetail
            container.Register(Component.For<Users.UserDetailControler>().LifeStyle.Transient);
            // UserEditControler also takes this detail controller and the group and permission
            // controllers below, and because they are transient each edit controller receives its
            // own set of children.
            container.Register(Component.For<Users.UserDetailView>().LifeStyle.Transient);

            // Grupos de un usuario
            container.Register(Component.For<Groups.UserDetailListGroupsControler>().LifeStyle.Transient);
            container.Register(Component.For<Groups.UserDetailListGroupsView>().LifeStyle.Transient);

            // Permisos de un usuario
            container.Register(Component.For<Permissions.UserDetailListPermissionControler>().LifeStyle.Transient);
            container.Register(Component.For<Permissions.UserDetailListPermissionView>().LifeStyle.Transient);

            // UserSelection
            container.Register(Component.For<Users.UserSelectionControler>().LifeStyle.Transient);

            container.Register(Component.For<Func<Users.UserSelectionControler>>().Instance(() => container.Resolve<Users.UserSelectionControler>()).LifeStyle.Transient);

            container.Register(Component.For<Users.UserSelectionForm>().LifeStyle.Transient);

            // GroupList
            container.Register(Component.For<Groups.GroupListControler>().LifeStyle.Transient);
            container.Register(Component.For<Groups.GroupListView>().LifeStyle.Transient);

            container.Register(Component.For<Func<Groups.GroupListControler>>().Instance(() => container.Resolve<Groups.GroupListControler>()).LifeStyle.Transient);

            // GroupNew
            container.Register(Component.For<Groups.GroupNewControler>().LifeStyle.Transient);

            container.Register(Component.For<Func<Groups.GroupNewControler>>().Instance(() => container.Resolve<Groups.GroupNewControler>()).LifeStyle.Transient);

            container.Register(Component.For<Groups.GroupNewForm>().LifeStyle.Transient);

            // GroupEdit
            container.Register(Component.For<Groups.GroupEditControler>().LifeStyle.Transient);

            container.Register(Component.For<Func<Groups.GroupEditControler>>().Instance(() => container.Resolve<Groups.GroupEditControler>()).LifeStyle.Transient);

            container.Register(Component.For<Groups.GroupEditForm>().LifeStyle.Transient);

            // GroupDetail
            container.Register(Component.For<Groups.GroupDetailControler>().LifeStyle.Transient);
            container.Register(Component.For<Groups.GroupDetailView>().LifeStyle.Transient);

            // Users de un grupo
            container.Register(Component.For<Groups.GroupDetailListMembersControler>().LifeStyle.Transient);
            container.Register(Component.For<Groups.GroupDetailListMembersView>().LifeStyle.Transient);

            // GroupSelection
            container.Register(Component.For<Users.GroupSelectionControler>().LifeStyle.Transient);

            container.Register(Component.For<Func<Users.GroupSelectionControler>>().Instance(() => container.Resolve<Users.GroupSelectionControler>()).LifeStyle.Transient);

            container.Register(Component.For<Users.GroupSelectionForm>().LifeStyle.Transient);

            // OperationList
            container.Register(Component.For<Operations.OperationListControler>().LifeStyle.Transient);
            // The operation list is registered with a tree view as its view instead of a list
            // view.
            container.Register(Component.For<Operations.OperationListTreeView>().LifeStyle.Transient);

            container.Register(Component.For<Func<Operations.OperationListControler>>().Instance(() => container.Resolve<Operations.OperationListControler>()).LifeStyle.Transient);

            // OperationEdit
            container.Register(Component.For<Operations.OperationEditControler>().LifeStyle.Transient);

            container.Register(Component.For<Func<Operations.OperationEditControler>>().Instance(() => container.Resolve<Operations.OperationEditControler>()).LifeStyle.Transient);

            container.Register(Component.For<Operations.OperationEditForm>().LifeStyle.Transient);

            // PermissionList
            container.Register(Component.For<Permissions.PermissionListControler>().LifeStyle.Transient);
            container.Register(Component.For<Permissions.PermissionListTreeView>().LifeStyle.Transient);

            // The permission list registers only its controller, tree view and factory, with no
            // edit form as the user, group and operation sections have.
            container.Register(Component.For<Func<Permissions.PermissionListControler>>().Instance(() => container.Resolve<Permissions.PermissionListControler>()).LifeStyle.Transient);

            // Each resolve opens its own session, closed when it is released (or the container is
            // disposed).
            container.Register(Component.For<ISession>().UsingFactoryMethod((k, c) => k.Resolve<ISessionFactory>().OpenSession()).LifeStyle.Transient);

            // The anonymous object turns the caller's session into an argument named session,
            // which Windsor uses for a matching constructor parameter or property of the
            // implementation; calling factory(s) therefore yields an IPermissionsBuilderService
            // that works on s instead of on a session resolved from the container.
            container.Register(Component.For<Func<ISession, IPermissionsBuilderService>>().Instance((session) => container.Resolve<IPermissionsBuilderService>(Arguments.FromProperties(new { session }))).LifeStyle.Transient);

            // Same pattern as the permissions builder factory: the repository resolved is bound to
            // the session passed to the delegate.
            container.Register(Component.For<Func<ISession, IAuthorizationRepository>>().Instance((session) => container.Resolve<IAuthorizationRepository>(Arguments.FromProperties(new { session }))).LifeStyle.Transient);

            // Same pattern again, so a caller can obtain the authorization service, repository and
            // builder all working on one shared session.
            container.Register(Component.For<Func<ISession, IAuthorizationService>>().Instance((session) => container.Resolve<IAuthorizationService>(Arguments.FromProperties(new { session }))).LifeStyle.Transient);
        }
    }
}
