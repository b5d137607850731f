namespace Compras.Application
{
    public interface IRepository<T> { }
}
