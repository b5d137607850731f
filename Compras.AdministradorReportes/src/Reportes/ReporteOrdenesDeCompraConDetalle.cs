/*
 * Prints purchase orders as master rows, with their lines as detail data. PreparaReporte loads,
 * filters and names the orders as the plain order listing does. It keeps them in the shared datos
 * object with an empty Detalles list and subscribes DataSourceRowMaestroChanged to
 * DataSourceRowChanged. Each time the report moves to another order, that handler refills Detalles
 * with the order's lines, their insumo descriptions and families, and the quantity still to be
 * supplied, taken from the order's SolicitudesDeSurtido. Detalles therefore holds only the current
 * order's lines.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using Compras.AdministradorReportes.Datos;
using Compras.Domain;
using Compras.Domain.Entities;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;

namespace Compras.AdministradorReportes.Reportes
{
    /// <summary>
    /// Reporte de ordenes de compra con detalle
    /// </summary>
    [ReportePublico]
    [DisplayName("Órdenes de compra")]
    public class ReporteOrdenesDeCompraConDetalle : ReporteMaestroDetalleBase
    {
        /// <summary>
        /// Typed view of the inherited datosReporte. Both fields refer to one object, which the row
        /// handler reads and rewrites.
        /// </summary>
        public DatosReporteOrdenesDeCompraConDetalle datos;
        private IContainer components;

        public ReporteOrdenesDeCompraConDetalle()
        {
            InitializeComponent();
            bindingSource.DataSource = typeof(DatosReporteOrdenesDeCompraConDetalle);
            DataMember = "OrdenesDeCompra";
        }

        public override bool PreparaReporte()
        {
            base.PreparaReporte();
            datosReporte = new DatosReporteOrdenesDeCompraConDetalle();
            // The cast is needed because datosReporte is typed by the base. After it, both fields
            // reference the same new object.
            datos = (DatosReporteOrdenesDeCompraConDetalle)datosReporte;
            datos.OrdenesDeCompra = GetDatosReporte<OrdenDeCompra>();
            datos.OrdenesDeCompra = FiltraDatos(datos.OrdenesDeCompra);
            ComplementaDatos(datos.OrdenesDeCompra);
            // Starts empty. The row handler clears and refills this same list instance rather than
            // replacing it.
            datos.Detalles = new List<DetalleOrdenDeCompra>();


            bindingSource.DataSource = datosReporte;
            DataSourceRowChanged += DataSourceRowMaestroChanged;
            return true;
        }

        public virtual void ComplementaDatos(IList<OrdenDeCompra> ordenesDeCompra)
        {
            List<Proveedor> proveedores;
            using (var ctx = new ComprasContext(ConnectionSingleton.Connection))
            {
                var claves = ordenesDeCompra.Select(x => x.ProveedorClave).ToArray();
                proveedores = new RepositoryBase<Proveedor>(ctx).GetDatos<Proveedor>(claves).ToList();
            }
            foreach (var ordenDeCompra in ordenesDeCompra)
            {
                var proveedor = proveedores.FirstOrDefault(x => string.Equals(x.Clave, ordenDeCompra.ProveedorClave, System.StringComparison.OrdinalIgnoreCase));
                if (proveedor != null)
                    ordenDeCompra.NombreProveedor = proveedor.Nombre;
            }
        }

        public void DataSourceRowMaestroChanged(object sender, DataSourceRowEventArgs e)
        {
            // CurrentRow indexes datos.OrdenesDeCompra directly, so the report's rows must be in
            // that list's order.
            int index = e.CurrentRow;

            var ordenDeCompra = datos.OrdenesDeCompra[index];
            datos.Detalles.Clear();
            // Runs one database query per master row, returning this order's lines.
            var detalles = GetDatos<DetalleOrdenDeCompra>(p => p.OrdenDeCompra.ItemId == ordenDeCompra.ItemId);

            //Obtiene las descripciones de los insumos
            var claves = detalles.Select(x => x.ClaveDelInsumo).Distinct().ToArray();
            // Keys are made distinct first, so an insumo that appears on several lines is looked
            // up once.
            var insumos = new Controllers.CatalogoController().GetClaveDescripcion<Insumo>(claves);
            foreach (var detalle in detalles)
            {
                // By default the whole ordered quantity is still to be supplied. The loop below
                // overwrites this when requests exist.
                detalle.FaltantePorSurtir = detalle.Cantidad;
                // Uses an exact, case-sensitive comparison, unlike the provider match in
                // ComplementaDatos.
                var insumo = insumos.FirstOrDefault(x => x.Clave == detalle.ClaveDelInsumo);
                if (insumo != null)
                {
                    detalle.DescripcionInsumo = insumo.Descripcion;
                    detalle.FamiliaInsumo = insumo.ClaveFamilia;
                }
            }

            //Llamar la lista de solicitudes de surtido a partir de orden de compra y obtener los detalles de cada una
            //Calcular la propiedad "Por surtir" a cada detalle de la orden de compra
            using (var ctx = new ComprasContext(ConnectionSingleton.Connection))
            {
                // Loads the requests with their Detalles, then flattens them, groups by
                // ClaveDelInsumo and sums CantidadSolicitada in memory. For example, two requests
                // asking 3 and 4 of one insumo give a total of 7.
                var detallesSolicitudesDeSurtido = ctx.SolicitudesDeSurtido.Where(x=> x.OrdenDeCompraClave == ordenDeCompra.Clave)
                    .Include("Detalles")
                    .ToList()
                    .SelectMany(x => x.Detalles)
                    .ToList()
                    .GroupBy(x => x.ClaveDelInsumo)
                    .Select(g => new { ClaveInsumo = g.Key, TotalCantidadSolicitada = g.Sum(x => x.CantidadSolicitada) })
                    .ToList();

                foreach (var det in detallesSolicitudesDeSurtido)
                {
                    // Only the first line with this insumo key receives the result, and totals for
                    // insumos not on the order are dropped. For example, ordered 10 and requested
                    // 7 gives 3.
                    var detalle = detalles.FirstOrDefault(x => x.ClaveDelInsumo == det.ClaveInsumo);
                    // Lines with no requests keep their whole quantity as FaltantePorSurtir. The
                    // result can go negative if more was requested than ordered.
                    if (detalle != null)
                        detalle.FaltantePorSurtir = detalle.Cantidad - det.TotalCantidadSolicitada;
                } 
            }

            // Detalles is filled only after every line has its description and pending quantity.
            datos.Detalles.AddRange(detalles);
        }

        public virtual IList<OrdenDeCompra> FiltraDatos(IList<OrdenDeCompra> ordenesDeCompra)
        {
            return ordenesDeCompra;
        }

        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<OrdenDeCompra>();
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            InsertarSaltoDePagina.ValueInfo = "";
            PieDePagina.HeightF = 77.08334F;
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.InsertarSaltoDePagina});
            this.Version = "13.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
