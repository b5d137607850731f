using System.Collections.Generic;
using Compras.Domain;
using Compras.Domain.Entities;

namespace Controllers.AddEdit
{
    /// <summary>
    /// Class: Metodos para metodos de funcionalidad agregar editar
    /// Description: Hereda a la clase AddEditController y sobreescribe sus métodos para agregar funcionalidades
    /// </summary>
    class AddEditSurtidoRequisicionController : AddEditController
    {
        /// <summary>
        /// Warehouse items for this controller, held between calls.
        /// </summary>
        private List<ItemAlmacen> ItemsAlmacen;
        public AddEditSurtidoRequisicionController() : base() { }
        public override void SaveItem(ItemApplication itemApplication) { }
        /// <summary>
        /// Runs after SaveItem and does nothing here, so any post-save work is left to the caller.
        /// </summary>
        public override void AfterSave(ItemApplication item) { }
        public override ItemApplication ExisteClave(string clave, string incluir = "") => null;
        public override void UpdateItem(ItemApplication itemApplication) { }
        public override string AddItemDetalle(ItemApplication itemApplication) => null;
        public override void RemoveItemDetalle(string clave) { }
    }
}
