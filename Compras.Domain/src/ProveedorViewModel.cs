/*
 * Extends the inherited item state with a sequence of Familia entities, stored and returned as
 * given, so it stays null until a caller assigns it.
 */
using Compras.Domain.Entities;
using System.Collections.Generic;
using System.Data.Entity;

namespace Compras.Domain
{
    public class ProveedorViewModel : Compras.Domain.ItemViewModelBase
    {
        private IEnumerable<Compras.Domain.Entities.Familia> _Familias;
        public IEnumerable<Compras.Domain.Entities.Familia> Familias
        {
            get
            {
                return _Familias;
            }
            set
            {
                _Familias = value;
            }
        }
    }
}
