/*
 * Report data holding CategoriaUnidad records in Unidades, plus the inherited configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos {
    public class DatosReporteUnidades : DatosReporteModulo3 {
        public IList<CategoriaUnidad> Unidades { get; set; }
    }
}
