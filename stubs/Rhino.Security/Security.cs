// Stand-in for Rhino.Security (not served here): the user contract and the groups users belong to.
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

    public class UsersGroup
    {
        public virtual Guid Id { get; set; }
        public virtual string Name { get; set; }
        public virtual ICollection<IUser> Users { get; set; } = new HashSet<IUser>();
    }
}
