/*
 * Registers an empty report designer extension under the name "CustomExtensions" through the
 * attribute; the class adds no members.
 */
using DevExpress.XtraReports.Extensions;
using JalreRex.Commons.Services.Reporting.Custom;
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.Wizard;

namespace Compras.AdministradorReportes {
    [KnownExtensionToReportCfgAttribute("CustomExtensions")]
    public class CustomReportExtensions : ReportDesignExtension {

    }
 }
