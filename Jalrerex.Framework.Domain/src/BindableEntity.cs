namespace Jalrerex.Framework.Domain
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using Interfaces;
    using NHibernate.Validator.Engine;

    /// <summary>
    /// Base entity: provides the OnPropertyChanged method to notify changes in the entity's values.
    /// Is also the base for all entities and provides all the support for validating data.
    /// </summary>
    public abstract class BindableEntity : IValidatableDataErrorInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// Null until a validation result is set. In that state the indexer and Error both return
        /// null instead of an empty string.
        /// </summary>
        private InvalidValue[] errors;

        /// <summary>
        /// Gets the error messages for the property with the given name.
        /// </summary>
        public virtual string this[string columnName]
        {
            get
            {
                if (errors != null)
                {
                    // Property names match case-insensitively under the current culture. If no
                    // error matches, the result is an empty string.
                    var columnErrors = errors.Where(o => string.Compare(o.PropertyName, columnName, StringComparison.CurrentCultureIgnoreCase) == 0).ToArray();
                    return string.Join(Environment.NewLine, columnErrors.Select(e => e.Message).ToArray());
                }

                return null;
            }
        }

        /// <summary>
        /// Gets a message that describes any validation errors for this <see cref="T:System.ComponentModel.IDataErrorInfo"/> object.
        /// </summary>
        /// <returns>
        /// The error message for the object. The default is an empty string ("").
        /// </returns>
        public virtual string Error
        {
            get
            {
                if (errors != null)
                {
                    // Errors with a null PropertyName belong to the whole entity rather than to
                    // one field.
                    var columnErrors = errors.Where(o => o.PropertyName == null).ToArray();
                    return string.Join(Environment.NewLine, columnErrors.Select(e => e.Message).ToArray());
                }

                return null;
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        public virtual void SetResultInstanceValidation(InvalidValue[] errors)
        {
            this.errors = errors;
            // A null property name tells listeners that all properties may have changed, so bound
            // fields read the indexer again.
            OnPropertyChanged(null);
        }

        /// <summary>
        /// Call this method whenever you want to notify the colection's fields that changes have occured
        /// </summary>
        /// <param name="propertyName"></param>
        public virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is read once so the check and the call use the same delegate.
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
