/*
 * Lists Factura records like the other listings, but InitializeComponent also builds the band
 * layout: the inherited bands, new top and bottom margin bands, and a zero top margin.
 * PreparaReporte fills DatosReporteFacturas.Facturas through GetDatosReporte<Factura>.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using Compras.Domain.Entities;
using Compras.AdministradorReportes.Datos;
using JalreRex.Commons.Services.Reporting.Custom;
using System.Windows.Forms;
using DevExpress.XtraReports.Parameters;


namespace Compras.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Listado")]
    public class ReporteListadoFacturas : ReporteModulo3Filtros
    {
        private IContainer components;
        /// <summary>
        /// The margin bands are created here and added to Bands together with the inherited bands.
        /// </summary>
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;

        public ReporteListadoFacturas()
        {
            InitializeComponent();
            bindingSource.DataSource = typeof(DatosReporteFacturas);
            DataMember = "Facturas";

        }

        public ReporteListadoFacturas(IContainer container)
        {
            // Registering with the container first lets the container dispose this report together
            // with its other components.
            container.Add(this);
            InitializeComponent();
            bindingSource.DataSource = typeof(DatosReporteFacturas);
            DataMember = "Facturas";
        }

        public override bool PreparaReporte()
        {
            base.PreparaReporte();
            var datosReporte = new DatosReporteFacturas();
            // Base preparation precedes the load. Its result is ignored, and true is always
            // returned.
            datosReporte.Facturas = GetDatosReporte<Factura>();
            bindingSource.DataSource = datosReporte;
            return true;
        }

        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<Factura>();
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
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(x, 0) moves x to the front, so the last call wins, and the final
        /// order is Detalle, EncabezadoDeReporte, EncabezadoDePagina, PieDeReporte, PieDePagina,
        /// TopMargin, BottomMargin. The BeginInit/EndInit pairs hold back updates until every band
        /// is set, and the top margin is 0 in both the band height and Margins.
        /// </summary>
        private void InitializeComponent()
        {
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            ((ISupportInitialize)bindingSource).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            TopMargin.HeightF = 0F;
            TopMargin.Name = "TopMargin";
            BottomMargin.Name = "BottomMargin";
            Bands.AddRange(new Band[] { Detalle, EncabezadoDeReporte, EncabezadoDePagina, PieDeReporte, PieDePagina, TopMargin, BottomMargin });
            Margins = new System.Drawing.Printing.Margins(100, 100, 0, 100);
            Version = "13.1";
            Controls.SetChildIndex(BottomMargin, 0);
            Controls.SetChildIndex(TopMargin, 0);
            Controls.SetChildIndex(PieDePagina, 0);
            Controls.SetChildIndex(PieDeReporte, 0);
            Controls.SetChildIndex(EncabezadoDePagina, 0);
            Controls.SetChildIndex(EncabezadoDeReporte, 0);
            Controls.SetChildIndex(Detalle, 0);
            ((ISupportInitialize)bindingSource).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
