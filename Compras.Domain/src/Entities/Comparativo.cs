/*
 * Defines an ItemApplication entity that adds one settable DateTime value, Fecha.
 */
using System;

namespace Compras.Domain.Entities
{
    public class Comparativo : ItemApplication
    {
        public DateTime Fecha { get; set; }
    }
}
