/*
 * Lists CategoriaUnidad records under the Unidades member. Construction binds the layout to the
 * DatosReporteUnidades type, and ObtenerDatosProyeccion offers the CategoriaUnidad projection.
 * PreparaReporte loads the rows with GetDatosReporte<CategoriaUnidad> and rebinds to the filled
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
    public class ReporteListadoUnidades : ReporteModulo3Filtros
    {
        private IContainer components;

        public ReporteListadoUnidades()
        {
            InitializeComponent();
            bindingSource.DataSource = typeof(DatosReporteUnidades);
            // The name is Unidades, not the entity name, because it must match the
            // DatosReporteUnidades property that PreparaReporte assigns.
            DataMember = "Unidades";
        }

        public override System.Collections.Generic.List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<CategoriaUnidad>();
        }

        public override bool PreparaReporte()
        {
            // The base step runs first, and its result is ignored, so true is always returned.
            base.PreparaReporte();
            var datosReporte = new DatosReporteUnidades();
            datosReporte.Unidades = GetDatosReporte<CategoriaUnidad>();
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
            // Components are disposed only on explicit disposal and only if they exist, and the
            // base is disposed afterward.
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
