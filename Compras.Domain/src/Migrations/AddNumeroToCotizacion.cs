/*
 * Migration that adds a nullable integer NumCotizacion column to Cotizacion, so existing rows hold
 * null until a number is set; Down drops it.
 */
namespace Compras.Domain.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddNumeroToCotizacion : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Cotizacion", "NumCotizacion", c => c.Int(nullable: true));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Cotizacion", "NumCotizacion");
        }
    }
}
