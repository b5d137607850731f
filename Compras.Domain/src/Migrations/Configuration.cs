/*
 * Configures migrations for ComprasContext with automatic migrations turned off and no seed data.
 */
using System.Data.Entity.Migrations;

namespace Compras.Domain.Migrations
{
    internal sealed class Configuration : DbMigrationsConfiguration<ComprasContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
        }

        protected override void Seed(ComprasContext context)
        {
        }
    }
}
