using System;
using System.Collections.Generic;
using JalreRex.Commons.Services.Reporting.Custom;

namespace Compras.AdministradorReportes.UI {
    /// <summary>
    /// Clase que regula las acciones entre el View <see cref="ReportExplorerViewCompras"/>
    /// y lo que el usuario y el programador hagan en el ambiente.
    /// </summary>
    internal class ReportExplorerPresenterCompras : ReportExplorerPresenter {
        public ReportExplorerPresenterCompras(ReportExplorerView explorerForm, String pathExploracionInicial, String extReports)
            : base(explorerForm, pathExploracionInicial, extReports) {
        }


        /// <summary>
        /// Supplies the service that loads this module's reports for design and printing.
        /// </summary>
        protected override ServicioReportesUsuario CreateReportingService() {
            return new Services.ServicioReportesUsuarioCompras();
        }

        /// <summary>
        /// Returns null: no custom parameters are passed to the designer.
        /// </summary>
        protected override Dictionary<string, object> GetCustomParamsToDesign() {
            return null;
        }

        /// <summary>
        /// Propiedad de solo Lectura que indica es la ruta que debe escanear el View
        /// </summary>
        public String RutaReportes {
            get
            {
                // Builds a fresh settings object on every read instead of caching one.
                return new SettingsReporteador().ReporteadorParams.RutaReporteador;
            }
        }

        /// <summary>
        /// Saves the folder currently being browsed, so the next Init starts there.
        /// </summary>
        protected override void SalvaCarpetaRaiz() {
            SettingsReporteador setReporteador = new SettingsReporteador();
            setReporteador.ReporteadorParams.RutaReporteador = CurrentSearchPath;
            setReporteador.Save();
        }

        /// <summary>
        /// Returns the same value as RutaReporteador.
        /// </summary>
        public String CarpetaReportes()
        {
            return new SettingsReporteador().ReporteadorParams.RutaReporteador;
        }
    }
}
