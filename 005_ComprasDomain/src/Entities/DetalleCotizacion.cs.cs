using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;
using System.ComponentModel;
using Compras.Domain.Entities;
using System.Security.Principal;
using Compras.Core;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Line item of a supplier quotation. Quantity, price, discount and exchange rate are stored
    /// exactly as assigned; nothing here computes totals or checks ranges, so zero or negative
    /// values are accepted.
    /// </summary>
    public class DetalleCotizacion : ItemApplication
    {
        private decimal porcentajeDeDescuento;
        private decimal cantidad;
        private decimal tipoDeCambio;
        private string moneda;
        private decimal precio;
        private decimal _cantidadRequisitada;
        private string descripcionInsumo;


        /// <summary>
        /// NotMapped, so this is never loaded from or saved to the database. It is null on every
        /// freshly loaded row until code fills it.
        /// </summary>
        [NotMapped]
        public string DescripcionInsumo
        {
            get { return descripcionInsumo; }
            set { descripcionInsumo = value; }
        }
        private string familiaInsumo;

        [NotMapped]
        public string FamiliaInsumo
        {
            get { return familiaInsumo; }
            set { familiaInsumo = value; }
        }
    
        private Cotizacion cotizacion;

        [NotMapped]
        public decimal CantidadRequisitada
        {
            get { return _cantidadRequisitada; }
            set { _cantidadRequisitada = value; }
        }

        [NotMapped]
        public string UnidadRequisitada { get; set; }

        /// <summary>
        /// Not stored. Reads are always true, and assigned values are discarded.
        /// </summary>
        [NotMapped]
        public bool Modificar
        {
            get { return true; }
            set { ; }
        } 

        public DetalleCotizacion()
        {
        }

        public DetalleCotizacion(Cotizacion cotizacion)
        {
        }

        public Cotizacion Cotizacion
        {
            get { return this.cotizacion; }
            set { this.cotizacion = value; }
        }

        /// <summary>
        /// MaxLength sets the column size. Entity Framework validation checks it on save, and a
        /// longer value makes SaveChanges fail instead of being truncated.
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud de la unidad es de máximo 80 caracteres")]
        public string Unidad { get; set; }

        [MaxLength(80, ErrorMessage = "La longitud de la clave del recurso es de máximo 80 caracteres")]
        public string ClaveDelInsumo { get; set; }

        /// <summary>
        /// Hidden from property grids but still mapped and saved.
        /// </summary>
        [Browsable(false)]
        public Guid RecursoId { get; set; }

        public decimal Cantidad
        {
            get { return cantidad; }
            set { cantidad = value; }
        }

        public decimal Precio
        {
            get { return precio; }
            set { precio = value; }
        }

        [MaxLength(10, ErrorMessage = "La longitud de la moneda es de máximo 10 caracteres")]
        public string Moneda
        {
            get { return moneda; }
            set { moneda = value; }
        }

        public decimal TipoDeCambio
        {
            get { return tipoDeCambio; }
            set { tipoDeCambio = value; }
        }

        public decimal PorcentajeDeDescuento
        {
            get { return porcentajeDeDescuento; }
            set { porcentajeDeDescuento = value; }
        }

        public DateTime FechaDeEntrega { get; set; }

        /// <summary>
        /// Free text of up to 15 characters here, unlike the requisition item, which uses the
        /// Estado type.
        /// </summary>
        [MaxLength(15, ErrorMessage = "La longitud del estado es de máximo 15 caracteres")]
        public string Estado { get; set; }
    }
}
