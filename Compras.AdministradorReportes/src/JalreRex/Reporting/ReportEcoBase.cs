using System;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Base de los reportes del usuario: las bandas con nombre que ocupan sus diseños, el llenado de
    /// los datos (PreparaReporte, que corre cuando el documento pide sus datos) y el arreglo de los
    /// editores de parámetros antes de pedirlos (CustomOnParametersRequestBeforeShow).
    /// </summary>
    public class ReportEcoBase : XtraReport
    {
        protected DetailBand Detalle;
        protected ReportHeaderBand EncabezadoDeReporte;
        protected PageHeaderBand EncabezadoDePagina;
        protected ReportFooterBand PieDeReporte;
        protected PageFooterBand PieDePagina;

        public ReportEcoBase()
        {
            Detalle = new DetailBand { Name = "Detalle" };
            EncabezadoDeReporte = new ReportHeaderBand { Name = "EncabezadoDeReporte" };
            EncabezadoDePagina = new PageHeaderBand { Name = "EncabezadoDePagina" };
            PieDeReporte = new ReportFooterBand { Name = "PieDeReporte" };
            PieDePagina = new PageFooterBand { Name = "PieDePagina" };
            Bands.AddRange(new Band[] { Detalle, EncabezadoDeReporte, EncabezadoDePagina, PieDeReporte, PieDePagina });
            ParametersRequestBeforeShow += (sender, e) => CustomOnParametersRequestBeforeShow(e);
            DataSourceDemanded += (sender, e) => PreparaReporte();
        }

        /// <summary>Llena los datos del reporte con los valores de sus parámetros.</summary>
        public virtual bool PreparaReporte()
        {
            return true;
        }

        protected virtual void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
        }

        protected virtual void CollectComponentsToSave(SaveComponentsEventArgs e)
        {
        }

        protected virtual void CollectReferences(ref string references)
        {
        }

        protected virtual void CollectScripts(ref string scripts)
        {
        }

        protected virtual XtraReport CreateClone()
        {
            return (XtraReport)Activator.CreateInstance(GetType());
        }
    }

    /// <summary>Marca los reportes que el explorador puede abrir.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ReportePublicoAttribute : Attribute
    {
    }

    /// <summary>Nombra una extensión del diseñador de reportes.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class KnownExtensionToReportCfgAttribute : Attribute
    {
        public KnownExtensionToReportCfgAttribute(string nombre)
        {
            Nombre = nombre;
        }

        public string Nombre { get; }
    }
}
