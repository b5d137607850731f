/*
 * Adds two columns to dbo.Requisiciones: a string ClaveOrdenCreada and an integer StatusEnOrden.
 * Down drops StatusEnOrden first and then ClaveOrdenCreada, reversing the order of Up.
 */
namespace Compras.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ModifyStatusdoRequisicion : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Requisiciones", "ClaveOrdenCreada", c => c.String());
            AddColumn("dbo.Requisiciones", "StatusEnOrden", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Requisiciones", "StatusEnOrden");
            DropColumn("dbo.Requisiciones", "ClaveOrdenCreada");
        }
    }
}
