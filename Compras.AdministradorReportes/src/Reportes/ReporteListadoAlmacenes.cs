/*
 * Lists Almacen records. The constructor binds the report to the DatosReporteAlmacenes type so the
 * layout has a schema, and ObtenerDatosProyeccion offers the Almacen projection. PreparaReporte
 * then fills a DatosReporteAlmacenes through GetDatosReporte<Almacen> and rebinds to that
 * instance.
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
    public class ReporteListadoAlmacenes : ReporteModulo3Filtros
    {
        private IContainer components;

        public ReporteListadoAlmacenes()
        {
            InitializeComponent();
            bindingSource.DataSource = typeof(DatosReporteAlmacenes);
            // This must match the Almacenes property that PreparaReporte fills, or the detail band
            // gets no rows.
            DataMember = "Almacenes";
        }

        public override System.Collections.Generic.List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<Almacen>();
        }

        public override bool PreparaReporte()
        {
            // The base step runs first, its result is ignored, and true is always returned.
            base.PreparaReporte();
            var datosReporte = new DatosReporteAlmacenes();
            datosReporte.Almacenes = GetDatosReporte<Almacen>();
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
            // Components are released only on an explicit Dispose, not from a finalizer, and only
            // if InitializeComponent created them.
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
