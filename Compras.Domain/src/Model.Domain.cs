/*
 * Reports every object as valid: results is always a new empty collection, and the method returns
 * true without inspecting the object.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Compras.Domain.Entities;

namespace Compras.Domain
{
    public class DataAnnotationsValidator
    {
        public static bool TryValidate(object @object, out Collection<ValidationResult> results)
        {
           results = new Collection<ValidationResult>();
           return true;
        }
    }
}
