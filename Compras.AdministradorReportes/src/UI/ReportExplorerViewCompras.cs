/*
 * Report explorer view for the purchasing module. Init picks the starting folder from saved
 * settings or the default reports path, passes .rm3x as the report extension, and watches the
 * connection. CanExecuteReports allows running a report only with an open connection and, when a
 * report is focused and a user is logged in, only if a security check passes. The presenter it
 * creates saves the chosen root folder back into the settings.
 */
using System;
using Compras.Domain;
using Controllers;
using JalreRex.Commons.Services.Reporting.Custom;
using Compras.Seguridad;
using Microsoft.Win32;

namespace Compras.AdministradorReportes.UI {
    /// <summary>
    /// View de Administrador de Reportes
    /// </summary>
    public class ReportExplorerViewCompras : ReportExplorerView {
        #region Campos y Propiedades privados
        private System.ComponentModel.IContainer components = null;
        #endregion

        private CatalogoController Controller { get; set; }

        #region Metodos privados

        /// <summary>
        /// Supplies the Compras presenter, which creates the Compras reporting service and saves
        /// the root folder.
        /// </summary>
        protected override ReportExplorerPresenter CreatePresenter(ReportExplorerView view, String pathExploracionInicial, String extFiles) {
            return new ReportExplorerPresenterCompras(view, pathExploracionInicial, extFiles);
        }
        /// <summary>
        /// Inicia los elementos del componente
        /// </summary>
        public void Init() {
            SettingsReporteador set = new SettingsReporteador();
            // An empty saved route falls back to PathsSingleton.Reportes.
            String pathExploracionInicial = !string.IsNullOrEmpty(set.ReporteadorParams.RutaReporteador) ? set.ReporteadorParams.RutaReporteador : System.IO.Path.Combine(PathsSingleton.Reportes);
            // Connection changes re-evaluate the button state, since CanExecuteReports depends on
            // the connection.
            ConnectionSingleton.ConnectionChanged += new EventHandler(ConnectionChanged);
            base.Init(pathExploracionInicial, ".rm3x");
            Controller = new CatalogoController();
        }

        private void ConnectionChanged(object sender, EventArgs e) {
            RevisaEnabledButtons();
        }


        protected override bool CanExecuteReports
        {
            get
            {
                if (!ConnectionSingleton.Open)
                {
                    return false;
                }

                // A focused report type R is checked as permission "/R" in the Reportes group.
                // With no report or no user name, the base decision applies.
                string reporte = Presenter.GetReportTypeFromFocusedNode();
                String username = SeguridadSingleton.GetInstance().Seguridad.UserName;
                if (!string.IsNullOrEmpty(reporte) && !string.IsNullOrEmpty(username))
                {
                    return Controller.VerificaSeguridad("/" + reporte, "Reportes");
                }
                return base.CanExecuteReports;
            }
        }

        /// <summary>
        /// Cler los recursos que se estén usando
        /// </summary>
        /// <param name="disposing">true si se deben eliminar recursos de memoria</param>
        protected override void Dispose(bool disposing) {
            // Releases the designer container, if any, before base disposal.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Metodo requerido por el diseñador - 
        /// No Modificar con el editor de texto.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // ReportExplorerViewModulo1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ReportExplorerViewModulo1";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
