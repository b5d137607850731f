using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace Compras.Domain.Entities
{
   /// <summary>
   /// One priced line of a supplier comparison, nested under a DetalleComparativo and tied to a
   /// single insumo by both InsumoId and ClaveInsumo.
   /// </summary>
   public class DetalleDetalleComparativo : ItemApplication
    {
        private DetalleComparativo _detalleComparativo;
        private string _claveInsumo;
        private Guid _insumoId;
        private decimal _precio;
        private decimal _cantidadOrdenada;
        private decimal _porcDescuento;

        /// <summary>
        /// Detalle padre al cual pertenece este detalle
        /// </summary>
        [Browsable(false)]
        public DetalleComparativo DetalleComparativo
        {
            // Browsable(false) hides the parent from property grids and bound lists. This class
            // never sets it itself.
            get { return _detalleComparativo; }
            set { _detalleComparativo = value; }
        }

        /// <summary>
        /// Precio unitario
        /// </summary>
        public decimal Precio
        {
            // No range check is made, so negative prices or discounts are stored as given. Nothing
            // here applies PorcDescuento to Precio.
            get { return _precio; }
            set { _precio = value; }
        }

        /// <summary>
        /// Clave del insumo consultado
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud de la clave del insumo es de máximo 80 caracteres")]
        public string ClaveInsumo
        {
            get { return _claveInsumo; }
            set { _claveInsumo = value; }
        }

        /// <summary>
        /// Identificador del insumo
        /// </summary>
        public Guid InsumoId
        {
            get { return _insumoId; }
            set { _insumoId = value; }
        }

        /// <summary>
        /// Porcentaje de descuento del ítem
        /// </summary>
        public decimal PorcDescuento
        {
            get { return _porcDescuento; }
            set { _porcDescuento = value; }
        }

        /// <summary>
        /// Cantidad seleccionada para ordenar
        /// </summary>
        public decimal CantidadOrdenada
        {
            get { return _cantidadOrdenada; }
            set { _cantidadOrdenada = value; }
        }
    }
}
