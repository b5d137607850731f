/*
 * Tests the repository and the clave helpers in LinQUtils. First runs against a temporary SQLite
 * file holding two Banco rows that share a Nombre. NextClaveDetalle and Renumera work on in-memory
 * lists.
 */
using System;
using System.IO;
using System.Linq;
using Compras.Domain;
using Compras.Domain.Entities;
using Xunit;

public class RepositorioTests
{
    [Fact]
    public void FirstConDosCoincidenciasDaUnaDeEllas()
    {
        var archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        var conexion = "Data Source=" + archivo + ";BinaryGUID=True";
        try
        {
            using (var contexto = new ComprasContext(conexion))
            {
                foreach (var clave in new[] { "A", "B" })
                    contexto.Set<Banco>().Add(new Banco { ItemId = Guid.NewGuid(), Clave = clave, Nombre = "Mismo" });
                contexto.SaveChanges();
            }
            using (var contexto = new ComprasContext(conexion))
            {
                // First must return one of the two matches rather than throw as Single would;
                // either one has Nombre "Mismo".
                Assert.Equal("Mismo", new RepositoryBase<Banco>(contexto).First(b => b.Nombre == "Mismo").Nombre);
            }
        }
        finally
        {
            File.Delete(archivo);
        }
    }

    [Fact]
    public void NextClaveDetalleSigueALaMayorNumericaConSuAncho()
    {
        // The next clave follows the numerically largest, so keys 1 to 10 give "11", where text
        // order would pick "9". Leading zeros keep the width, so "009" becomes "010".
        Assert.Equal("11", LinQUtils.NextClaveDetalle(Enumerable.Range(1, 10).Select(n => new Banco { Clave = n.ToString() })));
        Assert.Equal("010", LinQUtils.NextClaveDetalle(new[] { new Banco { Clave = "008" }, new Banco { Clave = "009" } }));
    }

    [Fact]
    public void RenumeraCierraElHuecoYConservaElAncho()
    {
        // A two-digit sequence without gaps comes back unchanged, keeping its zero padding.
        var sinHueco = Enumerable.Range(1, 10).Select(n => new Banco { Clave = n.ToString("00") }).ToList();
        LinQUtils.Renumera(sinHueco);
        Assert.Equal(Enumerable.Range(1, 10).Select(n => n.ToString("00")), sinHueco.Select(d => d.Clave));

        // Keys 1, 2, 4 are renumbered to 1, 2, 3, in list order.
        var conHueco = new[] { "1", "2", "4" }.Select(c => new Banco { Clave = c }).ToList();
        LinQUtils.Renumera(conHueco);
        Assert.Equal(new[] { "1", "2", "3" }, conHueco.Select(d => d.Clave));
    }
}
