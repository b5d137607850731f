/*
 * Defines a view model, derived from ItemViewModelBase, that exposes one settable Proyecto entity.
 */
using Compras.Domain.Entities;
namespace Compras.Domain
{
    public class ProyectoViewModel : ItemViewModelBase
    {
        public Proyecto Proyecto { get; set; }
    }
}
