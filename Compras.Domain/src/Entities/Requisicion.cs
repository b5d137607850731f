/*
 * Holds a purchase requisition: project and contract references, classification enums, progress
 * percentages, and bound lists of details, grouped details, supplies, supply requests and
 * quotations. Several properties are computed on read and marked NotMapped, so they are never
 * persisted. ActualizaEstado derives the two completion flags and Status from the Detalles
 * quantities, and EstadoDocumento turns that Status into display text. The completion flags start
 * true and keep that value until ActualizaEstado or VerificaSurtida changes them, so they only
 * reflect the details after one of those runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class Requisicion : ItemApplication
    {
        public DateTime Fecha { get; set; }
        public DateTime FechaEnProyecto { get; set; }
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la obra es de máximo 80 caracteres")]
        public string ProyectoClave { get; set; }
        [Browsable(false)]
        public System.Guid ProyectoId { get; set; }
        /// <summary>
        /// Stored with database column type text rather than as a length-limited string.
        /// </summary>
        [Column(TypeName = "text")]
        public string  Observaciones { get; set; }
        [MaxLength(20, ErrorMessage = "La longitud del campo 'generada por' es de máximo 20 caracteres")]
        public string GeneradaPor { get; set; }
        [MaxLength(80, ErrorMessage = "La longitud del Id del Contrato es de máximo 20 caracteres")]
        public string ContratoId { get; set; }
        [MaxLength(80, ErrorMessage = "La longitud del Id del Contrato es de máximo 20 caracteres")]
        public string TareaId { get; set; }
        [MaxLength(80, ErrorMessage = "La longitud del Id del Contrato es de máximo 20 caracteres")]
        public string OrdenDeTrabajoId { get; set; }
        [Browsable(false)]
        public TipoRequisicion TipoRequisicion { get; set; }
        [Browsable(false)]
        public TipoDetalles TipoDetalles { get; set; }
        [Browsable(false)]
        public TipoAgrupado TipoAgrupado { get; set; }
        /// <summary>
        /// Defaults to true for every new instance; EsCorporativa does not read it.
        /// </summary>
        [Browsable(false)]
        public bool Corporativa { get; set; } = true;
        /// <summary>
        /// Display label computed on each read: TipoRequisicion Obra takes precedence over any
        /// grouping; otherwise Corporativa grouping gives Corporativa and every other TipoAgrupado
        /// value, Mixta included, gives Centralizada.
        /// </summary>
        [NotMapped]
        public string EsCorporativa {
            get {
                if (TipoRequisicion == TipoRequisicion.Obra)
                {
                    return "Obra";
                }
                return TipoAgrupado == TipoAgrupado.Corporativa ? "Corporativa" : "Centralizada";
            }
        }

        /// <summary>
        /// The progress percentages default to zero and are plain stored values; nothing in this
        /// class computes them.
        /// </summary>
        private decimal _porcentajeCotizado = 0m;
        public decimal PorcentajeCotizado
        {
            get { return _porcentajeCotizado; }
            set { _porcentajeCotizado = value; }
        }

        private decimal _porcentajeSolicitado = 0m;
        public decimal PorcentajeSolicitado
        {
            get { return _porcentajeSolicitado; }
            set { _porcentajeSolicitado = value; }
        }

        private decimal _porcentajeOrdenado = 0m;
        public decimal PorcentajeOrdenado
        {
            get { return _porcentajeOrdenado; }
            set { _porcentajeOrdenado = value; }
        }

        private decimal _porcentajeSurtido = 0m;
        public decimal PorcentajeSurtido
        {
            get { return _porcentajeSurtido; }
            set { _porcentajeSurtido = value; }
        }


        [NotMapped]
        public int Active { get; set; }
        /// <summary>
        /// Both flags start true, so a requisition that has not been evaluated reads as complete
        /// until ActualizaEstado overwrites them.
        /// </summary>
        public bool TotalmenteSurtida { get; set; } = true;
        public bool TotalmenteOrdenada { get; set; } = true;
        
        /// <summary>
        /// Not mapped and starts null, so it holds only what is assigned in memory.
        /// </summary>
        private List<CategoriaUnidad> _categoriasUnidad;
        [NotMapped]
        public List<CategoriaUnidad> CategoriasUnidad
        {
            get { return _categoriasUnidad; }
            set { _categoriasUnidad = value; }
        }

        [MaxLength(80, ErrorMessage = "La clave origen de la requisición es de máximo 80 caracteres")]
        public string ClaveOrigen { get; set; }


        /// <summary>
        /// A single supply request, null until assigned; VerificaSurtida treats null as not
        /// supplied.
        /// </summary>
        private SolicitudDeSurtido _solicitudDeSurtido = null;
        [Browsable(false)]
        public SolicitudDeSurtido SolicitudDeSurtido { get { return _solicitudDeSurtido; } set { _solicitudDeSurtido = value; } }

        private EstadoRequisicion _estado;
        [Browsable(false)]
        public EstadoRequisicion Status { get { return _estado; } set { _estado = value; } }

        /// <summary>
        /// Derived on each read from Status through EnumUtils.GetDescription; not mapped, so it is
        /// never saved.
        /// </summary>
        [NotMapped]
        public string EstadoDocumento
        {
            get
            {

                return EnumUtils<EstadoRequisicion>.GetDescription(Status);
            }
        }


        /// <summary>
        /// Both ActualizaEstado and VerificaSurtida enumerate this list directly, so it must be
        /// assigned before either runs.
        /// </summary>
        private BindingList<DetalleRequisicion> _detalles;
        [Browsable(false)]
        public BindingList<DetalleRequisicion> Detalles { get { return _detalles; } set { _detalles = value; } }

        private BindingList<DetalleRequisicionAgrupada> _detallesAgrupadas;
        [Browsable(false)]
        public BindingList<DetalleRequisicionAgrupada> DetallesAgrupadas { get { return _detallesAgrupadas; } set { _detallesAgrupadas = value; } }

        private BindingList<Surtido> _surtidos;
        [Browsable(false)]
        public BindingList<Surtido> Surtidos { get { return _surtidos; } set { _surtidos = value; } }

        private BindingList<SolicitudDeSurtido> _solicitudes;
        [Browsable(false)]
        public BindingList<SolicitudDeSurtido> SolicitudesDeSurtido { get { return _solicitudes; } set { _solicitudes = value; } }

        private BindingList<Cotizacion> _cotizaciones;
        [Browsable(false)]
        public BindingList<Cotizacion> Cotizaciones { get { return _cotizaciones; } set { _cotizaciones = value; } }

        public Requisicion() : base()
        {
        }

        /// <summary>
        /// For a Mixta grouping, returns the other of the two types: tipo equal to Corporativa
        /// gives Centralizada, and any other string, null included, gives Corporativa. For any
        /// other grouping, tipo is ignored and TipoAgrupado is returned unchanged.
        /// </summary>
        public TipoAgrupado RestaTipo(string tipo)
        {
            if (TipoAgrupado == TipoAgrupado.Mixta)
                return tipo == "Corporativa" ? TipoAgrupado.Centralizada : TipoAgrupado.Corporativa;
            return TipoAgrupado;
        }

        /// <summary>
        /// Recomputes TotalmenteOrdenada, TotalmenteSurtida and Status from Detalles, so it must
        /// run after detail quantities or states change. A detail counts as outstanding when it is
        /// not cancelled and its valued quantity exceeds the ordered or supplied quantity by more
        /// than 0.001.
        /// </summary>
        public void ActualizaEstado()
        {
            // With no details, both flags are cleared and the requisition is cancelled before any
            // quantity is checked.
            if (Detalles.Count == 0)
            {
                TotalmenteOrdenada = false;
                TotalmenteSurtida = false;
                Status = EstadoRequisicion.Cancelada;

                return;
            }

            // Tolerance example: valued 5 and ordered 4.9995 differ by 0.0005, which is not above
            // 0.001, so that detail counts as fully ordered.
            TotalmenteOrdenada = Detalles.Where(p => (p.CantidadValorizada - p.CantidadOrdenada) > 0.001m && p.Estado != EstadoDetalleRequisicion.Cancelado).ToList().Count == 0;
            // Uses the same 0.001 tolerance and cancelled-detail exclusion, but against the
            // supplied quantity.
            TotalmenteSurtida = Detalles.Where(p => (p.CantidadValorizada - p.CantidadSurtida) > 0.001m && p.Estado != EstadoDetalleRequisicion.Cancelado).ToList().Count == 0;

            // Checks run in order and the first match wins: all details cancelled gives Cancelada,
            // even though both flags were just set true. Both flags true gives Cerrada. Fully
            // ordered with every live detail still awaiting supply gives Comprada. Any order
            // shortfall gives OrdenadaParcial, then any supply shortfall gives SurtidaParcial.
            // Example: two details valued 10, both ordered 10, supplied 0 and 0 give Comprada;
            // supplied 10 and 0 give SurtidaParcial.
            if (Detalles.Where(p => p.Estado != EstadoDetalleRequisicion.Cancelado).ToList().Count == 0)
            {
                Status = EstadoRequisicion.Cancelada;
            }
            else if (TotalmenteOrdenada && TotalmenteSurtida) Status = EstadoRequisicion.Cerrada;
            else if (TotalmenteOrdenada && (Detalles.Where(p => (p.CantidadValorizada - p.CantidadSurtida) > 0.001m && p.Estado != EstadoDetalleRequisicion.Cancelado).ToList().Count == Detalles.Where(p => p.Estado != EstadoDetalleRequisicion.Cancelado).ToList().Count)) Status = EstadoRequisicion.Comprada;
            else if (Detalles.Where(p => (p.CantidadValorizada - p.CantidadOrdenada) > 0.001m && p.Estado != EstadoDetalleRequisicion.Cancelado).ToList().Count > 0) Status = EstadoRequisicion.OrdenadaParcial;
            else if (Detalles.Where(p => (p.CantidadValorizada - p.CantidadSurtida) > 0.001m && p.Estado != EstadoDetalleRequisicion.Cancelado).ToList().Count > 0) Status = EstadoRequisicion.SurtidaParcial;
            else if (Detalles.Where(p => p.CantidadOrdenada > 0m && p.CantidadRecibida == 0 && p.Estado != EstadoDetalleRequisicion.Cancelado).ToList().Count > 0) Status = EstadoRequisicion.OrdenDeCompra;
            else Status = EstadoRequisicion.Activa;


        }
        /// <summary>
        /// Only ever clears TotalmenteSurtida, stopping at the first detail that clears it; an
        /// empty Detalles leaves the flag unchanged.
        /// </summary>
        public void VerificaSurtida()
        {
            foreach (var d in Detalles)
            {
                // Without an assigned SolicitudDeSurtido, the first detail clears the flag
                // regardless of its quantities.
                if (SolicitudDeSurtido != null)
                {
                    // Compares exactly, without the 0.001 tolerance that ActualizaEstado applies.
                    if (d.CantidadValorizada > d.CantidadSurtida)
                    {
                        TotalmenteSurtida = false;
                        break;
                    }

                }
                else
                {
                    TotalmenteSurtida = false;
                    break;
                }
            }
        }
        public bool CompletamenteOrdenada()
        {
            return true;
        }
    }
}
