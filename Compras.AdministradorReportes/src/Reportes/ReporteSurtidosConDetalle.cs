/*
 * Supply report with one detail block per supply. PreparaReporte loads and filters the supplies,
 * binds an empty Detalles list and subscribes to master-row changes. Each change reloads the
 * current supply's lines and fills their input descriptions from one catalog call.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using Compras.AdministradorReportes.Datos;
using Controllers;
using Compras.Domain.Entities;

namespace Compras.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Surtidos")]
    public class ReporteSurtidosConDetalle : ReporteMaestroDetalleBase
    {
        public DatosReporteSurtidosConDetalle datos;

        private System.ComponentModel.IContainer components;

        public ReporteSurtidosConDetalle()
        {
            InitializeComponent();

            // Agrega la fuente de datos establecida al BindingSource
            bindingSource.DataSource = typeof(DatosReporteSurtidosConDetalle);
            this.DataMember = "Surtidos";
        }

        public override bool PreparaReporte()
        {
            base.PreparaReporte();

            datosReporte = new DatosReporteSurtidosConDetalle();
            datos = (DatosReporteSurtidosConDetalle)datosReporte;
            datos.Surtidos = GetDatosReporte<Surtido>();
            // The filter runs before binding so that row indices match the printed list.
            datos.Surtidos = FiltraDatos(datos.Surtidos);


            datos.Detalles = new List<DetalleSurtido>();
            //Agrega la fuente de datos establecida al BindingSource
            bindingSource.DataSource = datosReporte;

            // This subscription drives the per-row reload of Detalles.
            DataSourceRowChanged += DataSourceRowMaestroChanged;
            return true;
        }

        public void DataSourceRowMaestroChanged(object sender, DataSourceRowEventArgs e)
        {
            // The index points into datos.Surtidos, the list bound as DataMember.
            int index = e.CurrentRow;
            var surtido = datos.Surtidos[index];
            // The bound list is reused rather than replaced, so the detail band keeps reading the
            // same instance.
            datos.Detalles.Clear();
            var detalles = GetDatos<DetalleSurtido>(p => p.Surtido.ItemId == surtido.ItemId);
            // Keys are deduplicated so each supply needs only one catalog request.
            var claves = detalles.Select(x => x.ClaveDelInsumo).Distinct().ToArray();
            var insumos = (new CatalogoController()).GetClaveDescripcion<Insumo>(claves);
            foreach (var detalle in detalles)
            {
                var insumo = insumos.FirstOrDefault(x => x.Clave == detalle.ClaveDelInsumo);
                // Unmatched keys leave the line's description untouched.
                if (insumo != null)
                {
                    detalle.DescripcionInsumo = insumo.Descripcion;
                }
            }
            datos.Detalles.AddRange(detalles);
        }

        /// <summary>
        /// Hook for subclasses to narrow the supplies. The default returns its input unchanged.
        /// </summary>
        public virtual IList<Surtido> FiltraDatos(IList<Surtido> surtidos)
        {
            return surtidos;
        }

        /// <summary>
        /// Empty virtual hook over a list of OrdenDeCompra.
        /// </summary>
        public virtual void ComplementaDatos(IList<OrdenDeCompra> ordenesDeCompra)
        {
        }

        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<Surtido>();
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
        /// Only creates the components container that Dispose releases; no band or parameter layout
        /// is set here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

    }
}
