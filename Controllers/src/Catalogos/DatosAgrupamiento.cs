/*
 * Groups lists of inputs, requisitions and requisition details as settable properties, all null
 * until they are assigned.
 */
using Compras.Domain.Entities;
using System.Collections.Generic;

namespace Controllers.Catalogos
{
    public class DatosAgrupamiento
    {
        public List<Insumo> Recursos { get; set; }
        public List<Requisicion> Requisiciones { get; set; }
        public List<DetalleRequisicion> DetallesRequisicion { get; set; }
    }
}
