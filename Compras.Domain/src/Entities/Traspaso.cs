/*
 * Defines an ItemApplication entity whose DetalleTraspaso rows sit in a BindingList, which raises
 * change events for bound views.
 */
using System.ComponentModel;

namespace Compras.Domain.Entities
{
    public class Traspaso : ItemApplication
    {
        public BindingList<DetalleTraspaso> Detalle { get; set; }
    }
}
