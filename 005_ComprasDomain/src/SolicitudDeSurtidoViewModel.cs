using Compras.Domain.Entities;

using System.Collections.Generic;

namespace Compras.Domain
{
    public class SolicitudDeSurtidoViewModel : ItemViewModelBase
    {
        public Proveedor Proveedor { get; set; }
        /// <summary>
        /// Responsable has the Proveedor type too, so both properties hold the same kind of entity.
        /// </summary>
        public Proveedor Responsable { get; set; }
        public Requisicion Requisicion { get; set; }
        public Proyecto Proyecto { get; set; }
        public List<Requisicion> RequisicionesAgrupadas { get; set; }
        public List<Requisicion> Requisiciones { get; set; }
    }
}
