/*
 * Base for master-detail reports: a nested Detalles band, with its own header and footer, is bound
 * to the Detalles member of the shared binding source. A boolean parameter can force a page break
 * before each master row. Subclasses build and bind the data in PreparaReporte, then refill
 * Detalles for each master row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using Compras.AdministradorReportes.Datos;
using JalreRex.Commons.Services.Reporting.Custom;

namespace Compras.AdministradorReportes.Reportes
{
    public class ReporteMaestroDetalleBase : ReporteModulo3Filtros
    {
        /// <summary>
        /// Subclasses assign their own data object here in PreparaReporte, then cast it to their
        /// type and bind it.
        /// </summary>
        public DatosReporteModulo3 datosReporte;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.DetailReportBand Detalles;
        private DevExpress.XtraReports.UI.DetailBand Detalles1;
        private DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeDetalles;
        private DevExpress.XtraReports.UI.GroupFooterBand PieDeDetalles;
        protected DevExpress.XtraReports.Parameters.Parameter InsertarSaltoDePagina;

        public ReporteMaestroDetalleBase()
        {
            InitializeComponent();
        }

        public ReporteMaestroDetalleBase(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        public override bool PreparaReporte()
        {
            base.PreparaReporte();
            // The parameter is declared as bool with default False, and the cast unboxes it
            // directly. When true, each row of the Detalle band starts a new page, so each
            // document prints on its own page.
            if ((bool)InsertarSaltoDePagina.Value)
            {
                Detalle.PageBreak = PageBreak.BeforeBand;
            }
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

        protected override void CustomOnParametersRequestBeforeShow(
            ParametersRequestEventArgs e)
        {
            base.CustomOnParametersRequestBeforeShow(e);
            // After the base handler runs, each parameter in the request is appended to ListInfo.
            foreach (ParameterInfo item in e.ParametersInformation)
            {
                ListInfo.Add(item);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The detail band sits at level 0 and reads the Detalles member of the same binding source
        /// as the master rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detalles = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detalles1 = new DevExpress.XtraReports.UI.DetailBand();
            this.EncabezadoDeDetalles = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeDetalles = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.InsertarSaltoDePagina = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detalles
            // 
            this.Detalles.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalles1,
            this.EncabezadoDeDetalles,
            this.PieDeDetalles});
            this.Detalles.DataMember = "Detalles";
            this.Detalles.DataSource = this.bindingSource;
            this.Detalles.Level = 0;
            this.Detalles.Name = "Detalles";
            // 
            // Detalles1
            // 
            this.Detalles1.HeightF = 20.83333F;
            this.Detalles1.Name = "Detalles1";
            // 
            // EncabezadoDeDetalles
            // 
            this.EncabezadoDeDetalles.HeightF = 19.79167F;
            this.EncabezadoDeDetalles.Name = "EncabezadoDeDetalles";
            // 
            // PieDeDetalles
            // 
            this.PieDeDetalles.HeightF = 18.75F;
            this.PieDeDetalles.Name = "PieDeDetalles";
            // 
            // InsertarSaltoDePagina
            // 
            this.InsertarSaltoDePagina.Description = "Salto de página entre documentos";
            this.InsertarSaltoDePagina.Name = "InsertarSaltoDePagina";
            this.InsertarSaltoDePagina.Type = typeof(bool);
            this.InsertarSaltoDePagina.ValueInfo = "False";
            // 
            // ReporteMaestroDetalleBase
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.Detalles});
            this.Margins = new System.Drawing.Printing.Margins(99, 100, 25, 24);
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.InsertarSaltoDePagina});
            this.Version = "13.1";
            this.Controls.SetChildIndex(this.Detalles, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
