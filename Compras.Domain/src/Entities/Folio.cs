/*
 * Wraps a single integer counter value in its own object.
 */
namespace Compras.Domain.Entities
{
    public class Folio
    {
        public Folio() { }

        public int Value { get; set; }
    }
}
