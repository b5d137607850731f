/*
 * Flat listing of supply requests. The constructor binds the type DatosReporteSolicitudesDeSurtido
 * for the layout. PreparaReporte replaces it with an instance filled from
 * GetDatosReporte<SolicitudDeSurtido>, the same entity ObtenerDatosProyeccion projects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Compras.AdministradorReportes.Datos;
using JalreRex.Commons.Services.Reporting.Custom;
using Compras.Domain.Entities;

namespace Compras.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Listado")]
    public class ReporteSolicitudDeSurtidos : ReporteModulo3Filtros
    {
        private System.ComponentModel.IContainer components = null;

        public ReporteSolicitudDeSurtidos()
        {
            InitializeComponent();

            // Agrega la fuente de datos establecida al BindingSource
            bindingSource.DataSource = typeof(DatosReporteSolicitudesDeSurtido);
            // This must equal the SolicitudesDeSurtido property name so the master band finds its
            // list.
            this.DataMember = "SolicitudesDeSurtido";
        }

        public override  List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<SolicitudDeSurtido>();
        }

        public override bool PreparaReporte()
        {
            // The base result is ignored; this method always returns true.
            base.PreparaReporte();

            DatosReporteSolicitudesDeSurtido datos = new DatosReporteSolicitudesDeSurtido();

            datos.SolicitudesDeSurtido = GetDatosReporte<SolicitudDeSurtido>();

            // Binding the filled instance replaces the design-time type binding.
            bindingSource.DataSource = datos;
            return true;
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
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // PieDePagina
            // 
            this.PieDePagina.HeightF = 92.70834F;
            // 
            // ReporteSolicitudDeSurtidos
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.Version = "13.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
