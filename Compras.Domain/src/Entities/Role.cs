/*
 * Role entity with a required name, an optional description and the collection of users assigned
 * to it.
 */
using System.Collections.Generic;

namespace Compras.Domain.Entities
{
    public class Role : ItemApplication
    {

        [System.ComponentModel.DataAnnotations.Required]
        public virtual string RoleName { get; set; }
        public virtual string Description { get; set; }
        public virtual ICollection<Usuario> Users { get; set; }
    }
}
