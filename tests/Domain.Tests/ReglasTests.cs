/*
 * Tests entity rules in memory, without a database: validation messages and limits, ClaveCalc,
 * Redondea, Cotizacion totals, the measures of order and requisition lines, unit categories,
 * CopyProperties and email format. Each test builds its objects inline and asserts computed
 * properties or method results directly.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Compras.Domain.Entities;
using Compras.ServicioSerializar;
using Xunit;

public class ReglasTests
{
    [Fact]
    public void IsValidRechazaClaveFaltanteOLarga()
    {
        var resultados = new List<ValidationResult>();
        // A Banco with no Clave fails whole-object validation and reports "La clave es requerida".
        Assert.False(new Banco().IsValid(true, resultados));
        Assert.Contains(resultados, r => r.ErrorMessage == "La clave es requerida");

        resultados.Clear();
        // This overload validates a single value for the named property; 81 characters is
        // rejected, while a short Clave passes on the next line.
        Assert.False(new Banco().IsValid(new string('x', 81), "Clave", resultados));
        Assert.True(new Banco { Clave = "B1" }.IsValid(true, new List<ValidationResult>()));
    }

    [Fact]
    public void IsValidSinTodasLasPropiedadesRevisaSoloLasItemEqual()
    {
        var resultados = new List<ValidationResult>();
        var detalle = new DetalleCotizacion { Clave = "D", Unidad = new string('u', 81) };
        // With false, a line whose Unidad is 81 characters long yields exactly one validation
        // result.
        Assert.False(detalle.IsValid(false, resultados));
        Assert.Single(resultados);
    }

    [Fact]
    public void ClaveCalcEsLaClaveODeLaCotizacionRequisicionYNumero()
    {
        Assert.Equal("B1", new Banco { Clave = "B1" }.ClaveCalc);
        // Without its own Clave, a Cotizacion derives it as RequisicionClave, a dash, then Numero:
        // "R-7" and 3 give "R-7-3".
        Assert.Equal("R-7-3", new Cotizacion { RequisicionClave = "R-7", Numero = 3 }.ClaveCalc);
    }

    [Fact]
    public void RedondeaTruncaSegunElTipo()
    {
        var item = new Banco();
        // Each mode truncates and does not round up: 3.478 gives 3.47 with DosDecimales, 3.45 with
        // UnDecimal and 3.4 with Material. CeroDecimales truncates toward zero, so -3.9 gives -3.
        Assert.Equal(3.47m, item.Redondea(3.478m, TipoRedondeo.DosDecimales));
        Assert.Equal(3.45m, item.Redondea(3.478m, TipoRedondeo.UnDecimal));
        Assert.Equal(-3m, item.Redondea(-3.9m, TipoRedondeo.CeroDecimales));
        Assert.Equal(3.4m, item.Redondea(3.478m, TipoRedondeo.Material));
    }

    [Fact]
    public void TotalesDeLaCotizacionSalenDeSusDetalles()
    {
        var cotizacion = new Cotizacion { DescuentoGlobal = 10, Flete = 5, Iva = 2 };
        cotizacion.Detalles = new BindingList<DetalleCotizacion>
        {
            new DetalleCotizacion(cotizacion) { Cantidad = 10, Precio = 50, PorcentajeDeDescuento = 20 },
            new DetalleCotizacion(cotizacion) { Cantidad = 1, Precio = 100 }
        };
        // First line: 10 × 50 = 500, less 20% = 400. Importe adds the second line, 400 + 100 =
        // 500, without DescuentoGlobal. ImpConIva is expected to be 500 − 10 + 5 + 2 = 497.
        Assert.Equal(400m, cotizacion.Detalles[0].Total);
        Assert.Equal(500m, cotizacion.Importe);
        Assert.Equal(497m, cotizacion.ImpConIva);
    }

    [Fact]
    public void LasLineasMidenLoOrdenadoYLoSolicitadoConSuPropiaCantidad()
    {
        var requisitada = new DetalleRequisicion { CantidadRequisitada = 10, CantidadRequisitadaOriginal = 10, CantidadSurtida = 10, CantidadOrdenada = 5 };
        // Only 5 of the 10 requisitioned are ordered, so the line is not fully ordered even though
        // all 10 are supplied.
        Assert.False(requisitada.TotalmenteOrdenada);

        var ordenada = new DetalleOrdenDeCompra { Cantidad = 10, CantidadSolicitada = 4 };
        Assert.Equal(10m, ordenada.Cantidad);
        // Left to supply is Cantidad less CantidadSolicitada: 10 − 4 = 6.
        Assert.Equal(6m, ordenada.CantidadPorSurtir);
        Assert.False(ordenada.TotalmenteSurtida);
    }

    [Fact]
    public void LasUnidadesSeBuscanYSeConviertenEnSuCategoria()
    {
        var peso = new CategoriaUnidad { Categoria = "Peso", Detalles = new BindingList<DetalleCategoriaUnidad>
        {
            new DetalleCategoriaUnidad { Unidad = "KG", ValorDeUso = 1 },
            new DetalleCategoriaUnidad { Unidad = "TON", ValorDeUso = 1000 },
            new DetalleCategoriaUnidad { Unidad = "G", ValorDeUso = 0.001m }
        } };
        // Equivalences are keyed by unit and relative to KG: a TON is 1000 and a G is 0.001.
        var equivalencias = peso.BuildEquivalencias("KG");
        Assert.Equal(1000m, equivalencias["TON"]);
        Assert.Equal(0.001m, equivalencias["G"]);

        var insumo = new Insumo { UnidadUniversal = "KG", CategoriaDeManejo = "Peso" };
        // GetCategoria finds the category among those passed in that contains the given unit.
        Assert.Equal("Peso", insumo.GetCategoria("TON", new[] { peso }));
    }

    [Fact]
    public void CopyPropertiesCopiaUnaFacturaYLasLineas()
    {
        var copia = new Factura();
        // With false, CopyProperties still copies ImportePagado, and CantidadSolicitada on a line.
        // The last call only has to run without throwing on blank objects.
        copia.CopyProperties(new Factura { Clave = "F-1", ImportePagado = 5 }, false);
        Assert.Equal(5m, copia.ImportePagado);
        var linea = new DetalleSolicitudDeSurtido();
        linea.CopyProperties(new DetalleSolicitudDeSurtido { CantidadSolicitada = 3 }, false);
        Assert.Equal(3m, linea.CantidadSolicitada);
        new DetalleRequisicion().CopyProperties(new DetalleRequisicion(), false);
    }

    [Fact]
    public void EmailConMayusculasEsValido()
    {
        // A mixed-case address must pass the Email check.
        Assert.True(new Persona().IsValid("Juan.Perez@Empresa.MX", "Email", new List<ValidationResult>()));
    }
}
