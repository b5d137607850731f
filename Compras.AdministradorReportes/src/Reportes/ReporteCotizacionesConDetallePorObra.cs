/*
 * Quotation master-detail report limited to one project. ProcesaParametro fills the PorObra lookup
 * with projects and preselects the first one. FiltraDatos keeps only quotations whose
 * ProyectoClave equals the chosen value, while the base class loads the detail lines for each
 * printed quotation.
 */
using System.Collections.Generic;
using System.Linq;
using Compras.AdministradorReportes.Datos;
using Compras.Domain.Entities;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;

namespace Compras.AdministradorReportes.Reportes {
    /// <summary>
    /// Reporte de ejemplo
    /// </summary>
    [ReportePublico]
    [System.ComponentModel.DisplayName("Cotizaciones")]
    public partial class ReporteCotizacionesConDetallePorObra : ReporteCotizacionesConDetalle {

        public string Proyecto { get; set; }
        public ReporteCotizacionesConDetallePorObra() {
            InitializeComponent();
            bindingSource.DataSource = typeof (DatosReporteCotizacionesConDetalle);
            DataMember = "Cotizaciones";
        }

        public override bool PreparaReporte()
        {
            // Captures the selected project key before the base preparation runs.
            Proyecto = (string)PorObra.Value;
            base.PreparaReporte();

            bindingSource.DataSource = datosReporte;

            DataSourceRowChanged += new DataSourceRowEventHandler(DataSourceRowMaestroChanged);
            return true;
        }




        /// <summary>
        /// Ignores the argument and rewrites datos.Cotizaciones, which the base class sets just
        /// before calling this method. Equals compares objects, so the parameter value and
        /// ProyectoClave must have matching types.
        /// </summary>
        public override IList<Cotizacion> FiltraDatos(IList<Cotizacion> cotizaciones) {
            return datos.Cotizaciones =
                datos.Cotizaciones.Select(x => x).Where(x => Equals(x.ProyectoClave, PorObra.Value)).ToList();
        }

        public override void ProcesaParametro(ParameterInfo info) {
            if (info == null || info.Parameter == null)
                return;
            var lstProyecto = GetProjection<Proyecto>();
            // Only the PorObra parameter gets the project lookup; when there are no projects, it
            // keeps its previous value.
            if (info.Parameter.Name == "PorObra") {
                var filtroPorObra = GetLookUpEdit("PorObra");
                filtroPorObra.Properties.DataSource = lstProyecto;
                info.Editor = filtroPorObra;
                if (lstProyecto.Count > 0) {
                    info.Parameter.Value = lstProyecto[0].Clave;
                }
            }
        }

        public override List<ItemApplication> ObtenerDatosProyeccion() {
            return GetProjection<Cotizacion>();
        }
    }
}
