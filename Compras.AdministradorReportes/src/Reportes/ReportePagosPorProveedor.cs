/*
 * Builds a report of the payments made to a single supplier, chosen through the ClaveInicial
 * parameter. When parameters are requested, that parameter gets a lookup editor listing suppliers
 * and defaults to the first one. PreparaReporte then loads the supplier and the payments of all
 * its invoices, each through its own database context. It fills in each payment's bank name and
 * binds the supplier and payments to the report as one DatosReportePagos object.
 */
using Compras.AdministradorReportes.Datos;
using Compras.AdministradorReportes.Reportes;
using Compras.Domain;
using Compras.Domain.Entities;
using Compras.Seguridad;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.Serialization;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting;
using JalreRex.Commons.Services.Reporting.Custom;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;

namespace Compras.AdministradorReportes.Reportes
{
    /// <summary>
    /// Representa el reporte de los pagos.
    /// </summary> 
    [DisplayName("Listado")]
    [ReportePublicoAttribute]
    public class ReportePagosPorProveedor : ReporteModulo3Base
    {
        /// <summary>
        /// InitializeComponent never assigns this, so the null check in Dispose skips it unless it
        /// is set elsewhere.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// ImprimirTodos and ClaveFinal are hidden in InitializeComponent, so ClaveInicial,
        /// labelled "Proveedor", is the only visible parameter and carries the supplier key.
        /// </summary>
        protected DevExpress.XtraReports.Parameters.Parameter ImprimirTodos;
        protected DevExpress.XtraReports.Parameters.Parameter ClaveInicial;
        protected DevExpress.XtraReports.Parameters.Parameter ClaveFinal;
        
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ReportePagosPorProveedor"/>.
        /// </summary>
        public ReportePagosPorProveedor()
        {
            InitializeComponent();
            // Binding to the type gives the designer the field schema; PreparaReporte later
            // replaces it with a filled instance.
            this.bindingSource.DataSource = typeof(DatosReportePagos);
            this.DataMember = "Pagos";
        }

        public Proveedor ObtenerDatosProveedor()
        {
            using (var context = new ComprasContext(ConnectionSingleton.Connection))
            {
                // The cast throws if the parameter holds a non-string value; a null value is
                // passed on to GetByClave.
                return new RepositoryBase<Proveedor>(context).GetByClave((string)ClaveInicial.Value);
            }
        }

        /// <summary>
        /// Obtiene la lista de pagos del proveedor.
        /// </summary>
        /// <returns>Lista de pagos del proveedor.</returns>
        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            using (var context = new ComprasContext(ConnectionSingleton.Connection))
            {
                var facturas = new RepositoryBase<Factura>(context).GetAllInclude("Pagos").ToList();
                var bancos = context.Set<Banco>().ToList();

                // ToList runs the query with Pagos included before the context is disposed, and
                // SelectMany then flattens in memory: two invoices with 3 and 1 payments give 4
                // items.
                var lista = new List<ItemApplication>(context.Set<Factura>().Where(x=> x.ProveedorClave == (string)ClaveInicial.Value).Include("Pagos").ToList().SelectMany(f => f.Pagos).ToList());

                foreach (Pago pago in lista) {
                    // A payment whose ClaveBanco matches no bank keeps the NombreBanco it was
                    // loaded with.
                    var banco = bancos.FirstOrDefault(x => x.Clave == pago.ClaveBanco);
                    if (banco != null) {
                        pago.NombreBanco = banco.Nombre;
                    }
                }

                return lista;
            }
        }

        protected override void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
            // The base handling runs first; this loop then registers each parameter in ListInfo
            // and replaces the editor for ClaveInicial.
            base.CustomOnParametersRequestBeforeShow(e);
            var proveedores = GetProjection<Proveedor>();
            foreach (ParameterInfo info in e.ParametersInformation)
            {
                ListInfo.Add(info);
                if (info.Parameter.Name == "ClaveInicial")
                {
                    var lookUp = GetLookUpEdit("ClaveInicial");
                    lookUp.Properties.DataSource = proveedores;
                    info.Editor = lookUp;
                    // With no suppliers the parameter keeps its previous value.
                    if (proveedores.Count > 0) {
                        info.Parameter.Value = proveedores[0].Clave;
                    }
                }
            }
        }
        
        /// <summary>
        /// Prepara los datos del reporte.
        /// </summary>
        /// <returns>Siempre verdadero</returns>
        public override bool PreparaReporte()
        {
            base.PreparaReporte();

            var datos = new DatosReportePagos();
            var resultados = ObtenerDatosProyeccion();

            datos.Pagos = new List<Pago>();

            // Uses its own context, separate from the one that loaded the payments.
            datos.Proveedor = ObtenerDatosProveedor();
            foreach (ItemApplication pago in resultados)
            {
                // This cast holds because ObtenerDatosProyeccion builds its list only from Pago
                // objects.
                datos.Pagos.Add((Pago)pago);
            }
                         
            // Replaces the type binding from the constructor, so the report reads the DataMember
            // "Pagos" from this instance.
            bindingSource.DataSource = datos;


            return true;
        }

        #region Custom Save to PDF or Excel

        /// <summary>
        /// Collects all committable components when the report is saved nd/or exported.
        /// </summary>
        /// <param name="e">The reporting engine that works with the report.</param>
        protected override void CollectComponentsToSave(SaveComponentsEventArgs e)
        {
            base.CollectComponentsToSave(e);
        }

        protected override void CollectReferences(ref string references)
        {
                      
            base.CollectReferences(ref references);
        }
        #endregion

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
            this.ImprimirTodos = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveInicial = new DevExpress.XtraReports.Parameters.Parameter();
            this.ClaveFinal = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // PieDePagina
            // 
            this.PieDePagina.HeightF = 109.375F;
            // 
            // ImprimirTodos
            // 
            this.ImprimirTodos.Description = "Imprimir todos";
            this.ImprimirTodos.Name = "ImprimirTodos";
            this.ImprimirTodos.Type = typeof(bool);
            this.ImprimirTodos.ValueInfo = "False";
            this.ImprimirTodos.Visible = false;
            // 
            // ClaveInicial
            // 
            this.ClaveInicial.Description = "Proveedor";
            this.ClaveInicial.Name = "ClaveInicial";
            // 
            // ClaveFinal
            // 
            this.ClaveFinal.Description = "Clave final";
            this.ClaveFinal.Name = "ClaveFinal";
            this.ClaveFinal.Visible = false;
            // 
            // ReportePagosPorProveedor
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
            this.ClaveFinal});
            this.Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
