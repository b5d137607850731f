/*
 * Report data holding Persona records in the Concepto property, plus the inherited configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos
{
    public class DatosReporteListadoPersona : DatosReporteModulo3 {
        public IList<Persona> Concepto { get; set; }
    }
}
