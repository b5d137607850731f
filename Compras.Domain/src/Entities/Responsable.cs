/*
 * A Persona subtype that adds no members of its own.
 */
namespace Compras.Domain.Entities
{
    public class Responsable : Persona
    {
        public Responsable() : base()
        {
        }


    }
}
