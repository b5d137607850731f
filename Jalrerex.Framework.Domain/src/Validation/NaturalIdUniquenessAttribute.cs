namespace Jalrerex.Framework.Domain.Validation
{
    using System;
    using NHibernate.Validator.Constraints;
    using NHibernate.Validator.Engine;

    /// <summary>
    /// Ensures that the natural identifier of the domain entity is unique within the database.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    [ValidatorClass(typeof(NaturalIdUniquenessValidator))]
    public class NaturalIdUniquenessAttribute : Attribute, IRuleArgs
    {
        public NaturalIdUniquenessAttribute()
        {
            // The validator disables the default error and reports its own message per property,
            // so this default is not what gets shown.
            Message = string.Empty;
        }

        public string Message { get; set; }
    }
}
