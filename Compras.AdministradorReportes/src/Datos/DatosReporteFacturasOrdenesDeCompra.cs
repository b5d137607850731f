/*
 * Report data holding a list of FacturasOrdenesDeCompra records plus the configuration inherited
 * from DatosReporteModulo3.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos
{
    public class DatosReporteFacturasOrdenesDeCompra : DatosReporteModulo3 {
        public IList<FacturasOrdenesDeCompra> FacturasOrdenesDeCompra { get; set; }
    }
}
