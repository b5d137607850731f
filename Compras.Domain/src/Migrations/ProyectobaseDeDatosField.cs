/*
 * Entity Framework migration that replaces the nullable basedatosid column on PUsuarios with a
 * PAccesoBDUsuarios link table, where each row pairs a required user with an optional PBasedatoses
 * entry; Down restores the column and removes the table.
 */
namespace Compras.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProyectobaseDeDatosField : DbMigration
    {
        public override void Up()
        {
            // The index must go before the column is dropped, because SQL Server refuses to drop a
            // column an index still uses.
            DropIndex("dbo.PUsuarios", new[] { "basedatosid" });
            CreateTable(
                "dbo.PAccesoBDUsuarios",
                c => new
                    {
                        pkAccesoUsuarioBaseDatos = c.Int(nullable: false, identity: true),
                        fkUsuarios = c.Int(nullable: false),
                        fkbasedatos = c.Int(),
                    })
                .PrimaryKey(t => t.pkAccesoUsuarioBaseDatos)
                .ForeignKey("dbo.PUsuarios", t => t.fkUsuarios, cascadeDelete: false)
                .ForeignKey("dbo.PBasedatoses", t => t.fkbasedatos)
                .Index(t => t.fkUsuarios)
                .Index(t => t.fkbasedatos);
            
            DropColumn("dbo.PUsuarios", "basedatosid");
        }
        
        public override void Down()
        {
            AddColumn("dbo.PUsuarios", "basedatosid", c => c.Int());
            // Foreign keys are dropped before their indexes and table, since both depend on them.
            DropForeignKey("dbo.PAccesoBDUsuarios", "fkbasedatos", "dbo.PBasedatoses");
            DropForeignKey("dbo.PAccesoBDUsuarios", "fkUsuarios", "dbo.PUsuarios");
            DropIndex("dbo.PAccesoBDUsuarios", new[] { "fkbasedatos" });
            DropIndex("dbo.PAccesoBDUsuarios", new[] { "fkUsuarios" });
            DropTable("dbo.PAccesoBDUsuarios");
            // The index is recreated only after the column is re-added.
            CreateIndex("dbo.PUsuarios", "basedatosid");
        }
    }
}
