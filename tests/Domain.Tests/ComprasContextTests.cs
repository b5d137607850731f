/*
 * Checks that ComprasContext stores and restores entities through a throwaway SQLite file. Each
 * test writes with one context and reads with a new one, so values come from the database and not
 * from the first context's tracked objects. The first test saves a Cotizacion with two lines,
 * reads it back with its lines, deletes it, and confirms the tables are empty. The second checks
 * that a Proveedor keeps its contact's surname and its email. Each test deletes its file in
 * finally, even when an assertion fails.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.IO;
using System.Linq;
using Compras.Domain;
using Compras.Domain.Entities;
using Xunit;

public class ComprasContextTests
{
    [Fact]
    public void CotizacionConDetallesSeGuardaSeLeeYSeBorra()
    {
        var archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        // BinaryGUID=True tells the SQLite provider to store Guid keys as binary; every context in
        // the test uses this same string.
        var conexion = "Data Source=" + archivo + ";BinaryGUID=True";
        var id = Guid.NewGuid();
        try
        {
            using (var contexto = new ComprasContext(conexion))
            {
                var cotizacion = new Cotizacion { ItemId = id, Clave = "COT-1", RequisicionClave = "R-7", ProveedorClave = "P-1", Numero = 2, DireccionDeEntrega = new Direccion() };
                cotizacion.Detalles = new BindingList<DetalleCotizacion>
                {
                    new DetalleCotizacion(cotizacion) { ItemId = Guid.NewGuid(), Clave = "D-1", Cantidad = 2, Precio = 10 },
                    new DetalleCotizacion(cotizacion) { ItemId = Guid.NewGuid(), Clave = "D-2", Cantidad = 1, Precio = 5 }
                };
                contexto.Cotizaciones.Add(cotizacion);
                contexto.SaveChanges();
            }
            using (var contexto = new ComprasContext(conexion))
            {
                // Include loads Detalles in the same query; the filter on ItemId and the Clave
                // prefix must match exactly one row or Single throws.
                var leida = contexto.Cotizaciones.Include("Detalles").Single(c => c.ItemId == id && c.Clave.StartsWith("COT"));
                Assert.Equal(new[] { "D-1", "D-2" }, leida.Detalles.Select(d => d.Clave).OrderBy(c => c));
                // Importe is expected to be the sum of the lines: 2 × 10 + 1 × 5 = 25.
                Assert.Equal(25m, leida.Importe);
                // The lines are removed before the header, and ToList takes a copy so removing
                // entities does not change the collection being enumerated.
                contexto.DetallesCotizacion.RemoveRange(leida.Detalles.ToList());
                contexto.Cotizaciones.Remove(leida);
                contexto.SaveChanges();
            }
            using (var contexto = new ComprasContext(conexion))
            {
                Assert.False(contexto.Cotizaciones.Any() || contexto.DetallesCotizacion.Any());
                // The test never adds a Parametros row, yet exactly one named "Folio" must be
                // present after the deletions.
                Assert.Equal("Folio", contexto.Parametros.Single().Nombre);
            }
        }
        finally
        {
            File.Delete(archivo);
        }
    }

    [Fact]
    public void ProveedorGuardaElCorreoYElApellidoDeSuContacto()
    {
        var archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        var conexion = "Data Source=" + archivo + ";BinaryGUID=True";
        try
        {
            using (var contexto = new ComprasContext(conexion))
            {
                var proveedor = new Proveedor { ItemId = Guid.NewGuid(), Clave = "PR1", Contacto = new Contacto { Apellido = "Pérez" } };
                proveedor.ContactoEmail = "ana@proveedor.mx";
                contexto.Proveedores.Add(proveedor);
                contexto.SaveChanges();
            }
            using (var contexto = new ComprasContext(conexion))
            {
                var leido = contexto.Proveedores.Single();
                // Both stored values are joined into one string, so a single assertion checks the
                // surname and the email together.
                Assert.Equal("Pérez ana@proveedor.mx", leido.Contacto.Apellido + " " + leido.ContactoEmail);
            }
        }
        finally
        {
            File.Delete(archivo);
        }
    }
}
