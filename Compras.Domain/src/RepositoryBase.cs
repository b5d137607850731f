using Compras.Domain.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace Compras.Domain
{
	/// <summary>
	/// Clase para salvar información de Base de Datos
	/// </summary>
	/// <typeparam name="T">Entidad a Salvar Información, puede ser cualquier Implementación de ItemApplication</typeparam>
	public partial class RepositoryBase<T> : IRepository<T> where T : ItemApplication, new()
    {
        /// <summary>
        /// Zero or less means no paging, and GetAll returns every row.
        /// </summary>
        private int pageSize;

        #region Constructures
        /// <summary>
        /// Se Utiliza un solo ComprasContext Por todas las Clases para que se salvaguarde la Integridad cliente de la Información
        /// </summary>
        /// <param name="context">Contexto de EntityFramework que Administra la Base de Datos</param>
        public RepositoryBase(ComprasContext context)
        {
            this.DataContext = context;
            // Every row of T is read here, so the context tracks the whole set before any other
            // call. On a large table this one line costs a full read.
            this.GetQuery().ToList<T>();
        }

        /// <summary>
        /// Constructor Protegido, solo Para Interfaces que implementen el IRepository
        /// </summary>
        protected RepositoryBase()
        {
        }

        #endregion

        /// <summary>
        /// Tamaño de la Página para Paginado de Entidades
        /// </summary>
        /// <remarks>Si el PageSize=0 Entonces no se hace Paginado</remarks>
        public int PageSize
        {
            get
            {
                return pageSize;
            }
            set
            {
                pageSize = value;
            }
        }
        private string claveDeEmpresa;
        private string claveDeProyecto;

        /// <summary>
        /// Liga el Ámbito de Esta clase para que Solo articule con la Empresa Qué Representa
        /// </summary>
        public string ClaveDeEmpresa
        {
            get
            {
                return this.claveDeEmpresa;
            }
            set
            {
                this.claveDeEmpresa = value;
            }
        }
        /// <summary>
        /// Liga el Ámbito de Esta clase para que Solo articule con el Proyecto que Representa
        /// </summary>
        public string ClaveDeProyecto
        {
            get
            {
                return this.claveDeProyecto;
            }
            set
            {
                this.claveDeProyecto = value;
            }
        }

        /// <summary>
        /// Número de Elementos dentro del Repositorio
        /// </summary>
        public int Count
        {
            get
            {
                // Every row is loaded into memory before counting.
                IEnumerable<T> query = TypeRepository.ToList();
                return query.Count();
            }
        }

        /// <summary>
        /// Recupera Todos los Elementos de Esta Entidad que Relacionen con un Predicado Generico
        /// </summary>
        /// <param name="predicate">Predicado de Datos a recuperar</param>
        /// <returns>Los Elementos que son acordes con el Predicado Dado</returns>
        public IEnumerable<T> GetAll(Expression<Func<T, bool>> predicate)
        {
            IEnumerable<T> query = TypeRepository.ToList();
            // Every row is read first and the compiled predicate runs in memory, so it may call
            // any .NET method, at the cost of reading the whole table.
            return query.Where(predicate.Compile()).ToList<T>();
        }

        /// <summary>
        /// Retrieves All the Items of this Entity
        /// </summary>
        /// <param name="predicate">Filter Specification that the Items must accomplish</param>
        /// <param name="orderBy">Delegate that specifies how to Order the Items downloaded</param>
        /// <param name="includeProperties">Hierarchical includes for when the instances of the Entities needs to be downloaded</param>
        /// <returns>Items of the Entity that accomplishes the specification</returns>
        public virtual IEnumerable<T> GetAll(Expression<Func<T, bool>> predicate = null, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, string includeProperties = "")
        {
            IQueryable<T> query = TypeRepository;
            if (predicate != null)
                query = query.Where(predicate);
            // A null includeProperties fails on Split, so pass "" for none. Paths are comma
            // separated and empty pieces are skipped, so "Detalles,,Proveedor" adds two includes.
            if (includeProperties != "")
                foreach (string includeProperty in includeProperties.Split
                    (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    query = query.Include(includeProperty);
            // Clave is the default order. When PageSize is above zero only the first page comes
            // back; later pages go through GetPage.
            if (orderBy != null)
                query = orderBy(query);
            else
                query = query.OrderBy(m => m.Clave);
            if (pageSize > 0)
                return query.Take(pageSize).ToList<T>();

            return query.ToList<T>();
        }

        /// <summary>
        /// Recupera Todos los Elementos de Esta Entidad que Relacionen con un Predicado Generico, con algún Incluído
        /// </summary>
        /// <param name="predicate">Predicado de Datos a recuperar</param>
        /// <returns>Los Elementos que son acordes con el Predicado Dado y el Incluíble Mandado</returns>
        public IEnumerable<T> GetAll(Expression<Func<T, bool>> predicate, string incluir, string incluir2 = "")
        {
            IQueryable<T> query = TypeRepository.Include(incluir);
            // incluir2 must not be null, since Equals is called on it.
            if (!incluir2.Equals(""))
                query = query.Include(incluir2);
            if (pageSize > 0) return query.Where(predicate).Take(pageSize).ToList<T>();
            // With paging on, the predicate becomes part of the SQL and only the first PageSize
            // rows come back. Without paging, the included rows are all loaded and filtered in
            // memory.
            return query.Where(predicate.Compile()).ToList<T>();
        }

        /// <summary>
        /// Recupera Todos los Elementos de Esta Entidad
        /// </summary>
        /// <returns>Los Elementos que son acordes con el Predicado Dado y el Incluíble Mandado</returns>
        public IEnumerable<T> GetAll()
        {
            if (pageSize > 0)
                return TypeRepository.OrderBy(m => m.Clave).Take(pageSize).ToList<T>();

            return TypeRepository.OrderBy(m => m.Clave).ToList<T>();
        }

        /// <summary>
        /// Recupera Todos los Elementos de Esta Entidad y lo Proyecta a Tipo ItemApplication por si se ocupara con índices
        /// </summary>
        /// <typeparam name="T0">Tipo de los elementos a recuperar</typeparam>
        /// <param name="expresion">Predicado de Selección</param>
        /// <returns>Los Elementos de este Tipo que cumplan con el predicado Dado</returns>
        public List<ItemApplication> GetProjection<T0>(Expression<Func<T0, bool>> expresion = null) where T0 : ItemApplication, new()
        {
            // Se Obtienen los Elementos del Tipo Solicitado
            var query = DataContext.Set<T0>().ToList();
            // Se Busca según el Predicado si se recibió uno
            var consulta = expresion != null ? query.Where(expresion.Compile()) : query;
            // Se Rellenan los elementos base de la Entidad
            return consulta.Select(i => new ItemApplication()
            {
                Clave = i.Clave,
                Descripcion = i.Descripcion,
                ItemId = i.ItemId
            }).ToList();
        }

        /// <summary>
        /// Recupera todos los Elementos Incluyendo las Referencias Jerarquícas que se Utilizan
        /// </summary>
        /// <param name="incluir">Referencia Jerárquica</param>
        /// <returns>Todos los Elementos Incluyendo la Jerarquía Dada</returns>
        public IEnumerable<T> GetAllInclude(string incluir)
        {
            return TypeRepository.Include(incluir).OrderBy(m => m.Clave).ToList<T>();
        }

        /// <summary>
        /// Recupera todos los Elementos Incluyendo las Referencias Jerarquícas que se Utilizan
        /// </summary>
        /// <param name="incluir">Referencia Jerárquica</param>
        /// <param name="incluir2">Referencia Jerárquica 2</param>
        /// <returns>Todos los Elementos Incluyendo la Jerarquía Dada</returns>
        public IEnumerable<T> GetAllInclude(string incluir, string incluir2)
        {
            return TypeRepository.Include(incluir).Include(incluir2).OrderBy(m => m.Clave).ToList<T>();
        }

        /// <summary>
        /// Obtiene una lista de Objetos de Selección que contengan un Valor Capturado en la Cadena Demandada
        /// </summary>
        /// <typeparam name="TElement">Tipo de la Objeto que se Utiliza en el Query</typeparam>
        /// <typeparam name="TValue">Tipo del Valor a Comparar</typeparam>
        /// <param name="valueSelector">Filtro de Selección de la Propiedad que se quiere Comparar</param>
        /// <param name="values">Valores que se Utilizarán para la Selección</param>
        /// <returns>Condición Completa para usarse con el Método Where de LINQ</returns>

        private static Expression<Func<TElement, bool>> BuildContainsExpression<TElement, TValue>
            (Expression<Func<TElement, TValue>> valueSelector, IEnumerable<TValue> values)
        {
            if (null == valueSelector) { throw new ArgumentNullException("valueSelector"); }
            if (null == values) { throw new ArgumentNullException("values"); }
            ParameterExpression p = valueSelector.Parameters.Single();
            // p => valueSelector(p) == values[0] || valueSelector(p) == ...
            if (!values.Any())
            {
                // Aggregate without a seed throws on an empty sequence, so an empty list yields a
                // condition that matches nothing.
                return e => false;
            }

            var equals = values.Select(value => (Expression)Expression.Equal(valueSelector.Body, 
                Expression.Constant(value, typeof(TValue))));
            // Expression.Or on booleans evaluates every comparison. For values 1, 2 and 3 the body
            // is sel == 1 | sel == 2 | sel == 3.
            var body = equals.Aggregate<Expression>((accumulate, equal) => Expression.
                Or(accumulate, equal));
            // The selector's own parameter is reused so that the body, which refers to it, stays
            // bound in the new lambda.
            return Expression.Lambda<Func<TElement, bool>>(body, p);
        }

        /// <summary>
        /// Recupera Información Paginada
        /// </summary>
        /// <param name="page">Página a Recuperar</param>
        /// <returns>Los Elementos correspondientes al Número de Página</returns>
        public IEnumerable<T> GetPage(int page)
        {
            IEnumerable<T> query = TypeRepository.ToList();
            // Page numbers start at zero: page 2 with PageSize 10 skips 20 rows and returns rows
            // 21 to 30. The whole table is read before paging.
            return query.Skip(page * PageSize).Take(PageSize).ToList();
        }

        /// <summary>
        /// Recupera un Elemento Único de esta Clase que Comparta un Identificador Único
        /// </summary>
        /// <param name="guid">Identificador Único</param>
        /// <returns>Elemento con el Mismo GUID</returns>
        public T GetByGuid(Guid? guid, string incluir)
        {
            // Returns null when no row has that Guid.
            return TypeRepository.Include(incluir).FirstOrDefault(t => t.ItemId == guid);
        }

        /// <summary>
        /// Recupera un Elemento Único de esta Clase que Comparta un Identificador Único
        /// </summary>
        /// <param name="guid">Identificador Único</param>
        /// <returns>Elemento con el Mismo GUID</returns>
        public T GetByGuid(Guid? guid, string incluir, string incluir2)
        {
            return TypeRepository.Include(incluir).Include(incluir2).FirstOrDefault(t => t.ItemId == guid);
        }

        /// <summary>
        /// Recupera un Elemento Único de esta Clase que Comparta un Identificador Único
        /// </summary>
        /// <param name="guid">Identificador Único</param>
        /// <returns>Elemento con el Mismo GUID</returns>
        public T GetByGuid(Guid? guid)
        {
            return TypeRepository.FirstOrDefault(t => t.ItemId == guid);
        }

        /// <summary>
        /// Obtiene la Clave Máxima existente para esta Entidad.
        /// </summary>
        /// <returns>Clave de Entidad Máxima</returns>
        public string GetMaxClave()
        {
            var objs = TypeRepository;
            // Max compares Clave as text, so with claves "9" and "10" it returns "9". An empty set
            // yields an empty string, not null.
            if (objs.Any())
                return objs.Max(t => t.Clave);
            else
                return "";
        }

        /// <summary>
        /// Obtiene la Siguiente Clave para este Tipo de Objeto
        /// </summary>
        /// <returns>Clave para Siguiente Entidad</returns>
        public string GetNextClave(string clave)
        {
            // The database function dbo.NextClave does the numbering. A null company, project or
            // clave is sent as an empty string, and the result is null when the function returns
            // no row. The entity argument is the entity type's name with "DbSet<", commas,
            // "Entities.", ">" and underscores removed, so renaming the entity type changes what
            // the function receives.
            return DataContext.Database.SqlQuery<string>("SELECT dbo.NextClave(@empresa, @proyecto, @clave, @entidad)",
                new SqlParameter("@empresa", this.ClaveDeEmpresa ?? ""),
                new SqlParameter("@proyecto", this.ClaveDeProyecto ?? ""),
                new SqlParameter("@clave", clave ?? ""),
                new SqlParameter("@entidad", typeof(T).Name
                .Replace("DbSet<", "").Replace(",", "").Replace("Entities.", "").
                Replace(">", "").Replace("_", ""))).FirstOrDefault();
        }

        /// <summary>
        /// Obtiene un Elemento en base a su Clave
        /// </summary>
        /// <param name="clave">Clave del Elemento</param>
        /// <returns>Elemento Referenciado por la Clave</returns>
        public T GetByClave(string clave, string incluir = "", string incluir2 = "")
        {
            T element = null;
            // incluir2 is used only together with incluir. Given alone, it is ignored.
            if (incluir != "" && incluir2 != "")
                element = TypeRepository.Where(i => i.Clave == clave).Include(incluir)
                    .Include(incluir2).FirstOrDefault<T>();
            else
                if (incluir != "")
                element = TypeRepository.Where(i => i.Clave == clave).Include(incluir)
                    .FirstOrDefault<T>();
            else
                element = TypeRepository.Where(i => i.Clave == clave).FirstOrDefault<T>();
            return element;
        }

        /// <summary>
        /// Recupera Un Solo Elemento que relacione con la Condición Dada
        /// </summary>
        /// <param name="predicate">Condicíón a Validar</param>
        /// <returns>El Único elemento que relacione con el Predicado Dado</returns>
        public T Single(Expression<Func<T, bool>> predicate)
        {
            // More than one match throws InvalidOperationException, and no match returns null.
            return TypeRepository.SingleOrDefault(predicate);
        }

        /// <summary>
        /// Recupera el Primer de un Grupo en Defecto de que Relacione con la Condición Dada
        /// </summary>
        /// <param name="predicate">Condicíón a Validar</param>
        /// <returns>El Primer elemento que relacione con el Predicado Dado o un nulo</returns>
        public T FirstOrDefault(Expression<Func<T, bool>> predicate)
        {
            return TypeRepository.FirstOrDefault(predicate);
        }

        /// <summary>
        /// Recupera el Primer Elemento que relacione con la Condición Dada que se Demande
        /// </summary>
        /// <param name="predicate">Condicíón a Validar</param>
        /// <returns>El Primer elemento que relacione con el Predicado Dado o un nulo</returns>
        public T First(Expression<Func<T, bool>> predicate, string incluir = "")
        {
            T element;
            // Two or more matches give the first of them, and none returns null.
            if (incluir != "")
                element = TypeRepository.Include(incluir).FirstOrDefault(predicate);
            else
                element = TypeRepository.FirstOrDefault(predicate);
            return element;
        }
        /// <summary>
        /// Recupera los Datos Correspondientes a los Guid`s Demandados
        /// </summary>
        /// <param name="guids">Identificador Únicos de las Páginas a Recuperar</param>
        /// <returns>Elementos Pidiéndolos por su Identificador</returns>
        public IEnumerable<T> GetDatos(Guid[] guids, string include = "")
        {
            // Contains on the array becomes an SQL IN list. A null array throws.
            IQueryable<T> query = TypeRepository.Where(t => guids.Contains(t.ItemId));
            if (include != "")
                query = query.Include(include);
            return query.ToList<T>();
        }
        /// <summary>
        /// Recupera los Datos Correspondientes a las Claves Únicas Demandadas
        /// </summary>
        /// <param name="claves">Claves de las Entidades a Recuperar</param>
        /// <returns>Entidades Pidiéndolos por su Clave Única</returns>
        public IEnumerable<T> GetDatos(string[] claves, string include = "", string include2 = "")
        {
            // An empty list returns at once without a query. A null array throws.
            if (claves.Length == 0)
                return new List<T>();
            IQueryable<T> query = TypeRepository.Where(t => claves.Contains(t.Clave));
            if (include != "")
                query = query.Include(include);
            if (include2 != "")
                query = query.Include(include2);
            return query.ToList<T>();
        }

        /// <summary>
        /// Agrega un Elemento a esta Entidad
        /// </summary>
        /// <param name="entity">Elemento a Agregar</param>
        public void Add(T entity)
        {
            TypeRepository.Add(entity);
        }

        /// <summary>
        /// Crea Elemento en Base de Datos, Salvaguardando Clave
        /// </summary>
        /// <param name="clave">Clave Única del que se va Añadir</param>

        public void CreateItem(string clave)
        {
            // Añade el Elemento a la Entidad.
            var item = new T();
            item.Clave = clave;
            // New items get a placeholder Descripcion, while Add(string) leaves it unset.
            item.Descripcion = "Descripcion de Nuevo Item";
            TypeRepository.Add(item);
        }

        /// <summary>
        /// Validación de Existencia de Objetos en Repositorio
        /// </summary>
        /// <returns>Verdadero si existen Objetos</returns>
        public bool Any()
        {
            return TypeRepository.Any();
        }

        /// <summary>
        /// Validación de Existencia de Objetos en Repositorio, relacionando con una Condición Demandada
        /// </summary>
        /// <param name="predicate">Predicado a Validar en las Entidades contra las cuales se Irá a operar</param>
        /// <returns>Verdadero si existe almenos uno de los Registros que Cumplan con la Condición Dada</returns>
        public bool Any(Expression<Func<T, bool>> predicate)
        {
            return TypeRepository.Any(predicate);
        }

        /// <summary>
        /// Añade una Nueva Entidad con una Clave Específica
        /// </summary>
        /// <param name="clave">Clave de la Nueva Entidad</param>
        public void Add(string clave)
        {
            // The new item takes the repository's company and project, which stay null if they
            // were never set.
            TypeRepository.Add(new T()
            {
                Clave = clave
            });
        }

        /// <summary>
        /// Regresa los Objetos Dado lo Que se Obtiene Como Condición
        /// </summary>
        /// <param name="predicate">Filtro de Datos Demandados a esta Entidad</param>
        /// <returns>Todos los Elementos que Cumplan con el Filtro Especificado</returns>
        public IEnumerable<T> Find(Expression<Func<T, bool>> predicate)
        {
            // The query is deferred and runs only when enumerated, so the context must still be
            // open then.
            return TypeRepository.Where(predicate);
        }

        /// <summary>
        /// Remueve una Entidad de este Repositorio
        /// </summary>
        /// <param name="entity">Entidad a ser Removida</param>
        public void Remove(T entity)
        {
            T element = this.GetByClave(entity.Clave);
            // Only the instance found by Clave is removed. The delete is staged and written on
            // Save.

            if (element != null)
            {
                TypeRepository.Remove(element);
            }
            else
            {
                // Throws when no row has that Clave instead of ignoring the request.
                throw new InvalidOperationException("No existe el elemento en el contexto activo!");
            }
        }

        /// <summary>
        /// Remueve una Entidad de este Repositorio en Base a su Clave
        /// </summary>
        /// <param name="clave">Clave de la Entidad a ser Removida</param>
        public void Remove(string clave)
        {
            T element = this.GetByClave(clave);
            if (element != null)
            {
                TypeRepository.Remove(element);
            }
            else
            {
                throw new InvalidOperationException("No existe el elemento en el contexto activo!");
            }
        }

        /// <summary>
        /// Regresa el IQueryable de Esta Entidad como corresponde al Repositorio Típizado
        /// </summary>
        /// <returns>Un IQueryable de la Entidad que Implementa este Repositorio</returns>
        public IQueryable<T> GetQuery()
        {
            // This load only fills the context with every row. Its ordered result is discarded,
            // and the query returned carries no ordering.
            this.TypeRepository.OrderBy(i => i.Clave).ToList();
            return this.TypeRepository;
        }

        /// <summary>
        /// Indica que el Contexto de la Clase debe Observar el Elemento Dado
        /// </summary>
        /// <param name="entity">Entidad de Interés</param>
        public void Attach(T entity)
        {
            TypeRepository.Attach(entity);
        }

        /// <summary>
        /// Salva Todos los Valores que se Encuentran NO Salvados del Context Actual
        /// </summary>
        public void Save()
        {
            // Existe un triple salvado para verificar que los nuevos elementos, la relación y las propiedades necezarias relacionadas se salven
            // PRIMERO
            DataContext.SaveChanges();
            // SEGUNDO
            DataContext.SaveChanges();
            // TERCERO
            DataContext.SaveChanges();
        }

        /// <summary>
        /// Salvar en el Repositorio sólo la Entidad que se esta Manejando
        /// </summary>
        /// <param name="entity">Entidad a Salvaguardar su Información Actual</param>
        public void Save(T entity)
        {
            if (!TypeRepository.Any(e => e.ItemId == entity.ItemId))
            {
                TypeRepository.Add(entity);
            }
            else
            {
                // An entity whose ItemId is already stored is treated as an existing row. Marking the entry
                // Modified flags every scalar column, so the update writes all of them, not only
                // the changed ones.
                var dbEntityEntry = DataContext.Entry(entity);
                if (dbEntityEntry != null)
                    dbEntityEntry.State = System.Data.Entity.EntityState.Modified;
            }
            // SaveChanges counts every row written from the context. Zero rows written throws a
            // general Exception naming the entity's ItemId.
            if(DataContext.SaveChanges() <= 0)
                throw new Exception($"No Guardó el cambio a Guid: {entity.ItemId}");
        }

        /// <summary>
        /// Actualiza la Entidad Dada su Contenido
        /// </summary>
        /// <param name="entity">Entidad a Actualizar Información</param>
        public void Update(T entity)
        {
            // if not exists in db;  save it new
            var exists = TypeRepository.Any(e => e.Clave == entity.Clave);
            // A Clave not found in the set means the entity is staged as new. The add reaches the
            // database only with a later Save.
            if (!exists)
            {
                TypeRepository.Add(entity);
                return;
            }
            T dbEntity = this.GetByClave(entity.Clave);
            // SetValues copies the scalar values of entity onto the instance the context tracks.
            // Navigation properties are not copied, and nothing is written until Save.
            DataContext.Entry(dbEntity).CurrentValues.SetValues(entity); //address of dbEntity in context
        }

        /// <summary>
        /// Validación de Condiciones Previas a Elminar un Registro sobre esta Entidad
        /// </summary>
        /// <param name="item">Registro sobre el cual se va ha Eliminar</param>
        /// <param name="validationErrors">Regresa una Cadena con los Elementos que faltan por resolver para Eliminar el Registro</param>
        /// <returns>Verdadero si se pueden Resolver las Cuestiones Previas del Registro</returns>
        public bool PreDeletingValidations(T item, out string validationErrors)
        {
            var detalleErrores = new List<string>();

            if (!CanDelete(item, out validationErrors))
                detalleErrores.Add(validationErrors);

            // CanDelete yields at most one message, and several would be joined one per line. An
            // empty list means the item can be deleted.
            validationErrors = string.Join(System.Environment.NewLine, detalleErrores.ToArray());
            if (detalleErrores.Count() > 0)
                return false;
            return true;
        }

        /// <summary>
        /// Válida la Condiciones Previas a Eliminar un Registro que Dependa de esta Entidad
        /// </summary>
        /// <param name="item">Registro sobre el cual se va a Eliminar</param>
        /// <param name="validationErrors">Cadena que se Regresará con Condiciones Faltantes</param>
        /// <returns>Verdadero si se pueden Resolver todas las Cuestiones Previas del Registro</returns>
        public virtual bool CanDelete(T item, out string validationErrors)
        {
            // The base rule allows every delete. Derived repositories override this to check
            // references.
            validationErrors = "";
            return true;
        }

        /// <summary>
        /// Validación de Condiciones Previas a Guardar una Instancia de esta Entidad
        /// </summary>
        /// <param name="item">Registro a Guardar sobre esta Entidad</param>
        /// <param name="validationErrors">Cadena que se Regresará con Condiciones Faltantes</param>
        /// <returns>Verdadero si se pueden Resolver todas las Cuestiones Previas del Registro</returns>
        public bool PreSavingValidations(T item, out string validationErrors)
        {
            return item.ValidateBeforeSave(out validationErrors);
        }

        /// <summary>
        /// Libera Todos los Recursos Utilizados por esta Entidad
        /// </summary>
        public void Dispose()
        {
            // The context comes from outside and, per the constructor note, is shared by every
            // repository. Disposing it here closes it for all of them, so only the owner of the
            // context should call this.
            DataContext.Dispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Libera los Elementos Componentes de Esta Clase
        /// </summary>
        /// <param name="disposing">Indica si se Liberan los Recursos Administrados</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (DataContext != null)
                    DataContext.Dispose();
            }
        }

        /// <summary>
        /// Indica si el Item Ya Existe en Persistencia
        /// </summary>
        /// <param name="entity">Ítem a buscar en persistencia</param>
        /// <returns>Indica si el Elemento ya Existe</returns>
        public bool ItemExists(T entity)
        {
            return TypeRepository.Any(e => e.Clave == entity.Clave);
        }

        /// <summary>
        /// Recupera los Datos Correspondientes a los Guid`s Demandados
        /// </summary>
        /// <typeparam name="T0">Tipo de los Elementos a Recuperar</typeparam>
        /// <param name="guids">Identificador Únicos de las Páginas a Recuperar</param>
        /// <returns>Elementos Pidiéndolos por su Identificador</returns>
        public IEnumerable<T0> GetDatos<T0>(Guid[] guids, string include)
        {
            // The whole set of T0 is read into memory and then filtered by Guid. T0 must derive
            // from ItemApplication, or the cast throws InvalidCastException on the first row.
            IQueryable query = DataContext.Set(typeof(T0));
            if (include != "")
                query = query.Include(include);
            return query.Cast<T0>().ToList()
                .Where(t => guids.Contains(((ItemApplication)(object)t).ItemId)).ToList<T0>();
        }

        /// <summary>
        /// Recupera los Datos Correspondientes a las Claves Únicas Demandadas
        /// </summary>
        /// <typeparam name="T0">Tipo de los Elementos a Recuperar</typeparam>
        /// <param name="claves">Claves de las Entidades a Recuperar</param>
        /// <returns>Entidades Pidiéndolos por su Clave Única</returns>
        public IEnumerable<T0> GetDatos<T0>(string[] claves, string include = "", string include2 = "")
        {
            // An empty list returns at once without reading the set.
            if (claves.Length == 0)
                return new List<T0>();
            IQueryable query = DataContext.Set(typeof(T0));
            if (include != "")
                query = query.Include(include);
            if (include2 != "")
                query = query.Include(include2);
            // Filtering by Clave also happens in memory after the full set is read.
            return query.Cast<T0>().ToList()
                .Where(t => claves.Contains(((ItemApplication)(object)t).Clave)).ToList<T0>();
        }
    }
}
