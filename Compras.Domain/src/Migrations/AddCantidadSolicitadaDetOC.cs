/*
 * Adds an integer CantidadSolicitada column to dbo.DetalleOrdenes. Down drops it, so rolling back
 * discards any values stored there.
 */
namespace Compras.Domain.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddCantidadSolicitadaDetOC : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.DetalleOrdenes", "CantidadSolicitada", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("dbo.DetalleOrdenes", "CantidadSolicitada");
        }
    }
}
