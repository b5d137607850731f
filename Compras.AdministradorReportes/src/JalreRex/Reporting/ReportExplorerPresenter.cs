using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Lleva el explorador de reportes: la carpeta que se recorre (CurrentSearchPath), los archivos
    /// de reporte con la extensión dada, el tipo del reporte enfocado y su ejecución por el
    /// servicio de reportes que da el derivado.
    /// </summary>
    public abstract class ReportExplorerPresenter
    {
        private ServicioReportesUsuario servicio;

        protected ReportExplorerPresenter(ReportExplorerView explorerForm, string pathExploracionInicial, string extReports)
        {
            View = explorerForm;
            CurrentSearchPath = pathExploracionInicial;
            Extension = extReports;
            CopiaReportesDelPrograma();
        }

        public ReportExplorerView View { get; }
        public string CurrentSearchPath { get; private set; }
        public string Extension { get; }

        protected ServicioReportesUsuario Servicio => servicio ?? (servicio = CreateReportingService());

        protected abstract ServicioReportesUsuario CreateReportingService();

        protected abstract Dictionary<string, object> GetCustomParamsToDesign();

        /// <summary>Guarda CurrentSearchPath como la carpeta donde empieza el explorador.</summary>
        protected abstract void SalvaCarpetaRaiz();

        public IEnumerable<string> Carpetas(string carpeta)
        {
            return Directory.GetDirectories(carpeta).OrderBy(c => c);
        }

        public IEnumerable<string> Archivos(string carpeta)
        {
            return Directory.GetFiles(carpeta, "*" + Extension).OrderBy(a => a);
        }

        /// <summary>El tipo del reporte del archivo enfocado (p.ej. "Cotizaciones"), o null si no hay uno.</summary>
        public string GetReportTypeFromFocusedNode()
        {
            var archivo = View.ArchivoEnfocado;
            return archivo == null ? null : Servicio.GetNombreDeTipo(archivo);
        }

        public void CambiaCarpeta(string carpeta)
        {
            CurrentSearchPath = carpeta;
            SalvaCarpetaRaiz();
        }

        public void EjecutaReporte()
        {
            Servicio.MuestraReporte(View.ArchivoEnfocado);
        }

        /// <summary>
        /// Una carpeta de reportes sin ninguno recibe los que acompañan al programa (carpeta
        /// Reportes junto a él).
        /// </summary>
        private void CopiaReportesDelPrograma()
        {
            var delPrograma = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reportes");
            if (!Directory.Exists(delPrograma) || Directory.GetFiles(CurrentSearchPath, "*" + Extension, SearchOption.AllDirectories).Any())
            {
                return;
            }

            foreach (var archivo in Directory.GetFiles(delPrograma, "*" + Extension))
            {
                File.Copy(archivo, Path.Combine(CurrentSearchPath, Path.GetFileName(archivo)));
            }
        }
    }
}
