/*
 * Holds a return record as plain fields behind get/set properties: a linked request id and key, a
 * date, a status and a bindable list of detail lines. Setters store each value as given, with no
 * checks, so Detalles stays null until something assigns a list.
 */
using System;
using System.ComponentModel;
using Compras.ServicioSerializar;
namespace Compras.Domain.Entities
{
    public class Devolucion : ItemApplication
    {
        private Guid solicitudDeSurtidoId;
        private DateTime fecha;
        private EstadoDevolucion status;
        private string claveSolicitudDeSurtido;
        private BindingList<DetalleDevolucion> detalles;

        [Browsable(false)]
        public Guid SolicitudDeSurtidoId {
            get => this.solicitudDeSurtidoId;
            set => this.solicitudDeSurtidoId = value;

        }

        [ItemEqual]
        public DateTime Fecha {
            get => this.fecha;
            set => this.fecha = value;

        }

        [ItemEqual]
        public EstadoDevolucion Status
        {
            get => this.status;
            set => this.status = value;

        }

        public string ClaveSolicitudDeSurtido {
            get => this.claveSolicitudDeSurtido;
            set => this.claveSolicitudDeSurtido = value;

        }

        [ItemEqual]
        [Browsable(false)]
        public BindingList<DetalleDevolucion> Detalles {
            get => this.detalles;
            set => this.detalles = value;
        }
    }

}
