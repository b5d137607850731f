/*
 * Defines a marker attribute with no members and a static helper whose max-length lookup returns
 * null for any class and property.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Allowed on every attribute target.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ItemEqualAttribute : Attribute {
    }

    public static class DataAnnotation
    {
        public static int? GetMaxLengthFromStringLengthAttribute(Type modelClass, string propertyName)
        {
            return null;
        }
    }
}
