/*
 * Extends the unit-category detail with a Categoria text and leaves all inherited value
 * calculations unchanged.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Compras.Domain.Entities
{
    public class DetalleCategoriaUnidadGrouped : DetalleCategoriaUnidad
    {
        public string Categoria { get; set; }

        public DetalleCategoriaUnidadGrouped()
        {
        }
    }
}
