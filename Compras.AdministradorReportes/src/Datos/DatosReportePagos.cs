/*
 * Report data holding a list of Pago records and a single Proveedor, plus the inherited
 * configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos {
    public class DatosReportePagos : DatosReporteModulo3 {
        public List<Pago> Pagos { get; set; }
        public Proveedor Proveedor { get; set; }
    }
}
