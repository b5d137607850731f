/*
 * Migration that adds a nullable integer NumComparativo column to Comparativo, so existing rows
 * hold null until a number is set; Down drops it.
 */
namespace Compras.Domain.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddNumeroToComparativo : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Comparativo", "NumComparativo", c => c.Int(nullable: true));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Comparativo", "NumComparativo");
        }
    }
}
