using Compras.Domain.Entities;

namespace Compras.Domain
{
    public class AlmacenViewModel : ItemViewModelBase
    {
        /// <summary>
        /// Almacen is separate from the inherited ItemData; nothing here keeps them in step.
        /// </summary>
        public Almacen Almacen { get; set; }
    }
}
