using Compras.Domain.Entities;

using System;
using System.Linq.Expressions;

namespace Compras.Domain
{
    public class ComparativosViewModel : CatalogoViewModelBase
    {
        public override void GetData<T>(Expression<Func<T, bool>> predicate = null, bool All = true)
        {
           
        }

        public ComparativosViewModel() : base()
        {
            // nameof ties the column key to Comparativo.Fecha, so renaming the property updates
            // it.
            Columns.Add(new Column(nameof(Comparativo.Fecha), "Fecha", SystemColumnType.DateTime));
        }
    }
}
