/*
 * Adds three columns to dbo.AplicationItems: a boolean ImprimirFolio, a string CamposOcultos and a
 * Guid FromItem. Down drops them in the opposite order, leaving the table as it was before Up ran.
 */
namespace Compras.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddChangeFieldNames : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.AplicationItems", "ImprimirFolio", c => c.Boolean());
            AddColumn("dbo.AplicationItems", "CamposOcultos", c => c.String());
            AddColumn("dbo.AplicationItems", "FromItem", c => c.Guid());
        }
        
        public override void Down()
        {
            DropColumn("dbo.AplicationItems", "FromItem");
            DropColumn("dbo.AplicationItems", "CamposOcultos");
            DropColumn("dbo.AplicationItems", "ImprimirFolio");
        }
    }
}
