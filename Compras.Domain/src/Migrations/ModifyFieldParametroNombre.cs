/*
 * Migration that limits Parametro.Nombre to 50 characters and makes it nullable; Down turns it
 * back into a required column of unbounded length.
 */
namespace Compras.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ModifyFieldParametroNombre : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Parametro", "Nombre", c => c.String(maxLength: 50));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.Parametro", "Nombre", c => c.String(nullable: false));
        }
    }
}
