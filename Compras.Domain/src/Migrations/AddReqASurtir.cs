/*
 * Adds a nullable integer column CantidadASurtir to dbo.DetalleRequisicion on upgrade, and drops
 * it, with its data, on downgrade.
 */
namespace Compras.Domain.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddReqASurtir : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.DetalleRequisicion", "CantidadASurtir", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("dbo.DetalleRequisicion", "CantidadASurtir");
        }
    }
}
