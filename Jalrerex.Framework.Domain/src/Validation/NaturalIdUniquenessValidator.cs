/*
 * Checks that no other stored row shares an entity's natural-identifier values. It opens a
 * stateless session and reads the entity's mapping metadata. It then builds a criteria query that
 * matches every natural-id property and leaves out the entity's own identifier. If a match exists,
 * it reports a failure on each natural-id property.
 */
namespace Jalrerex.Framework.Domain.Validation
{
    using NHibernate;
    using NHibernate.Criterion;
    using NHibernate.Engine;
    using NHibernate.Validator.Engine;

    /// <summary>
    /// Ensures that the natural identifier of the domain entity is unique within the database.
    /// </summary>
    public class NaturalIdUniquenessValidator : IValidator
    {
        private readonly ISessionFactory factory;

        public NaturalIdUniquenessValidator(ISessionFactory sessionFactory)
        {
            factory = sessionFactory;
        }

        public bool IsValid(object value, IConstraintValidatorContext constraintContext)
        {
            // A null value has nothing to compare, so it passes.
            if (value == null)
            {
                return true;
            }

            // Suppresses the constraint's default message, because errors are attached per
            // property below.
            constraintContext.DisableDefaultError();

            using (var statelessSession = factory.OpenStatelessSession())
            {
                // The session is cast to reach the entity-name lookup for the value's runtime
                // type.
                var entityName = ((ISessionImplementor)statelessSession).BestGuessEntityName(value);

                var classMetadata = factory.GetClassMetadata(entityName);
                if (classMetadata == null || !classMetadata.HasNaturalIdentifier)
                {
                    // presumably a testing scenario
                    return true;
                }

                var propertyValues = classMetadata.GetPropertyValues(value);
                var propertyNames = classMetadata.PropertyNames;

                var criteria = statelessSession.CreateCriteria(entityName);
                foreach (var propertyIndex in classMetadata.NaturalIdentifierProperties)
                {
                    criteria.Add(Restrictions.Eq(propertyNames[propertyIndex], propertyValues[propertyIndex]));
                }

                // exclude the instance in question from being considered a duplicate
                criteria.Add(!Restrictions.Eq(classMetadata.IdentifierPropertyName, classMetadata.GetIdentifier(value)));

                // Valid only when the query finds no other row; for example, natural id Code "A"
                // already stored under Id 5 makes a new entity with Code "A" invalid.
                var isValid = criteria.UniqueResult() == null;
                if (!isValid)
                {
                    foreach (var propertyIndex in classMetadata.NaturalIdentifierProperties)
                    {
                        constraintContext.AddInvalid("La identificación del elemento debe ser única", propertyNames[propertyIndex]);
                    }
                }

                return isValid;
            }
        }
    }
}
