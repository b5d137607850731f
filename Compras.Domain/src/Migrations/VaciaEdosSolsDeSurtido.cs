/*
 * Both Up and Down are empty, so this step changes no schema when applied or reverted.
 */
namespace Compras.Domain.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class VaciaEdosSolsDeSurtido : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
