/*
 * Saves or updates a Comparativo by casting the item and calling its own Guardar or Modificar; the
 * key check always returns default, so it never reports a duplicate.
 */
using Compras.Domain.Entities;

namespace Controllers.AddEdit
{
    public class AddEditComparativoController : AddEditController
    {
        public override ItemApplication ExisteClave(string clave, string incluir = "")
        {
            return default;
        }

        public override void SaveItem(ItemApplication itemApplication)
        {
            Comparativo comparativoModelo = (Comparativo)itemApplication;
            comparativoModelo.Guardar();
        }

        public override void UpdateItem(ItemApplication itemApplication)
        {
            Comparativo comparativoModelo = (Comparativo)itemApplication;
            comparativoModelo.Modificar();
        }
    }
}
