using System.ComponentModel;

namespace Controllers.Catalogos
{
    /// <summary>
    /// Determina cuales son las operaciones que se pueden hacer en tipo artículo
    /// </summary>
    public enum Operacion
    {
        /// <summary>
        /// Descriptions are user-facing text for each choice; Nada leaves undelivered quantities
        /// untouched.
        /// </summary>
        [Description("Nada")]
        Nada = 0,
        [Description("Crear solicitudes por la diferencia (Lo no surtido)")]
        CreaSolicitudes = 1,
        [Description("Cerrar las órdenes descontando el volúmen no surtido")]
        CierraOrdenes = 2
    }
}
