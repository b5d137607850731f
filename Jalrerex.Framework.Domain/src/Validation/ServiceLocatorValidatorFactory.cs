/*
 * When a validator type lacks a parameterless constructor, such as one needing a session factory,
 * it is resolved from the service locator instead.
 */
namespace Jalrerex.Framework.Domain.Validation
{
    using CommonServiceLocator;
    using NHibernate.Validator.Engine;

    public class ServiceLocatorValidatorFactory : DefaultConstraintValidatorFactory
    {
        public override IValidator GetInstance(System.Type type)
        {
            if (type.GetConstructor(System.Type.EmptyTypes) == null)
            {
                return (IValidator)ServiceLocator.Current.GetInstance(type);
            }

            return base.GetInstance(type);
        }
    }
}
