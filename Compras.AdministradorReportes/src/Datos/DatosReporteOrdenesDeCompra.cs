/*
 * Report data holding a list of OrdenDeCompra records plus the inherited configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos
{
    public class DatosReporteOrdenesDeCompra : DatosReporteModulo3
    {
        public IList<OrdenDeCompra> OrdenesDeCompra { get; set; }
    }
}
