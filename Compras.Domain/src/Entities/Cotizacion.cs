/*
 * Models a supplier quotation for a requisition and its quoted lines as persisted entities
 * carrying validation and column-mapping attributes. Each DetalleCotizacion computes its own line
 * total from quantity, price and discount percentage. Cotizacion sums those line totals into
 * Importe, then applies the stored global discount, freight and VAT amounts through a chain of
 * read-only properties. The two classes reference each other: the quote holds a BindingList of
 * details and each detail can hold its quote. Values marked NotMapped are kept only in memory, and
 * the quote's key is built from the requisition key and a sequence number.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
namespace Compras.Domain.Entities
{
    public class Cotizacion:ItemApplication
    {
        #region Atributos

        private decimal totalDelSurtido;
        private string proyectoClave;
        private string proyectoNombre;
        private Guid requisicionId;
        private string requisicionClave;
        private int numero;
        private Guid proyectoId;
        private DateTime fecha;
        private string puntoLab;
        private string contactoVentas;
        private string observaciones;
        private string clasificacion;
        private bool leida;
        private decimal importeSurtido;
        private Guid proveedorId;
        private string proveedorClave;
        private string proveedorNombre;
        private decimal descuentoGlobal;
        private decimal porcentajeDeDescuentoGlobal;
        private decimal flete;
        private decimal porcentajeDeFlete;
        private decimal iva;
        private decimal porcentajeDeIva;
        private DateTime fechaDeEntrega;
        private EstadoCotizacion status;
        private string responsableDeProyecto;
        private Guid responsableDeProyectoId;
        private Direccion direccionDeEntrega;
        private bool surtidaEnMultiplesSolicitudes;
        private bool editable;
        private BindingList<DetalleCotizacion> detalles;

        #endregion
        #region Constructores
        public Cotizacion()
        { }
        #endregion
        #region Propiedades
        [MaxLength(20, ErrorMessage = "La longitud de la clave es de máximo 20 caracteres")]
        public string ProyectoClave
        {
            get;
            set;
        }

        [NotMapped]
        public string ProyectoNombre { get; set; }

        [Required(ErrorMessage = "Debe indicar una requisición")]
        [Browsable(false)]
        public Guid RequisicionId { get; set; }

        /// <summary>
        /// RequisicionClave and Numero are the first and second columns of the composite index
        /// IX_ReqClave_Numero, so the pair is indexed together in that order.
        /// </summary>
        [MaxLength(20, ErrorMessage = "La longitud de la clave de requisición es de máximo 20 caracteres")]
        [Required(ErrorMessage = "Debe indicar una requisición")]
        [Index("IX_ReqClave_Numero", 1)]
        public string RequisicionClave { get; set; }
        [Index("IX_ReqClave_Numero", 2)]
        public int Numero { get; set; }
        /// <summary>
        /// Joins the requisition key and number with a hyphen, so a key "A" and number 3 give
        /// "A-3". It returns null when RequisicionClave is null.
        /// </summary>
        public string Requisicion_Numero { get { if (this.RequisicionClave != null && this.Numero != null) return string.Format("{0}-{1}", this.RequisicionClave, this.Numero); else return null; } } 
        [Browsable(false)]
        [Required(ErrorMessage = "Debe indicar un proyecto")]
        public Guid ProyectoId { get; set; }

        public DateTime Fecha { get; set; }

        [MaxLength(20, ErrorMessage = "La longitud de la puntoLab es de máximo 20 caracteres")]
        public string PuntoLab { get; set; }

        [MaxLength(20, ErrorMessage = "La longitud del contacto de ventas es de máximo 20 caracteres")]
        public string ContactoVentas { get; set; }
        [Column(TypeName="text")]
        public string Observaciones { get; set; }

        [MaxLength(20, ErrorMessage = "La longitud de la clasificación es de máximo 20 caracteres")]
        public string Clasificacion { get; set; }

        /// <summary>
        /// Indica si ha sido leída por el responsable de compras
        /// </summary>
        public bool Leida { get; set; }

        /// <summary>
        /// Id del proveedor del que pertenece la cotización.
        /// 
        /// Este campo se hace obligatorio para distinguir entre las cotizaciones relativas a una requisición, que se mandan a múltiples destinatarios.
        /// </summary>
        [Required(ErrorMessage = "Debe indicar un proveedor")]
        [Browsable(false)]
        public Guid ProveedorId { get; set; }
        /// <summary>
        /// Clave del proveedor de la cotización.
        /// Este campo se hace obligatorio para distinguir entre las cotizaciones relativas a una requisición, que se mandan a múltiples destinatarios.
        /// </summary>
        [Required(ErrorMessage = "Debe indicar un proveedor")]
        [MaxLength(20, ErrorMessage = "La longitud de la clave de proveedor es de máximo 20 caracteres")]
        public string ProveedorClave { get; set; }

        [NotMapped]
        public string ProveedorNombre { get; set; }

        /// <summary>
        /// Importe de la cotización sin los descuentos, impuestos, etc.
        /// </summary>
        public decimal Importe { get { return this.Detalles.Sum(x => x.Total); } }

        /// <summary>
        /// Importe del surtido.
        /// </summary>
        public decimal ImporteSurtido { get; set; }
        /// <summary>
        /// Each percentage is stored beside its amount, but the totals below read only the amounts.
        /// Changing a percentage therefore leaves DescuentoGlobal, Flete, Iva and every computed
        /// total unchanged.
        /// </summary>
        public decimal PorcentajeDeDescuentoGlobal { get; set; }
        public decimal DescuentoGlobal { get; set; }
        public decimal PorcentajeDeFlete { get; set; }
        public decimal Flete { get; set; }
        public decimal PorcentajeDeIva { get; set; }
        public decimal Iva { get; set; }

        public DateTime FechaDeEntrega { get; set; }

        /// <summary>
        /// These build on Importe, the sum of Total over Detalles, so Detalles must be assigned
        /// before any of them is read; otherwise Sum throws ArgumentNullException. Each step adds
        /// to the previous one: Importe 1000, DescuentoGlobal 100, Flete 50 and Iva 152 give 900,
        /// then 950, then 1102.
        /// </summary>
        public decimal ImpConDescuento { get { return Importe - DescuentoGlobal; } }
        public decimal ImpConFlete { get { return ImpConDescuento + Flete; } }
        public decimal ImpConIva { get { return ImpConFlete + Iva; } }

        [Browsable(false)]
        public EstadoCotizacion Status { get; set; }

        /// <summary>
        /// Returns the enum member name of Status as text and is not persisted.
        /// </summary>
        [NotMapped]

        public string EstadoDocumento { get { return Status.ToString(); } }

        [MaxLength(20, ErrorMessage = "La longitud de la clave del responsable del proyecto es de máximo 20 caracteres")]
        public string ResponsableDeProyecto { get; set; }

        [Browsable(false)]
        [Required(ErrorMessage = "Debe indicar un responsable")]
        public Guid ResponsableDeProyectoId { get; set; }

        public Direccion DireccionDeEntrega { get; set; }

        /// <summary>
        /// Determina si podrá surtirse solo una parte de cada detalle en la cotización. Al estar seteada la bandera a true indicará que la cotización podrá surtirse al 100% o menos del 100% de sus detalles, es decir una adquisición parcial de cada detalle de la cotización.
        /// </summary>
        public bool SurtidaEnMultiplesSolicitudes { get; set; }




        #region No mapeadas

        /// <summary>
        /// Editable is true only while Status equals EstadoCotizacion.Nueva. The setter discards
        /// its value, so assigning Editable has no effect and the result always follows Status.
        /// </summary>
        [NotMapped]

        public bool Editable { get { return this.Status.Equals(EstadoCotizacion.Nueva); } set { } }



        #endregion
        #region Mapeadas

        /// <summary>
        /// Neither constructor creates this list, so it stays null until assigned; Importe and the
        /// totals built on it need it to be set.
        /// </summary>
        [Browsable(false)]
        [ItemEqual]
        public BindingList<DetalleCotizacion> Detalles { get; set; }


        #endregion

        #endregion

        #region Metodos
        public override string ClaveCalc
        {
            // Uses the same format as Requisicion_Numero but without the null check. A null
            // RequisicionClave with number 3 therefore yields "-3" instead of null.
            get { return string.Format("{0}-{1}", this.RequisicionClave, this.Numero); }
        }

        #endregion



        #region Eventos

        #endregion


    }

    /// <summary>
    /// One quoted line of a Cotizacion. Its Total feeds the parent's Importe only when the detail
    /// is in the parent's Detalles list.
    /// </summary>
    public class DetalleCotizacion:ItemApplication
    {
        #region Atributos
        private decimal porcentajeDeDescuento;
        private decimal cantidad;
        private decimal tipoDeCambio;
        private string moneda;
        private decimal precio;
        private decimal _cantidadRequisitada;
        private string descripcionInsumo;
        private string familiaInsumo;
        private string unidadRequisitada;
        private bool modificar;
        private Cotizacion cotizacion;
        private string unidad;
        private string claveDelInsumo;
        private Guid recursoId;
        private DateTime fechaDeEntrega;
        private string estado;

        #endregion
        #region Constructores
        public DetalleCotizacion()
        { }
        #endregion

        #region Propiedades

        /// <summary>
        /// These descriptive values are not persisted with the detail and exist only in memory.
        /// </summary>
        [NotMapped]
        public string DescripcionInsumo { get; set; }
        [NotMapped]
        public string FamiliaInsumo { get; set; }

        /// <summary>
        /// Not persisted; the value lives only in the explicit backing field for as long as the
        /// object exists.
        /// </summary>
        [NotMapped]
        [ItemEqual]
        public decimal CantidadRequisitada
        {
            get
            {
                return _cantidadRequisitada;
            }
            set
            {
                _cantidadRequisitada = value;
            }
        }
        [NotMapped]
        public string UnidadRequisitada { get; set; }
        [NotMapped]
        public bool Modificar { get; set; }

        /// <summary>
        /// Sets only the back-reference to the parent quote. It does not add this detail to the
        /// parent's Detalles, so the line is left out of Importe until it is added there.
        /// </summary>
        public DetalleCotizacion(Cotizacion cotizacion)
        {
            Cotizacion = cotizacion;
        }

        public Cotizacion Cotizacion { get; set; }
        [ItemEqual]
        [MaxLength(80, ErrorMessage = "La longitud de la unidad es de máximo 80 caracteres")]
        public string Unidad { get; set; }
        [MaxLength(80, ErrorMessage = "La longitud de la clave del recurso es de máximo 80 caracteres")]
        [ItemEqual]
        public string ClaveDelInsumo { get; set; }

        [Browsable(false)]
        public Guid RecursoId { get; set; }

        /// <summary>
        /// Cantidad, Precio and PorcentajeDeDescuento are the only inputs that change Total.
        /// </summary>
        [ItemEqual]
        public decimal Cantidad { get; set; }
        [ItemEqual]
        public decimal Precio { get; set; }
        [MaxLength(10, ErrorMessage = "La longitud de la moneda es de máximo 10 caracteres")]
        [ItemEqual]
        public string Moneda { get; set; }
        [ItemEqual]
        public decimal TipoDeCambio { get; set; }
        [ItemEqual]
        public decimal PorcentajeDeDescuento { get; set; }
        /// <summary>
        /// Applies the discount as a percentage of the gross line amount: 10 units at 50 with a 20
        /// percent discount give 10 * 50 * (1 - 0.2) = 400. The moneda and tipodeCambio arguments
        /// do not enter the formula, so no currency conversion happens here.
        /// </summary>
        public decimal CalculaTotal(decimal cantidad, decimal precio, decimal porcentajeDeDescuento, string moneda, decimal tipodeCambio)
        { return cantidad * precio * (1 - (porcentajeDeDescuento / 100)); }
        /// <summary>
        /// Recomputed on every read from the current property values; nothing is cached, so it
        /// always reflects the latest quantity, price and discount.
        /// </summary>
        public decimal Total { get { return this.CalculaTotal(this.Cantidad, this.Precio, this.PorcentajeDeDescuento, this.Moneda, this.TipoDeCambio); } }
        [ItemEqual]
        public DateTime FechaDeEntrega { get; set; }
        /// <summary>
        /// A free-text state limited to 15 characters, kept separately from the parent's
        /// EstadoCotizacion status.
        /// </summary>
        [MaxLength(15, ErrorMessage = "La longitud del estado es de máximo 15 caracteres")]
        public string Estado { get; set; }
        #endregion

        #region Metodos
        #endregion
    }
}
