using System.ComponentModel;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// A header holding its child lines in a bindable list. Detalles is null until assigned.
    /// </summary>
    public class ItemWithDetalle<T,F>:ItemApplication where T:ItemApplication where F:ItemApplication
    {
        private BindingList<F> detallesLista;

        public BindingList<F> Detalles { get => detallesLista; set => detallesLista = value; }
    }
}
