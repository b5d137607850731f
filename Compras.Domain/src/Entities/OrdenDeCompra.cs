/*
 * Models a purchase order as plain fields behind properties: dates, supplier, project and
 * requisition keys with their ids, a status, money amounts and two bindable collections. Most
 * money values are stored as callers set them, while ImpConDescuento, ImpConFlete and ImpConIva
 * are computed on read as a chain starting from Importe. UpdateStatus is the one method that
 * changes state by itself. It sums the supplied lines of a SolicitudDeSurtido into ImporteSurtido,
 * then picks Status by comparing that sum with Importe, so Importe should be set before it runs.
 * NotMapped properties such as NombreProveedor and ProyectoNombre are display data that Entity
 * Framework does not store.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Compras.Domain.Entities
{
    public class OrdenDeCompra : ItemApplication
    {
        private System.DateTime fecha;
        private System.DateTime fechaDeEntrega;
        private string proveedorClave;
        private System.Guid proveedorId;
        private string nombreProveedor;
        private TipoOrdenDeCompra tipoOrdenDeCompra;
        private string proyectoClave;
        private string proyectoNombre;
        private System.Guid proyectoId;
        private string requisicionClave;
        private string requisicionSerie;
        private System.Guid requisicionId;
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

        private bool multiplesSolicitudes;

        /// <summary>
        /// Line items; this starts null because the constructor creates no list, so callers must
        /// assign one before adding lines.
        /// </summary>
        private BindingList<DetalleOrdenDeCompra> detalles;

        private BindingList<Requisicion> requisiciones;

        public OrdenDeCompra()
        {

        }

        [ItemEqual()]
        public System.DateTime Fecha
        {
            get { return fecha; }
            set { fecha = value; }
        }

        [ItemEqual()]
        public System.DateTime FechaDeEntrega
        {
            get { return fechaDeEntrega; }
            set { fechaDeEntrega = value; }
        }

        /// <summary>
        /// Required and MaxLength are checked by data-annotation validation; Required rejects null,
        /// empty or whitespace-only strings by default.
        /// </summary>
        [Required(ErrorMessage = "Debe indicar un proveedor")]
        [ItemEqual()]
        [MaxLength(80, ErrorMessage = "La longitud de la clave de proveedor es de máximo 80 caracteres")]
        public string ProveedorClave
        {
            get { return proveedorClave; }
            set { proveedorClave = value; }
        }

        [Browsable(false)]
        public System.Guid ProveedorId
        {
            get { return proveedorId; }
            set { proveedorId = value; }
        }

        /// <summary>
        /// NotMapped keeps Entity Framework from storing this value, so it is empty after loading
        /// unless something sets it; ClaveCalc reads it.
        /// </summary>
        [ItemEqual()]
        [NotMapped]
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

        [ItemEqual()]
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la obra es de máximo 80 caracteres")]
        public string ProyectoClave
        {
            get { return proyectoClave; }
            set { proyectoClave = value; }
        }

        [NotMapped]
        public string ProyectoNombre
        {
            get { return proyectoNombre; }
            set { proyectoNombre = value; }
        }

        [Browsable(false)]
        public System.Guid ProyectoId
        {
            get { return proyectoId; }
            set { proyectoId = value; }
        }

        [Required(ErrorMessage = "Debe indicar una requisición")]
        [ItemEqual()]
        [MaxLength(80, ErrorMessage = "La longitud de la clave de la requisición es de máximo 80 caracteres")]
        public string RequisicionClave
        {
            get { return requisicionClave; }
            set { requisicionClave = value; }
        }

        [ItemEqual()]
        [MaxLength(5, ErrorMessage = "La longitud de la serie es de máximo 5 caracteres")]
        public string RequisicionSerie
        {
            get { return requisicionSerie; }
            set { requisicionSerie = value; }
        }

        [Browsable(false)]
        public System.Guid RequisicionId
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

        /// <summary>
        /// Read-only name of the Status enum value, e.g. "SurtidaParcialmente"; it is not stored,
        /// so it always reflects the current status.
        /// </summary>
        [NotMapped]
        public string EstadoDocumento
        {
            get
            {
                return status.ToString();
            }
        }

        [ItemEqual()]
        public decimal Importe
        {
            get { return importe; }
            set { importe = value; }
        }

        /// <summary>
        /// Overwritten by UpdateStatus with the sum of supplied lines; the setter also lets callers
        /// set it directly, which does not recompute Status.
        /// </summary>
        [ItemEqual()]
        public decimal ImporteSurtido
        {
            get { return importeSurtido; }
            set { importeSurtido = value; }
        }

        /// <summary>
        /// The percentage properties are stored values only; nothing in this class derives
        /// DescuentoGlobal, Flete or Iva from them, so callers keep each amount and its percentage
        /// consistent.
        /// </summary>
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

        public decimal PorcentajeDeIva {
            get { return porcentajeDeIva; }
            set
            {
                porcentajeDeIva = value;
            }
        }

        public decimal Iva
        {
            get { return iva; }
            set { iva = value; }
        }

        /// <summary>
        /// Importe minus DescuentoGlobal, e.g. 1000 - 100 = 900; this is computed on every read and
        /// never stored in a field.
        /// </summary>
        public decimal ImpConDescuento
        {
            get { return importe - descuentoGlobal; }
        }

        /// <summary>
        /// Adds Flete to ImpConDescuento: with freight 50, 900 becomes 950.
        /// </summary>
        public decimal ImpConFlete
        {
            get { return ImpConDescuento + Flete; }
        }

        /// <summary>
        /// Adds the stored Iva amount rather than applying PorcentajeDeIva: with Iva 152, 950
        /// becomes 1102, the final total.
        /// </summary>
        public decimal ImpConIva
        {
            get { return ImpConFlete + iva; }
        }

        [ItemEqual()]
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
        /// Mapped to a text column type, so unlike the other strings it declares no length limit.
        /// </summary>
        [ItemEqual()]
        [Column(TypeName = "text")]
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

        /// <summary>
        /// Wraps the multiplesSolicitudes field under a different name; UpdateStatus neither reads
        /// nor sets it, so callers decide when an order was supplied through several requests.
        /// </summary>
        public bool SurtidaEnMultiplesSolicitudes {
            get
            {
                return this.multiplesSolicitudes;
            }
            set
            {
                this.multiplesSolicitudes = value;
            }
        }

        /// <summary>
        /// Delegates to ToSerializeDatosTotales with the supplier name passed in; inside this
        /// method the parameter named NombreProveedor shadows the property of the same name.
        /// </summary>
        public string GetDatosTotales(string NombreProveedor)
        {
            return this.ToSerializeDatosTotales(NombreProveedor);
        }

        /// <summary>
        /// Joins Clave, NombreProveedor and ProyectoNombre with single spaces, e.g. key K1,
        /// supplier S and project P give "K1 S P"; a null part becomes an empty string and leaves
        /// its spaces behind.
        /// </summary>
        public override string ClaveCalc
        {
            get
            {
                return Clave + " " + NombreProveedor + " " + ProyectoNombre;
            }
        }

        [ItemEqual()]
        // Se guardan en una tabla distinta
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

       /// <summary>
       /// Recomputes ImporteSurtido and Status from one SolicitudDeSurtido. Lines whose RecursoId is
       /// Guid.Empty are left out of the sum.
       /// </summary>
       public void UpdateStatus(SolicitudDeSurtido solicitudDeSurtido)
        {
            // The sum is assigned only after it completes. If reading the lines throws, for
            // example because Detalles is null, ImporteSurtido and Status keep their previous
            // values. An empty Detalles list sums to 0 and leads to Pendiente.
            try
            {

                // Claculando los totales para codigos surtidos en el documento
                this.importeSurtido = solicitudDeSurtido.Detalles.
                        Where(x => x.RecursoId != Guid.Empty)
                        .Sum(d => d.Importe);

                // Aqui se calcula el estatus de la orden
                // Si el importe surtido es igual a cero entonces la orden de compra esta pendiente
                // Si el importe surtido menor que el importe total es como surtido parcial
                // Si el importe surtido igual al importe total es surtido total
                EstadoOrdenDeCompra statusOrdenDeCompra;

                // Comparisons use the stored Importe. With Importe 1000, a sum of 0 gives
                // Pendiente, 600 gives SurtidaParcialmente, and 1000 or 1200 give Surtida because
                // the last branch covers any sum not below Importe. A negative nonzero sum also
                // falls into the partial branch.
                if (this.importeSurtido == 0)
                    statusOrdenDeCompra = EstadoOrdenDeCompra.Pendiente;
                else if (this.importeSurtido < this.importe)
                    statusOrdenDeCompra = EstadoOrdenDeCompra.SurtidaParcialmente;
                else
                    statusOrdenDeCompra = EstadoOrdenDeCompra.Surtida;

                // Asignamos el estatus al objeto
                this.status = statusOrdenDeCompra;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception that carries only a message: the
                // inner exception's message when there is one, otherwise the outer one. Callers
                // therefore cannot catch the original exception type or see its stack trace.
                if (ex.InnerException != null)
                    throw new Exception(ex.InnerException.Message);
                else
                    throw new Exception(ex.Message);
            }
        }
    }
}
