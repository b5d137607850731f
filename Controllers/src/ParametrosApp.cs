/*
 * Reads and writes Parametro rows, each call opening and disposing its own ComprasContext:
 * GetParametro returns the first row untracked, or null when none exists, and Save inserts or
 * updates by key.
 */
using Compras.Domain;
using Compras.Domain.Entities;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;

namespace Controllers
{
    public class ParametrosApp
    {
        public ParametrosApp() { }

        public Parametro GetParametro()
        {
            using (var datos = new ComprasContext())
                return datos.Parametros.AsNoTracking().FirstOrDefault();
        }

        public void Save(Parametro parametro)
        { 
            using (var datos = new ComprasContext())
            {
                datos.Parametros.AddOrUpdate(parametro);
                datos.SaveChanges();
            }
        }
    }
}
