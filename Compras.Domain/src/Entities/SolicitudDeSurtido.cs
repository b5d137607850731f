/*
 * Describes a material supply request that ties a project, a requisition, a purchase order and a
 * supplier together, each by a key string and a Guid id, plus an address, detail lines and
 * returns. Members marked NotMapped are left out of the Entity Framework mapping. They hold only
 * in-memory values such as address parts, display names and the status text. The constructor
 * creates the detail lists and the address, and GetListRequisiciones reads the requisition keys
 * back from those detail lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;


namespace Compras.Domain.Entities
{

    /// <summary>
    /// Docto para surtir materiales
    /// </summary>
    public class SolicitudDeSurtido : ItemApplication
    {
        /// <summary>
        /// These address parts are left out of the mapping and hidden from property grids, so they
        /// hold values only while the object lives.
        /// </summary>
        [NotMapped]
        [Browsable(false)]
		public string Estado { get;set;}

        [NotMapped]
        [Browsable(false)]
        public string Pais { get; set; }

        [NotMapped]
        [Browsable(false)]
        public string CalleNumeroColonia { get; set; }

        [NotMapped]
        [Browsable(false)]
        public string CodigoPostal { get; set; }

        
		public  DateTime Fecha {
			get;set;
		}		
		
		public  DateTime FechaEnProyecto {
			get;set;
		}		
		

        /// <summary>
        /// Stores the notes in a text column instead of the provider's default string column type.
        /// </summary>
        [Column(TypeName = "text")]
        public string Observaciones { get; set; }

        [MaxLength(80, ErrorMessage = "La longitud de la clave de la obra es de máximo 80 caracteres")]
        public string ProyectoClave { get; set; }

        [Browsable(false)]
        public Guid ProyectoId { get; set; }

        [NotMapped]
        public string ProyectoNombre { get; set; }

        [Browsable(false)]
        public EstadoSolicitudSurtido Status { get; set; }

        /// <summary>
        /// Read-only text built on each access from the Status enum member name, so it is never
        /// stored and always matches Status.
        /// </summary>
        [NotMapped]
        public string EstadoDocumento => this.Status.ToString();


        [Browsable(false)]
        public Guid RequisicionId { get; set; }


        [MaxLength(80, ErrorMessage = "La longitud de la clave de la requisición es de máximo 80 caracteres")]
        public string RequisicionClave { get; set; }

        [MaxLength(80, ErrorMessage = "La longitud de la clave de la orden de compra es de máximo 80 caracteres")]
        public string OrdenDeCompraClave { get; set; }


        [Browsable(false)]
        public Guid OrdenDeCompraId { get; set; }

        [MaxLength(80, ErrorMessage = "La longitud de la clave del proveedores de máximo 80 caracteres")]
        public string ProveedorClave { get; set; }

        [NotMapped]
        public string ProveedorNombre { get; set; }

        [Browsable(false)]
        public Guid ProveedorId { get; set; }

		public  Direccion  Direccion
		{
			set;get;
		}

        /// <summary>
        /// As a BindingList it raises change notifications when lines are added or removed, which
        /// bound controls can use.
        /// </summary>
        [Browsable(false)]
        [ItemEqual]
        public BindingList<DetalleSolicitudDeSurtido> Detalles { get; set; }

        [Browsable(false)]
        [ItemEqual]
        public BindingList<Devolucion> Devoluciones { get; set; }

        [Browsable(false)]
        public BindingList<DetalleRequisicionSolicitudDeSurtido> DetallesRequisiciones { get; set; }

        public void UpdateStatus(Surtido surtido) { }

        public override string ClaveCalc
        {
            get { return null; }
        }

        /// <summary>
        /// Detalles, DetallesRequisiciones and Direccion start non-null, so callers can add lines
        /// or fill address fields right after construction.
        /// </summary>
        public SolicitudDeSurtido()
        {
            this.Detalles = new BindingList<DetalleSolicitudDeSurtido>();
            this.DetallesRequisiciones = new BindingList<DetalleRequisicionSolicitudDeSurtido>();
            this.Direccion = new Compras.Domain.Entities.Direccion();
        }

        /// <summary>
        /// Returns one entry per distinct RequisicionClave among the detail lines: lines with keys
        /// A, B and A give a list of two keys. Detalles must not be null when this is called.
        /// </summary>
        public List<string> GetListRequisiciones() {
            return Detalles.Select(x => x.RequisicionClave).Distinct().ToList();

        }
    } 
}
