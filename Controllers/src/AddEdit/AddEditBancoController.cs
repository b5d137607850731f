using Compras.Domain.Entities;
using Compras.Domain.Model;
using Compras.Seguridad;
using System;
using System.Windows.Forms;

namespace Controllers.AddEdit
{
    /// <summary>
    /// Saves and updates the bank held in ModelBase.BancoActual, not the item passed in.
    /// </summary>
    public class AddEditBancoController : AddEditController
    {
        public void AddItemDetalle()
        {
        }

        public override void SaveItem(ItemApplication itemApplication)
        {
            // Saved first, so the database assigns the ApplicationId the UUID is built from; the
            // UUID is built from the passed item's ApplicationId but set on the current bank.
            ModelBase.BancoActual.Guardar();
            ModelBase.BancoActual.UUIDMovimiento = SecurityHelper.GenerarUUID(itemApplication.ApplicationId);
            ModelBase.BancoActual.Modificar();
        }

        public override void UpdateItem(ItemApplication itemApplication)
        {
            Banco banco = ModelBase.BancoActual;
            banco.Modificar();
        }

        public override ItemApplication ExisteClave(string clave, string incluir = "")
        {
            return null;
        }
    }
}
