using System.ComponentModel;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// An item that also carries a bindable list of child detail items.
    /// </summary>
    public class ItemWithDetalle : ItemApplication
    {
        private BindingList<ItemApplication> detalles;

        public BindingList<ItemApplication> Detalles { get; set; }
    }
}
