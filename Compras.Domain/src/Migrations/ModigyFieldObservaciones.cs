/*
 * Sets length limits on the purchase-order header and detail string columns and makes them
 * non-unicode varchar, leaving every one nullable; Observaciones in both tables becomes
 * varchar(max). Down lifts the limits again in reverse order, returning the Usuario and
 * Observaciones columns to varchar(max) and the rest to nvarchar(max).
 */
namespace Compras.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ModigyFieldObservaciones : DbMigration
    {
        /// <summary>
        /// Since every column here stays nullable, only values longer than the new limits can block
        /// an alter; for example, any Estado_Ordencompra value of two or more characters fails the
        /// varchar(1) change.
        /// </summary>
        public override void Up()
        {
            AlterColumn("dbo.DetalleOrdenCompra", "Usuario_actualizacion", c => c.String(maxLength: 50, unicode: false));
            AlterColumn("dbo.DetalleOrdenCompra", "Usuario_creacion", c => c.String(maxLength: 50, unicode: false));
            AlterColumn("dbo.DetalleOrdenCompra", "Observaciones", c => c.String(unicode: false));
            AlterColumn("dbo.DetalleOrdenCompra", "Estado_Ordencompra", c => c.String(maxLength: 1, unicode: false));
            // Nombreresponsable and FolioFactura get the widest bounded limit here, 1000
            // characters, while UsoCFDI is held to 4.
            AlterColumn("dbo.EncabezadoOrdenCompra", "Nombreresponsable", c => c.String(maxLength: 1000, unicode: false));
            AlterColumn("dbo.EncabezadoOrdenCompra", "Observaciones", c => c.String(unicode: false));
            AlterColumn("dbo.EncabezadoOrdenCompra", "UsoCFDI", c => c.String(maxLength: 4, unicode: false));
            AlterColumn("dbo.EncabezadoOrdenCompra", "MetodoPago", c => c.String(maxLength: 50, unicode: false));
            AlterColumn("dbo.EncabezadoOrdenCompra", "FolioFactura", c => c.String(maxLength: 1000, unicode: false));
            AlterColumn("dbo.EncabezadoOrdenCompra", "Estado_Ordencompra", c => c.String(maxLength: 1, unicode: false));
            AlterColumn("dbo.EncabezadoOrdenCompra", "Usuario_actualizacion", c => c.String(maxLength: 50, unicode: false));
            AlterColumn("dbo.EncabezadoOrdenCompra", "Usuario_creacion", c => c.String(maxLength: 50, unicode: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.EncabezadoOrdenCompra", "Usuario_creacion", c => c.String(unicode: false));
            AlterColumn("dbo.EncabezadoOrdenCompra", "Usuario_actualizacion", c => c.String(unicode: false));
            // Estado_Ordencompra, FolioFactura, MetodoPago, UsoCFDI and Nombreresponsable have no
            // unicode:false in Down, so they come back as nvarchar(max), unlike the varchar
            // columns around them.
            AlterColumn("dbo.EncabezadoOrdenCompra", "Estado_Ordencompra", c => c.String());
            AlterColumn("dbo.EncabezadoOrdenCompra", "FolioFactura", c => c.String());
            AlterColumn("dbo.EncabezadoOrdenCompra", "MetodoPago", c => c.String());
            AlterColumn("dbo.EncabezadoOrdenCompra", "UsoCFDI", c => c.String());
            AlterColumn("dbo.EncabezadoOrdenCompra", "Observaciones", c => c.String(unicode: false));
            AlterColumn("dbo.EncabezadoOrdenCompra", "Nombreresponsable", c => c.String());
            AlterColumn("dbo.DetalleOrdenCompra", "Estado_Ordencompra", c => c.String());
            AlterColumn("dbo.DetalleOrdenCompra", "Observaciones", c => c.String(unicode: false));
            AlterColumn("dbo.DetalleOrdenCompra", "Usuario_creacion", c => c.String(unicode: false));
            AlterColumn("dbo.DetalleOrdenCompra", "Usuario_actualizacion", c => c.String(unicode: false));
        }
    }
}
