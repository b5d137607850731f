/*
 * Lists the purchase orders that were invoiced within a date range. The parameter panel shows
 * FechaIni and FechaFin, resets both to the current time each time it opens, and hides every other
 * parameter. PreparaReporte copies the two dates into FechaInicial and FechaFinal before the base
 * preparation, then binds DatosReporteOrdenesDeCompra. FiltraDatos keeps the orders whose key
 * appears on an invoice line in that range.
 */
using DevExpress.XtraReports.Parameters;
using JalreRex.Commons.Services.Reporting.Custom;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using System.Linq;
using Compras.Domain;
using Compras.Domain.Entities;

namespace Compras.AdministradorReportes.Reportes
{
    [ReportePublico]
    [DisplayName("Listado")]
    public partial class ReporteOrdenesDeComprasFacturadas :ReporteOrdenesDeCompra
    {
        public DateTime FechaInicial { get; set; }
        public DateTime FechaFinal { get; set; }
        public ReporteOrdenesDeComprasFacturadas()
        {
            InitializeComponent();
            bindingSource.DataSource = typeof(Datos.DatosReporteOrdenesDeCompra);
            DataMember = "OrdenesDeCompra";
        }
        public ReporteOrdenesDeComprasFacturadas(IContainer container)
        {
            // Registering in the container lets the container dispose this report along with its
            // other components.
            container.Add(this);

            InitializeComponent();
            bindingSource.DataSource = typeof(Datos.DatosReporteOrdenesDeCompra);
            DataMember = "OrdenesDeCompra";
        }
        public override bool PreparaReporte()
        {
            // FiltraDatos reads these properties rather than the parameters, so they are filled
            // first; the casts throw if a value is null.
            FechaFinal = (DateTime)FechaFin.Value;
            FechaInicial = (DateTime)FechaIni.Value;
            base.PreparaReporte();
            bindingSource.DataSource = DatosReporteOrdenesDeCompra;
            return true;
        }
        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
            base.CustomOnParametersRequestBeforeShow(e);
            ObtenerDatosProyeccion();
            foreach (ParameterInfo info in e.ParametersInformation)
            {
                ListInfo.Add(info);
                if (info.Parameter.Name == "FechaIni")
                {
                    info.Parameter.Visible=true;
                    info.Parameter.Value = DateTime.Now;
                }
                else if (info.Parameter.Name == "FechaFin")
                {
                    info.Parameter.Visible=true;
                    info.Parameter.Value = DateTime.Now;
                }
                else
                    ProcesaParametro(info);
            }
        }

        public override void ProcesaParametro(ParameterInfo info)
        {
            // Every parameter other than the two dates, such as the key range and ImprimirTodos,
            // is hidden from the panel.
            info.Parameter.Visible = false;
        }
        /// <summary>
        /// Keeps the orders that a line of an invoice names, for invoices dated from FechaInicial
        /// to FechaFinal, both days included.
        /// </summary>
        public override IList<OrdenDeCompra> FiltraDatos(IList<OrdenDeCompra> ordenesDeCompra)
        {
            var desde = FechaInicial.Date;
            // Half-open range over whole days: a start and an end on the same day, at any times,
            // cover that day from midnight to the next midnight, and an end day earlier than the
            // start day selects nothing.
            var hasta = FechaFinal.Date.AddDays(1);
            using (var context = new ComprasContext(ConnectionSingleton.Connection))
            {
                // Each order key is listed once, and ToList runs the query before the context is
                // disposed.
                var facturadas = context.DetallesFactura.Where(d => d.Factura.Fecha >= desde && d.Factura.Fecha < hasta)
                    .Select(d => d.ClaveOrdenDeCompra).Distinct().ToList();
                return ordenesDeCompra.Where(o => facturadas.Contains(o.Clave)).ToList();
            }
        }

        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<OrdenDeCompra>();
        }
        protected override void CollectComponentsToSave(SaveComponentsEventArgs e)
        {
            base.CollectComponentsToSave(e);
        }
        protected override void CollectReferences(ref string references)
        {
            base.CollectReferences(ref references);
        }
    }
}
