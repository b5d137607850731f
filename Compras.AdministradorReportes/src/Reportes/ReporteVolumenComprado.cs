/*
 * Purchase-order report limited to one project, chosen through the PorObra parameter.
 * ProcesaParametro fills that parameter's lookup editor with project projections and defaults it
 * to the first project. PreparaReporte records the choice, runs the base preparation and binds
 * DatosReporteOrdenesDeCompra. FiltraDatos keeps only the orders of the chosen project.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using Compras.AdministradorReportes.Datos;
using Compras.Domain.Entities;
using JalreRex.Commons.Services.Reporting.Custom;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using Controllers;
using DevExpress.XtraEditors;

namespace Compras.AdministradorReportes.Reportes {
    [ReportePublico, DisplayName("Listado")]
    public partial class ReporteVolumenComprado : ReporteOrdenesDeCompra {
        public string Proyecto { get; set; }
        public ReporteVolumenComprado() {
            InitializeComponent();
            bindingSource.DataSource = typeof(DatosReporteOrdenesDeCompra);
            DataMember = "OrdenesDeCompra";
        }

        public ReporteVolumenComprado(System.ComponentModel.IContainer container) {
            container.Add(this);
            InitializeComponent();
            bindingSource.DataSource = typeof(DatosReporteOrdenesDeCompra);
            DataMember = "OrdenesDeCompra";
        }

        public override bool PreparaReporte() {
            // The cast expects PorObra to hold a string or null; a value of any other type throws
            // here.
            Proyecto = (string) PorObra.Value;
            base.PreparaReporte();
            bindingSource.DataSource = DatosReporteOrdenesDeCompra;
            return true;
        }

        public override IList<OrdenDeCompra> FiltraDatos(IList<OrdenDeCompra> ordenesDeCompra) {
            // Filters the stored DatosReporteOrdenesDeCompra.OrdenesDeCompra rather than the
            // argument, writes the result back and returns it. Keys are compared with
            // object.Equals, so orders with ProyectoClave A, B, A and PorObra A leave two orders.
            return DatosReporteOrdenesDeCompra.OrdenesDeCompra = DatosReporteOrdenesDeCompra.OrdenesDeCompra
                      .Select(x => x)
                      .Where(x => Equals(x.ProyectoClave, PorObra.Value)).ToList();
        }

        public override void ProcesaParametro(ParameterInfo info) {
            var lista = GetProjection<Proyecto>();

            if (info.Parameter.Name == "PorObra") {
                var lookUpEdit = GetLookUpEdit("PorObra");
                lookUpEdit.Properties.DataSource = lista;
                info.Editor = lookUpEdit;

                // When there are no projects, the parameter keeps whatever value it already had.
                if (lista.Count > 0) { info.Parameter.Value = lista[0].Clave; }
            }
        }

        public override List<ItemApplication> ObtenerDatosProyeccion() {
            return GetProjection<OrdenDeCompra>();
        }

        protected override void CollectComponentsToSave(SaveComponentsEventArgs e) {
            base.CollectComponentsToSave(e);
        }

        protected override void CollectReferences(ref string references) {
            base.CollectReferences(ref references);
        }
    }
}
