/*
 * Lists Proveedor records. The constructor binds the layout to the DatosReporteProveedores type
 * for its schema, and ObtenerDatosProyeccion returns the Proveedor projection. PreparaReporte
 * loads rows with GetDatosReporte<Proveedor> into a new DatosReporteProveedores and binds to it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Compras.Domain.Entities;
using Compras.AdministradorReportes.Datos;
using JalreRex.Commons.Services.Reporting.Custom;


namespace Compras.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Listado")]
    public class ReporteListadoProveedores : ReporteModulo3Filtros
    {
        private IContainer components;

        public ReporteListadoProveedores()
        {
            InitializeComponent();
            bindingSource.DataSource = typeof(DatosReporteProveedores);
            // The member name must match the Proveedores property set in PreparaReporte, or
            // binding yields no rows.
            DataMember = "Proveedores";
        }

        public override System.Collections.Generic.List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<Proveedor>();
        }

        public override bool PreparaReporte()
        {
            // The base step runs before loading. Its return value is discarded, and true is always
            // returned.
            base.PreparaReporte();
            var datosReporte = new DatosReporteProveedores();
            datosReporte.Proveedores = GetDatosReporte<Proveedor>();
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

        protected override void Dispose(bool disposing)
        {
            // Cleanup happens only on explicit disposal and only when components were created,
            // before the base disposes the report.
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
