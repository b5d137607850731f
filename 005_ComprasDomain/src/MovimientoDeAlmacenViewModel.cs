using Compras.Domain.Entities;


namespace Compras.Domain
{
    public class MovimientoDeAlmacenViewModel : ItemViewModelBase
    {
        /// <summary>
        /// MovimientoDeAlmacen is separate from the inherited ItemData; nothing here links them.
        /// </summary>
        public MovimientoDeAlmacen MovimientoDeAlmacen { get; set; }
    }
}
