/*
 * Flat listing of supplies. The constructor binds the DatosReporteSurtidos type for the layout.
 * PreparaReporte replaces it with an instance whose Surtidos list comes from
 * GetDatosReporte<Surtido>, the entity ObtenerDatosProyeccion also projects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Compras.AdministradorReportes.Datos;
using JalreRex.Commons.Services.Reporting.Custom;
using Compras.Domain.Entities;
using System.Linq.Expressions;

namespace Compras.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Listado")]
    public class ReporteSurtidos : ReporteModulo3Filtros
    {
        private System.ComponentModel.IContainer components = null;

        public ReporteSurtidos()
        {
            InitializeComponent();
            // Agrega la fuente de datos establecida al BindingSource
            bindingSource.DataSource = typeof(DatosReporteSurtidos);
            // This must match the Surtidos property so the master band iterates that list.
            this.DataMember = "Surtidos";
        }

        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<Surtido>();
        }

        public override bool PreparaReporte()
        {
            // The base result is not checked; this override always returns true.
            base.PreparaReporte();

            DatosReporteSurtidos datos = new DatosReporteSurtidos()
            {
              Surtidos = GetDatosReporte<Surtido>()
            };

            // The filled object replaces the type bound in the constructor.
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
            this.PieDePagina.HeightF = 94.79166F;
            // 
            // ReporteSurtidos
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
