/*
 * Report that lists Familia records. The constructor binds to the shape of DatosReporteFamilias,
 * and PreparaReporte then replaces that with real data fetched through the base class.
 */
using Compras.AdministradorReportes.Datos;
using Compras.Domain.Entities;
using Controllers;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using System.Collections.Generic;
using System.ComponentModel;

namespace Compras.AdministradorReportes.Reportes
{
    [ReportePublico, DisplayName("Listado")]
    public partial class ReporteListadoFamilias : ReporteModulo3Filtros
    {
        public ReporteListadoFamilias()
        {
            InitializeComponent();
            // Binding to the type gives the binding source the data shape before any data exists.
            // DataMember then selects the Familias list as the source of the report rows.
            bindingSource.DataSource = typeof(DatosReporteFamilias);
            DataMember = "Familias";
        }

        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<Familia>();
        }

        public override bool PreparaReporte()
        {
            // The base preparation runs first. After that, the filled data object replaces the
            // type, so the Familias member resolves against real rows.
            base.PreparaReporte();
            var datosReporte = new DatosReporteFamilias
            {
                Familias = GetDatosReporte<Familia>()
            };
            bindingSource.DataSource = datosReporte;
            return true;
        }

        protected override void CollectComponentsToSave(SaveComponentsEventArgs e)
        {
            base.CollectComponentsToSave(e);
        }

        protected override void CollectReferences(ref string references)
        {
            base.CollectReferences(ref references);
        }
    }
}
