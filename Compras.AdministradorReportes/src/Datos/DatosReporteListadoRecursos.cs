/*
 * Report data holding Insumo records in the Insumo property, plus the inherited configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos
{
    public class DatosReporteListadoRecursos : DatosReporteModulo3 {
        public IList<Insumo> Insumo { get; set; }
    }
}
