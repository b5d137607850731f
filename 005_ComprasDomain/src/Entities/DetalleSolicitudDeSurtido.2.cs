using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// One line of a supply request. It points back to its requisition by RequisicionId and
    /// RequisicionClave and to the resource by RecursoId. Setters assign only on change and do not
    /// validate.
    /// </summary>
    public class DetalleSolicitudDeSurtido:ItemApplication
    {
        private decimal _acumuladoAnterior;
        private decimal _cantidadOrdenada;
        private decimal _cantidadSurtida;
        private decimal cantidadSolicitada;
        private SolicitudDeSurtido solicitudDeSurtido;
        private string unidadSolicitada;
        private Guid recursoId;
        private Guid requisicionId;
        private string unidadRequisitada;
        private string requisicionClave;
        private string claveDelInsumo;

        [Browsable(false)]
        public SolicitudDeSurtido SolicitudDeSurtido
        {
            get
            {
                return this.solicitudDeSurtido;
            }

            set
            {
                if (this.solicitudDeSurtido != value)
                {
                    this.solicitudDeSurtido = value;
                }
            }
        }

        /// <summary>
        /// DataAnnotations validation caps this at 80 characters. Null passes.
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la unidad solicitada es de máximo 80 caracteres")]
        public string UnidadSolicitada
        {
            get
            {
                return this.unidadSolicitada;
            }

            set
            {
                if (this.unidadSolicitada != value)
                {
                    this.unidadSolicitada = value;
                }
            }
        }

        [MaxLength(80, ErrorMessage = "La longitud de la clave del recurso es de máximo 80 caracteres")]
        public string ClaveDelInsumo
        {
            get
            {
                return this.claveDelInsumo;
            }

            set
            {
                if (this.claveDelInsumo != value)
                {
                    this.claveDelInsumo = value;
                }
            }
        }

        public Guid RecursoId
        {
            get
            {
                return this.recursoId;
            }

            set
            {
                if (this.recursoId != value)
                {
                    this.recursoId = value;
                }
            }
        }

        public DetalleSolicitudDeSurtido(SolicitudDeSurtido solicitudDeSurtido)
        {
        }

        public DetalleSolicitudDeSurtido() { }

        [Browsable(false)]
        public Guid RequisicionId
        {
            get
            {
                return this.requisicionId;
            }

            set
            {
                if (this.requisicionId != value)
                {
                    this.requisicionId = value;
                }
            }
        }

        [MaxLength(80, ErrorMessage = "La longitud de la clave de la requisición es de máximo 20 caracteres")]
        public string RequisicionClave
        {
            get
            {
                return this.requisicionClave;
            }

            set
            {
                if (this.requisicionClave != value)
                {
                    this.requisicionClave = value;
                }
            }
        }


        public decimal AcumuladoAnterior
        {
            get
            {
                return this._acumuladoAnterior;
            }

            set
            {
                if (this._acumuladoAnterior != value)
                {
                    this._acumuladoAnterior = value;
                }
            }
        }

        public decimal CantidadOrdenada
        {
            get
            {
                return this._cantidadOrdenada;
            }

            set
            {
                if (this._cantidadOrdenada != value)
                {
                    this._cantidadOrdenada = value;
                }
            }
        }

        public decimal CantidadSurtida
        {
            get
            {
                return this._cantidadSurtida;
            }

            set
            {
                if (this._cantidadSurtida != value)
                {
                    this._cantidadSurtida = value;
                }
            }
        }

        /// <summary>
        /// Ordered minus supplied, e.g. 20 - 15 = 5. It is not clamped, so over-supply is negative.
        /// </summary>
        public decimal CantidadPorSurtir
        {
            get
            {
                return this.CantidadOrdenada - this.CantidadSurtida;
            }
        }

        /// <summary>
        /// A non-positive ordered amount returns 0 instead of dividing, since decimal division by
        /// zero throws. E.g. 15 / 20 * 100 = 75. The result is not rounded, so 1 of 3 gives 33.33…
        /// with full decimal precision. Over-supply can exceed 100.
        /// </summary>
        public decimal PorcentajeSurtido
        {
            get
            {
                return this.CantidadOrdenada > 0 ? (this.CantidadSurtida / this.CantidadOrdenada) * 100 : 0.0M;
            }
        }

        [MaxLength(80, ErrorMessage = "La longitud de la clave de la unidad requisitada es de máximo 80 caracteres")]
        public string UnidadRequisitada
        {
            get
            {
                return this.unidadRequisitada;
            }

            set
            {
                if (this.unidadRequisitada != value)
                {
                    this.unidadRequisitada = value;
                }
            }
        }

        public decimal CantidadSolicitada
        {
            get
            {
                return this.cantidadSolicitada;
            }

            set
            {
                if (this.cantidadSolicitada != value)
                {
                    this.cantidadSolicitada = value;
                }
            }
        }

        /// <summary>
        /// Earlier requests plus this one, e.g. 8 + 5 = 13.
        /// </summary>
        public decimal AcumuladoTotal
        {
            get
            {
                return this.AcumuladoAnterior + this.CantidadSolicitada; ;
            }
        }
        /// <summary>
        /// Ordered minus everything requested so far, e.g. 20 - 13 = 7. Unlike CantidadPorSurtir,
        /// this counts requested amounts, not supplied ones. It goes negative once requests exceed
        /// the order.
        /// </summary>
        public decimal CantidadRestante
        {
            get
            {
                return this._cantidadOrdenada - (this.AcumuladoTotal);
            }
        }

        /// <summary>
        /// Display text only, not stored by Entity Framework.
        /// </summary>
        [NotMapped]
        public string DescripcionInsumo { get; set; }
    }
}
