using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;
using System.ComponentModel;
using Compras.Domain.Entities;
using System.Security.Principal;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Requisition line. Unlike the quotation and order items, its strings have no MaxLength, so
    /// only the column mapping limits their length.
    /// </summary>
    public class DetalleRequisicionCorporativa : ItemApplication
    {
        private decimal _cantidadRequisitada;


        [Browsable(false)]
        public Requisicion Requisicion { get; set; }

        public string ClaveDelInsumo { get; set; }

        [Browsable(false)]
        public Guid RecursoId { get; set; }

        public bool Requisitado { get; set; }

        public string Categoria { get; set; }

        public string UnidadRequisitada { get; set; }

        public string UnidadDeManejo { get; set; }

        public decimal CantidadRequisitada
        {
            get { return _cantidadRequisitada; }
            set { _cantidadRequisitada = value; }
        }

        public decimal CantidadDeManejo { get; set; }

        public decimal CantidadSurtida { get; set; }

        public string ProyectoClave { get; set; }

        [Browsable(false)]
        public Guid ProyectoId { get; set; }

        /// <summary>
        /// Uses the Estado type rather than a 15-character string.
        /// </summary>
        public Estado Estado { get; set; }

        /// <summary>
        /// The only unmapped property, and it is null after loading.
        /// </summary>
        [NotMapped]
        public string DescripcionInsumo { get; set; }

        public DetalleRequisicionCorporativa()
        : base()
        {
        }

        public DetalleRequisicionCorporativa(Requisicion requisicion)
        {
        }        
    }
}
