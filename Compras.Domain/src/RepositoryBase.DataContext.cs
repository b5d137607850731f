using System.Data.Entity;
using Compras.Domain.Entities;

namespace Compras.Domain
{
    public partial class RepositoryBase<T> where T : ItemApplication, new()
    {
        /// <summary>
        /// Contexto con el que trabaja el repositorio.
        /// </summary>
        public ComprasContext DataContext { get; private set; }

        /// <summary>
        /// Conjunto de las entidades T del contexto.
        /// </summary>
        protected DbSet<T> TypeRepository => DataContext.Set<T>();
    }
}
