using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Supplier price detail for one product key and unit, dated, with price, discount and
    /// currency.
    /// </summary>
    public class DetalleProveedor : ItemApplication
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DetalleProveedor() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DetalleProveedor(Proveedor proveedor) { }

        [MaxLength(80, ErrorMessage = "La longitud de la clave de la unidad es de máximo 80 caracteres")]
        public string Unidad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [MaxLength(80, ErrorMessage = "La longitud de la clave del producto es de máximo 80 caracteres")]
        public string ClaveProducto
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// This is a non-nullable DateTime, so an unset value is DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime Fecha
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Precio and Descuento default to 0. Both are stored as given, with no rounding and no
        /// range check.
        /// </summary>
        public decimal Precio
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _precio; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _precio = value; }
        }

        public decimal Descuento
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _descuento; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _descuento = value; }
        }

        [MaxLength(80, ErrorMessage = "La longitud de la moneda es de máximo 80 caracteres")]
        public string Moneda
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        /// <summary>
        /// TipoDeCambio defaults to 0 when unset.
        /// </summary>
        public decimal TipoDeCambio
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        private decimal _precio;
        private decimal _descuento;

        /// <summary>
        /// DescripcionInsumo and FamiliaInsumo are NotMapped. They come back empty from the
        /// database and have to be filled in after loading.
        /// </summary>
        [NotMapped]
        public string DescripcionInsumo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [NotMapped]
        public string FamiliaInsumo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public Proveedor Proveedor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
