/*
 * Up and Down are both empty, so applying or reverting this step alters no table.
 */
namespace Compras.Domain.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddReqASurtir1 : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
