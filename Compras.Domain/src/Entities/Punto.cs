/*
 * A mutable pair of decimal coordinates; the constructor sets both, and X and Y replace either.
 */
namespace Compras.Domain.Entities
{
    public class Punto
    {
        public Punto(decimal x, decimal y)
        {
            this.x = x;
            this.y = y;
        }

        private decimal x;
        private decimal y;
        public decimal X { get => x; set => x = value; }
        public decimal Y { get => y; set => y = value; }
    }
}
