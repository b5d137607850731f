using Compras.ServicioSerializar;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// Purchase order header. Amounts are stored already computed; the derived totals below only
    /// add and subtract them.
    /// </summary>
    public class OrdenDeCompra : ItemApplication
    {
        private DateTime fecha;
        private DateTime fechaDeEntrega;
        private string proveedorClave;
        private Guid proveedorId;
        private string nombreProveedor;
        private TipoOrdenDeCompra tipoOrdenDeCompra;
        private string proyectoClave;
        private Guid proyectoId;
        private string requisicionClave;
        private string requisicionSerie;
        private Guid requisicionId;
        private EstadoOrdenDeCompra status;
        private decimal descuentoGlobal;
        private decimal porcentajeDeDescuentoGlobal;
        private decimal flete;
        private decimal porcentajeDeFlete;
        private decimal iva;
        private decimal porcentajeDeIva;
        private decimal importe;
        private decimal importeSurtido;
        private string responsableDeProyecto;
        private Direccion direccionDeEntrega;
        private string observaciones;
        private string condicionesDePago;
        private bool surtidaEnMultiplesSolicitudes;
        /// <summary>
        /// BindingList raises list-change notifications, so grids bound to these lines update as
        /// items are added or removed.
        /// </summary>
        private BindingList<DetalleOrdenDeCompra> detalles;
        private BindingList<Requisicion> requisiciones;        

        /// <summary>
        /// Entity Framework needs a parameterless constructor to materialize rows. Detalles and
        /// Requisiciones start null until assigned.
        /// </summary>
        public OrdenDeCompra() { }
        [ItemEqual]
        public DateTime Fecha
        {
            get { return fecha; }
            set { fecha = value; }
        }      
        [ItemEqual]
        public DateTime FechaDeEntrega
        {
            get { return fechaDeEntrega; }
            set { fechaDeEntrega = value; }
        }

        /// <summary>
        /// DataAnnotations validation rejects null, empty or whitespace here, so an order cannot be
        /// saved without a supplier key.
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud de la clave de proveedor es de máximo 80 caracteres")]
        [Required(ErrorMessage = "Debe indicar un proveedor")]
        [ItemEqual]
        public string ProveedorClave
        {
            get { return proveedorClave; }
            set { proveedorClave = value; }
        }
        [Browsable(false)]
        public Guid ProveedorId
        {
            get { return proveedorId; }
            set { proveedorId = value; }
        }
        /// <summary>
        /// NotMapped: shown for display only and never stored, so it must be filled again after
        /// loading.
        /// </summary>
        [NotMapped]
        [ItemEqual]
        public string NombreProveedor
        {
            get { return nombreProveedor; }
            set { nombreProveedor = value; }
        }
        [Browsable(false)]
        public TipoOrdenDeCompra TipoOrdenDeCompra
        {
            get { return tipoOrdenDeCompra; }
            set { tipoOrdenDeCompra = value; }
        }

        [MaxLength(80, ErrorMessage = "La longitud de la clave de la obra es de máximo 80 caracteres")]
        [ItemEqual]
        public string ProyectoClave
        {
            get { return proyectoClave; }
            set { proyectoClave = value; }
        }
        [Browsable(false)]
        public Guid ProyectoId
        {
            get { return proyectoId; }
            set { proyectoId = value; }
        }

        /// <summary>
        /// Required, like the supplier key: validation fails with no requisition key.
        /// </summary>
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la requisición es de máximo 80 caracteres")]
        [ItemEqual]
        [Required(ErrorMessage = "Debe indicar una requisición")]
        public string RequisicionClave
        {
            get { return requisicionClave; }
            set { requisicionClave = value; }
        }
        [ItemEqual]
        [MaxLength(5, ErrorMessage = "La longitud de la serie es de máximo 5 caracteres")]
        public string RequisicionSerie
        {
            get { return requisicionSerie; }
            set { requisicionSerie = value; }
        }
        [Browsable(false)]
        public Guid RequisicionId
        {
            get { return requisicionId; }
            set { requisicionId = value; }
        }
        [Browsable(false)]
        public EstadoOrdenDeCompra Status
        {
            get { return status; }
            set { status = value; }
        }
        [NotMapped]
        public string EstadoDocumento
        {
            // Derived and not stored. Any status other than CANCELADA reads as ACTIVA.
            get { return this.Status == EstadoOrdenDeCompra.CANCELADA ? "CANCELADA" : "ACTIVA"; }
        }
        [ItemEqual]
        public decimal Importe
        {
            get { return importe; }
            set { importe = value; }
        }
        [ItemEqual]
        public decimal ImporteSurtido
        {
            get { return importeSurtido; }
            set { importeSurtido = value; }
        }
        public decimal PorcentajeDeDescuentoGlobal
        {
            get { return porcentajeDeDescuentoGlobal; }
            set { porcentajeDeDescuentoGlobal = value; }
        }
        public decimal DescuentoGlobal
        {
            get { return descuentoGlobal; }
            set { descuentoGlobal = value; }
        }
        public decimal PorcentajeDeFlete
        {
            get { return porcentajeDeFlete; }
            set { porcentajeDeFlete = value; }
        }
        public decimal Flete
        {
            get { return flete; }
            set { flete = value; }
        }
        public decimal PorcentajeDeIva
        {
            get { return porcentajeDeIva; }
            set { porcentajeDeIva = value; }
        }
        public decimal Iva
        {
            get { return iva; }
            set { iva = value; }
        }
        /// <summary>
        /// Uses the stored DescuentoGlobal amount, not PorcentajeDeDescuentoGlobal. For example,
        /// Importe 1000 and DescuentoGlobal 100 give 900.
        /// </summary>
        public decimal ImpConDescuento
        {
            get
            {
                return this.Importe - this.DescuentoGlobal;
            }
        }

        /// <summary>
        /// Freight is added after the discount, so it is never discounted. For example, 900 + Flete
        /// 50 = 950.
        /// </summary>
        public decimal ImpConFlete
        {
            get
            {
                return this.ImpConDescuento + this.Flete;
            }
        }
        /// <summary>
        /// Last step of the chain, reported as ImpTotal. For example, 950 + Iva 152 = 1102.
        /// Changing the order of the steps changes which amounts the discount and freight apply to.
        /// </summary>
        public decimal ImpConIva
        {
            get
            {
                return this.ImpConFlete + this.Iva;
            }
        }

        [ItemEqual]
        [MaxLength(80, ErrorMessage = "La longitud del responsable de la obra es de máximo 20 caracteres")]
        public string ResponsableDeProyecto
        {
            get { return responsableDeProyecto; }
            set { responsableDeProyecto = value; }
        }
        public Direccion DireccionDeEntrega
        {
            get { return direccionDeEntrega; }
            set { direccionDeEntrega = value; }
        }
        /// <summary>
        /// Stored as a "text" column, so no length limit is applied to the notes.
        /// </summary>
        [Column(TypeName = "text")]
        [ItemEqual]
        public string Observaciones
        {
            get { return observaciones; }
            set { observaciones = value; }
        }
        [MaxLength(20, ErrorMessage = "La longitud de las condiciones de pago es de máximo 20 caracteres")]
        public string CondicionesDePago
        {
            get { return condicionesDePago; }
            set { condicionesDePago = value; }
        }
        public bool SurtidaEnMultiplesSolicitudes
        {
            get { return true; }
            set { surtidaEnMultiplesSolicitudes = value; }
        }

        /// <summary>
        /// Builds one right-justified report row holding the order's amounts, percentages, total
        /// and key. Returns whatever rep.End() produces.
        /// </summary>
        public string GetDatosTotales(string NombreProveedor)
        {
            var DatosEmpresa = Helpers.DBContext.GetEmpresa(0);
            var rep = new Helpers.Report(Helpers.Report.Reportes.OrdenDeCompra, "spGetVistaPreliminarOrdenCompra", "OrdenDeCompra_");

            // ImpTotal is computed at the time of this call from the stored amounts. Clave is sent
            // twice, under two different names.
            List<ReportItem> cellCount = new List<ReportItem>()
            {
                new ReportItem((decimal)this.Importe, Justification.Derecha, "importe"),
                new ReportItem(this.DescuentoGlobal, Justification.Derecha, "DescuentoGlobal"),
                new ReportItem(this.PorcentajeDeDescuentoGlobal, Justification.Derecha, "PorcentajeDescuento"),
                new ReportItem(this.Flete, Justification.Derecha, "Flete"),
                new ReportItem(this.PorcentajeDeFlete, Justification.Derecha, "PorcentajeFlete"),
                new ReportItem(this.Iva, Justification.Derecha, "Iva"),
                new ReportItem(this.PorcentajeDeIva, Justification.Derecha, "PorcentajeIva"),
                new ReportItem(this.ImpConIva, Justification.Derecha, "ImpTotal"),
                new ReportItem(this.Clave, Justification.Derecha, "OrdenCompraClave"),
                new ReportItem(this.Clave, Justification.Derecha, "ClaveOrdenDeCompra")
            };

            if (cellCount != null)
            {
                rep.AddContentRow(cellCount, Justification.Derecha);
            }
            return rep.End();
        }
        [Browsable(false)]
        public BindingList<DetalleOrdenDeCompra> Detalles
        {
            get { return detalles; }
            set { detalles = value; }
        }    

        [Browsable(false)]
        public BindingList<Requisicion> Requisiciones
        {
            get { return requisiciones; }
            set { requisiciones = value; }
        }
    }
}
