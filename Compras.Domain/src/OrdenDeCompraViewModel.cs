/*
 * Item view model with no members of its own besides an empty parameterless constructor.
 */
using Compras.ServicioSerializar;

namespace Compras.Domain
{
    public class OrdenDeCompraViewModel : ItemViewModelBase
    {
        public OrdenDeCompraViewModel()
        {
        }
    }
}
