/*
 * Report data holding a list of Banco records plus the inherited configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos {
    public class DatosReporteBancos : DatosReporteModulo3 {
        public IList<Banco> Bancos { get; set; }
    }
}
