using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using Controllers;
using Compras.Domain;

namespace Compras.AdministradorReportes.Services {
    /// <summary>
    /// Implementación de Servicios de Reportes para Modulo1
    /// </summary>
    public class ServicioReportesUsuarioCompras : ServicioReportesUsuario {
        /// <summary>
        /// Constructor que define la ruta de escaneo inicial de reportes
        /// </summary>
        public ServicioReportesUsuarioCompras()
            : base("AddinReporteadorCompras2022.AddinModule", @"Altavia\2022", typeof(ServicioReportesUsuarioCompras).Assembly) {
        }

        /// <summary>
        /// Runs for every cell when a report is printed. The decimal placeholders are expanded in
        /// both the formula and the number format.
        /// </summary>
        private void helperExcelToReport_BeforeProcessCell(object sender, BeforeProcessCellEventArgs e) {
            e.Cell.Formula = ReviewFormatString(e.Report, e.Cell.Formula);
            e.Cell.NumberFormat = ReviewFormatString(e.Report, e.Cell.NumberFormat);
            // After expansion, the plain two-decimal format is rewritten to "##,##0.00".
            if (e.Cell.NumberFormat == "#,##0.00")
                e.Cell.NumberFormat = "##,##0.00";
        }

        /// <summary>
        /// Replaces the quoted placeholders "DP", "DC" and "DPOR" with one zero per configured
        /// decimal for prices, quantities and percentages. Example: with 3 price decimals,
        /// $#,##0."DP" becomes $#,##0.000, and with 0 decimals it becomes $#,##0.
        /// </summary>
        private string ReviewFormatString(XtraReport report, string formatString) {
            AddEditController controller = new AddEditController();
            // The parameters are fetched again on every call, and they replace the copy held by
            // the shared singleton.
            ParsSingleton.Instance.Parametro = controller.GetParametro();
            return formatString.Replace("\"DP\"", new string('0', ParsSingleton.Instance.Parametro.DecimalesPrecios)).
                Replace("\"DC\"", new string('0', ParsSingleton.Instance.Parametro.DecimalesCantidades)).
                Replace("\"DPOR\"", new string('0', ParsSingleton.Instance.Parametro.DecimalesPorcentajes));
        }

        #region Métodos sobrecargar de Servicios de Reportes

        /// <summary>
        /// Leaves the model as loaded; no module-specific setup is needed here.
        /// </summary>
        protected override void OnLoadReportModel(ReportEcoBase reportModel, bool forDesign) {
        }

        protected override void OnLoadReportToDesign(ReportEcoBase reportModel, Dictionary<string, object> customParams) {
        }


        /// <summary>
        /// Hooks cell processing so that printed reports get their decimal placeholders expanded.
        /// </summary>
        protected override void OnLoadReportToPrint(ReportEcoBase reportModel, ServicioTraduccionExcelAReporte helperExcelToReport) {
            helperExcelToReport.BeforeProcessCell += helperExcelToReport_BeforeProcessCell;
        }


        /// <summary>
        /// Personaliza los formatos de número presentes en un reporte.
        /// </summary>
        /// <param name="customFormats">String utilizado para personalizar los formatos de número a presentar en los reportes con el formato XLSX, el formato XLS no se ve afectado por lo que retornará "".&lt;br&gt; 
        /// Al retornar este valor tendrá un parseo en el momento que se este generando y presentando el reporte, es decir, se realizará un reemplazo en el código XML del reporte generado que posteriormente se abrirá en Excel.&lt;br&gt;
        /// Los valores a retornar serán por tipo de dato (numérico, monetario, etc), e indicará el número de decimales a presentar en el mismo.&lt;br&gt;
        /// El reemplazo será el siguiente: Un "3" representa el número de decimales configurado con el que se mostrará el tipo de dato. Como se detalla a continuación:&lt;br&gt;
        /// Por cada valor deberá ser separado que de un carácter especial "|", por ejemplo: DُE3|$#,##0.000 &lt;br&gt;
        /// Existen 3 posibles formatos a reemplazar &lt;br&gt;
        /// 1.- DE*, donde * puede variar de 0 hasta 3, e indica la longitud de decimales a presentar. Por ejemplo: DE3 &lt;br&gt;
        /// 2.- $#,##0.0E3, donde E3 representa el número de decimales, 3 en este caso, se reemplaza por dicho número. &lt;br&gt;
        /// 3.- #,##0.0000E0, donde el cero "0" se reemplaza para que sea la cantidad mínima de decimales a mostrar.
        /// </param>
        /// <remarks>La configuración de los decimales a mostrar se encuentra contenida en el archivo AppSettings.xml en el parámetro "decimalesModeloXls"</remarks>
        protected override void CollectCustomNumberFormats(out string customFormats) {
            // The patterns are joined with "|" into a single string, which starts
            // $#,##0."DP"|#,##0."DC"|... Patterns that carry "DP", "DC" or "DPOR" rely on the same
            // per-cell placeholder replacement.
            List<string> patrones = new List<string>();
            patrones.Add("$#,##0.\"DP\"");
            patrones.Add(@"#,##0.""DC""");
            patrones.Add(@"#,##0.""DPOR""""%""");
            // A fixed six-decimal percentage that no setting changes.
            patrones.Add(@"#,##0.000000""%""");
            patrones.Add(@"#,##0.""DPOR""%");
            customFormats = string.Join("|", patrones);
        }

        #endregion
    }
}
