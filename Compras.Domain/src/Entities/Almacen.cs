/*
 * Declares an entity type that adds no members of its own to ItemApplication.
 */
namespace Compras.Domain.Entities
{
    public class Almacen : ItemApplication { }
}
