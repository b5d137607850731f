/*
 * Adds a boolean column to each of two detail tables: NoSurtir on dbo.DetalleSolicitudDeSurtidos
 * and NoSurtido on dbo.DetalleOrdenes. Down removes both, undoing Up in reverse order.
 */
namespace Compras.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddCamposNoSurtidos : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.DetalleSolicitudDeSurtidos", "NoSurtir", c => c.Boolean());
            AddColumn("dbo.DetalleOrdenes", "NoSurtido", c => c.Boolean());
        }
        
        public override void Down()
        {
            DropColumn("dbo.DetalleOrdenes", "NoSurtido");
            DropColumn("dbo.DetalleSolicitudDeSurtidos", "NoSurtir");
        }
    }
}
