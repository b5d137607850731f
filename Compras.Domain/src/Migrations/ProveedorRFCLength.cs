/*
 * Restricts dbo.Proveedor.Rfc to a required varchar(13) on upgrade and returns it to a nullable
 * nvarchar(max) on downgrade.
 */
namespace Compras.Domain.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProveedorRFCLength : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Proveedor", "Rfc", c => c.String(nullable: false, maxLength: 13, unicode: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.Proveedor", "Rfc", c => c.String());
        }
    }
}
