/*
 * Adds two string columns, OrdenClave and Identificacion, to dbo.DetalleDevoluciones. Down drops
 * them in reverse order, so rolling back restores the table's previous shape.
 */
namespace Compras.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddCamposDevolucionDetOrden : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.DetalleDevoluciones", "OrdenClave", c => c.String());
            AddColumn("dbo.DetalleDevoluciones", "Identificacion", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.DetalleDevoluciones", "Identificacion");
            DropColumn("dbo.DetalleDevoluciones", "OrdenClave");
        }
    }
}
