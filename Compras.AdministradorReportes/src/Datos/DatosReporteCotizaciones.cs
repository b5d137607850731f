/*
 * Report data holding a list of Cotizacion records plus the inherited configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos {
    public class DatosReporteCotizaciones : DatosReporteModulo3 {
        public IList<Cotizacion> Cotizaciones { get; set; }
    }
}
