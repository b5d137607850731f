using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace Compras.Domain
{
    /// <summary>
    /// Entity Framework sobre SQLite: registra el proveedor que usa ComprasContext.
    /// </summary>
    public class ComprasDbConfiguration : DbConfiguration
    {
        public ComprasDbConfiguration()
        {
            var servicios = (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices));
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", servicios);
            SetProviderServices("System.Data.SQLite.EF6", servicios);
        }
    }

    /// <summary>
    /// CHARINDEX(buscado, texto), que Entity Framework usa en StartsWith/Contains/IndexOf: posición desde 1, 0 si no está.
    /// </summary>
    [SQLiteFunction(Name = "CHARINDEX", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class CharIndexFunction : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[1] == null || args[0] is System.DBNull || args[1] is System.DBNull)
                return null;
            return args[1].ToString().IndexOf(args[0].ToString(), System.StringComparison.Ordinal) + 1;
        }
    }
}
