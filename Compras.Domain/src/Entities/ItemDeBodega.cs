/*
 * Tracks a warehouse item's stock level, held as a decimal that goes through the inherited
 * Redondea helper with the material rounding kind on every write and read. A private Insumo
 * reference is kept alongside it.
 */
#region

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Compras.ServicioSerializar;

#endregion

namespace Compras.Domain.Entities
{
    public class ItemDeBodega : ItemApplication
    {    
        private decimal _existencia;

        /// <summary>
        /// The stored value is already rounded on set, and the getter rounds it again, so callers
        /// see a value with the same material rounding either way.
        /// </summary>
        public decimal Existencia
        {
            get { return Redondea(_existencia, TipoRedondeo.Material); }
            set { _existencia = Redondea(value, TipoRedondeo.Material); }
        }

        private Insumo _insumo;

        private Insumo insumo
        {
            get { return _insumo; }
            set { _insumo = value; }
        }
    }
}
