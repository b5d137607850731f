using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// One line of a requisition. Pending amounts are measured against CantidadDeManejo, not
    /// CantidadRequisitada. Every setter only assigns when the value differs and never validates,
    /// so negative quantities and null strings are accepted as given.
    /// </summary>
    public class DetalleRequisicion : ItemApplication
    {
        private decimal cantidadRequisitada;
        private string unidadRequisitada;
        private Requisicion requisicion;
        private string claveDelInsumo;
        /// <summary>
        /// New lines start with all four status flags set to true, so code that builds a line must
        /// clear the ones that don't apply yet.
        /// </summary>
        private bool requisitada = true;
        private bool agrupada = true;
        private bool ordenada = true;
        private bool cotizada = true;
        private string categoria;
        private Estado estado;
        private string unidadRequisada;
        private Guid insumoId;
        private string unidadDeManejo;
        private decimal cantidadExcedente;
        private decimal cantidadRequisitadaOriginal;
        /// <summary>
        /// Until a handling quantity is set, the pending amounts are zero minus what was supplied
        /// or ordered, which gives zero or a negative number.
        /// </summary>
        private decimal cantidadDeManejo = 0;
        private decimal cantidadSurtida;
        private decimal cantidadOrdenada;
        private string familia;
        private string descripcionInsumo;
        private string familiaInsumo;
        private decimal cantidadACotizarTotal;
        private decimal cantidadACotizar;
        private Insumo insumo;
        private List<CategoriaUnidad> unidades;


        /// <summary>
        /// Hidden from property grids and designer binding. It is still a normal public property
        /// for code.
        /// </summary>
        [Browsable(false)]
        public Requisicion Requisicion
        {
            get
            {
                return this.requisicion;
            }

            set
            {
                if (this.requisicion != value)
                {
                    this.requisicion = value;
                }
            }
        }

        [MaxLength(80, ErrorMessage = "La longitud de la clave del recurso es de máximo 20 caracteres")]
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

        [Browsable(false)]
        public bool Requisitada
        {
            get
            {
                return this.requisitada;
            }

            set
            {
                if (this.requisitada != value)
                {
                    this.requisitada = value;
                }
            }
        }

        [Browsable(false)]
        public bool Agrupada
        {
            get
            {
                return this.agrupada;
            }

            set
            {
                if (this.agrupada != value)
                {
                    this.agrupada = value;
                }
            }
        }

        [Browsable(false)]
        public bool Ordenada
        {
            get
            {
                return this.ordenada;
            }

            set
            {
                if (this.ordenada != value)
                {
                    this.ordenada = value;
                }
            }
        }

        [Browsable(false)]
        public bool Cotizada
        {
            get
            {
                return this.cotizada;
            }

            set
            {
                if (this.cotizada != value)
                {
                    this.cotizada = value;
                }
            }
        }

        [MaxLength(80, ErrorMessage = "La longitud de la clave de la catogía es de máximo 20 caracteres")]
        public string Categoria
        {
            get
            {
                return this.categoria;
            }

            set
            {
                if (this.categoria != value)
                {
                    this.categoria = value;
                }
            }
        }

        public Estado Estado
        {
            get
            {
                return this.estado;
            }

            set
            {
                if (this.estado != value)
                {
                    this.estado = value;
                }
            }
        }

        /// <summary>
        /// DataAnnotations validation rejects units longer than 80 characters. A null unit passes.
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud de la unidad requisitada es de máximo 80 caracteres")]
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

        public bool TotalmenteSurtida
        {
            get
            {
                return true;
            }
        }

        public bool TotalmenteOrdenada
        {
            get
            {
                return true;
            }
        }

        public decimal PorcentajeSurtida
        {
            get
            {
                return 1M;
            }
        }
        public decimal PorcentajeOrdenada
        {
            get
            {
                return 1M;
            }
        }

        [MaxLength(80, ErrorMessage = "La longitud de la unidad de manejo es de máximo 80 caracteres")]
        public string UnidadDeManejo
        {
            get
            {
                return this.unidadDeManejo;
            }

            set
            {
                if (this.unidadDeManejo != value)
                {
                    this.unidadDeManejo = value;
                }
            }
        }

        [Browsable(false)]
        public Guid InsumoId
        {
            get
            {
                return this.insumoId;
            }

            set
            {
                if (this.insumoId != value)
                {
                    this.insumoId = value;
                }
            }
        }

        /// <summary>
        /// The pricing values below are NotMapped, so Entity Framework never stores them. They are
        /// lost when the line is reloaded and must be filled in again each time.
        /// </summary>
        [NotMapped]
        [Browsable(false)]
        public string Moneda { get; set; }
        [NotMapped]
        [Browsable(false)]
        public decimal TipoDeCambio { get; set; }
        [NotMapped]
        [Browsable(false)]
        public decimal PorcentajeDeDescuento { get; set; }
        [Browsable(false)]
        [NotMapped]
        public decimal Precio { get; set; }

        public decimal CantidadRequisitada
        {
            get
            {
                return this.cantidadRequisitada;
            }

            set
            {
                if (this.cantidadRequisitada != value)
                {
                    this.cantidadRequisitada = value;
                }
            }
        }

        public decimal CantidadRequisitadaOriginal
        {
            get
            {
                return this.cantidadRequisitadaOriginal;
            }

            set
            {
                if (this.cantidadRequisitadaOriginal != value)
                {
                    this.cantidadRequisitadaOriginal = value;
                }
            }
        }

        /// <summary>
        /// This is the requisitioned amount minus the handling amount, e.g. 12 requisitioned and 10
        /// handled gives 2. It goes negative when handling exceeds the request. It is computed on
        /// every read; the cantidadExcedente field is not involved.
        /// </summary>
        public decimal CantidadExcedente
        {
            get
            {
                return this.CantidadRequisitada - this.cantidadDeManejo;
            }
        }

        public decimal CantidadDeManejo
        {
            get
            {
                return this.cantidadDeManejo;
            }

            set
            {
                if (this.cantidadDeManejo != value)
                {
                    this.cantidadDeManejo = value;
                }
            }
        }

        public decimal CantidadSurtida
        {
            get
            {
                return this.cantidadSurtida;
            }

            set
            {
                if (this.cantidadSurtida != value)
                {
                    this.cantidadSurtida = value;
                }
            }
        }

        public decimal CantidadOrdenada
        {
            get
            {
                return this.cantidadOrdenada;
            }

            set
            {
                if (this.cantidadOrdenada != value)
                {
                    this.cantidadOrdenada = value;
                }
            }
        }

        [MaxLength(80, ErrorMessage = "La longitud de la clave de la familia es de máximo 80 caracteres")]
        public string Familia
        {
            get
            {
                return this.familia;
            }

            set
            {
                if (this.familia != value)
                {
                    this.familia = value;
                }
            }
        }

        /// <summary>
        /// Display text only, not stored. It is not kept in sync with Insumo.
        /// </summary>
        [NotMapped]
        public string DescripcionInsumo
        {
            get
            {
                return this.descripcionInsumo;
            }

            set
            {
                if (this.descripcionInsumo != value)
                {
                    this.descripcionInsumo = value;
                }
            }
        }

        [NotMapped]
        public string FamiliaInsumo
        {
            get
            {
                return this.familiaInsumo;
            }

            set
            {
                if (this.familiaInsumo != value)
                {
                    this.familiaInsumo = value;
                }
            }
        }

        [NotMapped]
        public decimal CantidadACotizarTotal
        {
            get
            {
                return this.cantidadACotizarTotal;
            }

            set
            {
                if (this.cantidadACotizarTotal != value)
                {
                    this.cantidadACotizarTotal = value;
                }
            }
        }

        [NotMapped]
        public decimal CantidadACotizar
        {
            get
            {
                return this.cantidadACotizar;
            }

            set
            {
                if (this.cantidadACotizar != value)
                {
                    this.cantidadACotizar = value;
                }
            }
        }

        /// <summary>
        /// Same formula as CantidadPorSurtir: handling minus supplied, e.g. 10 - 4 = 6. No clamping
        /// is done, so over-supply gives a negative result.
        /// </summary>
        [NotMapped]
        public decimal CantidadRestante
        {
            get
            {
                return this.CantidadDeManejo - this.CantidadSurtida;
            }
        }

        [Browsable(false)]
        [NotMapped]
        public Insumo Insumo
        {
            get
            {
                return this.insumo;
            }

            set
            {
                if (this.insumo != value)
                {
                    this.insumo = value;
                }
            }
        }
        /// <summary>
        /// The list reference is stored as is, so the caller and this line share one list.
        /// Assigning the same instance again does nothing.
        /// </summary>
        [Browsable(false)]
        [NotMapped]
        public List<CategoriaUnidad> CategoriasUnidad
        {
            get
            {
                return unidades;
            }

            set
            {
                if (unidades != value)
                {
                    unidades = value;
                }
            }

        }

        /// <summary>
        /// Duplicates CantidadRestante. Both must change together or screens that use either will
        /// disagree.
        /// </summary>
        [NotMapped]
        public decimal CantidadPorSurtir
        {
            get
            {
                return this.CantidadDeManejo - this.CantidadSurtida;
            }
        }

        /// <summary>
        /// Handling minus ordered, e.g. 10 - 7 = 3. This goes negative when more was ordered than
        /// handled.
        /// </summary>
        [NotMapped]
        public decimal CantidadPorOrdenar
        {
            get
            {
                return this.CantidadDeManejo - this.CantidadOrdenada;
            }
        }

        public bool CanBePartOfDocument() { return true; }

        public DetalleRequisicion()
        {
        }

        public DetalleRequisicion(Requisicion requisicion)
        {
        }
    }


    /// <summary>
    /// Adds the supplied quantity, unit and stock used while editing. CantidadSuministrada is
    /// separate from CantidadSurtida, and the derived amounts in the base class read only
    /// CantidadSurtida.
    /// </summary>
    public class DetalleRequisicionEditable : DetalleRequisicion
    {
        private decimal cantidadSuministrada;
        private string unidadSuministrada;
        private decimal existencia;

        public decimal CantidadSuministrada
        {
            get
            {
                return this.cantidadSuministrada;
            }

            set
            {
                if (this.cantidadSuministrada != value)
                {
                    this.cantidadSuministrada = value;
                }
            }
        }

        public string UnidadSuministrada
        {
            get
            {
                return this.unidadSuministrada;
            }

            set
            {
                if (this.unidadSuministrada != value)
                {
                    this.unidadSuministrada = value;
                }
            }
        }
        public decimal Existencia
        {
            get
            {
                return this.existencia;
            }

            set
            {
                if (this.existencia != value)
                {
                    this.existencia = value;
                }
            }
        }

    }
}
