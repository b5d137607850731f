using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Compras.Domain.Entities
{
    /// <summary>
    /// List of Parametro that also implements ITypedList, so grid binding asks it for item
    /// properties and a list name.
    /// </summary>
    public class Parametros : List<Parametro>, ITypedList
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Parametros() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            return null;
        }
    }
}
