/*
 * Report data holding a list of Requisicion records plus the inherited configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos {
    public class DatosReporteRequisiciones : DatosReporteModulo3 {
        public IList<Requisicion> Requisiciones { get; set; }
    }
}
