/*
 * Report data holding a list of SolicitudDeSurtido records plus the inherited configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos {
    public class DatosReporteSolicitudesDeSurtido : DatosReporteModulo3 {
        public IList<SolicitudDeSurtido> SolicitudesDeSurtido { get; set; }
    }
}
