using System.Collections.Generic;
using Compras.Domain;
using Compras.Domain.Entities;
using System.Runtime.CompilerServices;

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
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AddEditSurtidoRequisicionController() : base() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SaveItem(ItemApplication itemApplication) { }
        /// <summary>
        /// Runs after SaveItem and does nothing here, so any post-save work is left to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AfterSave(ItemApplication item) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ItemApplication ExisteClave(string clave, string incluir = "") => null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateItem(ItemApplication itemApplication) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string AddItemDetalle(ItemApplication itemApplication) => null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RemoveItemDetalle(string clave) { }
    }
}
