/*
 * Entity with no members of its own beyond those of ItemApplication.
 */
namespace Compras.Domain.Entities
{
    public class DetalleSurtidoDesdeExcel : ItemApplication { }
}
