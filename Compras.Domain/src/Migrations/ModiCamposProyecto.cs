/*
 * Migration that caps six Proyecto text columns at 50 characters in Up, and in Down restores them
 * to strings with no length limit. Down alters the columns in the reverse order of Up.
 */
namespace Compras.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ModiCamposProyecto : DbMigration
    {
        public override void Up()
        {
            // Each column stays nullable. On SQL Server, shortening a column to 50 characters
            // fails if any stored value is longer than that, so oversized data must be trimmed
            // before Up can run.
            AlterColumn("dbo.Proyecto", "CodigoProyecto", c => c.String(maxLength: 50));
            AlterColumn("dbo.Proyecto", "CodigoProyectoSap", c => c.String(maxLength: 50));
            AlterColumn("dbo.Proyecto", "CodigoCentroCosto", c => c.String(maxLength: 50));
            AlterColumn("dbo.Proyecto", "NombreCentroCosto", c => c.String(maxLength: 50));
            AlterColumn("dbo.Proyecto", "Nombre", c => c.String(maxLength: 50));
            AlterColumn("dbo.Proyecto", "NombreCliente", c => c.String(maxLength: 50));
        }
        
        public override void Down()
        {
            // With no maxLength, String maps to an unbounded type, nvarchar(max) on SQL Server,
            // which removes the 50-character limit set in Up.
            AlterColumn("dbo.Proyecto", "NombreCliente", c => c.String());
            AlterColumn("dbo.Proyecto", "Nombre", c => c.String());
            AlterColumn("dbo.Proyecto", "NombreCentroCosto", c => c.String());
            AlterColumn("dbo.Proyecto", "CodigoCentroCosto", c => c.String());
            AlterColumn("dbo.Proyecto", "CodigoProyectoSap", c => c.String());
            AlterColumn("dbo.Proyecto", "CodigoProyecto", c => c.String());
        }
    }
}
