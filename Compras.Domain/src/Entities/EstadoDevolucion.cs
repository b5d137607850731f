/*
 * Two-state enum whose members carry Description attributes holding display text.
 */
using System.ComponentModel;

namespace Compras.Domain.Entities
{
    public enum EstadoDevolucion
    {
        /// <summary>
        /// Value 0, so it is the enum's default.
        /// </summary>
        [Description("Creada")] Creada,

        [Description("Fincada")] Fincada
    }
}
