/*
 * Records a supply delivery tied to a project, a requisition and a supply request, each held both
 * as a key string and as a Guid id, with its own detail lines. Validation rejects a key that is
 * null, empty or longer than 80 characters, and each such rule carries a Spanish message for the
 * user. EstadoDocumento is derived from Status on each read and is not stored.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class Surtido : ItemApplication
    {
        [ItemEqual]
		public   DateTime Fecha 
        {
            get;set;
        }

		
		[ItemEqual, Required(ErrorMessage = "Debe indicar un proyecto")]
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la obra es de máximo 80 caracteres")]
		public   string ProyectoClave 
        {
            get;set;
        }

        [Required(ErrorMessage = "Debe indicar un proyecto")]

        [Browsable(false)]
        public Guid ProyectoId { get; set; }


        [ItemEqual, Required(ErrorMessage = "Debe indicar una requisición")]
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la requisición es de máximo 80 caracteres")]
        public string ClaveRequisicion { get; set; }

        [Required(ErrorMessage = "Debe indicar una requisición")]
        [Browsable(false)]
        public Guid RequisicionId { get; set; }

        [Browsable(false)]
        public EstadoSurtido Status { get; set; }

        [NotMapped]
        public string EstadoDocumento => this.Status.ToString();

        /// <summary>
        /// Key of the SolicitudDeSurtido this delivery fills, paired with SolicitudDeSurtidoId
        /// below. An empty value or one over 80 characters fails validation.
        /// </summary>
        [ItemEqual, Required(ErrorMessage = "Debe indicar una solicitud de surtido"), MaxLength(80, ErrorMessage = "La longitud de la clave de la solicitud de surtido es de máximo 80 caracteres")]
        public string ClaveSolicitudDeSurtido { get; set; }

        [Required(ErrorMessage = "Debe indicar una solicitud de surtido")]
        [Browsable(false)]
        public Guid SolicitudDeSurtidoId { get; set; }



        [Browsable(false)]
        [ItemEqual]
        public string ClaveReqASurtir { get; set; }

        /// <summary>
        /// Stores the notes in a text column instead of the provider's default string column type.
        /// </summary>
        [Column(TypeName = "text")]
        [ItemEqual]
        public string Observaciones { get; set; }

        [Browsable(false)]
        [ItemEqual]
        public BindingList<DetalleSurtido> Detalles { get; set; }

        public override string ClaveCalc { get { return null; } }
    }
}
