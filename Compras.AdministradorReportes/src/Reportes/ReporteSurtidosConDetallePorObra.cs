/*
 * Narrows the surtidos-with-detail report to one project, chosen through the PorObra parameter.
 * ProcesaParametro gives that parameter a lookup of project keys and preselects the first.
 * PreparaReporte copies the chosen value into Proyecto, runs the base preparation, rebinds the
 * prepared data and attaches the master-row handler. The FiltraDatos override keeps only surtidos
 * whose ProyectoClave equals the parameter value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Compras.AdministradorReportes.Datos;
using Compras.Domain;
using Compras.Domain.Entities;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraReports;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;

namespace Compras.AdministradorReportes.Reportes
{
    /// <summary>
    /// Reporte de surtidos con detalle por obra
    /// </summary>
    [ReportePublico]
    [DisplayName("Surtidos")]
    public class ReporteSurtidosConDetallePorObra : ReporteSurtidosConDetalle
    {
        private DevExpress.XtraReports.Parameters.Parameter PorObra;
        private IContainer components;

        /// <summary>
        /// Proyecto seleccionado
        /// </summary>
        public string Proyecto { get; set; }

        public ReporteSurtidosConDetallePorObra()
        {
            InitializeComponent();
            bindingSource.DataSource = typeof(DatosReporteSurtidosConDetalle);
            DataMember = "Surtidos";
        }


        public override bool PreparaReporte()
        {
            // Read before base.PreparaReporte, so Proyecto already holds the chosen key while the
            // base prepares the data.
            Proyecto = (string)PorObra.Value;
            base.PreparaReporte();
            bindingSource.DataSource = datosReporte;
            DataSourceRowChanged += DataSourceRowMaestroChanged;
            return true;
        }

        public override IList<Surtido> FiltraDatos(IList<Surtido> surtidos)
        {
            // Filters datos.Surtidos rather than the argument, stores the result back and returns
            // it. For string keys, the static Equals compares values case-sensitively, so "OB1"
            // does not match "ob1". A null parameter keeps only surtidos with a null
            // ProyectoClave.
            return datos.Surtidos = (from x in datos.Surtidos
                                     where Equals(x.ProyectoClave, PorObra.Value)
                                     select x).ToList();
        }

        public override void ProcesaParametro(ParameterInfo info)
        {
            var proyectos = GetProjection<Proyecto>();
            // Only the parameter named PorObra gets the project picker; this override leaves other
            // parameters as they are.
            if (info.Parameter.Name == "PorObra")
            {
                var lookObras = GetLookUpEdit("PorObra");
                lookObras.Properties.DataSource = proyectos;
                info.Editor = lookObras;
                // Preselects the lowest project key, since GetProjection orders by Clave. With no
                // projects the value stays unset.
                if (proyectos.Count > 0)
                    info.Parameter.Value = proyectos[0].Clave;
            }
        }

        public override List<ItemApplication> ObtenerDatosProyeccion()
        {
            return GetProjection<Surtido>();
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            PorObra = new Parameter();
            ((ISupportInitialize)bindingSource).BeginInit();
            ((ISupportInitialize)this).BeginInit();

            InsertarSaltoDePagina.ValueInfo = "";
            ImprimirTodos.ValueInfo = "";          

            PorObra.Description = "Por obra";
            PorObra.Name = "PorObra";
            Bands.AddRange(new Band[] { Detalle, EncabezadoDeReporte, EncabezadoDePagina, PieDeReporte, PieDePagina });
            Parameters.AddRange(new Parameter[] { ImprimirTodos, ClaveInicial, ClaveFinal, InsertarSaltoDePagina, PorObra });
            Version = "13.2";
            ((ISupportInitialize)bindingSource).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
        #endregion
    }
}
