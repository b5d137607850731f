/*
 * Invoice listing report built like the quotation listing. PreparaReporte fills
 * DatosReporteFacturas with Factura rows from the base class and binds it, and the designer's
 * DataMember "Facturas" picks the list.
 */
using System.Collections.Generic;
using System.Data.Entity;
using Compras.AdministradorReportes.Datos;
using Compras.Domain.Entities;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;

namespace Compras.AdministradorReportes.Reportes {
    /// <summary>
    /// Reporte de ejemplo
    /// </summary>
    [ReportePublico]
    [System.ComponentModel.DisplayName("Listado")]
    public partial class ReporteFacturas : ReporteModulo3Filtros {
        public ReporteFacturas() {
            InitializeComponent();
        }

        /// <summary>
        /// Registers with the container before InitializeComponent, so the container disposes the
        /// report with its other components.
        /// </summary>
        public ReporteFacturas(System.ComponentModel.IContainer container) {
            container.Add(this);
            InitializeComponent();
        }

        public override List<ItemApplication> ObtenerDatosProyeccion() {
            return GetProjection<Factura>();
        }

        /// <summary>
        /// Base preparation runs first. The data object then replaces the design-time type in
        /// bindingSource, and the method always returns true.
        /// </summary>
        public override bool PreparaReporte() {
            base.PreparaReporte();
            var datosReporte = new DatosReporteFacturas();
            datosReporte.Facturas = GetDatosReporte<Factura>();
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
