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
    /// Maps to DetallesOrdenesDeCompra instead of the table name Entity Framework would derive from
    /// the class name.
    /// </summary>
    [Table("DetallesOrdenesDeCompra")]
    public class DetalleOrdenDeCompra : ItemApplication
    {
        private decimal porcentajeDeDescuento;
        private decimal cantidad;
        private decimal precio;

        public DetalleOrdenDeCompra()
        {
        }

        /// <summary>
        /// Not stored and hidden from grids. Reads are always true, and assigned values are
        /// discarded.
        /// </summary>
        [NotMapped]
        [Browsable(false)]
        public bool Modificar
        {
            get { return true; }
            set { ; }
        } 

        public DetalleOrdenDeCompra(OrdenDeCompra ordenDeCompra)
        {
        }

        public OrdenDeCompra OrdenDeCompra { get; set; }


        [NotMapped]
        public string DescripcionInsumo { get; set; }

        [NotMapped]
        public string FamiliaInsumo { get; set; }

        [MaxLength(80, ErrorMessage = "La longitud de la unidad es de máximo 80 caracteres")]
        public string Unidad { get; set; }

        [MaxLength(80, ErrorMessage = "La longitud de la clave del recurso es de máximo 80 caracteres")]
        public string ClaveDelInsumo { get; set; }

        [Browsable(false)]
        public Guid RecursoId { get; set; }

        public decimal Cantidad
        {
            get { return cantidad; }
            set { cantidad = value; }
        }
        /// <summary>
        /// CantidadRequisitada and CantidadPorOrdenar are not stored, so they are zero after every
        /// load until code sets them.
        /// </summary>
        [NotMapped]
        public decimal CantidadRequisitada { get; set; }

        [NotMapped]
        public decimal CantidadPorOrdenar { get; set; }

        public decimal Precio
        {
            get { return precio; }
            set { precio = value; }
        }

        public decimal PorcentajeDeDescuento
        {
            get { return porcentajeDeDescuento; }
            set { porcentajeDeDescuento = value; }
        }

        [MaxLength(10, ErrorMessage = "La longitud de la moneda es de máximo 10 caracteres")]
        public string Moneda { get; set; }

        /// <summary>
        /// No range check is applied, so zero is accepted.
        /// </summary>
        public decimal TipoDeCambio { get; set; }

        public DateTime FechaDeEntrega { get; set; }

        [MaxLength(15, ErrorMessage = "La longitud del estado es de máximo 15 caracteres")]
        public string Estado { get; set; }
    }
}
