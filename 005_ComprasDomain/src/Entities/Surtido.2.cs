using Compras.Domain.Resources.Resources;
using Compras.Server;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class Surtido : ItemApplication
    {
        [ItemEqual]
        public DateTime Fecha { get; set; }

        /// <summary>
        /// Required rejects null, empty and whitespace-only keys; MaxLength also sets the column
        /// length to 80 under Entity Framework.
        /// </summary>
        [Required(ErrorMessage ="Debe indicar un proyecto")]
        [ItemEqual]
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la obra es de máximo 80 caracteres")]
        public string ProyectoClave { get; set; }

        [Required(ErrorMessage = "Debe indicar un proyecto")]
        [Browsable(false)]
        public Guid ProyectoId { get; set; }

        [ItemEqual]
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la requisición es de máximo 80 caracteres")]
        [Required(ErrorMessage ="Debe indicar una requisición")]
        public string ClaveRequisicion { get; set; }

        [Required(ErrorMessage = "Debe indicar una requisición")]
        [Browsable(false)]
        public Guid RequisicionId { get; set; }

        [Browsable(false)]
        public EstadoSurtido Status { get; set; }

        /// <summary>
        /// Throws if Status has not been loaded.
        /// </summary>
        [NotMapped]
        public string EstadoDocumento => this.Status.Nombre;

        [Required(ErrorMessage ="Debe indicar una solicitud de surtido")]
        [ItemEqual]
        [System.ComponentModel.DataAnnotations.MaxLength(80, ErrorMessage = "La longitud de la clave de la solicitud de surtido es de máximo 80 caracteres")]
        public string ClaveSolicitudDeSurtido { get; set; }

        [Required(ErrorMessage ="Debe indicar una solicitud de surtido")]
        [Browsable(false)]
        public Guid SolicitudDeSurtidoId { get; set; }

        [Browsable(false)]
        [ItemEqual]
        public string ClaveReqASurtir { get; set; }

        /// <summary>
        /// Stored in a column of type text; unlike the keys, it carries no MaxLength check.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "text")]
        [ItemEqual]
        public string Observaciones { get; set; }

        /// <summary>
        /// No constructor creates this list, so it stays null until assigned.
        /// </summary>
        [Browsable(false)]
        public BindingList<DetalleSurtido> Detalles { get; set; }
    }
    /// <summary>
    /// Header for supply records imported from a spreadsheet: only a date and its details, with
    /// Detalles null until assigned.
    /// </summary>
    public class SurtidoDesdeExcel : ItemApplication
    {
        public DateTime Fecha { get; set; }

        public BindingList<DetalleSurtidoDesdeExcel> Detalles { get; set; }
    }

    /// <summary>
    /// Supply record made from a requisition; its Detalles also starts null, since no constructor
    /// sets it.
    /// </summary>
    public class SurtidoRequisicion : ItemApplication
    {

        public DateTime Fecha { get; set; }

        [System.ComponentModel.DataAnnotations.MaxLength(80, ErrorMessage = "La longitud de la clave de la obra es de máximo 20 caracteres")]
        public string Obraclave { get; set; }

        [System.ComponentModel.DataAnnotations.MaxLength(80, ErrorMessage = "La longitud de la clave de la requisición es de máximo 20 caracteres")]
        public string ClaveRequisicion { get; set; }

        [Browsable(false)]
        public Guid RequisicionId { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "text")]
        public string Observaciones { get; set; }

        [Browsable(false)]
        public BindingList<DetalleSurtidoRequisicion> Detalles { get; set; }
    }
}
