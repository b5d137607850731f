// Stand-in for NHibernate.Validator (not served here): the engine that runs the rules a
// ValidationDef<T> declares and the class-level validators named by [ValidatorClass].
namespace NHibernate.Validator.Engine
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NHibernate.Validator.Cfg.Loquacious;
    using NHibernate.Validator.Constraints;

    public class InvalidValue
    {
        public InvalidValue(string message, string propertyName, object entity)
        {
            Message = message;
            PropertyName = propertyName;
            Entity = entity;
        }

        public string Message { get; }
        public string PropertyName { get; }
        public object Entity { get; }
    }

    public interface IRuleArgs
    {
        string Message { get; set; }
    }

    public interface IConstraintValidatorContext
    {
        void DisableDefaultError();
        void AddInvalid(string message, string property);
    }

    public interface IValidator
    {
        bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext);
    }

    public class DefaultConstraintValidatorFactory
    {
        public virtual IValidator GetInstance(Type type)
        {
            return (IValidator)Activator.CreateInstance(type);
        }
    }

    public class ValidatorEngine
    {
        private readonly List<IValidationDef> definitions = new List<IValidationDef>();

        public ValidatorEngine(DefaultConstraintValidatorFactory constraintValidatorFactory = null)
        {
            ConstraintValidatorFactory = constraintValidatorFactory ?? new DefaultConstraintValidatorFactory();
        }

        public DefaultConstraintValidatorFactory ConstraintValidatorFactory { get; }

        public void Register(IValidationDef definition)
        {
            definitions.Add(definition);
        }

        public InvalidValue[] Validate(object entity)
        {
            var result = new List<InvalidValue>();
            if (entity == null)
            {
                return result.ToArray();
            }

            foreach (var definition in definitions.Where(d => d.EntityType.IsInstanceOfType(entity)))
            {
                foreach (var rule in definition.PropertyRules)
                {
                    var value = rule.Read(entity);
                    result.AddRange(rule.Checks.Select(c => c(value)).Where(m => m != null)
                        .Select(m => new InvalidValue(m, rule.PropertyName, entity)));
                }

                foreach (var attribute in definition.InstanceRules)
                {
                    var validatorClass = (ValidatorClassAttribute)Attribute.GetCustomAttribute(attribute.GetType(), typeof(ValidatorClassAttribute));
                    if (validatorClass == null)
                    {
                        continue;
                    }

                    var context = new ConstraintContext(entity, (attribute as IRuleArgs)?.Message);
                    if (!ConstraintValidatorFactory.GetInstance(validatorClass.Value).IsValid(entity, context))
                    {
                        result.AddRange(context.Errors);
                    }
                }
            }

            return result.ToArray();
        }

        private class ConstraintContext : IConstraintValidatorContext
        {
            private readonly object entity;
            private readonly List<InvalidValue> added = new List<InvalidValue>();
            private readonly string defaultMessage;
            private bool defaultDisabled;

            public ConstraintContext(object entity, string defaultMessage)
            {
                this.entity = entity;
                this.defaultMessage = defaultMessage;
            }

            public IEnumerable<InvalidValue> Errors =>
                defaultDisabled ? added : new[] { new InvalidValue(defaultMessage, null, entity) }.Concat(added);

            public void DisableDefaultError()
            {
                defaultDisabled = true;
            }

            public void AddInvalid(string message, string property)
            {
                added.Add(new InvalidValue(message, property, entity));
            }
        }
    }
}

namespace NHibernate.Validator.Constraints
{
    using System;

    /// <summary>Names the validator class that checks the rule this attribute declares.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ValidatorClassAttribute : Attribute
    {
        public ValidatorClassAttribute(Type value)
        {
            Value = value;
        }

        public Type Value { get; }
    }
}
