/*
 * Describes a material with a quantity and a supplier. The quantity is rounded with the inherited
 * Redondea helper using the material rounding kind, as warehouse stock is.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Compras.Domain.Entities;
using Compras.ServicioSerializar;

namespace Compras.Domain.Entities
{
    public class Material : ItemApplication
    {
        private decimal _cantidad = 0;
        /// <summary>
        /// Rounding happens on both set and get, so a value read back carries the same rounding
        /// whether or not it was set through this property.
        /// </summary>
        public decimal Cantidad
        {
            get { return Redondea(_cantidad, TipoRedondeo.Material); }
            set { _cantidad = Redondea(value, TipoRedondeo.Material); }
        }

        private Proveedor _proveedor;
        public Proveedor Proveedor { get; set; }
    }
}
