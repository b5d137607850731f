/*
 * Report data holding a list of Familia records plus the inherited configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos {
    public class DatosReporteFamilias : DatosReporteModulo3 {
        public IList<Familia> Familias { get; set; }
    }
}
