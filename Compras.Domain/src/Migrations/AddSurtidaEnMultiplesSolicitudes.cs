/*
 * Migration that adds a nullable integer SurtidaEnMultiplesSolicitudes column to OrdenCompra, so
 * every existing order starts with null; Down removes the column again.
 */
namespace Compras.Domain.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddSurtidaEnMultiplesSolicitudes : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.OrdenCompra", "SurtidaEnMultiplesSolicitudes", c => c.Int(nullable: true));
        }
        
        public override void Down()
        {
            DropColumn("dbo.OrdenCompra", "SurtidaEnMultiplesSolicitudes");
        }
    }
}
