/*
 * Quotation listing report. PreparaReporte loads Cotizacion rows through the base class and wraps
 * them in DatosReporteCotizaciones. It then binds that object to bindingSource, and the
 * designer-set DataMember "Cotizaciones" selects the list to print.
 */
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using Compras.AdministradorReportes.Datos;
using JalreRex.Commons.Services.Reporting.Custom;
using Compras.Domain.Entities;
using System.Data.Entity;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Reportes {
    /// <summary>
    /// Reporte de ejemplo
    /// </summary>
    [ReportePublico]
    [System.ComponentModel.DisplayName("Listado")]
    public partial class ReporteCotizaciones : ReporteModulo3Filtros {
        public ReporteCotizaciones() {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the report to the given container before building its bands, so the container
        /// disposes it along with its other components.
        /// </summary>
        public ReporteCotizaciones(System.ComponentModel.IContainer container) {
            container.Add(this);
            InitializeComponent();
        }

        public override List<ItemApplication> ObtenerDatosProyeccion() {
            return GetProjection<Cotizacion>();
        }

        /// <summary>
        /// Runs the base preparation first, then replaces the design-time type in bindingSource
        /// with a live data object. It always returns true.
        /// </summary>
        public override bool PreparaReporte() {
            base.PreparaReporte();

            var datosReporte = new DatosReporteCotizaciones();
            datosReporte.Cotizaciones = GetDatosReporte<Cotizacion>();

            bindingSource.DataSource = datosReporte;
            return true;
        }

        protected override void CollectComponentsToSave(DevExpress.XtraReports.UI.SaveComponentsEventArgs e) {
            base.CollectComponentsToSave(e);
        }
        protected override void CollectReferences(ref string references) {
            base.CollectReferences(ref references);
        }
    }
}
