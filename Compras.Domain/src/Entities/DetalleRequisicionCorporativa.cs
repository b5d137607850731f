namespace Compras.Domain.Entities
{
    /// <summary>
    /// Detalle de requisición
    /// </summary>
    public class DetalleRequisicionCorporativa : ItemApplication
    {
        #region PrivateFields
        private decimal _cantidadRequisitada;
        private Requisicion requisicion;
        private string claveDelInsumo;
        private System.Guid recursoId;
        private bool requisitado;
        private string categoria;
        private string unidadRequisitada;
        private string unidadDeManejo;
        private decimal cantidadDeManejo;
        private decimal cantidadSurtida;
        private string proyectoClave;
        private System.Guid proyectoId;
        private EstadoDetalleRequisicion estado;
        private string descripcionInsumo;
        #endregion
        /// <summary>
        /// Requisición
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Requisicion Requisicion
        {
            // Holds the back reference to the owning requisition. It is null on lines built with
            // the parameterless constructor until it is assigned.
            get
            {
                return requisicion;
            }
            set
            {
                requisicion = value;
            }
        }

        /// <summary>
        /// Clave del insumo
        /// </summary>
        public string ClaveDelInsumo
        {
            get
            {
                return claveDelInsumo;
            }
            set
            {
                claveDelInsumo = value;
            }
        }

        /// <summary>
        /// Id del recurso
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.Guid RecursoId
        {
            // Guid is a value type, so this is Guid.Empty until assigned. ProyectoId behaves the
            // same way.
            get
            {
                return recursoId;
            }
            set
            {
                recursoId = value;
            }
        }


        /// <summary>
        /// Si está requisitado o no
        /// </summary>
        public bool Requisitado
        {
            get
            {
                return requisitado;
            }
            set
            {
                requisitado = value;
            }
        }

        /// <summary>
        /// Categoria del insumo
        /// </summary>
        public string Categoria
        {
            get
            {
                return categoria;
            }
            set
            {
                categoria = value;
            }
        }

        /// <summary>
        /// Unidad de compra
        /// </summary>
        public string UnidadRequisitada
        {
            get
            {
                return unidadRequisitada;
            }
            set
            {
                unidadRequisitada = value;
            }
        }

        /// <summary>
        /// Unidad de requisición
        /// </summary>
        public string UnidadDeManejo
        {
            get
            {
                return unidadDeManejo;
            }
            set
            {
                unidadDeManejo = value;
            }
        }

        /// <summary>
        /// Cantidad requisitada
        /// </summary>
        public decimal CantidadRequisitada
        {
            // No property here relates this to CantidadDeManejo or CantidadSurtida. Zero,
            // negative, or larger-than-requested values are all kept exactly as set.
            get
            {
                return _cantidadRequisitada;
            }
            set
            {
                _cantidadRequisitada = value;
            }
        }

        /// <summary>
        /// Cantidad de manejo de la requisición
        /// </summary>
        public decimal CantidadDeManejo
        {
            get
            {
                return cantidadDeManejo;
            }
            set
            {
                cantidadDeManejo = value;
            }
        }

        /// <summary>
        /// Cantidad surtida
        /// </summary>
        public decimal CantidadSurtida
        {
            // This is set independently of Requisitado and Estado. Neither of those is derived
            // from the supplied quantity.
            get
            {
                return cantidadSurtida;
            }
            set
            {
                cantidadSurtida = value;
            }
        }

        /// <summary>
        /// Clave del proyecto
        /// </summary>
        public string ProyectoClave
        {
            get
            {
                return proyectoClave;
            }
            set
            {
                proyectoClave = value;
            }
        }

        /// <summary>
        /// Id del proyecto
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.Guid ProyectoId
        {
            get
            {
                return proyectoId;
            }
            set
            {
                proyectoId = value;
            }
        }

        /// <summary>
        /// Estado de la requsición 
        /// </summary>
        public EstadoDetalleRequisicion Estado
        {
            get
            {
                // Its value is whatever was last
                // assigned, or the type's default when nothing was set.
                return estado;
            }
            set
            {
                estado = value;
            }
        }

        /// <summary>
        /// Descripcion de el insumo
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public string DescripcionInsumo
        {
            get
            {
                // This is not persisted, so it is null after a load until the caller fills it.
                return descripcionInsumo;
            }
            set
            {
                descripcionInsumo = value;
            }
        }
        #region Constructors
        /// <summary>
        /// Constructor del detalle de una requisición
        /// </summary>
        public DetalleRequisicionCorporativa()
        {
        }

        /// <summary>
        /// Constructor del detalle de una requisición
        /// </summary>
        /// <param name="requisicion">requisición</param>
        public DetalleRequisicionCorporativa(Requisicion requisicion)
        {
            // This goes through the Requisicion property, so the back reference is set the same
            // way as a later assignment. The requisition's own lines are not touched.
            Requisicion = requisicion;
        }
        #endregion
    }
}
