/*
 * Report built on ReporteModulo3Base that has only an empty designer container, with no bands or
 * data binding of its own.
 */
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using System.ComponentModel;
using Compras.AdministradorReportes.Datos;
using Compras.Domain.Entities;

namespace Compras.AdministradorReportes.Reportes
{
    public class XtraReport1 : ReporteModulo3Base
    {
        private System.ComponentModel.IContainer components = null;

        public XtraReport1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the container only on explicit disposal, then lets the base class release its
        /// own resources.
        /// </summary>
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
            components = new System.ComponentModel.Container();
        }
    }
}
