/*
 * Report data holding a list of Factura records plus the inherited configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos
{
    public class DatosReporteFacturas : DatosReporteModulo3 {
        public IList<Factura> Facturas { get; set; }
    }
}
