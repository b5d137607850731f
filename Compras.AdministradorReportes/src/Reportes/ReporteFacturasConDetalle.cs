using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using System.Linq;
using DevExpress.XtraReports.UI;
using DevExpress.Office.Utils;
using Jalrerex.Commons.Util;
using Controllers;
using JalreRex.Commons.Services.Reporting.Custom;
using Compras.Domain;
using Compras.Domain.Entities;
using Compras.AdministradorReportes.Datos;

namespace Compras.AdministradorReportes.Reportes {
	[ReportePublicoAttribute]
	[DisplayName("Cotizaciones")]
    public class ReporteFacturasConDetalle : ReporteMaestroDetalleBase {
		public DatosReporteFacturasConDetalle datos;

		#region Componentes
		private System.ComponentModel.IContainer components = null;
		#endregion
		#region constructor

		public ReporteFacturasConDetalle() {
			InitializeComponent();
			this.bindingSource.DataSource = typeof(DatosReporteFacturasConDetalle);
			//Campo que tiene detalles en el origen de datos
			DataMember = "Facturas";
		}
		#endregion
		#region Implementacion de la clase ReporteMaestroDetalleBase

		/// <summary>
		/// Prepara el reporte, creando el ORIGEN de DATOS que sera usado para vincular a la
		/// plantilla de impresion. En este caso se crea DatosReporteFacturasConDetalle que contiene
		/// facturas y sus detalles 
		/// </summary>
		/// <returns></returns>
        public override bool PreparaReporte() {
            base.PreparaReporte();
            datosReporte = new DatosReporteFacturasConDetalle();
            datos = (DatosReporteFacturasConDetalle)datosReporte;
            datos.Facturas = GetDatosReporte<Factura>();
            //Filtrar los datos a considerar
            datos.Facturas = FiltraDatos(datos.Facturas);
            //Complentement la información para mostrarla en el reporte
            ComplementaDatos(datos.Facturas);

            datos.Detalles = new List<DetalleFactura>();

            bindingSource.DataSource = datosReporte;
            DataSourceRowChanged += new DevExpress.XtraReports.UI.DataSourceRowEventHandler(DataSourceRowMaestroChanged);
            return true;
        }

        /// <summary>
        /// Este el método donde se implementa cualquier cosa extra que quiera considerar a los 
        /// datos para el reporte. Independientemente de los criterios de selección.
        /// </summary>
        /// <param name="facturas"></param>
        public virtual void ComplementaDatos(IList<Factura> facturas) {
		}

        /// <summary>
        /// Este evento se da cuando cambia el maestro, es decir la factura, se 
        /// actualizan los datos para que se imprima el detalle correcto.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DataSourceRowMaestroChanged(object sender, 
		                                 DevExpress.XtraReports.UI.DataSourceRowEventArgs e) {
            int currentRow = e.CurrentRow;
            Factura factura = datos.Facturas[currentRow];
            datos.Detalles.Clear();

            List<DetalleFactura> detalles = GetDatos<DetalleFactura>(d => d.Factura.ItemId == factura.ItemId);
            var claves = detalles.Select(x => x.Clave).Distinct().ToArray();

            IEnumerable<Factura> facturas = new CatalogoController()
                .GetClaveDescripcion<Factura>(claves);

            foreach (var detalle in detalles) {
                var facturaDelDetalle = facturas.FirstOrDefault(x => x.Clave == detalle.Clave);
            }

            datos.Detalles.AddRange(detalles);
        }

        public virtual IList<Factura> FiltraDatos(IList<Factura> facturas) {
            return facturas;
        }
        #endregion

        #region Metodos Heredados de ReporteBase

        /// <summary>
        /// Este método debe ser heredado con el propósito de proporcionar los datos para
        /// que se presente la ventana de selección de datos
        /// </summary>
        /// <returns></returns>
        public override List<ItemApplication> ObtenerDatosProyeccion() {
			return GetProjection<Factura>();
		}
		#endregion

		/// <summary>
		/// Limpia empleando los componentes de este reporte.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// InsertarSaltoDePagina
			// 
			this.InsertarSaltoDePagina.ValueInfo = "";
			// 
			// PieDePagina
			// 
			this.PieDePagina.HeightF = 80.20834F;
			// 
			// ReporteFacturasConDetalle
			// 
			this.Bands.AddRange(new Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
			this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.InsertarSaltoDePagina});
			this.Version = "13.1";
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
	}
}
