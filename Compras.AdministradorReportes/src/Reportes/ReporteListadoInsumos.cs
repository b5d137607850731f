/*
 * Builds the insumo listing report. The constructor binds the report to the DatosReporteInsumos
 * type, so the layout sees its fields without reading the database. PreparaReporte later replaces
 * that type with a filled instance that holds the Insumo rows. ObtenerDatosProyeccion gives
 * callers the Clave-ordered projection of Insumo.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Compras.AdministradorReportes.Datos;
using Compras.Domain.Entities;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;

namespace Compras.AdministradorReportes.Reportes
{
    /// <summary>
    /// Reporte de listado de insumos
    /// </summary>
    [ReportePublico]
    [DisplayName("Listado")]
    public class ReporteListadoInsumos : ReporteModulo3Filtros
    {
        private IContainer components;

        public ReporteListadoInsumos()
        {
            InitializeComponent();
            bindingSource.DataSource = typeof (DatosReporteInsumos);
            // Must match the Insumos property name of DatosReporteInsumos. PreparaReporte keeps
            // this member while it swaps the data source.
            DataMember = "Insumos";
        }

        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<Insumo>();
        }

        public override bool PreparaReporte()
        {
            // The base result is ignored, and this override returns true.
            base.PreparaReporte();
            var datos = new DatosReporteInsumos();
            datos.Insumos = GetDatosReporte<Insumo>();
            // Rows only print once this instance replaces the type set in the constructor.
            bindingSource.DataSource = datos;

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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
