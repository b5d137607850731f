// Stand-in for NHibernate.Validator (not served here): rules declared in code with
// Define(x => x.Prop).NotNullableAndNotEmpty().And.MaxLength(n) and ValidateInstance.Using(attribute).
namespace NHibernate.Validator.Cfg.Loquacious
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    public interface IValidationDef
    {
        Type EntityType { get; }
        IEnumerable<PropertyRules> PropertyRules { get; }
        IEnumerable<Attribute> InstanceRules { get; }
    }

    public class PropertyRules
    {
        internal PropertyRules(string propertyName, Func<object, object> read)
        {
            PropertyName = propertyName;
            Read = read;
        }

        public string PropertyName { get; }
        internal Func<object, object> Read { get; }
        internal List<Func<object, string>> Checks { get; } = new List<Func<object, string>>();

        public PropertyRules And => this;

        public PropertyRules NotNullableAndNotEmpty()
        {
            Checks.Add(v => v == null || v as string == string.Empty ? "El valor es obligatorio" : null);
            return this;
        }

        public PropertyRules MaxLength(int maxLength)
        {
            Checks.Add(v => v is string s && s.Length > maxLength ? $"La longitud máxima es {maxLength}" : null);
            return this;
        }
    }

    public class InstanceRules
    {
        internal List<Attribute> Attributes { get; } = new List<Attribute>();

        public void Using(Attribute rule)
        {
            Attributes.Add(rule);
        }
    }

    public class ValidationDef<T> : IValidationDef where T : class
    {
        private readonly List<PropertyRules> propertyRules = new List<PropertyRules>();
        private readonly InstanceRules instanceRules = new InstanceRules();

        public Type EntityType => typeof(T);
        IEnumerable<PropertyRules> IValidationDef.PropertyRules => propertyRules;
        IEnumerable<Attribute> IValidationDef.InstanceRules => instanceRules.Attributes;

        protected InstanceRules ValidateInstance => instanceRules;

        protected PropertyRules Define<TProperty>(Expression<Func<T, TProperty>> property)
        {
            var getter = property.Compile();
            var rules = new PropertyRules(((MemberExpression)property.Body).Member.Name, o => getter((T)o));
            propertyRules.Add(rules);
            return rules;
        }
    }
}
