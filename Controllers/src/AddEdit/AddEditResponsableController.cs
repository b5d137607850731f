/*
 * Passes save, update and key lookup straight to AddEditController's base implementations, adds no
 * behavior of its own, leaves AddItemDetalle empty and returns null from Seed rather than an empty
 * list, so any caller enumerating Seed's result must check for null first.
 */
using System.Data.Entity;
using Controllers.Catalogos;
using Compras.Domain.Entities;
using System.Collections.Generic;

namespace Controllers.AddEdit
{
    /// <summary>
    /// Summary description for AddEditResponsableController
    /// </summary>
    public class AddEditResponsableController : AddEditController
    {
        public void AddItemDetalle()
        {

        }

        public override void SaveItem(ItemApplication itemApplication)
        {
            base.SaveItem(itemApplication);
        }

        public override void UpdateItem(ItemApplication itemApplication)
        {
            base.UpdateItem(itemApplication);
        }

        public override ItemApplication ExisteClave(string clave, string incluir = "")
        {
            return base.ExisteClave(clave, incluir);
        }

        public override List<ItemApplication> Seed()
        {
            return null;
        }
    }
}
