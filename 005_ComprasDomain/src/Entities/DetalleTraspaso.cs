using Compras.ServicioSerializar.Interface;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class DetalleTraspaso : ItemApplication
    {
        decimal cantidadATraspasar = 0;
        bool Seleccionado = false;
        decimal cantidad = 0;
        private decimal _cantidadExistente;
        private decimal _montoDelTraspaso;

        [NotMapped]
        public bool Modificar { get; set; } = true;

        public DetalleTraspaso(Traspaso traspaso)
        {
            this.Modificar = true;

            // A null traspaso is accepted; ClaveRequisicion, ReferenciaOrigen and TraspasoId then
            // stay at their defaults.
            if (traspaso != null)
            {
                this.ClaveRequisicion = traspaso.Clave;
                this.ReferenciaOrigen = traspaso.ClaveSistema;
                this.TraspasoId = traspaso.Id;
            }
        }

        public DetalleTraspaso()
        {

        }
        public Traspaso Traspaso { get; set; }

        [MaxLength(80, ErrorMessage = "La longitud de la clave de la unidad es de máximo 80 caracteres")]
        [ItemEqual]
        public string Unidad { get; set; }

        [MaxLength(80, ErrorMessage = "La longitud de la clave de la clave del recurso es de máximo 80 caracteres")]
        [ItemEqual]
        public string ClaveInsumo { get; set; }

        [Browsable(false)]
        public Guid RecursoId { get; set; }

        [NotMapped]
        public String DescripcionInsumo { get; set; }

        [ItemEqual]
        public decimal CantidadExistente { get { return this._cantidadExistente; } set { this._cantidadExistente = value; } }

        [ItemEqual]
        public decimal MontoDelTraspaso { get { return this._montoDelTraspaso; } set { this._montoDelTraspaso = value; } }

        [ItemEqual]
        public decimal CantidadATraspasar
        {
            get
            {
                return this.cantidadATraspasar;
            }

            set
            {
                this.cantidadATraspasar = value;
            }
        }

        /// <summary>
        /// Quantity left after this transfer, e.g. Cantidad 10 with CantidadATraspasar 4 gives 6.
        /// It is not clamped, so transferring more than Cantidad gives a negative result.
        /// </summary>
        public decimal CantidadRestante
        {
            get
            {
                return this.Cantidad - this.CantidadATraspasar;
            }
        }
    }
}
