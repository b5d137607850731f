/*
 * Holds one grouped requisition line: the project id and key, a requisition key, and a bindable
 * list of the Requisicion objects grouped under it. The two Guid ids are hidden from data-bound
 * property views. The two string keys carry a length limit of 80 for validators that read data
 * annotations.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Compras.Domain.Entities
{
    public class DetalleRequisicionAgrupada:ItemApplication
    {
        private Guid _requisicionId;
        private Guid _proyectoId;
        private string _claveProyecto;

        [Browsable(false)]
        public Guid RequisicionId { get => _requisicionId; set => _requisicionId = value; }
        [Browsable(false)]
        public Guid ProyectoId { get => _proyectoId; set => _proyectoId = value; }
        [MaxLength(80, ErrorMessage = "La longitud de la clave del proyecto es de máximo 80 caracteres")]
        public string ClaveProyecto { get => _claveProyecto; set => _claveProyecto = value; }

        private BindingList<Requisicion> _requisiciones;
        private string _claveRequisicion;
        /// <summary>
        /// Starts the bindable list with the given requisition as its first and only entry, so a
        /// group built this way always begins with one member.
        /// </summary>
        public DetalleRequisicionAgrupada(Requisicion requisicion)
        {
            Requisiciones = new BindingList<Requisicion>();
            Requisiciones.Add(requisicion);
        }

        [Browsable(false)]
        public BindingList<Requisicion> Requisiciones { get => _requisiciones; set => _requisiciones = value; }
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la requisición es de máximo 80 caracteres")]
        public string ClaveRequisicion { get => _claveRequisicion; set => _claveRequisicion = value; }

        /// <summary>
        /// Leaves Requisiciones null, so code using this constructor must assign a list before
        /// calling Add on it.
        /// </summary>
        public DetalleRequisicionAgrupada()
        {
        }
    }
}
