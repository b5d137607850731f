/*
 * Configures the add/edit screen for returns (Devolucion) under the kanban menu. The base
 * constructor receives the title, the URI, new Devolucion models and the PaginasDevolucion page
 * set. The body then relabels the product page with the MaxProductos limit and finishes page
 * construction.
 */
using Compras.Domain.Entities;
using Compras.Domain.Helpers;
using System.Linq;

namespace Controllers.AddEdit
{
    public class AddEditDevolucionController : AddEditController
    {
        #region constructor
        public AddEditDevolucionController() : base(
            title: Ajustes.devolucion_proyecto,
            model: new Devolucion(),
            uri: Ajustes.AjustesNames.devolucion,
            parentMenu: Ajustes.kanban,
            addEditModel: new Devolucion(),
            pages: PaginasDevolucion
            )
        {
            // The caption shows the limit held at MaxProductos.
            Pages[2].Page.Caption = $"Productos (Máx. = {MaxProductos})";

            // The base constructor has already run by this point, so Pages is populated. Pages[2]
            // is the third page, so the page set must hold at least three entries.
            PageConstructionIsComplete();
            
        }
        #endregion

        #region métodos obligatorios
        public override ItemApplication ExisteClave(string clave, string incluir = "")
        {
            return null;
        }

        public override void SaveItem(ItemApplication itemApplication)
        {
        }

        public override void UpdateItem(ItemApplication itemApplication)
        {
        }

        #endregion

        public void ActualizaTotal(Factura factura)
        {
        }
        public override string AddItemDetalle(ItemApplication itemApplication)
        {
            return null;
        }

        public override void RemoveItemDetalle(string clave)
        {
            var factura = (Factura)AddEditModel;

            var detalle = factura
                .DetallesDeFactura
                .FirstOrDefault(e => e.Clave == clave);
        }

        public void Mezcla(
            Devolucion devolucion,
            SolicitudDeSurtido solicitudDeSurtido
        )
        {
        }
    }
}
