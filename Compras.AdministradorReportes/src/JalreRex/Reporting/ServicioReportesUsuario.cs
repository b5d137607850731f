using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Carga los reportes del usuario: un archivo de reporte nombra (atributo Clase) uno de los
    /// reportes públicos del ensamblado y lleva su diseño; el reporte se crea, se traduce su diseño
    /// y se muestra para imprimirlo o guardarlo. Los derivados ajustan el modelo en OnLoadReport*.
    /// </summary>
    public abstract class ServicioReportesUsuario
    {
        private readonly Assembly ensamblado;

        protected ServicioReportesUsuario(string progIdAddin, string rutaEmpresa, Assembly ensamblado)
        {
            ProgIdAddin = progIdAddin;
            RutaEmpresa = rutaEmpresa;
            this.ensamblado = ensamblado;
        }

        /// <summary>El complemento de Excel con que se diseñan los reportes.</summary>
        public string ProgIdAddin { get; }

        public string RutaEmpresa { get; }

        /// <summary>La clase de reporte público que nombra el archivo, o null si no nombra ninguna.</summary>
        public Type GetTipoDeReporte(string archivo)
        {
            var clase = (string)XElement.Load(archivo).Attribute("Clase");
            return ensamblado.GetTypes().FirstOrDefault(t => (t.Name == clase || t.FullName == clase)
                && t.GetCustomAttributes(typeof(ReportePublicoAttribute), false).Any() && typeof(ReportEcoBase).IsAssignableFrom(t));
        }

        /// <summary>El tipo de reporte (su DisplayName, como "Cotizaciones") del archivo, o null.</summary>
        public string GetNombreDeTipo(string archivo)
        {
            try
            {
                var tipo = GetTipoDeReporte(archivo);
                return tipo == null ? null : tipo.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName ?? tipo.Name;
            }
            catch (XmlException)
            {
                return null;
            }
        }

        /// <summary>Crea el reporte del archivo con su diseño, listo para pedir sus parámetros e imprimirse.</summary>
        public ReportEcoBase CargaReporte(string archivo)
        {
            var diseno = XElement.Load(archivo);
            var tipo = GetTipoDeReporte(archivo);
            if (tipo == null)
            {
                throw new InvalidOperationException("El archivo " + archivo + " no nombra un reporte público: " + (string)diseno.Attribute("Clase") + ".");
            }

            var reporte = (ReportEcoBase)Activator.CreateInstance(tipo);
            OnLoadReportModel(reporte, false);
            var traductor = new ServicioTraduccionExcelAReporte();
            OnLoadReportToPrint(reporte, traductor);
            traductor.Traduce(diseno, reporte);
            return reporte;
        }

        /// <summary>Pide los parámetros del reporte del archivo, lo llena y lo muestra en la vista previa.</summary>
        public void MuestraReporte(string archivo)
        {
            using (var reporte = CargaReporte(archivo))
            {
                reporte.ShowPreviewDialog();
            }
        }

        protected abstract void OnLoadReportModel(ReportEcoBase reportModel, bool forDesign);

        protected abstract void OnLoadReportToDesign(ReportEcoBase reportModel, Dictionary<string, object> customParams);

        protected abstract void OnLoadReportToPrint(ReportEcoBase reportModel, ServicioTraduccionExcelAReporte helperExcelToReport);

        protected abstract void CollectCustomNumberFormats(out string customFormats);
    }
}
