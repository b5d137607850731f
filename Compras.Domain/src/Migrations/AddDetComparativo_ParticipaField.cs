/*
 * Entity Framework migration that adds a required boolean Participa column to DetalleComparativo,
 * where the default of true fills existing rows; Down drops the column.
 */
namespace Compras.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddDetComparativo_ParticipaField : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.DetalleComparativo", "Participa", c => c.Boolean(nullable: false, defaultValue: true));

        }
        
        public override void Down()
        {
            DropColumn("dbo.DetalleComparativo", "Participa");
        }
    }
}
