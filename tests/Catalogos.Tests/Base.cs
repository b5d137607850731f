using System;
using System.IO;
using Compras.Domain;

/// <summary>
/// Base de datos temporal de cada prueba: ComprasContext le aplica el esquema al abrirla.
/// </summary>
public abstract class ConBaseTemporal : IDisposable
{
    private readonly string archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

    protected ConBaseTemporal()
    {
        ConnectionSingleton.Connection = "Data Source=" + archivo + ";BinaryGUID=True";
    }

    public virtual void Dispose()
    {
        System.Data.SQLite.SQLiteConnection.ClearAllPools();
        File.Delete(archivo);
    }
}
