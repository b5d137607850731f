/*
 * Tightens column definitions on the requisition header and detail, Activo and Productos tables.
 * Up gives each string a length limit, makes every column here except FolioSolicitado and Notas
 * NOT NULL, and keeps unicode:false columns as varchar. Down widens each string back to an
 * unbounded nullable column and Cantidad back to a nullable int. Each Down call undoes one Up
 * call, listed in reverse order, so the two lists should be edited together.
 */
namespace Compras.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Longitudes : DbMigration
    {
        /// <summary>
        /// Each NOT NULL alter needs every existing row to hold a value, and each limit needs
        /// existing values to fit (FolioRequisicion at most 15 characters); otherwise SQL Server
        /// rejects the statement and the migration stops.
        /// </summary>
        public override void Up()
        {
            AlterColumn("dbo.EncabezadoRequisicion", "FolioRequisicion", c => c.String(nullable: false, maxLength: 15, unicode: false));
            AlterColumn("dbo.EncabezadoRequisicion", "DeptoSolicitante", c => c.String(nullable: false, maxLength: 50));
            // FolioSolicitado stays nullable and, lacking unicode:false, becomes a fixed-width
            // nchar(15), so shorter values are padded with spaces to 15 characters.
            AlterColumn("dbo.EncabezadoRequisicion", "FolioSolicitado", c => c.String(maxLength: 15, fixedLength: true));
            AlterColumn("dbo.EncabezadoRequisicion", "Notas", c => c.String(maxLength: 2000, unicode: false));
            AlterColumn("dbo.EncabezadoRequisicion", "Usuario_actualizacion", c => c.String(nullable: false, maxLength: 50, unicode: false));
            AlterColumn("dbo.EncabezadoRequisicion", "Usuario_creacion", c => c.String(nullable: false, maxLength: 50, unicode: false));
            // Cantidad becomes NOT NULL, so rows still holding null would block this alter.
            AlterColumn("dbo.DetalleRequisicion", "Cantidad", c => c.Int(nullable: false));
            AlterColumn("dbo.Activo", "Usuario_actualizacion", c => c.String(nullable: false, maxLength: 50, unicode: false));
            AlterColumn("dbo.Activo", "Usuario_creacion", c => c.String(nullable: false, maxLength: 50, unicode: false));
            AlterColumn("dbo.Productos", "ClaveProdServ", c => c.String(nullable: false, maxLength: 8, unicode: false));
            AlterColumn("dbo.Productos", "ClaveUnidad", c => c.String(nullable: false, maxLength: 3, unicode: false));
            AlterColumn("dbo.Productos", "Descripcion", c => c.String(nullable: false, maxLength: 200, unicode: false));
            AlterColumn("dbo.Productos", "NumeroIdentificacion", c => c.String(nullable: false, maxLength: 100, unicode: false));
            AlterColumn("dbo.Productos", "Usuario_actualizacion", c => c.String(nullable: false, maxLength: 50, unicode: false));
            AlterColumn("dbo.Productos", "Usuario_creacion", c => c.String(nullable: false, maxLength: 50, unicode: false));
        }
        
        public override void Down()
        {
            // No maxLength or nullable:false here, so each column returns to a nullable (max)
            // type; unicode:false keeps varchar, while DeptoSolicitante and the two folios below
            // revert to nvarchar(max).
            AlterColumn("dbo.Productos", "Usuario_creacion", c => c.String(unicode: false));
            AlterColumn("dbo.Productos", "Usuario_actualizacion", c => c.String(unicode: false));
            AlterColumn("dbo.Productos", "NumeroIdentificacion", c => c.String(unicode: false));
            AlterColumn("dbo.Productos", "Descripcion", c => c.String(unicode: false));
            AlterColumn("dbo.Productos", "ClaveUnidad", c => c.String(unicode: false));
            AlterColumn("dbo.Productos", "ClaveProdServ", c => c.String(unicode: false));
            AlterColumn("dbo.Activo", "Usuario_creacion", c => c.String(unicode: false));
            AlterColumn("dbo.Activo", "Usuario_actualizacion", c => c.String(unicode: false));
            AlterColumn("dbo.DetalleRequisicion", "Cantidad", c => c.Int());
            AlterColumn("dbo.EncabezadoRequisicion", "Usuario_creacion", c => c.String(unicode: false));
            AlterColumn("dbo.EncabezadoRequisicion", "Usuario_actualizacion", c => c.String(unicode: false));
            AlterColumn("dbo.EncabezadoRequisicion", "Notas", c => c.String(unicode: false));
            AlterColumn("dbo.EncabezadoRequisicion", "FolioSolicitado", c => c.String());
            AlterColumn("dbo.EncabezadoRequisicion", "DeptoSolicitante", c => c.String());
            AlterColumn("dbo.EncabezadoRequisicion", "FolioRequisicion", c => c.String());
        }
    }
}
