namespace Compras.Domain.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class ProyectobaseDeDatosField : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ProyectobaseDeDatosField));
        
        string IMigrationMetadata.Id
        {
            get { return "202407160008569_ProyectobaseDeDatosField"; }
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
