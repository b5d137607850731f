/*
 * Flat listing of requisitions with no detail band. The constructors bind the type
 * DatosReporteRequisiciones so the layout knows its fields. PreparaReporte later swaps in a filled
 * instance. ObtenerDatosProyeccion and GetDatosReporte both use Requisicion, so the offered fields
 * and the loaded rows describe the same entity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using Compras.AdministradorReportes.Datos;
using JalreRex.Commons.Services.Reporting.Custom;
using Compras.Domain.Entities;
using System.Linq.Expressions;
using Controllers;

namespace Compras.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Listado")]
    public class ReporteRequisiciones : ReporteModulo3Filtros
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;

        public ReporteRequisiciones()
        {

            InitializeComponent();

            //Agrega la fuente de datos establecida al BindingSource
            bindingSource.DataSource = typeof(DatosReporteRequisiciones);
            // This must match the property name on DatosReporteRequisiciones, because the master
            // rows come from that list.
            this.DataMember = "Requisiciones";
        }

        public ReporteRequisiciones(IContainer container)
        {
            container.Add(this);
            InitializeComponent();

            //Agrega la fuente de datos establecida al BindingSource
            bindingSource.DataSource = typeof(DatosReporteRequisiciones);
            this.DataMember = "Requisiciones";
        }

        public override bool PreparaReporte()
        {
            // The base return value is ignored; this override always returns true.
            base.PreparaReporte();

            DatosReporteRequisiciones datos = new DatosReporteRequisiciones();

            datos.Requisiciones = GetDatosReporte<Requisicion>();

            // Replacing the type with the filled instance is the step that makes rows appear at
            // print time.
            bindingSource.DataSource = datos;
            return true;
        }

        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<Requisicion>();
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

        /// <summary>
        /// The margins are 100, 100, 0 and 100, so the top margin is zero and the TopMargin band is
        /// also set to height zero.
        /// </summary>
        private void InitializeComponent()
        {
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 0F;
            this.TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            this.BottomMargin.Name = "BottomMargin";
            // 
            // ReporteRequisiciones
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.TopMargin,
            this.BottomMargin});
            this.Margins = new System.Drawing.Printing.Margins(100, 100, 0, 100);
            this.Version = "13.1";
            this.Controls.SetChildIndex(this.BottomMargin, 0);
            this.Controls.SetChildIndex(this.TopMargin, 0);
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
