using Compras.Domain.Entities;

using System;
using System.Linq.Expressions;

namespace Compras.Domain
{
    public class OrdenesDeCompraViewModel : CatalogoViewModelBase
    {
        public override void GetData<T>(Expression<Func<T, bool>> predicate = null, bool All = true)
        {
           
        }

        public OrdenesDeCompraViewModel() : base()
        {
            // The base constructor runs first, so Fecha follows any columns it already added.
            Columns.Add(new Column(nameof(OrdenDeCompra.Fecha), "Fecha", SystemColumnType.DateTime));
        }
    }
}
