/*
 * Adds a string column OrdenCantidadCreada to dbo.Requisiciones. Down drops it, discarding
 * whatever was stored in that column.
 */
namespace Compras.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddOrdenCreadaEnRequisicion : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Requisiciones", "OrdenCantidadCreada", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Requisiciones", "OrdenCantidadCreada");
        }
    }
}
