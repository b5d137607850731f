using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Compras.AdministradorReportes.Datos;
using Compras.Domain.Entities;
using Compras.Seguridad;
using Compras.Domain;
using System.Data.Entity;

namespace Compras.AdministradorReportes.Reportes
{
    /// <summary>
    /// Representa el reporte de las ordenes de compras por periodo y obra.
    /// </summary>
    [ReportePublicoAttribute]
    [DisplayName("Listado")]
    public class ReporteOrdenesDeComprasPorPeriodoYObra : ReporteOrdenesDeCompra
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        public DevExpress.XtraReports.Parameters.Parameter FechaIni;
        public DevExpress.XtraReports.Parameters.Parameter Obra;
        public DevExpress.XtraReports.Parameters.Parameter FechaFin;

        /// <summary>
        /// Obtiene o establece la fecha inicial.
        /// </summary>
        public DateTime FechaInicial { get; set; }

        /// <summary>
        /// Obtiene o establece la fecha final.
        /// </summary>
        public DateTime FechaFinal { get; set; }

        /// <summary>
        /// Obtiene o establece el identificador del proyecto.
        /// </summary>
        public string Proyecto { get; set; }

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ReporteOrdenesDeComprasPorPeriodoYObra"/>.
        /// </summary>
        public ReporteOrdenesDeComprasPorPeriodoYObra()
        {
            InitializeComponent();
            this.bindingSource.DataSource = typeof(DatosReporteOrdenesDeCompra);
            this.DataMember = "OrdenesDeCompra";
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ReporteOrdenesDeComprasPorPeriodoYObra"/>.
        /// </summary>/// <param name="container">Contenedor.</param>
        public ReporteOrdenesDeComprasPorPeriodoYObra(IContainer container)
        {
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
            // The parameter values are cast straight to DateTime and string, so a parameter left
            // without a value of that type throws here before any data is read.
            FechaFinal = (DateTime)FechaFin.Value;
            FechaInicial = (DateTime)FechaIni.Value;
            Proyecto = (string)Obra.Value;
            // The dates and project must be set before this call, because FiltraDatos reads them
            // rather than the parameters.
            base.PreparaReporte();            

            bindingSource.DataSource = DatosReporteOrdenesDeCompra;

            return true;
        }

        /// <summary>
        /// Método que filtra las ordenes de compra dependiendo la obra y el periodo.
        /// </summary>
        /// <param name="ordenesDeCompra">Ordenes de compra a filtrar.</param>
        /// <returns>Lista con las ordenes de compra filtradas.</returns>
        public override IList<OrdenDeCompra> FiltraDatos(IList<OrdenDeCompra> ordenesDeCompra)
        {
            // Queries the database directly and ignores the list passed in. Both days are included
            // whole, whatever the time of day of the dates (DateTime.Now by default).
            var desde = FechaInicial.Date;
            var hasta = FechaFinal.Date.AddDays(1);
            using (var context = new ComprasContext(ConnectionSingleton.Connection))
            {
                return context.OrdenesDeCompra.Where(o => o.ProyectoClave == Proyecto && o.Fecha >= desde && o.Fecha < hasta).ToList();
            }
        }

        /// <summary>
        /// Handles every parameter here instead of calling the base handler. Each one is recorded
        /// in ListInfo; the dates default to the current time, Obra gets a project lookup, and all
        /// the rest are hidden through ProcesaParametro.
        /// </summary>
        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
            List<Proyecto> proyectos = ObtenerDatosProyeccion();
            foreach (ParameterInfo info in e.ParametersInformation)
            {
                ListInfo.Add(info);
                if (info.Parameter.Name == "FechaIni")
                {
                    info.Parameter.Visible = true;
                    info.Parameter.Value = System.DateTime.Now;
                }
                else if (info.Parameter.Name == "FechaFin")
                {
                    info.Parameter.Visible = true;
                    info.Parameter.Value = System.DateTime.Now;
                }
                else if (info.Parameter.Name == "Obra")
                {
                    // The editor is looked up under the key "Proyecto", although the parameter
                    // itself is named Obra.
                    var lookUp = GetLookUpEdit("Proyecto");
                    lookUp.Properties.DataSource = proyectos;
                    info.Editor = lookUp;
                    // The first project in key order becomes the default, since
                    // ObtenerDatosProyeccion sorts by Clave.
                    if (proyectos.Count > 0) {
                        info.Parameter.Value = proyectos[0].Clave;
                    }
                    info.Editor.Visible = true;
                }
                else
                {
                    ProcesaParametro(info);
                }
            }
        }
        /// <summary>
        /// Procesa el parametro recibido del proceso de VS Reporting.
        /// </summary>
        /// <param name="info">Objeto parametro.</param>
        public override void ProcesaParametro(ParameterInfo info)
        {
            // Hides every parameter that reaches this point: ImprimirTodos, ClaveInicial and
            // ClaveFinal.
            info.Parameter.Visible = false;
        }

        /// <summary>
        /// Obtiene la lista de proyectos.
        /// </summary> 
        /// <returns>Lista de proyectos</returns>
        public List<Proyecto> ObtenerDatosProyeccion()
        {
            // Projects are read ordered by key from a context that lives only for this call, so
            // the list holds detached entities.
            using (var context = new ComprasContext(ConnectionSingleton.Connection))
            {
                return context.Set<Proyecto>().OrderBy(p => p.Clave).ToList();
            }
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
            this.FechaIni = new DevExpress.XtraReports.Parameters.Parameter();
            this.FechaFin = new DevExpress.XtraReports.Parameters.Parameter();
            this.Obra = new DevExpress.XtraReports.Parameters.Parameter();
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
            // FechaIni
            // 
            this.FechaIni.Description = "Fecha inicial";
            this.FechaIni.Name = "FechaIni";
            this.FechaIni.Type = typeof(System.DateTime);
            this.FechaIni.ValueInfo = "03/13/2014 23:48:02";
            // 
            // FechaFin
            // 
            this.FechaFin.Description = "Fecha final";
            this.FechaFin.Name = "FechaFin";
            this.FechaFin.Type = typeof(System.DateTime);
            this.FechaFin.ValueInfo = "03/13/2014 23:48:02";
            // 
            // Obra
            // 
            this.Obra.Description = "Obra";
            this.Obra.Name = "Obra";
            // 
            // ReporteOrdenesDeComprasPorPeriodoYObra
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
            this.Obra,
            this.FechaIni,
            this.FechaFin});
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
