/*
 * Report data holding a list of Proveedor records plus the inherited configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos {
    public class DatosReporteProveedores : DatosReporteModulo3 {
        public IList<Proveedor> Proveedores { get; set; }
    }
}
