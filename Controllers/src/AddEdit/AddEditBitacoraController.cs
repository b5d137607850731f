/*
 * Passes saving, updating and key lookups straight to the AddEditController base, while Help and
 * the parameterless AddItemDetalle do nothing and Seed returns null.
 */
using System.Collections.Generic;
using Compras.Domain.Entities;
using Compras.Seguridad;

namespace Controllers.AddEdit
{
    /// <summary>
    /// Declared with no access modifier, so the class is internal to its assembly.
    /// </summary>
    class AddEditBitacoraController:AddEditController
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
        public override void Help()
        {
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
