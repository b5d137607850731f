/*
 * Carries one MovimientoDeAlmacen entity alongside the inherited item state; the property stores
 * and returns the reference as given, without checks.
 */
using Compras.Domain.Entities;
using System.Data.Entity;

namespace Compras.Domain
{
    public class MovimientoDeAlmacenViewModel : Compras.Domain.ItemViewModelBase
    {
        private Compras.Domain.Entities.MovimientoDeAlmacen _MovimientoDeAlmacen;
        public Compras.Domain.Entities.MovimientoDeAlmacen MovimientoDeAlmacen
        {
            get
            {
                return _MovimientoDeAlmacen;
            }
            set
            {
                _MovimientoDeAlmacen = value;
            }
        }
    }
}
