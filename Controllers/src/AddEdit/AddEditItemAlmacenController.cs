/*
 * Supplies the list rows for warehouse items (ItemAlmacen) under the production menu. The
 * constructor only forwards the title, the URI, the models and the pages to the base class. Seed
 * reads the items not flagged Eliminar from the database context. It turns each into an
 * ItemApplication whose Id and three columns carry the item's Clave, Descripcion and Grupo.
 */
using Compras.Domain.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Controllers.AddEdit
{
    public class AddEditItemAlmacenController : AddEditController
    {
        #region constructor
        public AddEditItemAlmacenController() : base(
            title: Ajustes.item_almacen,
            model: new ItemAlmacen(),
            uri: Ajustes.AjustesNames.itemAlmacen,
            parentMenu: Ajustes.produccion,
            addEditModel: new ItemAlmacen(),
            pages: PaginasItemAlmacen()
            ) { }
        #endregion

        #region métodos obligatorios
        public override void SaveItem(ItemApplication itemApplication) { }
        public override ItemApplication ExisteClave(string clave, string incluir = "") { return null; }

        public override List<ItemApplication> Seed()
        {
            // ToList runs the query once, so the loop below works on loaded objects rather than on
            // an open query.
            var itemAlmacenes = _db
                .ItemAlmacenes
                .Where(x => !x.Eliminar)
                .ToList();
            var itemApplications = new List<ItemApplication>();

            foreach (var itemAlmacen in itemAlmacenes)
            {
                var itemApplication = CreaItemApplication<ItemAlmacen>(itemAlmacen);

                // Id takes the Clave, so each row is identified by the item key.
                itemApplication.Id = itemAlmacen.Clave;

                itemApplication.Columns["3AQuCOCYWL"].Value = itemAlmacen.Clave;
                itemApplication.Columns["a0JgQEeHIE"].Value = itemAlmacen.Descripcion;
                itemApplication.Columns["ZtRFBFXlsX"].Value = itemAlmacen.Grupo;

                itemApplications.Add(itemApplication);
            }
            return itemApplications;
        }
        #endregion
    }
}
