/*
 * Lists Banco records in the same way as the other listings. The report is bound to the
 * DatosReporteBancos type at construction, and ObtenerDatosProyeccion exposes the Banco
 * projection. PreparaReporte loads the rows with GetDatosReporte<Banco>, then rebinds to the
 * filled DatosReporteBancos.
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
    public class ReporteListadoBancos : ReporteModulo3Filtros
    {
        private IContainer components;

        public ReporteListadoBancos()
        {
            InitializeComponent();
            bindingSource.DataSource = typeof(DatosReporteBancos);
            // This must stay equal to the Bancos property that PreparaReporte assigns, or binding
            // finds no list.
            DataMember = "Bancos";
        }

        public override System.Collections.Generic.List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<Banco>();
        }

        public override bool PreparaReporte()
        {
            // Base preparation comes before loading. Whatever it returns, this method reports
            // true.
            base.PreparaReporte();
            var datosReporte = new DatosReporteBancos();
            datosReporte.Bancos = GetDatosReporte<Banco>();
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
            // The disposing flag limits cleanup of components to explicit disposal, and the null
            // check covers a report whose InitializeComponent never ran.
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
