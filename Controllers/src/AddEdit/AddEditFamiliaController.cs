/*
 * Configures the add/edit screen for product families (Familia) under the production menu, passing
 * the title, the URI, new Familia models and the PaginasFamilia page set to the base constructor.
 * UsingImpuesto is set to true before PageConstructionIsComplete runs, so page construction
 * finishes with that flag already on.
 */
using Compras.Domain.Entities;

namespace Controllers.AddEdit
{
    public class AddEditFamiliaController : AddEditController
    {
        #region constructor
        public AddEditFamiliaController() : base(
            title: Ajustes.familia_producto,
            model: new Familia(),
            uri: Ajustes.AjustesNames.familia,
            parentMenu: Ajustes.produccion,
            addEditModel: new Familia(),
            pages: PaginasFamilia()
            )
        {UsingImpuesto = true;

            PageConstructionIsComplete();
            
        }
        #endregion
        #region métodos
        public void AddItemDetalle()
        {
            // The cast throws InvalidCastException if AddEditModel holds something other than a
            // Familia.
            var familiaModelo = (Familia)AddEditModel;
        }

        #region métodos obligatorios
        public override void SaveItem(ItemApplication itemApplication)
        {
        }

        public override void UpdateItem(ItemApplication itemApplication)
        {
        }

        public override ItemApplication ExisteClave(string clave, string incluir = "")
        {
            return null;
        }
        #endregion

        #endregion
    }
}
