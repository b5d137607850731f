/*
 * Requisitions report with one detail block per requisition. PreparaReporte loads the rows and
 * passes them through the FiltraDatos and ComplementaDatos hooks, binds an empty Detalles list,
 * and subscribes to master-row changes. On each row change, DataSourceRowMaestroChanged refills
 * Detalles with that requisition's lines and resolves their input descriptions and families in one
 * catalog call.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Linq.Expressions;
using Compras.AdministradorReportes.Datos;
using JalreRex.Commons.Services.Reporting.Custom;
using Compras.Domain.Entities;
using Controllers;

namespace Compras.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Requisiciones")]
    public class ReporteRequisicionesConDetalle : ReporteMaestroDetalleBase
    {
        public DatosReporteRequisicionesConDetalle datos;

        private System.ComponentModel.IContainer components = null;

        public ReporteRequisicionesConDetalle()
        {
            InitializeComponent();

            // Agrega la fuente de datos establecida al BindingSource
            bindingSource.DataSource = typeof(DatosReporteRequisicionesConDetalle);
            this.DataMember = "Requisiciones";
        }

        public override bool PreparaReporte()
        {
            base.PreparaReporte();

            datosReporte = new DatosReporteRequisicionesConDetalle();
            datos = (DatosReporteRequisicionesConDetalle)datosReporte;
            datos.Requisiciones = GetDatosReporte<Requisicion>();
            // The filter must run before binding, because e.CurrentRow later indexes this same
            // list.
            datos.Requisiciones = FiltraDatos(datos.Requisiciones);

            ComplementaDatos(datos.Requisiciones);

            // Detalles starts empty and is filled only when a master row becomes current.
            datos.Detalles = new List<DetalleRequisicion>();
            //Agrega la fuente de datos establecida al BindingSource
            bindingSource.DataSource = datosReporte;

            // From here on, every master-row change reloads the detail list.
            DataSourceRowChanged += DataSourceRowMaestroChanged;
            return true;
        }

        /// <summary>
        /// Empty hook that lets subclasses enrich the filtered requisitions in place before
        /// binding.
        /// </summary>
        public virtual void ComplementaDatos(IList<Requisicion> requisiciones){
        }

        /// <summary>
        /// Hook that returns the rows to print. The default returns its input unchanged.
        /// </summary>
        public virtual IList<Requisicion> FiltraDatos(IList<Requisicion> requisiciones)
        {
            return requisiciones;
        }
         

        public void DataSourceRowMaestroChanged(object sender, DataSourceRowEventArgs e)
        {
            // The index points into datos.Requisiciones, the list bound as DataMember.
            int index = e.CurrentRow;
            var req = datos.Requisiciones[index];
            // The list object is cleared and refilled rather than replaced, so the instance
            // already bound stays the one the detail band reads.
            datos.Detalles.Clear();
            var detalles = GetDatos<DetalleRequisicion>(p => p.Requisicion.ItemId == req.ItemId);
            // Keys are deduplicated so the catalog is queried once per row. For example, lines
            // with keys A, B, A lead to a single lookup for A and B.
            var claves = detalles.Select(x => x.ClaveDelInsumo).Distinct().ToArray();
            var insumos = (new CatalogoController()).GetClaveDescripcion<Insumo>(claves);
            foreach (var detalle in detalles)
            {
                var insumo = insumos.FirstOrDefault(x => x.Clave == detalle.ClaveDelInsumo);
                // A line whose key is not found in the catalog keeps its description and family
                // unchanged.
                if (insumo != null)
                {
                    detalle.DescripcionInsumo = insumo.Descripcion;
                    detalle.FamiliaInsumo = insumo.ClaveFamilia;
                }
            }
            datos.Detalles.AddRange(detalles);
        }

        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<Requisicion>();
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
        /// Re-registers the inherited page-break parameter in this report's Parameters and sets the
        /// page footer height.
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
            // PieDePagina
            // 
            this.PieDePagina.HeightF = 86.45834F;
            // 
            // ReporteRequisicionesConDetalle
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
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
