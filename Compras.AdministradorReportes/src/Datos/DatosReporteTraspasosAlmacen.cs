/*
 * Report data holding MovimientoDeAlmacen records in TraspasosDeAlmacen, plus the inherited
 * configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos {
    public class DatosReporteTraspasosAlmacen : DatosReporteModulo3 {
        public IList<MovimientoDeAlmacen> TraspasosDeAlmacen { get; set; }
    }
}
