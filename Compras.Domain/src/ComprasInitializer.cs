/*
 * Seeds default data into a ComprasContext through the Entity Framework migrations seed hook. Seed
 * delegates to SeedDefaults, which runs the table steps in a fixed order. Steps that touch data
 * first check that their set is empty.
 */
using Compras.Domain.Entities;
using System.Data.Entity;
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Linq;

namespace Compras.Domain
{
    public class ComprasInitializer : System.Data.Entity.Migrations.DbMigrationsConfiguration<ComprasContext>
    {
        public void SeedDefaults(ComprasContext context)
        {
            SeedProducts(context);
            SeedProyectos(context);
            SeedSolicitante(context);
            SeedAutorizante(context);
            SeedComprador(context);
            SeedParametros(context);
        }

        public void SeedProducts(ComprasContext context)
        {
            
        }

        public void SeedProyectos (ComprasContext context)
        {
            if (!context.Set<Proyecto>().Any())
            {
                context.SaveChanges();
            }
        }
        public void SeedSolicitante(ComprasContext context)
        {
            // SeedSolicitante and SeedAutorizante test the same Usuario set, so once any user
            // exists both skip their block.
            if (!context.Set<Usuario>().Any())
            {
                context.SaveChanges();
            }
        }
        public void SeedAutorizante(ComprasContext context)
        {
            if (!context.Set<Usuario>().Any())
            {
                context.SaveChanges();
            }
        }
        public void SeedComprador(ComprasContext context)
        {
        }

        public void SeedParametros(ComprasContext context)
        {
            if (!context.Set<Parametro>().Any())
            {
                // The Folio parameter starts at "0" with a new Guid key, and the empty-table check
                // keeps reruns from duplicating it.
                context.Set<Parametro>().Add(new Parametro {ItemId=System.Guid.NewGuid(),Clave="Folio",Nombre="Folio",Valor="0"});
                context.SaveChanges();
            }
        }
        /// <summary>
        /// Migrations call this after applying updates, and the public SeedDefaults exposes the
        /// same steps for direct use.
        /// </summary>
        protected override void Seed(ComprasContext context)
        {
            SeedDefaults(context);
        }
    }
}
