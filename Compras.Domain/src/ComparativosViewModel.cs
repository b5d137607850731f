/*
 * Catalog view model built on CatalogoViewModelBase, whose constructor only runs the base
 * constructor.
 */
using System;
using System.Linq.Expressions;
using Compras.ServicioSerializar;

using System.Data.Entity.Migrations;
using System.Data.Entity.Infrastructure;

namespace Compras.Domain
{
    public class ComparativosViewModel : CatalogoViewModelBase
    {

        public ComparativosViewModel() : base() { }

        /// <summary>
        /// The override has an empty body, so any predicate or All value passed in is ignored and
        /// no data is fetched here.
        /// </summary>
        public override void GetData<T>(Expression<Func<T, bool>> predicate = null, bool All = true)
        {
        }


    }
}
