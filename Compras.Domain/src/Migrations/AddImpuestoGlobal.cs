/*
 * Migration that adds a required boolean Global column to Impuesto, with a default of true so
 * existing rows get a value; Down removes it.
 */
namespace Compras.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddImpuestoGlobal : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Impuesto", "Global", c => c.Boolean(nullable: false, defaultValue: true));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Impuesto", "Global");
        }
    }
}
