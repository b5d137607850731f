/*
 * Builds a listing of invoice details tied to purchase orders. The constructor binds the report to
 * the DatosReporteFacturasOrdenesDeCompra type, and PreparaReporte replaces that with an instance
 * whose FacturasOrdenesDeCompra list comes from GetDatosReporteFacturasOrdenesDeCompra. That
 * method joins invoice details to their invoices, then to suppliers and purchase orders, and
 * flattens each match into one row.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraReports.UI;
using Compras.Domain.Entities;
using Compras.AdministradorReportes.Datos;
using JalreRex.Commons.Services.Reporting.Custom;
using Compras.Domain;
using DevExpress.XtraReports.Parameters;

namespace Compras.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Listado")]
    public class ReporteFacturasOrdenesDeCompra : ReporteModulo3Base
    {
        private IContainer components;

        public ReporteFacturasOrdenesDeCompra()
        {
            InitializeComponent();
            // Binding to the type gives the layout a field schema before any data exists.
            // PreparaReporte later swaps in the real rows.
            bindingSource.DataSource = typeof(DatosReporteFacturasOrdenesDeCompra);
            // This must name the property that PreparaReporte fills, or the bands bind to nothing.
            DataMember = "FacturasOrdenesDeCompra";

        }

        /// <summary>
        /// Every join is an inner join, so a detail is dropped when its invoice, supplier or
        /// purchase order has no match, and a key matched twice yields duplicate rows. For example,
        /// a detail with ClaveOrdenDeCompra 7 and no order 7 never appears.
        /// </summary>
        public IList<FacturasOrdenesDeCompra> GetDatosReporteFacturasOrdenesDeCompra()
        {
            using (var context = new ComprasContext(ConnectionSingleton.Connection))
            {
                // The inner ToList materializes the detail-invoice pairs, so the supplier and
                // purchase-order joins run as in-memory LINQ over those sources. The outer ToList
                // forces all rows before the using block disposes the context.
                return (from q in
                (from d in context.DetallesFactura join f in context.Facturas on d.Factura equals f select new { ClaveOrdenDeCompra = d.ClaveOrdenDeCompra, FechaDetalle = d.Fecha, FechaDeFactura = f.Fecha, ImporteDetalle = d.Importe, Importe = f.Importe, ImportePagado = f.ImportePagado, ClaveFactura = f.Clave, ProveedorClave = f.ProveedorClave }).ToList() join p in context.Proveedores on q.ProveedorClave equals p.Clave
                        select new { q.ClaveOrdenDeCompra, q.FechaDeFactura, q.FechaDetalle, q.Importe, q.ImporteDetalle, q.ImportePagado, q.ClaveFactura, q.ProveedorClave, p.Nombre } into q
                        join o in context.OrdenesDeCompra
                        on q.ClaveOrdenDeCompra equals o.Clave
                        select new FacturasOrdenesDeCompra
                        {
                            ClaveOrdenDeCompra = q.ClaveOrdenDeCompra,
                            FechaDeFactura = q.FechaDeFactura,
                            FechaDetalle = q.FechaDetalle,
                            Importe = q.Importe,
                            ImporteDetalle = q.ImporteDetalle,
                            ImportePagado = q.ImportePagado,
                            ClaveFactura = q.ClaveFactura,
                            ProveedorClave = q.ProveedorClave,
                            RequisicionClave = o.RequisicionClave,
                            ProveedorNombre = q.Nombre,
                            ProyectoClave = o.ProyectoClave
                        }).ToList();
            }
        }

        public override bool PreparaReporte()
        {
            // Base preparation runs before the data is loaded. Its result is not checked, and true
            // is returned regardless.
            base.PreparaReporte();
            var datosReporte = new DatosReporteFacturasOrdenesDeCompra();
            datosReporte.FacturasOrdenesDeCompra = GetDatosReporteFacturasOrdenesDeCompra();
            bindingSource.DataSource = datosReporte;
            return true;
        }
        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
        }

        protected override void CollectComponentsToSave(SaveComponentsEventArgs e)
        {
            base.CollectComponentsToSave(e);
        }

        protected override void CollectReferences(ref string references)
        {
            base.CollectReferences(ref references);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
