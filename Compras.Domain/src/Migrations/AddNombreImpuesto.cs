/*
 * Migration that adds an optional Nombre text column of up to 50 characters to Impuesto; Down
 * drops the column along with any stored names.
 */
namespace Compras.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddNombreImpuesto : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Impuesto", "Nombre", c => c.String(maxLength: 50));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Impuesto", "Nombre");
        }
    }
}
