/*
 * Entity Framework code-first migration that adds the DetalleRequisicionMaterial table, linked to
 * dbo.RequisicionMaterial by a foreign key, and redefines text columns on several existing tables
 * with new nullability and length limits. Up applies these changes and Down reverses them,
 * removing the new table's foreign key and index first and dropping the table itself last.
 */
namespace Compras.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ActualizaClaves : DbMigration
    {
        public override void Up()
        {
            // Each detail row belongs to one RequisicionMaterial through the required
            // RequisicionMaterialID, which is indexed for the foreign key. NumeroParteID and
            // UsuarioID are nullable and get no constraint here.
            CreateTable(
                "dbo.DetalleRequisicionMaterial",
                c => new
                    {
                        DetalleRequisicionMaterialID = c.Int(nullable: false, identity: true),
                        RequisicionMaterialID = c.Int(nullable: false),
                        NumeroDetalleRequisicionMaterial = c.Int(nullable: false),
                        NumeroParteID = c.Int(),
                        Descripcion = c.String(),
                        Cantidad = c.Int(nullable: false),
                        Observaciones = c.String(),
                        Actualizacion = c.DateTime(nullable: false),
                        UsuarioID = c.Int(),
                    })
                .PrimaryKey(t => t.DetalleRequisicionMaterialID)
                .ForeignKey("dbo.RequisicionMaterial", t => t.RequisicionMaterialID)
                .Index(t => t.RequisicionMaterialID);
            
            // Setting nullable: false makes the database reject this alteration if any existing
            // row holds NULL in the column, so such rows must be filled before Up runs.
            AlterColumn("dbo.Material", "Nombre", c => c.String(nullable: false, maxLength: 50));
            AlterColumn("dbo.Material", "Observaciones", c => c.String(nullable: false, maxLength: 150));
            // With unicode: false and maxLength 250 this maps to varchar(250) on SQL Server. A
            // string with no maxLength, like DescripcionPartida below, maps to nvarchar(max).
            AlterColumn("dbo.NumeroParte", "Descripcion", c => c.String(nullable: false, maxLength: 250, unicode: false));
            AlterColumn("dbo.NumeroParte", "NumeroParte1", c => c.String(nullable: false, maxLength: 250, unicode: false));
            AlterColumn("dbo.OrdenCompraProveedorDetalle", "DescripcionPartida", c => c.String(nullable: false));
            AlterColumn("dbo.OrdenTrabajoProveedor", "Concepto", c => c.String(nullable: false, unicode: false));
            AlterColumn("dbo.RequisicionDescripcion", "ClaveRequisicion", c => c.String(nullable: false, maxLength: 100));
            AlterColumn("dbo.RequisicionDescripcion", "Descripcion", c => c.String(maxLength: 250));
            AlterColumn("dbo.RequisicionMaterialTipo", "Nombre", c => c.String(nullable: false, maxLength: 50));
            AlterColumn("dbo.Solicitante", "NumeroEmpleado", c => c.String(nullable: false, maxLength: 10));
            AlterColumn("dbo.Solicitante", "Nombre", c => c.String(nullable: false, maxLength: 100));
            AlterColumn("dbo.SolicitanteMaterial", "Email", c => c.String(nullable: false, maxLength: 100));
            // The two Expediente columns go the other way from the rest: they become nullable with
            // no length limit.
            AlterColumn("dbo.Expediente", "NumeroParte", c => c.String());
            AlterColumn("dbo.Expediente", "Descripcion", c => c.String());
        }
        
        public override void Down()
        {
            // The foreign key and index on the new table are removed before the other columns are
            // restored.
            DropForeignKey("dbo.DetalleRequisicionMaterial", "RequisicionMaterialID", "dbo.RequisicionMaterial");
            DropIndex("dbo.DetalleRequisicionMaterial", new[] { "RequisicionMaterialID" });
            // Making Descripcion non-nullable again fails if any Expediente row stored NULL while
            // Up was in effect.
            AlterColumn("dbo.Expediente", "Descripcion", c => c.String(nullable: false));
            AlterColumn("dbo.Expediente", "NumeroParte", c => c.String(maxLength: 15, unicode: false));
            AlterColumn("dbo.SolicitanteMaterial", "Email", c => c.String());
            AlterColumn("dbo.Solicitante", "Nombre", c => c.String());
            AlterColumn("dbo.Solicitante", "NumeroEmpleado", c => c.String());
            AlterColumn("dbo.RequisicionMaterialTipo", "Nombre", c => c.String());
            AlterColumn("dbo.RequisicionDescripcion", "Descripcion", c => c.String());
            AlterColumn("dbo.RequisicionDescripcion", "ClaveRequisicion", c => c.String());
            AlterColumn("dbo.OrdenTrabajoProveedor", "Concepto", c => c.String(unicode: false));
            AlterColumn("dbo.OrdenCompraProveedorDetalle", "DescripcionPartida", c => c.String());
            // Shrinking NumeroParte1 from 250 back to 15 characters fails on SQL Server if any
            // stored value is longer than 15.
            AlterColumn("dbo.NumeroParte", "NumeroParte1", c => c.String(nullable: false, maxLength: 15, unicode: false));
            AlterColumn("dbo.NumeroParte", "Descripcion", c => c.String(maxLength: 255, unicode: false));
            AlterColumn("dbo.Material", "Observaciones", c => c.String(maxLength: 255));
            AlterColumn("dbo.Material", "Nombre", c => c.String(maxLength: 50));
            // Dropping the table discards every row recorded in DetalleRequisicionMaterial.
            DropTable("dbo.DetalleRequisicionMaterial");
        }
    }
}
