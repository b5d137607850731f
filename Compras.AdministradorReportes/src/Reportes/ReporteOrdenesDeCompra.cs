/*
 * Lists purchase orders. PreparaReporte loads the OrdenDeCompra rows through the inherited
 * GetDatosReporte and passes them through FiltraDatos. ComplementaDatos then fills each order's
 * NombreProveedor from Proveedor records fetched in one query. Finally a
 * DatosReporteOrdenesDeCompra instance is bound in place of the type set by the constructors.
 * FiltraDatos returns the list unchanged here; it and ComplementaDatos are virtual so subclasses
 * can narrow the orders or add data.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Compras.AdministradorReportes.Datos;
using Compras.Domain;
using Compras.Domain.Entities;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;

namespace Compras.AdministradorReportes.Reportes
{
    /// <summary>
    /// Reporte de ordenes de compra
    /// </summary>
    [ReportePublico]
    [DisplayName("Listado")]
    public class ReporteOrdenesDeCompra : ReporteModulo3Filtros
    {
        #region Declaraciones

        private IContainer components;

        /// <summary>
        /// Holds the data last bound by PreparaReporte so subclasses can reach it afterwards. It is
        /// null until then.
        /// </summary>
        protected DatosReporteOrdenesDeCompra DatosReporteOrdenesDeCompra { get; set; }

        #endregion

        public ReporteOrdenesDeCompra()
        {
            InitializeComponent();
            bindingSource.DataSource = typeof(DatosReporteOrdenesDeCompra);
            DataMember = "OrdenesDeCompra";
        }

        /// <summary>
        /// Designer constructor: adding the report to the container lets the container dispose it
        /// together with its other components.
        /// </summary>
        public ReporteOrdenesDeCompra(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            bindingSource.DataSource = typeof(DatosReporteOrdenesDeCompra);
            DataMember = "OrdenesDeCompra";
        }

        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<OrdenDeCompra>();
        }

        public override bool PreparaReporte()
        {
            base.PreparaReporte();
            DatosReporteOrdenesDeCompra = new DatosReporteOrdenesDeCompra();
            DatosReporteOrdenesDeCompra.OrdenesDeCompra = GetDatosReporte<OrdenDeCompra>();
            // Filtering comes before ComplementaDatos, so provider names are fetched only for the
            // orders that remain.
            DatosReporteOrdenesDeCompra.OrdenesDeCompra = FiltraDatos(DatosReporteOrdenesDeCompra.OrdenesDeCompra);
            ComplementaDatos(DatosReporteOrdenesDeCompra.OrdenesDeCompra);

            bindingSource.DataSource = DatosReporteOrdenesDeCompra;
            return true;
        }

        public virtual void ComplementaDatos(IList<OrdenDeCompra> ordenesDeCompra)
        {
            List<Proveedor> proveedores;
            using (var ctx = new ComprasContext(ConnectionSingleton.Connection))
            {
                // Keys are sent with duplicates; for example, three orders from two providers send
                // three keys to one query.
                var claves = ordenesDeCompra.Select(x => x.ProveedorClave).ToArray();
                proveedores = new RepositoryBase<Proveedor>(ctx).GetDatos<Proveedor>(claves).ToList();
            }
            foreach (var ordenDeCompra in ordenesDeCompra)
            {
                // Matching ignores case, so a ProveedorClave "p01" finds provider "P01". Orders
                // with no match keep their current NombreProveedor.
                var proveedor = proveedores.FirstOrDefault(x => string.Equals(x.Clave, ordenDeCompra.ProveedorClave, System.StringComparison.OrdinalIgnoreCase));
                if (proveedor != null)
                    ordenDeCompra.NombreProveedor = proveedor.Nombre;
            }
        }

        public virtual IList<OrdenDeCompra> FiltraDatos(IList<OrdenDeCompra> ordenesDeCompra)
        {
            return ordenesDeCompra;
        }

        protected override void CollectComponentsToSave(SaveComponentsEventArgs e)
        {
            base.CollectComponentsToSave(e);
        }

        protected override void CollectReferences(ref string references)
        {
            base.CollectReferences(ref references);
        }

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
            components = new Container();
        }
    }
}
