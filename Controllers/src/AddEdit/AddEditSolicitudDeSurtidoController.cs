/*
 * Controller built on AddEditController whose overrides and surtido methods return fixed results
 * without touching their arguments: the save, update and remove calls do nothing, the lookup,
 * detail and XML builder methods return null, and both insert methods report true. Callers get no
 * data back from any of them.
 */
using System;
using System.Collections.Generic;
using Compras.Domain;
using Compras.Domain.Entities;
using System.Xml.Linq;
using Compras.Domain.XML;

namespace Controllers.AddEdit
{
    public class AddEditSolicitudDeSurtidoController : AddEditController
    {
        public AddEditSolicitudDeSurtidoController() { }
        public override void SaveItem(ItemApplication itemApplication) { }
        /// <summary>
        /// Returns null for any clave and incluir value, so every key is treated as absent.
        /// </summary>
        public override ItemApplication ExisteClave(string clave, string incluir = "") => null;
        public override void UpdateItem(ItemApplication itemApplication) { }
        public override string AddItemDetalle(ItemApplication itemApplication) => null;
        public override void RemoveItemDetalle(string clave) { }
        /// <summary>
        /// Reports true for any arguments, null ones included, without reading them, as the private
        /// InsertData does.
        /// </summary>
        public bool InsertaSolicitudDeSurtidos(Proyecto proyecto, SolicitudDeSurtido solicitudDeSurtido, Requisicion requisicion, OrdenDeCompra ordenDeCompra) => true;
        private bool InsertData(string connectionString, Guid itemId, int tipo, int estado, DateTime fechaDeAlta, DateTime fechaDeProcesamiento, string contenido, string descripcion) => true;
        /// <summary>
        /// Returns null whatever lists are passed, empty ones included.
        /// </summary>
        public XDocument SurtidosToXml(List<SolicitudDeSurtido> solicitudesDeSurtido, List<Requisicion> requisiciones) => null;
        public XElement DetallesOrden(SolicitudDeSurtido surtido) => null;
        public SurtidoXml CreateSurtidoXML(Requisicion requisicion, SolicitudDeSurtido solicitudDeSurtido, OrdenDeCompra ordenDeCompra) => null;
        public SurtidosXml CreateSurtidosXML(Requisicion requisicion, SolicitudDeSurtido solicitudDeSurtido, OrdenDeCompra ordenDeCompra) => null;
    }
}
