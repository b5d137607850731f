/*
 * Master-detail quotation report. PreparaReporte loads Cotizacion rows, passes them through the
 * virtual FiltraDatos and ComplementaDatos hooks, and binds them. It also subscribes to row
 * changes, so that each printed quotation refills the shared Detalles list with its own lines,
 * enriched with catalog description and family. Subclasses narrow or complete the rows by
 * overriding the hooks.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Compras.AdministradorReportes.Datos;
using Compras.Domain.Entities;
using Controllers;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;

namespace Compras.AdministradorReportes.Reportes {
    /// <summary>
    /// Reporte de ejemplo
    /// </summary>
    [ReportePublico]
    [System.ComponentModel.DisplayName("Cotizaciones")]
    public partial class ReporteCotizacionesConDetalle : ReporteMaestroDetalleBase {
        /// <summary>
        /// Typed view of datosReporte, set in PreparaReporte; the row handler reads and refills it.
        /// </summary>
        public DatosReporteCotizacionesConDetalle datos;
        public ReporteCotizacionesConDetalle() {
            InitializeComponent();
            bindingSource.DataSource = typeof(DatosReporteCotizacionesConDetalle);
            DataMember = "Cotizaciones";
        }

        public override bool PreparaReporte()
        {
            base.PreparaReporte();
            datosReporte = new DatosReporteCotizacionesConDetalle();
            datos = (DatosReporteCotizacionesConDetalle)datosReporte;
            datos.Cotizaciones = GetDatosReporte<Cotizacion>();
            datos.Cotizaciones = FiltraDatos(datos.Cotizaciones);
            ComplementaDatos(datos.Cotizaciones);
            // Detalles starts empty and stays the same list instance that the row handler clears
            // and refills, so anything bound to it sees the current quotation's lines.
            datos.Detalles = new List<DetalleCotizacion>();
            bindingSource.DataSource = datosReporte;

            DataSourceRowChanged += new DataSourceRowEventHandler(DataSourceRowMaestroChanged);
            return true;
        }

        public virtual void ComplementaDatos(IList<Cotizacion> cotizaciones) { }

        public void DataSourceRowMaestroChanged(object sender, DataSourceRowEventArgs e)
        {
            int idx = e.CurrentRow;
            // CurrentRow indexes the bound Cotizaciones list, which has already been filtered.
            Cotizacion cotizacion = datos.Cotizaciones[idx];
            datos.Detalles.Clear();
            var detalles = GetDatos<DetalleCotizacion>(x => x.Cotizacion.ItemId == cotizacion.ItemId);

            // Distinct keys let one catalog call serve all lines; for keys A, A, B, only A and B
            // are requested.
            var clavesInsumos = detalles.Select(x => x.ClaveDelInsumo).Distinct().ToArray();

            var insumos = new CatalogoController().GetClaveDescripcion<Insumo>(clavesInsumos);

            foreach (var detalle in detalles)
            {
                // Lines whose key is not in the catalog keep their description and family
                // unchanged.
                var insumo = insumos.FirstOrDefault(x => x.Clave == detalle.ClaveDelInsumo);
                if (insumo != null)
                {
                    detalle.DescripcionInsumo = insumo.Descripcion;
                    detalle.FamiliaInsumo = insumo.ClaveFamilia;
                }
            }

            datos.Detalles.AddRange(detalles);
        }

        public virtual IList<Cotizacion> FiltraDatos(IList<Cotizacion> cotizaciones) { return cotizaciones; }

        public override List<ItemApplication> ObtenerDatosProyeccion() {
            return GetProjection<Cotizacion>();
        }
    }
}
