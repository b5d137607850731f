/*
 * Migration that makes Impuesto.Global a nullable boolean by dropping and re-adding the column
 * rather than altering it, so Up discards every stored Global value and leaves rows null.
 */
namespace Compras.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class CambiarImpuesto : DbMigration
    {
        public override void Up()
        {
            DropColumn("dbo.Impuesto", "Global");
            AddColumn("dbo.Impuesto", "Global", c => c.Boolean());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Impuesto", "Global");
            AddColumn("dbo.Impuesto", "Global", c => c.Boolean(nullable: false));
        }
    }
}
