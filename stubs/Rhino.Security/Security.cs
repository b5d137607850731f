// Stand-in for Rhino.Security (not served here): the user contract, the groups users belong to, the
// operations and the permissions of groups on them (mapped in 008's Rhino.Security.hbm.xml).
namespace Rhino.Security
{
    public class SecurityInfo
    {
        public SecurityInfo(string name, object identifier)
        {
            Name = name;
            Identifier = identifier;
        }

        public string Name { get; }
        public object Identifier { get; }
    }

    public interface IUser
    {
        SecurityInfo SecurityInfo { get; }
    }
}

namespace Rhino.Security.Model
{
    using System;
    using System.Collections.Generic;
    using Jalrerex.Framework.Domain.Interfaces;

    public class UsersGroup : IIdentifiable<Guid>
    {
        public virtual Guid Id { get; set; }
        public virtual string Name { get; set; }
        public virtual ICollection<IUser> Users { get; set; } = new HashSet<IUser>();
    }
}

namespace Rhino.Security.Model
{
    using System;
    using Jalrerex.Framework.Domain.Interfaces;

    /// <summary>An operation, named as a path ("/Compras/Requisiciones"); Parent is the one above it.</summary>
    public class Operation : IIdentifiable<Guid>
    {
        public virtual Guid Id { get; set; }
        public virtual string Name { get; set; }
        public virtual string Comment { get; set; }
        public virtual Operation Parent { get; set; }
    }

    /// <summary>Allows (or denies) an operation to a group.</summary>
    public class Permission : IIdentifiable<Guid>
    {
        public virtual Guid Id { get; set; }
        public virtual Operation Operation { get; set; }
        public virtual UsersGroup UsersGroup { get; set; }
        public virtual bool Allow { get; set; }
        public virtual int Level { get; set; } = 1;
    }
}

namespace Rhino.Security.Interfaces
{
    using Rhino.Security.Model;
    using Rhino.Security.Services;

    public interface IAuthorizationRepository
    {
        void RemoveUsersGroup(string usersGroupName);
        void RemoveOperation(string operationName);
        void RemovePermission(Permission permission);
    }

    public interface IPermissionsBuilderService
    {
        PermissionBuilder Allow(Operation operation);
    }

    public interface IAuthorizationService
    {
    }
}

namespace Rhino.Security.Services
{
    using NHibernate;
    using Rhino.Security.Interfaces;
    using Rhino.Security.Model;

    /// <summary>Removes groups, operations and permissions in the session it is given.</summary>
    public class AuthorizationRepository : IAuthorizationRepository
    {
        private readonly ISession session;

        public AuthorizationRepository(ISession session) { this.session = session; }

        /// <summary>The group with its permissions; its memberships go with it.</summary>
        public void RemoveUsersGroup(string usersGroupName)
        {
            var group = session.QueryOver<UsersGroup>().Where(g => g.Name == usersGroupName).SingleOrDefault();
            foreach (var permission in session.QueryOver<Permission>().Where(p => p.UsersGroup == group).List())
                session.Delete(permission);
            session.Delete(group);
        }

        /// <summary>The operation, the ones below it and the permissions on all of them.</summary>
        public void RemoveOperation(string operationName)
        {
            var operation = session.QueryOver<Operation>().Where(o => o.Name == operationName).SingleOrDefault();
            foreach (var child in session.QueryOver<Operation>().Where(o => o.Parent == operation).List())
                RemoveOperation(child.Name);
            foreach (var permission in session.QueryOver<Permission>().Where(p => p.Operation == operation).List())
                session.Delete(permission);
            session.Delete(operation);
        }

        public void RemovePermission(Permission permission)
        {
            session.Delete(permission);
        }
    }

    /// <summary>Builds permissions, saved in the session it is given.</summary>
    public class PermissionsBuilderService : IPermissionsBuilderService
    {
        private readonly ISession session;

        public PermissionsBuilderService(ISession session) { this.session = session; }

        public PermissionBuilder Allow(Operation operation)
        {
            return new PermissionBuilder(session, new Permission { Operation = operation, Allow = true });
        }
    }

    /// <summary>Allow(operation).For(group).OnEverything().Save().</summary>
    public class PermissionBuilder
    {
        private readonly ISession session;
        private readonly Permission permission;

        internal PermissionBuilder(ISession session, Permission permission)
        {
            this.session = session;
            this.permission = permission;
        }

        public PermissionBuilder For(UsersGroup group) { permission.UsersGroup = group; return this; }

        /// <summary>The permission holds for every entity; the stand-in keeps no entity permissions.</summary>
        public PermissionBuilder OnEverything() { return this; }

        public Permission Save() { session.Save(permission); return permission; }
    }
}
