namespace Compras.Domain.Entities
{
    using Compras.Domain.Resources.Resources;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Linq;

    /// <summary>
    /// Supply request header; each key string is kept next to the Guid of the record it names.
    /// </summary>
    public class SolicitudDeSurtido : ItemApplication
    {
        public DateTime Fecha { get; set; }

        public DateTime FechaEnProyecto { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "text")]
        public string Observaciones { get; set; }

        [System.ComponentModel.DataAnnotations.MaxLength(80, ErrorMessage = "La longitud de la clave de la obra es de máximo 80 caracteres")]
        public string ProyectoClave { get; set; }

        [Browsable(false)]
        public Guid ProyectoId { get; set; }

        [Browsable(false)]
        public EstadoSolicitudSurtido Status { get; set; }

        /// <summary>
        /// Reads Status.Nombre, so Status must be loaded before this is read or it throws.
        /// </summary>
        [NotMapped]
        public string EstadoDocumento => this.Status.Nombre;

        [Browsable(false)]
        public Guid RequisicionId { get; set; }

        [System.ComponentModel.DataAnnotations.MaxLength(80, ErrorMessage = "La longitud de la clave de la requisición es de máximo 80 caracteres")]
        public string RequisicionClave { get; set; }


        [System.ComponentModel.DataAnnotations.MaxLength(80, ErrorMessage = "La longitud de la clave de la orden de compra es de máximo 80 caracteres")]
        public string OrdenDeCompraClave { get; set; }

        [Browsable(false)]
        public Guid OrdenDeCompraId { get; set; }


        [System.ComponentModel.DataAnnotations.MaxLength(80, ErrorMessage = "La longitud de la clave del proveedores de máximo 80 caracteres")]
        public string ProveedorClave { get; set; }

        [Browsable(false)]
        public Guid ProveedorId { get; set; }

        public Compras.Domain.Entities.Direccion Direccion { get; set; }

        [Browsable(false)]
        public BindingList<DetalleSolicitudDeSurtido> Detalles { get; set; }

        [Browsable(false)]
        public BindingList<DetalleRequisicionSolicitudDeSurtido> DetallesRequisiciones { get; set; }

        /// <summary>
        /// Creating both lists and the address here lets callers add details and fill Direccion on
        /// a new request without null checks.
        /// </summary>
        public SolicitudDeSurtido()
        {
            this.Detalles = new BindingList<DetalleSolicitudDeSurtido>();
            this.DetallesRequisiciones = new BindingList<DetalleRequisicionSolicitudDeSurtido>();
            this.Direccion = new Compras.Domain.Entities.Direccion();
        }

        /// <summary>
        /// NotMapped keeps these four address fields out of the database; Browsable(false) hides
        /// them from property grids.
        /// </summary>
        [Browsable(false),NotMapped]
        public string Pais {get;set;}

        [NotMapped,Browsable(false)]
        public string CalleNumeroColonia { get; set; }

        [Browsable(false), NotMapped]
        public string Estado { get; set; }

        [Browsable(false), NotMapped]
        public string CodigoPostal { get; set; }

        /// <summary>
        /// Returns one key per requisition detail in list order, duplicates kept; an empty list
        /// when there are none.
        /// </summary>
        public List<string> GetListRequisiciones()
        {
            return this.DetallesRequisiciones.Select(x => x.Clave ).ToList();
        }
    }

}
