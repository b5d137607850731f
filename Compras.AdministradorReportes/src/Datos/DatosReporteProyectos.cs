/*
 * Report data holding a list of Proyecto records plus the inherited configuration.
 */
using Compras.Domain.Entities;
using Controllers;
using System.Collections.Generic;

namespace Compras.AdministradorReportes.Datos
{
    public class DatosReporteProyectos : DatosReporteModulo3 {
        public IList<Proyecto> Proyectos { get; set; }
    }
}
