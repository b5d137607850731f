using System;
using System.Data.Entity.Migrations;
    
namespace Compras.Domain.Migrations
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class InitialCreate : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(InitialCreate));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return null; }
        }
    
        public override void Up()
        {
            CreateTable(
                "dbo.CatalogoEmpresa",
                c => new
                    {
                        EmpresaId = c.Int(nullable: false, identity: true),
                        Nombre = c.String(nullable: false, maxLength: 50),
                    })
                .PrimaryKey(t => t.EmpresaId);
            
            CreateTable(
                "dbo.CatalogoSucursal",
                c => new
                    {
                        SucursalId = c.Int(nullable: false),
                        EmpresaId = c.Int(nullable: false),
                        Nombre = c.String(nullable: false, maxLength: 50),
                    })
                .PrimaryKey(t => new { t.SucursalId, t.EmpresaId })
                .ForeignKey("dbo.CatalogoEmpresa", t => t.EmpresaId, cascadeDelete: false)
                .Index(t => t.EmpresaId);
            
            CreateTable(
                "dbo.CatalogoCategoria",
                c => new
                    {
                        CategoriaId = c.Int(nullable: false, identity: true),
                        EmpresaId = c.Int(nullable: false),
                        Nombre = c.String(nullable: false, maxLength: 50),
                    })
                .PrimaryKey(t => t.CategoriaId);
            
            CreateTable(
                "dbo.CatalogoDescuento",
                c => new
                    {
                        DescuentoId = c.Int(nullable: false, identity: true),
                        Nombre = c.String(nullable: false, maxLength: 50),
                        Descripcion = c.String(),
                        Tipo = c.Int(nullable: false),
                        ValorMaximo = c.Double(),
                        IntervaloSuperior = c.Int(nullable: false),
                        ValorSuperior = c.Double(nullable: false),
                        IntervaloInferior = c.Int(),
                        ValorInferior = c.Double(),
                    })
                .PrimaryKey(t => t.DescuentoId);
            
            CreateTable(
                "dbo.ListaPrecios",
                c => new
                    {
                        EmpresaId = c.Int(nullable: false),
                        CuentaBancariaId = c.Int(nullable: false, identity: true),
                        CuentaBancaria = c.Int(nullable: false),
                        Descripcion = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.CuentaBancariaId)
                .ForeignKey("dbo.CatalogoCuentaBancaria", t => new { t.CuentaBancaria, t.EmpresaId }, cascadeDelete: true)
                .ForeignKey("dbo.CatalogoEmpresa", t => t.EmpresaId, cascadeDelete: false)
                .Index(t => t.EmpresaId)
                .Index(t => t.CuentaBancaria);
            
            CreateTable(
                "dbo.CatalogoCuentaBancaria",
                c => new
                    {
                        EmpresaId = c.Int(nullable: false),
                        CuentaBancariaId = c.Int(nullable: false, identity: true),
                        CuentaBancaria = c.Int(nullable: false),
                        BancoId = c.Int(nullable: false),
                        Descripcion = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => new { t.CuentaBancariaId, t.EmpresaId })
                .ForeignKey("dbo.CatalogoBanco", t => new { t.BancoId, t.EmpresaId }, cascadeDelete: true)
                .ForeignKey("dbo.CatalogoEmpresa", t => t.EmpresaId, cascadeDelete: true)
                .Index(t => new { t.CuentaBancariaId, t.EmpresaId }, unique: true, name: "IX_CatalogoCuentaBancaria_BancoId");
            
            CreateTable(
                "dbo.CatalogoBanco",
                c => new
                    {
                        EmpresaId = c.Int(nullable: false),
                        BancoId = c.Int(nullable: false, identity: true),
                        Nombre = c.String(nullable: false, maxLength: 10),
                        Descripcion = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => new { t.BancoId, t.EmpresaId });
            
            CreateTable(
                "dbo.CatalogoMoneda",
                c => new
                    {
                        EmpresaId = c.Int(nullable: false),
                        MonedaId = c.Int(nullable: false, identity: true),
                        Moneda = c.Int(nullable: false),
                        Descripcion = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => new { t.MonedaId, t.EmpresaId })
                .ForeignKey("dbo.CatalogoEmpresa", t => t.EmpresaId, cascadeDelete: true)
                .Index(t => new { t.MonedaId, t.EmpresaId }, unique: true, name: "IX_CatalogoMoneda_EmpresaId");
            
            CreateTable(
                "dbo.CatalogoColor",
                c => new
                    {
                        ColorId = c.Int(nullable: false, identity: true),
                        Nombre = c.String(nullable: false, maxLength: 10),
                        Descripcion = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.ColorId);
            
            CreateTable(
                "dbo.ConfiguracionListaPrecio",
                c => new
                    {
                        ListaPrecioId = c.Int(nullable: false, identity: true),
                        EmpresaId = c.Int(nullable: false),
                        Nombre = c.String(nullable: false, maxLength: 50),
                        Descripcion = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.ListaPrecioId)
                .ForeignKey("dbo.CatalogoEmpresa", t => t.EmpresaId, cascadeDelete: true)
                .Index(t => t.EmpresaId);
            
            CreateTable(
                "dbo.CatalogoTipoMovimientoCuentaBancaria",
                c => new
                    {
                        TipoMovimientoCuentaBancariaId = c.Int(nullable: false, identity: true),
                        EmpresaId = c.Int(nullable: false),
                        Nombre = c.String(maxLength: 10),
                        Descripcion = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.TipoMovimientoCuentaBancariaId);
            
            CreateTable(
                "dbo.CatalogoUnidadMedida",
                c => new
                    {
                        UnidadMedidaId = c.Int(nullable: false, identity: true),
                        EmpresaId = c.Int(nullable: false),
                        UnidadMedida = c.Int(nullable: false),
                        Descripcion = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.UnidadMedidaId)
                .ForeignKey("dbo.CatalogoEmpresa", t => t.EmpresaId, cascadeDelete: true)
                .Index(t => t.EmpresaId);
            
            CreateTable(
                "dbo.CatalogoVendedor",
                c => new
                    {
                        VendedorId = c.Int(nullable: false, identity: true),
                        EmpresaId = c.Int(nullable: false),
                        Nombre = c.String(nullable: false, maxLength: 50),
                        Identidad = c.String(maxLength: 50),
                        RTN = c.String(maxLength: 14),
                        CorreoElectronico = c.String(nullable: false, maxLength: 50),
                        Telefono = c.String(nullable: false, maxLength: 11),
                        Descripcion = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.VendedorId)
                .ForeignKey("dbo.CatalogoEmpresa", t => t.EmpresaId, cascadeDelete: true)
                .Index(t => t.EmpresaId);
            
            CreateTable(
                "dbo.Usuario",
                c => new
                    {
                        UsuarioId = c.Int(nullable: false, identity: true),
                        EmpresaId = c.Int(nullable: false),
                        UserName = c.String(nullable: false, maxLength: 100),
                        Password = c.String(),
                        FullName = c.String(),
                        IsActive = c.Boolean(nullable: false),
                        IsAdmin = c.Boolean(nullable: false),
                        UserCreation = c.String(),
                        DateCreation = c.DateTime(nullable: false),
                        DateLastLogin = c.DateTime(),
                        UserLastModif = c.String(),
                        DateLastModif = c.DateTime(),
                        Email = c.String(),
                        Description = c.String(),
                        ConfigurationId = c.Int(nullable: false),
                        TipoMonedaId = c.Int(nullable: false),
                        FacturaCompraId = c.Int(nullable: false),
                        TicketCompraId = c.Int(nullable: false),
                        OrdenCompraId = c.Int(nullable: false),
                        FacturaVentaId = c.Int(nullable: false),
                        TicketVentaId = c.Int(nullable: false),
                        OrdenVentaId = c.Int(nullable: false),
                        FacturaCreditoId = c.Long(nullable: false),
                        FacturaCreditoNotaDebitoId = c.Long(nullable: false),
                        FacturaCreditoNotaCreditoId = c.Long(nullable: false),
                        FacturaFiscalCaiFechaLimite = c.DateTime(nullable: false),
                        FacturaFiscalCaiActual = c.String(nullable: false, maxLength: 40),
                        FacturaFiscalCaiNumero = c.Long(nullable: false),
                        FacturaFiscalCaiTotal = c.Long(nullable: false),
                        FacturaFiscalCaiDesde = c.String(nullable: false, maxLength: 40),
                        FacturaFiscalCaiHasta = c.String(nullable: false, maxLength: 40),
                        FacturaFiscalCaiChecked = c.Boolean(nullable: false),
                        Token = c.String(),
                        Ambiente = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.UsuarioId)
                .ForeignKey("dbo.CatalogoEmpresa", t => t.EmpresaId, cascadeDelete: true)
                .Index(t => t.EmpresaId);
            
            CreateTable(
                "dbo.CatalogoUsuarioRol",
                c => new
                    {
                        RolId = c.Int(nullable: false, identity: true),
                        EmpresaId = c.Int(nullable: false),
                        UsuarioId = c.Int(nullable: false),
                        Nombre = c.String(nullable: false, maxLength: 50),
                    })
                .PrimaryKey(t => t.RolId);
            
            CreateTable(
                "dbo.CatalogoTasaCambio",
                c => new
                    {
                        TasaId = c.Int(nullable: false, identity: true),
                        EmpresaId = c.Int(nullable: false),
                        MonedaOrigen = c.Int(nullable: false),
                        MonedaDestino = c.Int(nullable: false),
                        Tasa = c.Double(nullable: false),
                        FechaRegistro = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.TasaId);
            
            CreateTable(
                "dbo.CatalogoZona",
                c => new
                    {
                        ZonaId = c.Int(nullable: false, identity: true),
                        EmpresaId = c.Int(nullable: false),
                        Nombre = c.String(nullable: false, maxLength: 40),
                        Descripcion = c.String(),
                    })
                .PrimaryKey(t => t.ZonaId);
            
            CreateTable(
                "dbo.CatalogoMunicipio",
                c => new
                    {
                        MunicipioId = c.Int(nullable: false, identity: true),
                        DepartamentoId = c.Int(nullable: false),
                        CatalogoDepartamento_EmpresaId = c.Int(),
                        CatalogoDepartamento_DepartamentoId = c.Int(),
                        Nombre = c.String(nullable: false, maxLength: 40),
                    })
                .PrimaryKey(t => new { t.MunicipioId, t.DepartamentoId })
                .ForeignKey("dbo.CatalogoDepartamento", t => new { t.CatalogoDepartamento_EmpresaId, t.CatalogoDepartamento_DepartamentoId })
                .Index(t => new { t.CatalogoDepartamento_EmpresaId, t.CatalogoDepartamento_DepartamentoId });

            CreateTable(
                "dbo.CatalogoDepartamento",
                c => new
                    {
                        EmpresaId = c.Int(nullable: false),
                        DepartamentoId = c.Int(nullable: false, identity: true),
                        Nombre = c.String(nullable: false, maxLength: 50),
                        Descripcion = c.String(),
                    })
                .PrimaryKey(t => new { t.EmpresaId, t.DepartamentoId })
                .ForeignKey("dbo.CatalogoEmpresa", t => t.EmpresaId, cascadeDelete: false)
                .Index(t => t.EmpresaId);
            
            CreateTable(
                "dbo.CatalogoUsuarioACL",
                c => new
                    {
                        ACLId = c.Int(nullable: false, identity: true),
                        EmpresaId = c.Int(nullable: false),
                        UsuarioId = c.Int(nullable: false),
                        MenuACLId = c.Int(nullable: false),
                        Nuevo = c.Boolean(nullable: false),
                        Borrar = c.Boolean(nullable: false),
                        Editar = c.Boolean(nullable: false),
                        Consultar = c.Boolean(nullable: false),
                        Reportes = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.ACLId)
                .ForeignKey("dbo.CatalogoMenuACL", t => t.MenuACLId, cascadeDelete: false)
                .ForeignKey("dbo.CatalogoUsuario", t => t.UsuarioId, cascadeDelete: true)
                .Index(t => t.UsuarioId)
                .Index(t => t.MenuACLId);
            
            CreateTable(
                "dbo.CatalogoMenuACL",
                c => new
                    {
                        MenuACLId = c.Int(nullable: false, identity: true),
                        EmpresaId = c.Int(nullable: false),
                        Nombre = c.String(),
                        Registro = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.MenuACLId)
                .ForeignKey("dbo.CatalogoEmpresa", t => t.EmpresaId, cascadeDelete: true)
                .Index(t => t.EmpresaId);
            
            CreateTable(
                "dbo.CatalogoUsuario",
                c => new
                    {
                        UsuarioId = c.Int(nullable: false, identity: true),
                        EmpresaId = c.Int(nullable: false),
                        UserName = c.String(nullable: false, maxLength: 100),
                        Password = c.String(),
                        FullName = c.String(),
                        IsActive = c.Boolean(nullable: false),
                        IsAdmin = c.Boolean(nullable: false),
                        UserCreation = c.String(),
                        DateCreation = c.DateTime(nullable: false),
                        DateLastLogin = c.DateTime(),
                        UserLastModif = c.String(),
                        DateLastModif = c.DateTime(),
                        Email = c.String(),
                        Description = c.String(),
                        ConfigurationId = c.Int(nullable: false),
                        TipoMonedaId = c.Int(nullable: false),
                        FacturaCompraId = c.Int(nullable: false),
                        TicketCompraId = c.Int(nullable: false),
                        OrdenCompraId = c.Int(nullable: false),
                        FacturaVentaId = c.Int(nullable: false),
                        TicketVentaId = c.Int(nullable: false),
                        OrdenVentaId = c.Int(nullable: false),
                        FacturaCreditoId = c.Long(nullable: false),
                        FacturaCreditoNotaDebitoId = c.Long(nullable: false),
                        FacturaCreditoNotaCreditoId = c.Long(nullable: false),
                        FacturaFiscalCaiFechaLimite = c.DateTime(nullable: false),
                        FacturaFiscalCaiActual = c.String(nullable: false, maxLength: 40),
                        FacturaFiscalCaiNumero = c.Long(nullable: false),
                        FacturaFiscalCaiTotal = c.Long(nullable: false),
                        FacturaFiscalCaiDesde = c.String(nullable: false, maxLength: 40),
                        FacturaFiscalCaiHasta = c.String(nullable: false, maxLength: 40),
                        FacturaFiscalCaiChecked = c.Boolean(nullable: false),
                        Token = c.String(),
                        Ambiente = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.UsuarioId)
                .ForeignKey("dbo.CatalogoEmpresa", t => t.EmpresaId, cascadeDelete: true)
                .Index(t => t.EmpresaId);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Usuario", "EmpresaId", "dbo.CatalogoEmpresa");
            DropForeignKey("dbo.CatalogoVendedor", "EmpresaId", "dbo.CatalogoEmpresa");
            DropForeignKey("dbo.ListaPrecios", "EmpresaId", "dbo.CatalogoEmpresa");
            DropForeignKey("dbo.CatalogoUnidadMedida", "EmpresaId", "dbo.CatalogoEmpresa");
            DropForeignKey("dbo.ListaPrecios", new[] { "CuentaBancaria", "EmpresaId" }, "dbo.CatalogoCuentaBancaria");
            DropForeignKey("dbo.CatalogoCuentaBancaria", "EmpresaId", "dbo.CatalogoEmpresa");
            DropForeignKey("dbo.CatalogoCuentaBancaria", new[] { "BancoId", "EmpresaId" }, "dbo.CatalogoBanco");
            DropForeignKey("dbo.CatalogoMoneda", "EmpresaId", "dbo.CatalogoEmpresa");
            DropForeignKey("dbo.ConfiguracionListaPrecio", "EmpresaId", "dbo.CatalogoEmpresa");
            DropForeignKey("dbo.CatalogoUsuario", "EmpresaId", "dbo.CatalogoEmpresa");
            DropForeignKey("dbo.CatalogoSucursal", "EmpresaId", "dbo.CatalogoEmpresa");
            DropForeignKey("dbo.CatalogoUsuarioACL", "UsuarioId", "dbo.CatalogoUsuario");
            DropForeignKey("dbo.CatalogoUsuarioACL", "MenuACLId", "dbo.CatalogoMenuACL");
            DropForeignKey("dbo.CatalogoMenuACL", "EmpresaId", "dbo.CatalogoEmpresa");
            DropForeignKey("dbo.CatalogoMunicipio", new[] { "CatalogoDepartamento_EmpresaId", "CatalogoDepartamento_DepartamentoId" }, "dbo.CatalogoDepartamento");
            DropForeignKey("dbo.CatalogoDepartamento", "EmpresaId", "dbo.CatalogoEmpresa");
            DropIndex("dbo.Usuario", new[] { "EmpresaId" });
            DropIndex("dbo.CatalogoVendedor", new[] { "EmpresaId" });
            DropIndex("dbo.ListaPrecios", new[] { "CuentaBancaria" });
            DropIndex("dbo.ListaPrecios", new[] { "EmpresaId" });
            DropIndex("dbo.CatalogoUnidadMedida", new[] { "EmpresaId" });
            DropIndex("dbo.CatalogoMoneda", "IX_CatalogoMoneda_EmpresaId");
            DropIndex("dbo.CatalogoCuentaBancaria", "IX_CatalogoCuentaBancaria_BancoId");
            DropIndex("dbo.ConfiguracionListaPrecio", new[] { "EmpresaId" });
            DropIndex("dbo.CatalogoUsuario", new[] { "EmpresaId" });
            DropIndex("dbo.CatalogoSucursal", new[] { "EmpresaId" });
            DropIndex("dbo.CatalogoUsuarioACL", new[] { "MenuACLId" });
            DropIndex("dbo.CatalogoUsuarioACL", new[] { "UsuarioId" });
            DropIndex("dbo.CatalogoMenuACL", new[] { "EmpresaId" });
            DropIndex("dbo.CatalogoDepartamento", new[] { "EmpresaId" });
            DropIndex("dbo.CatalogoMunicipio", new[] { "CatalogoDepartamento_EmpresaId", "CatalogoDepartamento_DepartamentoId" });
            DropTable("dbo.CatalogoUsuario");
            DropTable("dbo.CatalogoMenuACL");
            DropTable("dbo.CatalogoUsuarioACL");
            DropTable("dbo.CatalogoMunicipio");
            DropTable("dbo.CatalogoDepartamento");
            DropTable("dbo.CatalogoZona");
            DropTable("dbo.CatalogoTasaCambio");
            DropTable("dbo.CatalogoUsuarioRol");
            DropTable("dbo.Usuario");
            DropTable("dbo.CatalogoVendedor");
            DropTable("dbo.CatalogoUnidadMedida");
            DropTable("dbo.CatalogoTipoMovimientoCuentaBancaria");
            DropTable("dbo.ListaPrecios");
            DropTable("dbo.CatalogoMoneda");
            DropTable("dbo.ConfiguracionListaPrecio");
            DropTable("dbo.CatalogoColor");
            DropTable("dbo.CatalogoBanco");
            DropTable("dbo.CatalogoCuentaBancaria",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_CatalogoCuentaBancaria", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            DropTable("dbo.CatalogoDescuento");
            DropTable("dbo.CatalogoCategoria");
            DropTable("dbo.CatalogoSucursal",
                removedColumnAnnotations: new Dictionary<string, IDictionary<string, object>>
                {
                    {
                        "EmpresaId",
                        new Dictionary<string, object>
                        {
                            { "Index", "IX_Sucursal_EmpresaId" },
                        }
                    },
                });
            DropTable("dbo.CatalogoEmpresa");
        }
    }
}
