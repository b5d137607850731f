/*
 * Entity holding a supplier price record for a product: unit, product key, date, price, discount,
 * currency and exchange rate, tied to a Proveedor. Validation attributes cap three strings at 80
 * characters, and two display strings are left out of the mapping.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class DetalleProveedor : ItemApplication
    {
        public DetalleProveedor() { }

        public DetalleProveedor(Proveedor proveedor) { }

        /// <summary>
        /// Values over 80 characters fail validation with the given message; null passes, since
        /// MaxLength checks only non-null values.
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la unidad es de máximo 80 caracteres")]
        public string Unidad
        {
            get;
            set;
        }

        [MaxLength(80, ErrorMessage = "La longitud de la clave del producto es de máximo 80 caracteres")]
        public string ClaveProducto
        {
            get;
            set;
        }

        public DateTime Fecha
        {
            get;
            set;
        }

        /// <summary>
        /// Precio and Descuento read and write explicit backing fields, and both start at zero.
        /// </summary>
        public decimal Precio
        {
            get { return _precio; }
            set { _precio = value; }
        }

        public decimal Descuento
        {
            get { return _descuento; }
            set { _descuento = value; }
        }

        [MaxLength(80, ErrorMessage = "La longitud de la moneda es de máximo 80 caracteres")]
        public string Moneda
        {
            get;
            set;
        }
        public decimal TipoDeCambio
        {
            get;
            set;
        }

        private decimal _precio;
        private decimal _descuento;

        /// <summary>
        /// NotMapped excludes these two strings from the mapped schema, so they are neither stored
        /// nor loaded with the entity.
        /// </summary>
        [NotMapped]
        public string DescripcionInsumo
        {
            get;
            set;
        }

        [NotMapped]
        public string FamiliaInsumo
        {
            get;
            set;
        }

        public Proveedor Proveedor
        {
            get;
            set;
        }
    }
}
