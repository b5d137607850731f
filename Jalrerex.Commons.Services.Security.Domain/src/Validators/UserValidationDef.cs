/*
 * Sets NHibernate Validator rules for User: Account and Name are required and length-capped, while
 * Description and Status are only capped.
 */
using Jalrerex.Framework.Domain.Validation;
using NHibernate.Validator.Cfg.Loquacious;

namespace Jalrerex.Commons.Services.Security.Domain.Validators
{
    public class UserValidationDef : ValidationDef<User>
    {
        public UserValidationDef()
        {
            Define(a => a.Account).NotNullableAndNotEmpty().And.MaxLength(50);
            Define(a => a.Name).NotNullableAndNotEmpty().And.MaxLength(120);
            Define(a => a.Description).MaxLength(300);
            Define(a => a.Status).MaxLength(50);

            // Also checks the whole instance with a natural-id uniqueness attribute.
            ValidateInstance.Using(new NaturalIdUniquenessAttribute());
        }
    }
}
