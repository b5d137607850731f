/*
 * Report data holding OrdenDeCompra records in OrdenesDeCompras, plus the inherited configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos {
    public class DatosReporteOrdenesDeComprasPorObra : DatosReporteModulo3 {
        public IList<OrdenDeCompra> OrdenesDeCompras { get; set; }
    }
}
