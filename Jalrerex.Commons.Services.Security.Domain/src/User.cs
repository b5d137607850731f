/*
 * Models a user for Rhino.Security with account, name, description, password, status, a system
 * flag and group memberships. AddToGroup and RemoveFromGroup keep the user and the group in step.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Jalrerex.Framework.Domain;
using Rhino.Security;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Domain
{
    public class User : EqualityAndHashCodeGenericProvider<User, long>, IUser
    {
        private ICollection<UsersGroup> usersGroups;

        public User()
        {
            // Starting with an empty collection lets AddToGroup work on a new user.
            usersGroups = new Collection<UsersGroup>();
        }

        public virtual string Account { get; set; }
        public virtual string Name { get; set; }
        public virtual string Description { get; set; }

        public virtual string Password { get; set; }

        public virtual string Status { get; set; }

        public virtual bool IsFromSystem { get; set; }

        /// <summary>
        /// A new SecurityInfo is built on each read from Account and the inherited Id.
        /// </summary>
        public virtual SecurityInfo SecurityInfo => new SecurityInfo(Account, Id);

        public virtual ICollection<UsersGroup> UsersGroups
        {
            get { return usersGroups; }
            set { usersGroups = value; }
        }

        public virtual void AddToGroup(UsersGroup group)
        {
            // Both sides of the link are updated so the group and the user agree.
            group.Users.Add(this);
            UsersGroups.Add(group);
        }

        /// <summary>
        /// Removes the user from a group.
        /// </summary>
        public virtual void RemoveFromGroup(UsersGroup group)
        {
            // Mirrors AddToGroup by removing from both sides.
            group.Users.Remove(this);
            UsersGroups.Remove(group);
        }
    }
}
