/*
 * Report data holding a list of Surtido records plus the inherited configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos {
    public class DatosReporteSurtidos : DatosReporteModulo3 {
        public IList<Surtido> Surtidos { get; set; }
    }
}
