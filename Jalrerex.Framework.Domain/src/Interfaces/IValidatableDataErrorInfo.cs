/*
 * Extends IDataErrorInfo so validation results can be pushed into the object.
 */
namespace Jalrerex.Framework.Domain.Interfaces
{
    using System.ComponentModel;
    using NHibernate.Validator.Engine;

    public interface IValidatableDataErrorInfo : IDataErrorInfo
    {
        void SetResultInstanceValidation(InvalidValue[] errors);
    }
}
