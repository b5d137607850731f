namespace Compras.Domain.Entities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// A line of a requisition. The percentage and completion checks measure against a base of
    /// CantidadRequisitada minus CantidadExcedente, so a quantity raised above the original does
    /// not count toward being complete.
    /// </summary>
    public class DetalleRequisicion : ItemApplication
    {
        decimal cantidadRequisitada;
        string unidadRequisitada;
        Requisicion requisicion;
        string claveDelInsumo;
        bool requisitada;
        bool agrupada;
        bool ordenada;
        bool cotizada;
        string categoria;
        EstadoDetalleRequisicion estado;
        string moneda;
        Guid insumoId;
        decimal tipoDeCambio;
        decimal porcentajeDeDescuento;
        decimal precioVenta;
        decimal cantidadRequisitadaOriginal;
        decimal cantidadDeManejo;
        string unidadDeManejo;
        decimal cantidadSurtida;
        decimal cantidadOrdenada;
        string familia;
        string descripcionInsumo;
        string familiaInsumo;
        string descripcionFamilia;

        decimal cantidadACotizar;
        decimal precio;
        Insumo insumo;
        List<CategoriaUnidad> categoriasUnidad;

        /// <summary>
        /// Gets or sets la requisicion a la que pertenece el detalle.
        /// </summary>
        [Browsable(false)]
        public Requisicion Requisicion { get; set; }

        /// <summary>
        /// Gets or sets la clave del insumo.
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud de la clave del recurso es de máximo 20 caracteres")]
        [ItemEqual]
        public string ClaveDelInsumo { get; set; }

        /// <summary>
        /// Gets or sets indica que el recurso ya se requisito.
        /// </summary>
        [ItemEqual]
        [Browsable(false)]
        public bool Requisitada { get; set; }

        /// <summary>
        /// Gets or sets indica que el recurso ya se agrupo.
        /// </summary>
        [Browsable(false)]
        [ItemEqual]
        public bool Agrupada { get; set; }

        /// <summary>
        /// Gets or sets indica si ya se genero la orden de compra del insumo.
        /// </summary>
        [Browsable(false)]
        [ItemEqual]
        public bool Ordenada { get; set; }

        /// <summary>
        /// Gets or sets indica que el insumo ya fue cotizado.
        /// </summary>
        [Browsable(false)]
        [ItemEqual]
        public bool Cotizada { get; set; }

        /// <summary>
        /// Gets or sets categoria del insumo.
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la catogía es de máximo 20 caracteres")]
        [ItemEqual]
        public string Categoria { get; set; }

        /// <summary>
        /// Gets or sets estado actual del recurso.
        /// </summary>
        [ItemEqual]
        public EstadoDetalleRequisicion Estado { get; set; }

        /// <summary>
        /// Gets or sets unidad en la que se requisito el insumo.
        /// </summary>
        [ItemEqual]
        [MaxLength(80, ErrorMessage = "La longitud de la unidad requisitada es de máximo 80 caracteres")]
        public string UnidadRequisitada { get; set; }

        /// <summary>
        /// Gets a obtiene un bool de que el detalle se ha ordenado por completo.
        /// </summary>
        public bool TotalmenteOrdenada
        {
            get
            {
                const decimal TOLERANCE = 0.0001m;
                if (this.PorcentajeOrdenada >= (100 - TOLERANCE))
                {
                    return true;
                }

                // Compares the base, not CantidadRequisitada, with the ordered quantity. Any
                // raised excess is therefore not required for this to be true.
                return (this.CantidadRequisitada - this.CantidadExcedente)
                    <= (this.CantidadOrdenada + TOLERANCE);
            }
        }

        /// <summary>
        /// Gets un porcentaje de surtida.
        /// </summary>
        public decimal PorcentajeSurtida
        {
            get
            {
                // Whenever the excess is nonzero, this base equals CantidadRequisitadaOriginal.
                // For example, original 10 and requested 12 gives a base of 10.
                var cantidad = this.CantidadRequisitada - this.CantidadExcedente;
                // A zero base would divide by zero below. It happens when the original is 0, which
                // yields 0%, or when nothing is requested, which counts as 100%.
                if (cantidad == 0)
                {
                    if (this.CantidadRequisitada > 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return 100;
                    }
                }

                // Rounded to two decimals with midpoints away from zero. For example, 7.5 supplied
                // on a base of 10 gives 75.00. The result can exceed 100 when more than the base
                // was supplied.
                return Math.Round(((this.CantidadSurtida * 100) / cantidad), 2, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Gets un porcentaje de ordenado.
        /// </summary>
        public decimal PorcentajeOrdenada
        {
            get
            {
                var cantidad = this.CantidadRequisitada - this.CantidadExcedente;

                // Same zero-base rule as PorcentajeSurtida, again to avoid dividing by zero.
                if (cantidad == 0)
                {
                    if (this.CantidadRequisitada > 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return 100;
                    }
                }

                // For example, 3 ordered on a base of 9 gives 33.33. It can exceed 100 when more
                // than the base was ordered.
                return Math.Round(((this.CantidadOrdenada * 100) / cantidad), 2, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Gets or sets unidad de manejo.
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud de la unidad de manejo es de máximo 80 caracteres")]
        [ItemEqual]
        public string UnidadDeManejo { get; set; }

        /// <summary>
        /// Gets or sets el identificar del insumo.
        /// </summary>
        [Browsable(false)]
        public Guid InsumoId { get; set; }

        /// <summary>
        /// Gets or sets la moneda de compra del producto.
        /// </summary>
        [ItemEqual]
        [NotMapped]
        [Browsable(false)]
        public string Moneda { get; set; }

        /// <summary>
        /// Gets or sets el tipo de cambio en relacion a la moneda del producto.
        /// </summary>
        [ItemEqual]
        [Browsable(false)]
        [NotMapped]
        public decimal TipoDeCambio { get; set; }

        /// <summary>
        /// Gets or sets el porcentaje de descuento.
        /// </summary>
        [Browsable(false)]
        [NotMapped]
        [ItemEqual]
        public decimal PorcentajeDeDescuento { get; set; }

        /// <summary>
        /// Gets or sets precio de venta del insumo.
        /// </summary>
        [ItemEqual]
        [Browsable(false)]
        [NotMapped]
        public decimal Precio { get; set; }

        /// <summary>
        /// Gets or sets cantidad de insumo que se va a surtir.
        /// </summary>
        [ItemEqual]
        public decimal CantidadRequisitada { get; set; }

        /// <summary>
        /// Gets or sets cantidad requisitada original.
        /// </summary>
        [ItemEqual]
        public decimal CantidadRequisitadaOriginal { get; set; }

        /// <summary>
        /// Gets la cantidad que excede a la cantidad requisitada original.
        /// </summary>
        public decimal CantidadExcedente
        {
            get
            {
                const decimal TOLERANCE = 0.0001m;
                // Zero when the requested quantity is within 0.0001 of the original. Otherwise it
                // is requested minus original, which goes negative when the request shrank. For
                // example, original 10 and requested 12 gives 2, original 10 and requested 8 gives
                // -2, and 10.00005 against 10 gives 0.
                return (((this.CantidadRequisitadaOriginal - TOLERANCE) <= this.CantidadRequisitada) && ((this.CantidadRequisitadaOriginal + TOLERANCE) >= this.CantidadRequisitada)) ? 0 : (this.CantidadRequisitada - this.CantidadRequisitadaOriginal);
            }
        }

        /// <summary>
        /// Gets or sets cantidad de manejo.
        /// </summary>
        [ItemEqual]
        public decimal CantidadDeManejo { get; set; }

        public decimal CantidadValorizada { get; set; }

        public decimal CantidadRecibida { get; set; }

        /// <summary>
        /// Gets or sets cantidad que se surtio del insumo.
        /// </summary>
        [ItemEqual]
        public decimal CantidadSurtida { get; set; }

        /// <summary>
        /// Gets or sets cantidad que se ordenó del insumo.
        /// </summary>
        [ItemEqual]
        public decimal CantidadOrdenada { get; set; }

        /// <summary>
        /// Gets or sets clave familia del insumo.
        /// </summary>
        [ItemEqual]
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la familia es de máximo 80 caracteres")]
        public string Familia { get; set; }

        /// <summary>
        /// Gets or sets descripcion del insumo.
        /// </summary>
        [NotMapped]
        public string DescripcionInsumo { get; set; }

        /// <summary>
        /// Gets or sets familia del insumo.
        /// </summary>
        [NotMapped]
        public string FamiliaInsumo { get; set; }

        /// <summary>
        /// Gets or sets descripcion de la familia.
        /// </summary>
        [NotMapped]
        public string DescripcionFamilia { get; set; }

        /// <summary>
        /// Gets or sets obtiene la cantidad total de insumo que se va a cotizar.
        /// </summary>
        [NotMapped]
        public decimal CantidadACotizarTotal { get; set; }

        /// <summary>
        /// Gets or sets cantidad de insumo que se va a cotizar.
        /// </summary>
        [NotMapped]
        public decimal CantidadACotizar { get; set; }

        /// <summary>
        /// Gets cantidad que resta por cotizar.
        /// </summary>
        [NotMapped]
        public decimal CantidadRestante
        {
            get
            {
                // Negative when CantidadACotizar is larger than CantidadACotizarTotal. Neither
                // setter checks this.
                return this.CantidadACotizarTotal - this.CantidadACotizar;
            }
        }

        /// <summary>
        /// Gets or sets datos adicionales del recurso.
        /// </summary>
        [Browsable(false)]
        [NotMapped]
        public Insumo Insumo { get; set; }

        /// <summary>
        /// Gets or sets categorias de las unidades de manejo en el recurso.
        /// </summary>
        [NotMapped]
        [Browsable(false)]
        public List<CategoriaUnidad> CategoriasUnidad { get; set; }

        /// <summary>
        /// Gets indica la cantidad que esta pendiente de ser surtida en el recurso.
        /// </summary>
        [NotMapped]
        public decimal CantidadPorSurtir => this.CantidadRequisitada - this.CantidadSurtida;

        /// <summary>
        /// Gets indica la cantidad que esta pendiente de ser ordenada en el recurso.
        /// </summary>
        [NotMapped]
        public decimal CantidadPorOrdenar => this.CantidadRequisitada - this.CantidadOrdenada;

        /// <summary>
        /// Gets obtiene la cantidad total de insumo que esta pendiente de ser surtida.
        /// </summary>
        [NotMapped]
        public decimal TotalPorSurtir
        {
            get
            {
                // Same value as CantidadPorSurtir; there is no aggregation over other lines.
                return this.CantidadPorSurtir;
            }
        }

        /// <summary>
        /// Gets a obtiene un bool de que el detalle se ha surtido por completo.
        /// </summary>
        [NotMapped]
        public bool TotalmenteSurtida
        {
            get
            {
                const decimal TOLERANCE = 0.0001m;
                // The percentage is already rounded, so near-complete lines pass here. For
                // example, 9999.5 supplied on a base of 10000 is 99.995, which rounds to 100.00
                // and returns true.
                if (this.PorcentajeSurtida >= (100 - TOLERANCE))
                {
                    return true;
                }

                // The 0.0001 margin absorbs decimal residue. For example, 9.99995 supplied against
                // a base of 10 counts as complete.
                return (this.CantidadRequisitada - this.CantidadExcedente)
                    <= (this.CantidadSurtida + TOLERANCE);
            }
        }

        /// <inheritdoc />
        public bool CanBePartOfDocument()
        {
            // Pending supply here is measured against CantidadRequisitada, not the base, so an
            // excess still has to be supplied. Lines supplied exactly or beyond, where the
            // difference is zero or negative, are excluded.
            return this.CantidadPorSurtir > 0;
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="DetalleRequisicion"/> clase.
        /// </summary>
        public DetalleRequisicion()
        {
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="DetalleRequisicion"/> clase.
        /// </summary>
        /// <param name="requisicion">Requisicion al que pertenece el detalle.</param>
        public DetalleRequisicion(Requisicion requisicion)
        {
            this.Requisicion = requisicion;
        }
    }
}
