using Compras.ServicioSerializar.Interface;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class DetalleRequisicionAgrupada : ItemApplication
    {
        [Browsable(false)]
        public Guid RequisicionId { get; set; }

        [Browsable(false)]
        public Guid ProyectoId { get; set;}


        [MaxLength(80, ErrorMessage = "La longitud de la clave del proyecto es de máximo 80 caracteres")]
        public string ClaveProyecto { get; set; }

        private BindingList<Requisicion> _requisiciones;

        [Browsable(false)]
        public BindingList<Requisicion> Requisiciones
        {
            get
            {
                // Created on first read so callers can add requisitions without a null check; a
                // null stored through the setter is replaced on the next read.
                if (_requisiciones == null)
                    _requisiciones = new BindingList<Requisicion>();

                return _requisiciones; 
            }

            set
            {
                _requisiciones = value;
            }
        }

        [MaxLength(80, ErrorMessage = "La longitud de la clave de la requisición es de máximo 80 caracteres")]
        public string ClaveRequisicion { get; set; }

        /// <summary>
        /// Takes the requisition's Consecutivo as ClaveRequisicion and its delivery date as Fecha;
        /// requisicion must not be null or this constructor throws.
        /// </summary>
        public DetalleRequisicionAgrupada(Requisicion requisicion)
        {
            this.ClaveRequisicion = requisicion.Consecutivo;
            this.Fecha = requisicion.FechaEntrega;
        }

        public DetalleRequisicionAgrupada()
        {

        }



    }
}
