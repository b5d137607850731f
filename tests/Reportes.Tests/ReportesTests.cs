/*
 * Runs report files from the Reportes folder in the build output against the BaseDeReportes data.
 * Corre loads a report through the program's reporting service, raises the parameter request, sets
 * named editors from a "Nombre=valor;..." string, submits it and builds the document. Renglones
 * then reads the printed bricks of a band row by row. The theory compares master and detail keys
 * per report and parameter set. Other tests cover the supplier text, the quantity left to supply,
 * the explorer tree after a refresh, page breaks, ImprimirTodos disabling the key editors, and
 * decimal placeholders in formats.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Compras.AdministradorReportes.UI;
using Compras.AdministradorReportes.Services;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using Xunit;

/// <summary>
/// Each report file that ships with the program, loaded by the program's reporting service, its
/// parameters asked as the explorer asks them (their defaults, then the changes given), run on the
/// small database: the keys of the rows it prints, master rows and then detail rows.
/// </summary>
public class ReportesTests : IClassFixture<BaseDeReportes>
{
    /// <summary>
    /// Reports are found relative to the test's base directory, so the .rm3x files must be copied
    /// to the output under Reportes.
    /// </summary>
    private static string Archivo(string nombre) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reportes", nombre + ".rm3x");

    /// <summary>Loads the report file, asks its parameters with the changes "Nombre=valor;...", creates the document.</summary>
    private static ReportEcoBase Corre(string nombre, string cambios)
    {
        var reporte = new ServicioReportesUsuarioCompras().CargaReporte(Archivo(nombre));
        // The request's editors already hold the report's default values; only the parameters
        // named in cambios are overwritten.
        var solicitud = reporte.RaiseParametersRequestBeforeShow();
        // Empty entries are dropped, so "" makes no changes; each pair is split at '=' into a name
        // and a value.
        foreach (var cambio in cambios.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Split('=')))
        {
            // Single throws if the report has no parameter with that name.
            var editor = solicitud.ParametersInformation.Single(i => i.Parameter.Name == cambio[0]).Editor;
            // The value's type follows the editor: a CheckEdit gets a bool, a DateEdit a DateTime
            // parsed with the invariant culture (for example "2024-02-10 08:00"), and any other
            // editor the raw string.
            editor.EditValue = editor is CheckEdit ? bool.Parse(cambio[1]) : editor is DateEdit ? (object)DateTime.Parse(cambio[1], CultureInfo.InvariantCulture) : cambio[1];
        }

        // Parameters are submitted before CreateDocument so the document is built with them.
        reporte.RaiseParametersRequestSubmit(solicitud);
        reporte.CreateDocument();
        return reporte;
    }

    /// <summary>The first text of each printed row of a band, in the order printed.</summary>
    private static string Renglones(XtraReport reporte, string banda)
    {
        // Bricks of a band are grouped into rows by page index and vertical position; the key i ×
        // 10000 + Y keeps rows on different pages apart, so page 1 at Y 40 becomes 10040.
        var renglones = reporte.Pages.SelectMany((p, i) => p.Bricks.Where(b => b.Band == banda).GroupBy(b => i * 10000 + b.Rect.Y))
            .Select(r => r.First(b => b.Text != "").Text);
        // A band that prints nothing yields "", matching an empty expected string.
        return string.Join(" ", renglones);
    }

    /// <summary>
    /// Date cases follow the fixture: "Costeo de almacen" up to 31 January counts only OC1, so I1
    /// appears once. "Ordenes de compra facturadas" finds OC1 only on 1 March. The 08:00 bounds on
    /// 10 February are still expected to include OC2.
    /// </summary>
    [Theory]
    [InlineData("Listado de almacenes", "", "A1 A2", "")]
    [InlineData("Listado de bancos", "", "B1", "")]
    [InlineData("Listado de facturas", "", "FA1", "")]
    [InlineData("Listado de familias", "", "F1", "")]
    [InlineData("Listado de insumos", "", "I1 I2", "")]
    [InlineData("Listado de insumos", "ClaveInicial=I2", "I2", "")]
    [InlineData("Listado de insumos", "ClaveInicial=I2;ImprimirTodos=True", "I1 I2", "")]
    [InlineData("Listado de proveedores", "ClaveFinal=PR1", "PR1", "")]
    [InlineData("Listado de proyectos", "", "OB1 OB2", "")]
    [InlineData("Listado de unidades", "", "U1", "")]
    [InlineData("Cotizaciones", "ClaveFinal=COT1", "COT1", "")]
    [InlineData("Facturas", "", "FA1", "")]
    [InlineData("Cotizaciones con detalle", "", "COT1 COT2", "I1 I2")]
    [InlineData("Cotizaciones con detalle por obra", "PorObra=OB2", "COT2", "I2")]
    [InlineData("Facturas con detalle", "", "FA1", "FA1-1")]
    [InlineData("Facturas de ordenes de compra", "", "FA1", "")]
    [InlineData("Insumos comprados por obra", "ImprimirPorFecha=True", "I1 I2", "OC1 OC2 OC1")]
    [InlineData("Insumos comprados por obra", "FechaInicial=2024-02-01;FechaFinal=2024-02-10;ImprimirTodos=True", "I1", "OC2")]
    [InlineData("Insumos comprados por obra", "FechaInicial=2024-01-01;FechaFinal=2024-02-09;ImprimirTodos=True", "I1 I2", "OC1 OC1")]
    [InlineData("Costeo de almacen", "Fecha=2024-01-31", "I1 I2", "")]
    [InlineData("Costeo de almacen", "Fecha=2024-12-31", "I1 I1 I2", "")]
    [InlineData("Ordenes de compra", "", "OC1 OC2", "")]
    [InlineData("Ordenes de compra con detalle", "", "OC1 OC2", "I1 I2 I1")]
    [InlineData("Ordenes de compra con detalle por obra", "", "OC1", "I1 I2")]
    [InlineData("Ordenes de compra faltante por surtir", "PorObra=OB2", "OC2", "I1")]
    [InlineData("Ordenes de compra facturadas", "FechaIni=2024-03-01;FechaFin=2024-03-01", "OC1", "")]
    [InlineData("Ordenes de compra facturadas", "FechaIni=2024-03-02;FechaFin=2024-03-31", "", "")]
    [InlineData("Ordenes de compra por obra", "PorObra=OB2", "OC2", "")]
    [InlineData("Ordenes de compra por periodo y obra", "FechaIni=2024-01-01;FechaFin=2024-12-31;Obra=OB2", "OC2", "")]
    [InlineData("Ordenes de compra por periodo y obra", "FechaIni=2024-02-10 08:00;FechaFin=2024-02-10 08:00;Obra=OB2", "OC2", "")]
    [InlineData("Pagos por proveedor", "", "PG1", "")]
    [InlineData("Requisiciones", "", "RQ1 RQ2", "")]
    [InlineData("Requisiciones con detalle", "", "RQ1 RQ2", "I1 I2 I2")]
    [InlineData("Requisiciones con detalle por obra", "PorObra=OB2", "RQ2", "I2")]
    [InlineData("Solicitudes de surtido", "", "SS1 SS2", "")]
    [InlineData("Solicitudes de surtido con detalle", "", "SS1 SS2", "I1 I1")]
    [InlineData("Solicitudes de surtido con detalle por obra", "", "SS1", "I1")]
    [InlineData("Surtidos", "", "SU1 SU2", "")]
    [InlineData("Surtidos con detalle", "", "SU1 SU2", "SU1-1")]
    [InlineData("Surtidos con detalle por obra", "PorObra=OB2", "SU2", "")]
    [InlineData("Volumen comprado", "", "OC1", "")]
    public void CadaReporteImprimeLosRenglonesDeSusParametros(string archivo, string cambios, string maestros, string detalles)
    {
        using (var reporte = Corre(archivo, cambios))
        {
            // Master keys must match in print order.
            Assert.Equal(maestros, Renglones(reporte, "Detalle"));
            // Detail keys are sorted on both sides, so only the multiset must match. For example,
            // "I1 I2 I1" holds OC1's two lines and OC2's one.
            Assert.Equal(detalles.Split(' ').OrderBy(d => d), Renglones(reporte, "Detalles1").Split(' ').OrderBy(d => d));
        }
    }

    [Theory]
    [InlineData("Solicitudes de surtido")]
    [InlineData("Solicitudes de surtido con detalle")]
    [InlineData("Solicitudes de surtido con detalle por obra")]
    public void LasSolicitudesDeSurtidoImprimenSuProveedor(string archivo)
    {
        using (var reporte = Corre(archivo, ""))
        {
            // Each of these reports must print "PR1", the supplier of SS1, somewhere in the
            // Detalle band.
            Assert.Contains(reporte.Pages.SelectMany(p => p.Bricks), b => b.Band == "Detalle" && b.Text == "PR1");
        }
    }

    /// <summary>What is left to supply of an order line: its quantity less what its supply requests ask, all of it when none asks.</summary>
    [Fact]
    public void ElFaltantePorSurtirEsLoQueNoPidenLasSolicitudes()
    {
        using (var reporte = Corre("Ordenes de compra faltante por surtir", "PorObra=OB1"))
        {
            // Rows are grouped by Y across all pages; the first non-empty text is the Insumo and
            // the last is the quantity left. With one decimal for quantities, I1 shows 10 − 3 =
            // 7.0, and I2 shows 2.0 because no request asks for it.
            var renglones = reporte.Pages.SelectMany(p => p.Bricks).Where(b => b.Band == "Detalles1").GroupBy(b => b.Rect.Y)
                .Select(r => r.First(b => b.Text != "").Text + " " + r.Last().Text);
            Assert.Equal(new[] { "I1 7.0", "I2 2.0" }, renglones.OrderBy(r => r));
        }
    }

    /// <summary>The explorer runs the focused report only: once the tree is filled again (Actualizar, or another folder) none is focused and Ejecutar is off.</summary>
    [Fact]
    public void ElArbolLlenadoDeNuevoNoDejaReporteEnfocado()
    {
        using (var explorador = new ReportExplorerViewCompras())
        {
            // Init fills the tree before the form is shown. The test clicks botones[1] to refresh
            // and reads botones[2] as Ejecutar.
            explorador.Init();
            explorador.Show();
            var arbol = explorador.Controls.OfType<TreeView>().Single();
            var botones = explorador.Controls.OfType<ToolStrip>().Single().Items;
            // The report is selected by its text among the children of the first root node.
            arbol.SelectedNode = arbol.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Listado de bancos");
            Assert.True(botones[2].Enabled);

            botones[1].PerformClick();
            Assert.Null(explorador.ArchivoEnfocado);
            Assert.False(botones[2].Enabled);
        }
    }

    [Theory]
    [InlineData("False", 1)]
    [InlineData("True", 2)]
    public void ElSaltoDePaginaPoneCadaDocumentoEnSuPagina(string salto, int paginas)
    {
        // With a page break, each of the two orders prints on its own page; without one, both fit
        // on one page.
        using (var reporte = Corre("Ordenes de compra con detalle", "InsertarSaltoDePagina=" + salto))
        {
            Assert.Equal(paginas, reporte.Pages.Count);
        }
    }

    [Fact]
    public void ImprimirTodosApagaLasClaves()
    {
        using (var reporte = new ServicioReportesUsuarioCompras().CargaReporte(Archivo("Listado de insumos")))
        {
            var editores = reporte.RaiseParametersRequestBeforeShow().ParametersInformation.ToDictionary(i => i.Parameter.Name, i => i.Editor);
            // Both key editors start enabled; checking ImprimirTodos disables them at once,
            // without submitting the request.
            Assert.True(editores["ClaveInicial"].Enabled && editores["ClaveFinal"].Enabled);
            ((CheckEdit)editores["ImprimirTodos"]).Checked = true;
            Assert.False(editores["ClaveInicial"].Enabled || editores["ClaveFinal"].Enabled);
        }
    }

    /// <summary>"DP", "DC" and "DPOR" in a cell's number format become the configured decimals of prices, quantities and percentages.</summary>
    [Fact]
    public void LosFormatosTomanLosDecimalesDeLaConfiguracion()
    {
        var archivo = Path.GetTempFileName();
        // A minimal report written inline: four Detalle cells whose formats hold "DP", "DC" and
        // "DPOR" placeholders, plus one without any.
        File.WriteAllText(archivo, "<Reporte Clase='ReporteListadoBancos'><Banda Nombre='Detalle'><Fila><Celda Formato='$#,##0.\"DP\"'>=[Clave]</Celda>"
            + "<Celda Formato='#,##0.\"DC\"'>=[Clave]</Celda><Celda Formato='#,##0.\"DPOR\"%'>=[Clave]</Celda><Celda Formato='#,##0.00'>=[Clave]</Celda></Fila></Banda></Reporte>");
        using (var reporte = new ServicioReportesUsuarioCompras().CargaReporte(archivo))
        {
            var formatos = reporte.Bands.OfType<DetailBand>().Single().Controls.OfType<XRLabel>().Select(l => l.TextFormatString);
            // With the fixture's 3, 1 and 2 decimals, "DP" becomes ".000", "DC" ".0" and "DPOR"
            // ".00". The format without placeholders is expected back as "{0:##,##0.00}".
            Assert.Equal(new[] { "{0:$#,##0.000}", "{0:#,##0.0}", "{0:#,##0.00%}", "{0:##,##0.00}" }, formatos);
        }

        File.Delete(archivo);
    }
}
