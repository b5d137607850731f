using System;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Marks a property that is not copied when an item is cloned.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NoClonableAttribute : Attribute { }
}
