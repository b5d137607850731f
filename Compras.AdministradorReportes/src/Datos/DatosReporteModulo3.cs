/*
 * Base of every report data class shown here. Its constructor runs for each subclass instance and
 * fills Configuracion from a new ParametrosApp's GetParametro.
 */
using Compras.Domain.Entities;
using Controllers;
using Controllers.Catalogos;

namespace Compras.AdministradorReportes.Datos
{
    public class DatosReporteModulo3 {
        public Parametro Configuracion { get; set; }
        public DatosReporteModulo3() {
            this.Configuracion = new ParametrosApp().GetParametro();
        }
    }
}
