using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting;
using JalreRex.Commons.Services.Reporting.Custom;
using System;
using System.Collections.Generic;
using System.Linq;
using Compras.AdministradorReportes.Datos;
using Compras.AdministradorReportes.Reportes;
using Compras.Domain.Entities;
using Compras.Seguridad;
using System.Data.Entity;
using Compras.Domain;
using System.ComponentModel;

namespace Compras.AdministradorReportes.Reportes
{
    /// <summary>
    /// Representa el reporte de requisiciones por obra con detalle.
    /// </summary> 
    [ReportePublicoAttribute]
    [DisplayName("Requisiciones")]
    public class ReporteRequisicionesConDetallePorObra : ReporteRequisicionesConDetalle
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.Parameters.Parameter PorObra;

        /// <summary>
        /// Obtiene o establece el identificador del proyecto.
        /// </summary>
        public string Proyecto { get; set; }
        
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ReporteRequisicionesConDetallePorObra"/>.
        /// </summary>
        public ReporteRequisicionesConDetallePorObra()
        {
            InitializeComponent();
            this.bindingSource.DataSource = typeof(DatosReporteRequisicionesConDetalle);
            this.DataMember = "Requisiciones";
        }
        /// <summary>
        /// Prepara los datos del reporte.
        /// </summary>
        /// <returns>Siempre verdadero</returns>
        public override bool PreparaReporte()
        {
            // The project key must be set before base.PreparaReporte, which uses it while building
            // the data.
            Proyecto = (string)PorObra.Value;
            base.PreparaReporte();            

            bindingSource.DataSource = datosReporte;
            // The handler is added on every call, so preparing the same instance twice subscribes
            // it twice and each row change then runs it twice.
            DataSourceRowChanged += new DataSourceRowEventHandler(DataSourceRowMaestroChanged);

            return true;
        }

        /// <summary>
        /// Método que filtra las requisiciones dependiendo la obra.
        /// </summary>
        /// <param name="requisiciones">Requisiciones a filtrar.</param>
        /// <returns>Lista con las requisiciones filtradas.</returns>
        public override IList<Requisicion> FiltraDatos(IList<Requisicion> requisiciones)
        {
            // Filters and replaces datos.Requisiciones in place, ignoring the argument;
            // object.Equals lets a null parameter match only requisitions whose project key is
            // null.
            return datos.Requisiciones = datos.Requisiciones.Select(x => x).Where(x => object.Equals(x.ProyectoClave, PorObra.Value)).ToList();
        }

        /// <summary>
        /// Procesa el parametro recibido del proceso de VS Reporting.
        /// </summary>
        /// <param name="info">Objeto parametro.</param>
        public override void ProcesaParametro(ParameterInfo info)
        {
            // The project list is fetched for each parameter handled, not only for PorObra.
            var projection = GetProjection<Proyecto>();

            if (info.Parameter.Name == "PorObra")
            {
                var lookUp = GetLookUpEdit("PorObra");
                lookUp.Properties.DataSource = projection;
                info.Editor = lookUp;

                // With no projects PorObra keeps its prior value; otherwise the first project is
                // preselected.
                if (projection.Count > 0)
                {
                    info.Parameter.Value = projection[0].Clave;
                }
            }
        }

        /// <summary>
        /// Obtiene la lista de requisiciones.
        /// </summary> 
        /// <returns>Lista de requisiciones</returns>
        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<Requisicion>();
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
            // PieDePagina
            // 
            this.PieDePagina.HeightF = 86.45834F;
            // 
            // PorObra
            // 
            this.PorObra.Description = "Por obra";
            this.PorObra.Name = "PorObra";
            // 
            // ReporteRequisicionesConDetallePorObra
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
