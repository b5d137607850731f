/*
 * Supply-request report with one detail block per request. PreparaReporte loads the requests,
 * filters them through FiltraDatos, binds an empty Detalles list and subscribes to master-row
 * changes. Each row change reloads that request's lines and resolves the input descriptions in a
 * single catalog call.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JalreRex.Commons.Services.Reporting.Custom;
using Compras.AdministradorReportes.Datos;
using Controllers;
using Compras.Domain.Entities;

namespace Compras.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Solicitudes de surtido")]
    public class ReporteSolicitudDeSurtidosConDetalle : ReporteMaestroDetalleBase
    {
        public DatosReporteSolicitudesDeSurtidoConDetalle datos;

        private System.ComponentModel.IContainer components = null;

        public ReporteSolicitudDeSurtidosConDetalle()
        {
            InitializeComponent();

            // Agrega la fuente de datos establecida al BindingSource
            bindingSource.DataSource = typeof(DatosReporteSolicitudesDeSurtidoConDetalle);
            this.DataMember = "SolicitudesDeSurtido";
        }

        public override bool PreparaReporte()
        {
            base.PreparaReporte();

            datosReporte = new DatosReporteSolicitudesDeSurtidoConDetalle();
            datos = (DatosReporteSolicitudesDeSurtidoConDetalle)datosReporte;          
            datos.SolicitudesDeSurtido = GetDatosReporte<SolicitudDeSurtido>();
            // Filtering happens before binding so that e.CurrentRow indexes the list that is
            // actually printed.
            datos.SolicitudesDeSurtido = FiltraDatos(datos.SolicitudesDeSurtido);

            // Details stay empty until a master row becomes current.
            datos.Detalles = new List<DetalleSolicitudDeSurtido>();
            //Agrega la fuente de datos establecida al BindingSource
            bindingSource.DataSource = datosReporte;

            DataSourceRowChanged += DataSourceRowMaestroChanged;
            return true;
        }

        public void DataSourceRowMaestroChanged(object sender, DataSourceRowEventArgs e)
        {
            // The current row index refers to datos.SolicitudesDeSurtido, the bound DataMember
            // list.
            int index = e.CurrentRow;
            var sol = datos.SolicitudesDeSurtido[index];
            // Clearing and refilling keeps the same list instance that the detail band is bound
            // to.
            datos.Detalles.Clear();

            var detalles = GetDatos<DetalleSolicitudDeSurtido>(p => p.SolicitudDeSurtido.ItemId == sol.ItemId);

            // Distinct keys mean one catalog lookup per request. For example, lines with keys X,
            // X, Y query only X and Y.
            var claves = detalles.Select(x => x.ClaveDelInsumo).Distinct().ToArray();

            var insumos = (new CatalogoController()).GetClaveDescripcion<Insumo>(claves);
            foreach (var detalle in detalles)
            {
                var insumo = insumos.FirstOrDefault(x => x.Clave == detalle.ClaveDelInsumo);
                // Lines with no catalog match keep their current description.
                if (insumo != null)
                {
                    detalle.DescripcionInsumo = insumo.Descripcion;
                }
            }
            datos.Detalles.AddRange(detalles);
        }

        /// <summary>
        /// Hook for subclasses to narrow the requests. The default returns the list unchanged.
        /// </summary>
        public virtual IList<SolicitudDeSurtido> FiltraDatos(IList<SolicitudDeSurtido> solicitudesDeSurtido)
        {
            return solicitudesDeSurtido;
        }

        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<SolicitudDeSurtido>();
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
        /// Adds the inherited ImprimirTodos, ClaveInicial and ClaveFinal parameters, together with
        /// the page-break parameter, so all four are listed for this report.
        /// </summary>
        private void InitializeComponent()
        {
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
            // PieDePagina
            // 
            this.PieDePagina.HeightF = 94.79166F;
            // 
            // ReporteSolicitudDeSurtidosConDetalle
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
            this.InsertarSaltoDePagina});
            this.Version = "13.2";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
