namespace Compras.Domain.Entities
{
    /// <summary>
    /// A child line with a typed back reference to its parent header.
    /// </summary>
    public class DetalleItem<T>:ItemApplication where T:ItemWithDetalle
    {
        private T _parent;

        public T parent { get => _parent; set => _parent = value; }
    }
}
