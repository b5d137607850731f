/*
 * Marks a decimal property with the precision and scale a consumer should use to store it.
 */
using System;

namespace Compras.Domain
{
    /// <summary>
    /// Allowed once per property and not inherited by overrides. The byte values are not
    /// range-checked.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public sealed class DecimalPrecisionAttribute : Attribute
    {
        byte _precision;

        byte _scale;

        public DecimalPrecisionAttribute(byte precision, byte scale)
        {
            _precision = precision;
            _scale = scale;
        }

        public byte Precision { get { return _precision; } set { _precision = value; } }

        public byte Scale { get { return _scale; } set { _scale = value; } }
        
    }
}
