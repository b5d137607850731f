/*
 * Defines the Entity Framework context over a SQLite database, with one set per entity table. A
 * static constructor runs once before any instance is built: it turns off Entity Framework's
 * database initializer and registers a custom SQLite function. Each instance then opens its own
 * connection. When the database has no tables, the instance runs an embedded schema script and
 * seeds parameters. The model comes from conventions plus column attributes, with "text" column
 * types mapped to nvarchar.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Data.SQLite;
using System.IO;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;
using Compras.Domain.Entities;

namespace Compras.Domain
{
    public class ComprasContext : DbContext
	{
		/// <summary>
		/// Usa la conexión que el programa fija en ConnectionSingleton.Connection.
		/// </summary>
		public ComprasContext() : this(ConnectionSingleton.Connection)
		{
		}

		static ComprasContext()
		{
			// With no initializer, Entity Framework neither creates nor checks the database, so
			// the schema comes only from the script run by the constructor below.
			Database.SetInitializer<ComprasContext>(null);
			// This runs before any instance opens its connection, so the registered function is
			// already in place on every connection this context opens.
			SQLiteFunction.RegisterFunction(typeof(CharIndexFunction));
		}

		/// <summary>
		/// Abre la base SQLite de la cadena de conexión; un archivo nuevo recibe el esquema (Schema.sql).
		/// </summary>
		public ComprasContext(string nameOrConnectionString) : base(new SQLiteConnection(nameOrConnectionString), true)
		{
			var conexion = Database.Connection;
			// Opening the connection here keeps it open for the context's lifetime, because Entity
			// Framework leaves an already open connection as it is. The true passed to the base
			// makes the context own and dispose it.
			conexion.Open();
			using (var comando = conexion.CreateCommand())
			{
				comando.CommandText = "SELECT count(*) FROM sqlite_master WHERE type = 'table'";
				// Any existing table means the database is already set up, so both schema creation
				// and seeding are skipped. An empty or newly created file counts zero tables and
				// goes on.
				if (System.Convert.ToInt64(comando.ExecuteScalar()) > 0)
					return;
				// The embedded script is read whole and run as a single command text.
				comando.CommandText = GetResourceTextFile("Schema.sql");
				comando.ExecuteNonQuery();
			}
			// Seeding follows schema creation only, so it happens once per database file rather
			// than on every construction.
			new ComprasInitializer().SeedParametros(this);
		}

		public void Detach(object entity)
		{
		}

		public DbSet<Persona> Personas { get; set; }

		public DbSet<Proyecto> Proyectos { get; set; }

		public DbSet<MovimientoBitacora> Bitacora { get; set; }

		public DbSet<Proveedor> Proveedores { get; set;}

        public DbSet<DetalleProveedor> DetallesProveedor { get; set; }

        public DbSet<DetalleFamilia> DetallesFamilia { get; set; }

        public DbSet<DetalleRequisicionSolicitudDeSurtido> DetallesRequisicionSolicitudDeSurtido { get; set; }

        public DbSet<Requisicion> Requisiciones { get; set; }

		public DbSet<Almacen> Almacenes { get; set; }

		public DbSet<DetalleRequisicion> DetallesRequisicion { get; set; }

		public DbSet<Comparativo> Comparativos { get; set; }

		public DbSet<DetalleComparativo> DetallesComparativo { get; set; }

		public DbSet<DetalleDetalleComparativo> DetallesDetallesComparativo { get; set; }

		public DbSet<DetalleAlmacen> DetallesAlmacen { get; set; }

        public DbSet<Factura> Facturas { get; set; }

		public DbSet<DetalleFactura> DetallesFactura { get; set; }

        public DbSet<Pago> PagosFactura { get; set; }

        public DbSet<DetalleRequisicionCorporativa> DetallesRequisicionCorporativa { get; set; }

		public DbSet<DetalleOrdenDeCompra> DetallesOrdenDeCompra { get; set; }

		public DbSet<Surtido> OrdenesDeSurtido { get; set; }

		public DbSet<Banco> Bancos { get; set; }

        public DbSet<DetalleSurtido> DetalleDeSurtido { get; set; }

        public DbSet<SurtidoRequisicion> SurtidosRequisicion { get; set; }

        public DbSet<DetalleSurtidoRequisicion> DetalleDeSurtidoRequisicion { get; set; }

        public DbSet<DetalleTraspaso> DetalleDeTraspaso { get; set; }

        public DbSet<SolicitudDeSurtido> SolicitudesDeSurtido { get; set; }

        public DbSet<DetalleSolicitudDeSurtido> DetalleSolicitudesDeSurtido { get; set; }

        public DbSet<Cotizacion> Cotizaciones { get; set; }

        public DbSet<DetalleCotizacion> DetallesCotizacion { get; set; }

        public DbSet<CategoriaUnidad> CategoriasUnidad { get; set; }

        public DbSet<DetalleCategoriaUnidad> DetallesCategoriaUnidad { get; set; }

        public DbSet<DetalleUnidades> DetallesUnidades { get; set; }

        public DbSet<Responsable> Responsables { get; set; }
		
		public DbSet<Familia> Familas { get; set; }

        public DbSet<DocumentoIntercambio> DocumentosIntercambio { get; set; }

		public DbSet<Traspaso> Traspasos { get; set; }

		public DbSet<Parametro> Parametros { get; set; }

		public DbSet<FolioValues> FoliosConfig { get; set; }

		public DbSet<Insumo> Recursos { get; set; }

		public DbSet<ItemAlmacen> AlmacenesDelete { get; set; }

		public DbSet<OrdenDeCompra> OrdenesDeCompra { get; set; }

		/// <summary>
		/// The model comes from conventions and attributes on the entity classes, except that
		/// SQLite has no "text" store type: those columns are nvarchar without a length.
		/// </summary>
		protected override void OnModelCreating(DbModelBuilder modelBuilder)
		{
			// The default convention is removed so that column attributes are applied only by the
			// rule below.
			modelBuilder.Conventions.Remove<ColumnAttributeConvention>();
			modelBuilder.Properties()
				.Having(p => p.GetCustomAttributes(true).OfType<ColumnAttribute>().FirstOrDefault())
				.Configure((c, a) =>
				{
					// Order is applied only when set: [Column(Order = 2)] gives column order 2,
					// while an attribute without Order keeps the default -1 and is skipped.
					if (a.Order >= 0)
						c.HasColumnOrder(a.Order);
					// For example, TypeName "text" becomes nvarchar, TypeName "integer" passes
					// through unchanged, and a null TypeName leaves the type to convention.
					if (a.TypeName != null)
						c.HasColumnType(a.TypeName == "text" ? "nvarchar" : a.TypeName);
				});
		}

		protected override bool ShouldValidateEntity(DbEntityEntry entityEntry)
		{
			// Every entry offered for validation is validated, not only the added or modified ones
			// that the base check accepts.
			return true;
		}

		/// <summary>
		/// Text of a resource embedded in this assembly, or null when there is none of that name.
		/// </summary>
		public string GetResourceTextFile(string filename)
		{
			// The filename must match this assembly's full manifest resource name exactly, or the
			// stream is null.
			using (var stream = typeof(ComprasContext).Assembly.GetManifestResourceStream(filename))
			{
				if (stream == null)
					return null;
				using (var reader = new StreamReader(stream))
					return reader.ReadToEnd();
			}
		}

		public IEnumerable<string> GetResourceFilesByExtension(string extension)
		{
			return null;
		}

	}
}
