using Compras.Domain;
using Compras.Domain.Entities;
using Controllers.Interfaces;
using System;
using System.Data.Entity;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Controllers
{
    /// <summary>
    /// Acceso a datos del catálogo: cada operación abre su ComprasContext con CreateContext y lo deja
    /// en Context mientras dura.
    /// </summary>
    public partial class CatalogoController
    {
        public ComprasContext Context { get; set; }

        public virtual ComprasContext CreateContext() => new ComprasContext();

        /// <summary>
        /// Contexto de lectura del catálogo: uno nuevo en cada uso, para leer lo último guardado.
        /// </summary>
        protected ComprasContext datos => CreateContext();

        /// <summary>
        /// Tipo de entidad del catálogo: el del item nuevo que regresa GetNewItem.
        /// </summary>
        public virtual Type TipoCatalogo() => GetNewItem()?.GetType() ?? typeof(ItemApplication);

        /// <summary>
        /// Conjunto de T en Context. ItemApplication no es una tabla: para ella se usa la del
        /// catálogo (TipoCatalogo).
        /// </summary>
        protected IQueryable<T> Conjunto<T>() where T : ItemApplication
        {
            if (typeof(T) != typeof(ItemApplication))
                return Context.Set<T>();
            var tipo = TipoCatalogo();
            if (tipo == typeof(ItemApplication))
                throw new InvalidOperationException(GetType().Name + " no indica el tipo de su catálogo (GetNewItem)");
            return (IQueryable<T>)Conjunto(Context, tipo);
        }

        /// <summary>
        /// El DbSet del tipo dado, visto como consulta de ItemApplication.
        /// </summary>
        public static IQueryable<ItemApplication> Conjunto(DbContext context, Type tipo) =>
            (IQueryable<ItemApplication>)typeof(DbContext).GetMethod("Set", Type.EmptyTypes).MakeGenericMethod(tipo).Invoke(context, null);

        /// <summary>
        /// Items de C que cumplen predicate (todos los activos si es null), con la relación incluir,
        /// cargados en la vista. agrupar son las columnas por las que la vista agrupa.
        /// </summary>
        public List<C> GetAll<C>(string incluir, string[] agrupar, Expression<Func<C, bool>> predicate) where C : ItemApplication, new()
        {
            var items = (predicate == null ? GetDatos<C>(new Guid[0], incluir) : GetDatos<C>(predicate, incluir)).ToList();
            lista = items.Cast<ItemApplication>().ToList();
            View?.LoadFromDataSourceGrid(lista);
            return items;
        }

        public T GetById<T>(Guid guid, string include = "", string include2 = "") where T : ItemApplication, new()
        {
            IQueryable<T> query = Conjunto<T>();
            foreach (var incluir in new[] { include, include2 }.Where(i => !string.IsNullOrEmpty(i)))
                query = query.Include(incluir);
            return query.FirstOrDefault(t => t.ItemId == guid);
        }

        public T GetByClave<T>(string clave, string include = "", string include2 = "") where T : ItemApplication, new()
        {
            IQueryable<T> query = Conjunto<T>();
            foreach (var incluir in new[] { include, include2 }.Where(i => !string.IsNullOrEmpty(i)))
                query = query.Include(incluir);
            return query.FirstOrDefault(t => t.Clave == clave);
        }

        /// <summary>
        /// La clave mayor (comparada como texto), o "" si el catálogo está vacío.
        /// </summary>
        public string GetMaxClaveString<T>() where T : ItemApplication, new()
        {
            var query = Conjunto<T>();
            return query.Any() ? query.Max(t => t.Clave) : "";
        }

        /// <summary>
        /// La clave que sigue a la mayor del catálogo: su parte numérica final más uno, con el mismo
        /// prefijo y ancho ("F-009" da "F-010"); sin claves, la siguiente de <paramref name="clave"/>.
        /// </summary>
        public string GetNextClaveString<T>(string clave) where T : ItemApplication, new()
        {
            var maxima = GetMaxClaveString<T>();
            var actual = string.CompareOrdinal(maxima, clave ?? "") > 0 ? maxima : clave ?? "";
            var digitos = actual.Length - actual.Reverse().TakeWhile(char.IsDigit).Count();
            var numero = digitos < actual.Length ? long.Parse(actual.Substring(digitos)) + 1 : 1;
            return actual.Substring(0, digitos) + numero.ToString().PadLeft(actual.Length - digitos, '0');
        }

        public T GetParametro<T>() where T : Parametro, new()
        {
            using (var context = CreateContext())
                return context.Set<T>().AsNoTracking().FirstOrDefault();
        }

        /// <summary>
        /// Crea una instancia del tipo dado.
        /// </summary>
        public T CreaInstancia<T>(Type tipo) => (T)Activator.CreateInstance(tipo);

        /// <summary>
        /// El controlador de alta/edición del catálogo va por nombre: FamiliaController tiene
        /// Controllers.AddEdit.AddEditFamiliaController; sin él, el AddEditController genérico.
        /// </summary>
        public virtual Type TipoAddEditController() =>
            GetType().Assembly.GetType("Controllers.AddEdit.AddEdit" + GetType().Name) ?? typeof(AddEditController);
    }

    public static class ComprasContextExtensions
    {
        /// <summary>
        /// Guarda los cambios y deja en la bitácora una alta, cambio o baja por cada item tocado.
        /// </summary>
        public static int SaveChangesAndLog(this ComprasContext context)
        {
            context.ChangeTracker.DetectChanges();
            var movimientos = context.ChangeTracker.Entries<ItemApplication>()
                .Where(e => !(e.Entity is MovimientoBitacora) && e.State != EntityState.Unchanged && e.State != EntityState.Detached)
                .Select(e => AddEditController.GetNewMovimientoBitacora(e.Entity,
                    e.State == EntityState.Added ? TipoOperacion.Alta : e.State == EntityState.Deleted ? TipoOperacion.Baja : TipoOperacion.Modificacion))
                .ToList();
            context.Bitacora.AddRange(movimientos);
            return context.SaveChanges();
        }
    }
}

namespace Controllers
{
    public static class ItemApplicationExtensions
    {
        /// <summary>
        /// Propiedades que se capturan (visibles, con escritura y guardadas), con verdadero si son
        /// requeridas.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, bool> GetTypeDatos(this Compras.Domain.Entities.ItemApplication item) =>
            System.ComponentModel.TypeDescriptor.GetProperties(item).Cast<System.ComponentModel.PropertyDescriptor>()
                .Where(p => p.IsBrowsable && !p.IsReadOnly && p.Attributes[typeof(System.ComponentModel.DataAnnotations.Schema.NotMappedAttribute)] == null)
                .ToDictionary(p => p.Name, p => p.Attributes[typeof(System.ComponentModel.DataAnnotations.RequiredAttribute)] != null);
    }
}
