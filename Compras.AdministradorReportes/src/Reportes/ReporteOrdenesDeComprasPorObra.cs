using Compras.AdministradorReportes.Datos;
using Compras.AdministradorReportes.Reportes;
using Compras.Domain;
using Compras.Domain.Entities;
using Compras.Seguridad;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting;
using JalreRex.Commons.Services.Reporting.Custom;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Compras.AdministradorReportes.Reportes
{
    /// <summary>
    /// Representa el reporte de las ordenes de compras por obra.
    /// </summary> 
    [ReportePublicoAttribute]
    [DisplayName("Listado")]
    public class ReporteOrdenesDeComprasPorObra : ReporteOrdenesDeCompra
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.Parameters.Parameter PorObra;

        /// <summary>
        /// Obtiene o establece el identificador del proyecto.
        /// </summary>
        public string Proyecto { get; set; }

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ReporteOrdenesDeComprasPorObra"/>.
        /// </summary>
        public ReporteOrdenesDeComprasPorObra()
        {
            InitializeComponent();            
            this.bindingSource.DataSource = typeof(DatosReporteOrdenesDeCompra);
            this.DataMember = "OrdenesDeCompra";
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ReporteOrdenesDeComprasPorObra"/>.
        /// </summary>/// <param name="container">Contenedor.</param>
        public ReporteOrdenesDeComprasPorObra(IContainer container)
        {
            // The report joins the container first, so the container can dispose it together with
            // its other components.
            container.Add(this);
            InitializeComponent();
            this.bindingSource.DataSource = typeof(DatosReporteOrdenesDeCompra);
            this.DataMember = "OrdenesDeCompra";
        }

        /// <summary>
        /// Prepara los datos del reporte.
        /// </summary>
        /// <returns>Siempre verdadero</returns>
        public override bool PreparaReporte()
        {
            // The selected project key is read before the base preparation runs, so the base step
            // can see it through Proyecto.
            Proyecto = (string)PorObra.Value;
            base.PreparaReporte();

            // The binding source is pointed at the filled data object only after the base
            // preparation; the constructor left it bound to the type alone, which gives the
            // designer its schema but no rows.
            bindingSource.DataSource = DatosReporteOrdenesDeCompra;

            return true;
        }

        /// <summary>
        /// Método que filtra las ordenes de compra dependiendo la obra.
        /// </summary>
        /// <param name="ordenesDeCompra">Ordenes de compra a filtrar.</param>
        /// <returns>Lista con las ordenes de compra filtradas.</returns>
        public override IList<OrdenDeCompra> FiltraDatos(IList<OrdenDeCompra> ordenesDeCompra)
        {

            // Filters the list held in DatosReporteOrdenesDeCompra, not the argument, and stores
            // the result back into it. The comparison uses object.Equals, so a null parameter
            // value keeps only orders whose project key is also null.
            return DatosReporteOrdenesDeCompra.OrdenesDeCompra = DatosReporteOrdenesDeCompra.OrdenesDeCompra.Select(x => x).Where(x => object.Equals(x.ProyectoClave, PorObra.Value)).ToList();
        }

        /// <summary>
        /// Procesa el parametro recibido del proceso de VS Reporting.
        /// </summary>
        /// <param name="info">Objeto parametro.</param>
        public override void ProcesaParametro(ParameterInfo info)
        {
            // The project list is fetched for every parameter passed in, even those that are not
            // PorObra.
            var projection = GetProjection<Proyecto>();

            if (info.Parameter.Name == "PorObra")
            {
                var lookUp = GetLookUpEdit("PorObra");
                lookUp.Properties.DataSource = projection;
                info.Editor = lookUp;

                // With no projects the parameter keeps its previous value and the filter may match
                // nothing; otherwise the first project becomes the default.
                if (projection.Count > 0)
                {
                    info.Parameter.Value = projection[0].Clave;
                }
            }
        }

        /// <summary>
        /// Obtiene la lista de ordenes de compra.
        /// </summary> 
        /// <returns>Lista de ordenes de compra</returns>
        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<OrdenDeCompra>();
        }

        #region Custom Save to PDF or Excel

        /// <summary>
        /// Collects all committable components when the report is saved nd/or exported.
        /// </summary>
        /// <param name="e">The reporting engine that works with the report.</param>
        protected override void CollectComponentsToSave(SaveComponentsEventArgs e)
        {
            base.CollectComponentsToSave(e);
        }
        protected override void CollectReferences(ref string references)
        {                        
            base.CollectReferences(ref references);
        }
        #endregion

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">Indica si se deben liberar los recursos administrados.</param>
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
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.PorObra = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // ImprimirTodos
            // 
            this.ImprimirTodos.ValueInfo = "";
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
            // PorObra
            // 
            this.PorObra.Description = "Por Obra";
            this.PorObra.Name = "PorObra";
            // 
            // ReporteOrdenesDeComprasPorObra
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
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ImprimirTodos,
            this.ClaveInicial,
            this.ClaveFinal,
            this.PorObra});
            this.Version = "13.2";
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
