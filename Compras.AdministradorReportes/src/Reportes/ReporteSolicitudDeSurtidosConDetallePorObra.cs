using  Compras.AdministradorReportes.Datos;
using  Compras.AdministradorReportes.Reportes;
using  Compras.Domain;
using  Compras.Domain.Entities;
using  Compras.Seguridad;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting;
using JalreRex.Commons.Services.Reporting.Custom;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace  Compras.AdministradorReportes.Reportes
{
    /// <summary>
    /// Representa el reporte de solicitudes de surtido con detalle por obra.
    /// </summary> 
    [ReportePublicoAttribute]
    [DisplayName("Solicitudes de surtido")]
    public class ReporteSolicitudDeSurtidosConDetallePorObra : ReporteSolicitudDeSurtidosConDetalle
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.Parameters.Parameter PorObra;

        /// <summary>
        /// Obtiene o establece el identificador del proyecto.
        /// </summary>
        public string Proyecto { get; set; }
        
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ReporteSolicitudDeSurtidosConDetallePorObra"/>.
        /// </summary>
        public ReporteSolicitudDeSurtidosConDetallePorObra()
        {
            InitializeComponent();
            this.bindingSource.DataSource = typeof(DatosReporteSolicitudesDeSurtidoConDetalle);
            this.DataMember = "SolicitudesDeSurtido";
        }

        /// <summary>
        /// Prepara los datos del reporte.
        /// </summary>
        /// <returns>Siempre verdadero</returns>
        public override bool PreparaReporte()
        {
            // The project key is read before the base preparation so that it is already set while
            // the data are built.
            Proyecto = (string)PorObra.Value;
            base.PreparaReporte();            

            bindingSource.DataSource = datosReporte;
            // The master-row handler is attached again on each preparation; calling this twice on
            // one instance runs it twice per row change.
            DataSourceRowChanged += new DataSourceRowEventHandler(DataSourceRowMaestroChanged);

            return true;
        }

        /// <summary>
        /// Método que filtra las solicitudes de surtido dependiendo la obra.
        /// </summary>
        /// <param name="solicitudesDeSurtido">Solicitudes de surtido a filtrar.</param>
        /// <returns>Lista con las solicitudes de surtido filtradas.</returns>
        public override IList<SolicitudDeSurtido> FiltraDatos(IList<SolicitudDeSurtido> solicitudesDeSurtido)
        {
            // Replaces datos.SolicitudesDeSurtido with the filtered list and returns it; the
            // argument is not used. A null PorObra value matches only requests whose project key
            // is null.
            return datos.SolicitudesDeSurtido = datos.SolicitudesDeSurtido.Select(x => x).Where(x => object.Equals(x.ProyectoClave, PorObra.Value)).ToList();
        }

        /// <summary>
        /// Procesa el parametro recibido del proceso de VS Reporting.
        /// </summary>
        /// <param name="info">Objeto parametro.</param>
        public override void ProcesaParametro(ParameterInfo info)
        {
            // Projects are loaded on every call, whichever parameter is being handled.
            var projection = GetProjection<Proyecto>();

            if (info.Parameter.Name == "PorObra")
            {
                var lookUp = GetLookUpEdit("PorObra");
                lookUp.Properties.DataSource = projection;
                info.Editor = lookUp;

                // An empty project list leaves PorObra unchanged; otherwise the first project is
                // the default.
                if (projection.Count > 0)
                {
                    info.Parameter.Value = projection[0].Clave;
                }
            }
        }

        /// <summary>
        /// Obtiene la lista de solicitudes de surtido.
        /// </summary> 
        /// <returns>Lista de solicitudes de surtido</returns>
        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<SolicitudDeSurtido>();
        }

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
            this.PorObra = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // InsertarSaltoDePagina
            // 
            this.InsertarSaltoDePagina.ValueInfo = "";
            // 
            // ImprimirTodos
            // 
            this.ImprimirTodos.ValueInfo = "";
            // 
            // PorObra
            // 
            this.PorObra.Description = "Por obra";
            this.PorObra.Name = "PorObra";
            // 
            // ReporteSolicitudDeSurtidosConDetallePorObra
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.ImprimirTodos,
            this.ClaveInicial,
            this.ClaveFinal,
            this.InsertarSaltoDePagina,
            this.PorObra});
            this.Version = "13.2";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
