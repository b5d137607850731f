namespace Compras.Domain.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class AddCamposDevolucionDetOrden : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddCamposDevolucionDetOrden));
        
        string IMigrationMetadata.Id
        {
            get { return "202210200137056_AddCamposDevolucionDetOrden"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
