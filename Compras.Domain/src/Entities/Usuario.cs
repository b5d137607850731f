/*
 * User entity declaring nothing beyond what ItemApplication provides.
 */
namespace Compras.Domain.Entities
{
    public class Usuario : ItemApplication { }
}
