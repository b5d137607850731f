/*
 * Traspaso controller built on AddEditController whose methods return without effect or with null.
 * SaveItem, AfterSave, UpdateItem, RemoveItemDetalle and SetDetallesToTraspaso change nothing, and
 * ExisteClave, AddItemDetalle and ReadWithSpreadsheetGearXml return null.
 */
using System.Collections.Generic;
using SpreadsheetGear;
using System.Xml.Serialization;
using Compras.Domain;
using Compras.Domain.Entities;
using Compras.Domain.XML;

namespace Controllers.AddEdit
{
    public class AddEditTraspasoController : AddEditController
    {
        private List<ItemAlmacen> ItemsAlmacen;
        public AddEditTraspasoController() : base() { }
        public override void SaveItem(ItemApplication itemApplication) { }
        public override void AfterSave(ItemApplication item) { }
        /// <summary>
        /// Yields null for every clave, so no key is reported as existing.
        /// </summary>
        public override ItemApplication ExisteClave(string clave, string incluir = "") => null;
        public override void UpdateItem(ItemApplication itemApplication) { }
        public override string AddItemDetalle(ItemApplication itemApplication) => null;
        public override void RemoveItemDetalle(string clave) { }
        /// <summary>
        /// traspasoDataInitialize defaults to null, and traspaso is left unchanged.
        /// </summary>
        public void SetDetallesToTraspaso(Traspaso traspaso, string claveProyecto, TraspasoDataInitialize traspasoDataInitialize = null) { }
        /// <summary>
        /// Returns null for any SalidasXml and project key, so callers get no movement list.
        /// </summary>
        public List<MovimientoDeAlmacen> ReadWithSpreadsheetGearXml(SalidasXml salidasXml, string proyectoClave) => null;
    }
}
