/*
 * Catalog view model deriving from CatalogoViewModelBase that only chains to the base constructor.
 */
using System;
using System.Linq.Expressions;

using Compras.ServicioSerializar;
using System.Data.Entity.Migrations;

namespace Compras.Domain
{
    public class OrdenesDeCompraViewModel : CatalogoViewModelBase
    {
        public OrdenesDeCompraViewModel() : base() { }
        /// <summary>
        /// The empty body discards both the predicate and the All flag, so calling it loads
        /// nothing.
        /// </summary>
        public override void GetData<T>(Expression<Func<T, bool>> predicate = null, bool All = true)
        {
        }
    }
}
