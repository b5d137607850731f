using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace Compras.Domain.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class LongitudDeCampos : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources;

        public override void Up()
        {
        }

        public override void Down()
        {
        }

        string IMigrationMetadata.Id
        {
            get { return null; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return null; }
        }
    }
}
