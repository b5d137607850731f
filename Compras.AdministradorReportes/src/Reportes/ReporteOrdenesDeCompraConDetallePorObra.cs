/*
 * Narrows the order report to one project. The PorObra parameter gets a lookup over projects that
 * defaults to the first one. PreparaReporte stores its value in Proyecto before running the base
 * preparation, then binds datosReporte and listens for master row changes. FiltraDatos keeps the
 * orders whose ProyectoClave equals the chosen key.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Compras.Domain.Entities;

namespace Compras.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Órdenes de compra")]
    public partial class ReporteOrdenesDeCompraConDetallePorObra : ReporteOrdenesDeCompraConDetalle
    {
        public string Proyecto { get; set; }
        public ReporteOrdenesDeCompraConDetallePorObra()
        {
            InitializeComponent();
            bindingSource.DataSource = typeof(Datos.DatosReporteOrdenesDeCompraConDetalle);
            DataMember = "OrdenesDeCompra";
        }
        public override bool PreparaReporte()
        {
            // The cast throws if the parameter holds a value that is not a string; null passes
            // through.
            Proyecto = (string)PorObra.Value;
            base.PreparaReporte();
            bindingSource.DataSource = datosReporte;
            DataSourceRowChanged += DataSourceRowMaestroChanged;
            return true;
        }
        public override IList<OrdenDeCompra> FiltraDatos(IList<OrdenDeCompra> ordenesDeCompra)
        {
            // The filtered list is both stored back into datos.OrdenesDeCompra and returned;
            // object.Equals compares the string keys by value.
            return datos.OrdenesDeCompra = datos.OrdenesDeCompra.Select(x => x).Where(x => object.Equals(x.ProyectoClave, PorObra.Value)).ToList();

        }
        public override void ProcesaParametro(ParameterInfo info)
        {
            var projection = GetProjection<Proyecto>();
            if (info.Parameter.Name == "PorObra")
            {
                var combo = GetLookUpEdit("PorObra");
                combo.Properties.DataSource = projection;
                info.Editor = combo;
                // An empty project list leaves the parameter's value as it was.
                if (projection.Count > 0)
                    info.Parameter.Value = projection[0].Clave;
            }
        }
        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<OrdenDeCompra>();
        }
    }
}
