/*
 * Item view model that adds nothing to ItemViewModelBase beyond an empty constructor.
 */
using System.Linq.Expressions;

using Compras.ServicioSerializar;

namespace Compras.Domain
{
    public class ComparativoViewModel : ItemViewModelBase
    {
        public ComparativoViewModel()
        {
        }
    }
}
