/*
 * Sets up the add/edit screen for quotations (Cotizacion) under the kanban menu and labels its
 * product and supplier pages with their limits. The base AddEditController constructor receives
 * the title, the URI, fresh Cotizacion models and the page set first, so Pages is filled before
 * the constructor body runs. SetDatosRecurso fills one quotation line from a supply record.
 * RemoveItemDetalle drops lines from the Cotizacion held in AddEditModel, matching by Clave.
 */
using Compras.Domain.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Controllers.AddEdit
{
    public class AddEditCotizacionController : AddEditController
    {
        #region constructor
        public AddEditCotizacionController() : base(
            title: Ajustes.cotizacion_proyecto,
            model: new Cotizacion(),
            uri: Ajustes.AjustesNames.cotizacion,
            parentMenu: Ajustes.kanban,
            addEditModel: new Cotizacion(),
            pages: PaginasCotizacion()
            )
        {

            // Page 2 holds the products to quote. Its caption shows the limit MaxProductos.
            Pages[2].Page.Caption = $"Productos a cotizar (Máx. = {MaxProductos})";
            /*Cantaditad maxima de cotizaciones para proveedores*/
            Pages[3].Page.Caption = $"Proveedores (Máx.=3)";     

            // This call comes after both captions are set. Pages[2] and Pages[3] need
            // PaginasCotizacion to supply at least four pages.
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
        public override string AddItemDetalle(ItemApplication itemApplication)
        {
            var cotizacionModelo = (Cotizacion)AddEditModel;
            var detalleUuid = itemApplication.ToGuid();
            var detalleModelo = cotizacionModelo.DetallesDeCotizacion
                .FirstOrDefault(x => x.Clave == itemApplication.Clave) ??
                new DetalleCotizacion();

            return null;
        }

        /// <summary>
        /// With an insumo, copies its Descripcion and Uuid onto the line. With null, only
        /// Descripcion changes, to a not-found text, and the line keeps whatever Uuid it already
        /// had.
        /// </summary>
        public void SetDatosRecurso(DetalleCotizacion detalleCotizacion, Insumo insumo)
        {
            if (insumo != null)
            {
                detalleCotizacion.Descripcion = insumo.Descripcion;
                detalleCotizacion.Uuid = insumo.Uuid;
            }
            else detalleCotizacion.Descripcion = "No se encontró el insumo";
        }

        public override void RemoveItemDetalle(string clave)
        {
            var cotizacion = (Cotizacion)AddEditModel;

            var detalle = cotizacion
                .DetallesDeCotizacion
                .FirstOrDefault(x => x.Clave == clave);

            // A clave with no match leaves the list unchanged. If several lines share the clave,
            // only the first one is removed.
            if (detalle != null)
            {
                cotizacion.DetallesDeCotizacion.Remove(detalle);
            }
        }
    }
}
