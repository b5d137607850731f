/*
 * Report data holding a list of Almacen records plus the inherited configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos {
    public class DatosReporteAlmacenes : DatosReporteModulo3 {
        public IList<Almacen> Almacenes { get; set; }
    }
}
