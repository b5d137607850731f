/*
 * Holds one Almacen entity on top of the item state inherited from ItemViewModelBase, through a
 * plain get and set that does no checks.
 */
using Compras.Domain.Entities;
using System.Data.Entity;

namespace Compras.Domain
{
    public class AlmacenViewModel : Compras.Domain.ItemViewModelBase
    {
        private Compras.Domain.Entities.Almacen _Almacen;
        public Compras.Domain.Entities.Almacen Almacen
        {
            get
            {
                return _Almacen;
            }
            set
            {
                _Almacen = value;
            }
        }
    }
}
