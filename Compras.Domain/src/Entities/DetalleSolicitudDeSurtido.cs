/*
 * Represents one line of a supply request. It stores text keys, units and decimal quantities, and
 * links back to its parent SolicitudDeSurtido. The progress figures CantidadPorSurtir,
 * PorcentajeSurtido, AcumuladoTotal and CantidadRestante are not stored; each is recomputed from
 * the stored quantities whenever it is read.
 */
namespace Compras.Domain.Entities
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;

    public class DetalleSolicitudDeSurtido : ItemApplication
    {
        /// <summary>
        /// Reference to the parent request. It is set by the one-argument constructor or through
        /// the property, and stays null when the parameterless constructor is used and nothing
        /// assigns it.
        /// </summary>
        private SolicitudDeSurtido solicitudDeSurtido;
        private decimal cantidadSolicitada;
        private decimal _acumuladoAnterior;
        private decimal _cantidadOrdenada;
        private decimal _cantidadSurtida;
        private decimal _cantidadCancelada;

        [Browsable(false)]
        public SolicitudDeSurtido SolicitudDeSurtido {
            get => solicitudDeSurtido;
            set => solicitudDeSurtido = value;
        }

        private string unidadSolicitada;
        /// <summary>
        /// The MaxLength attribute caps the key at 80 characters for data-annotation validation.
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la unidad solicitada es de máximo 80 caracteres")]
        [ItemEqual]
        public string UnidadSolicitada {
            get => unidadSolicitada;
            set => unidadSolicitada = value;
        }

        private string claveDelInsumo;
        [MaxLength(80, ErrorMessage = "La longitud de la clave del recurso es de máximo 80 caracteres")]
        [ItemEqual]
        public string ClaveDelInsumo {
            get => claveDelInsumo;
            set => claveDelInsumo = value;
        }

        private Guid recursoId;
        public Guid RecursoId {
            get => recursoId;
            set => recursoId = value;
        }

        public DetalleSolicitudDeSurtido(SolicitudDeSurtido solicitudDeSurtido)
        {
            this.solicitudDeSurtido = solicitudDeSurtido;
        }

        /// <summary>
        /// Leaves the parent reference null until SolicitudDeSurtido is assigned.
        /// </summary>
        public DetalleSolicitudDeSurtido()
        {
        }

        [Browsable(false)]
        public Guid RequisicionId { get; set; }

        private string requisicionClave;
        [ItemEqual]
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la requisición es de máximo 20 caracteres")]
        public string RequisicionClave {
            get => requisicionClave;
            set => requisicionClave = value;
        }

        [ItemEqual]
        public decimal AcumuladoAnterior {
            get => _acumuladoAnterior;
            set => _acumuladoAnterior = value;
        }

        [ItemEqual]
        public decimal CantidadOrdenada {
            get => _cantidadOrdenada;
            set => _cantidadOrdenada = value;
        }

        [ItemEqual]
        public decimal CantidadSurtida {
            get => _cantidadSurtida;
            set => _cantidadSurtida = value;
        }

        [ItemEqual]
        public decimal CantidadCancelada {
            get => _cantidadCancelada;
            set => _cantidadCancelada = value;
        }

        /// <summary>
        /// Subtracts the supplied quantity from the ordered quantity and ignores CantidadCancelada,
        /// for example 10 ordered and 4 supplied gives 6. The result is negative when more was
        /// supplied than ordered.
        /// </summary>
        public decimal CantidadPorSurtir => this.CantidadOrdenada - this.CantidadSurtida;

        public decimal TotalPorSurtir => default(decimal);

        /// <summary>
        /// NotMapped keeps this value out of the Entity Framework mapping, so it is never
        /// persisted.
        /// </summary>
        [NotMapped]
        public bool TotalmenteSurtida => true;

        /// <summary>
        /// Returns the supplied quantity as a percentage of the ordered quantity, for example 4 of
        /// 10 gives 40. An ordered quantity of zero or less returns 0 and avoids dividing by zero.
        /// </summary>
        public decimal PorcentajeSurtido => this.CantidadOrdenada > 0 ? (this.CantidadSurtida / this.CantidadOrdenada) * 100 : 0.0M;

        private string unidadRequisitada;
        [ItemEqual]
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la unidad requisitada es de máximo 80 caracteres")]
        public string UnidadRequisitada {
            get => unidadRequisitada;
            set => unidadRequisitada = value;
        }

        [ItemEqual]
        public decimal CantidadSolicitada {
            get => cantidadSolicitada;
            set => cantidadSolicitada = value;
        }

        /// <summary>
        /// A plain stored value that is not derived from the quantities in this class.
        /// </summary>
        public decimal Importe { get; set; }

        /// <summary>
        /// Adds this request's quantity to the earlier accumulated amount, for example 3 + 5 = 8.
        /// </summary>
        public decimal AcumuladoTotal => this.AcumuladoAnterior + this.CantidadSolicitada;

        /// <summary>
        /// Reads the same field as CantidadOrdenada, so with 10 ordered and AcumuladoTotal 8 it
        /// returns 2. It goes negative once the accumulated amount exceeds the order.
        /// </summary>
        public decimal CantidadRestante => this._cantidadOrdenada - (this.AcumuladoTotal);

        private string descripcionInsumo;
        /// <summary>
        /// Not persisted, so it is empty after loading until something fills it in.
        /// </summary>
        [NotMapped]
        public string DescripcionInsumo {
            get => descripcionInsumo;
            set => descripcionInsumo = value;
        }
    }
}
