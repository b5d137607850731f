/*
 * A List of Parametro that also implements ITypedList explicitly.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Compras.Domain.Entities
{
    public class Parametros : List<Parametro>, ITypedList
    {
        public Parametros() { }

        /// <summary>
        /// Both ITypedList members are reachable only through the interface and return null.
        /// </summary>
        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return null;
        }
        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            return null;
        }
    }
}
