/*
 * Generic interface with no members; T is left unconstrained.
 */
namespace Compras.Domain
{
    public interface IRepository<T> { }
}
