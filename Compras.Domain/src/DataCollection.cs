using System.Collections.Generic;
using System.ComponentModel;

namespace Compras.Domain
{
    /// <summary>
    /// Collección heredada de una lista para soportar ordenamiento en los controles del grid
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DataCollection<T> : List<T>, ITypedList
        where T : class
    {
        /// <summary>
        /// Gets the item properties.
        /// </summary>
        /// <param name="listAccessors">The list accessors.</param>
        /// <returns></returns>
        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // Every call returns null whatever accessors are passed, so binding gets no property
            // descriptors from this list.
            return null;
        }
        /// <summary>
        /// Gets the name of the list.
        /// </summary>
        /// <param name="listAccessors">The list accessors.</param>
        /// <returns></returns>
        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            // The list name is always null, for the root list and for any accessor path alike.
            return null;
        }
    }
}
