/*
 * Entity type declaring nothing; all its data comes from ItemApplication.
 */
namespace Compras.Domain.Entities
{
    public class DetalleSurtidoRequisicion : ItemApplication { }
}
