using System;
using System.Collections.Generic;
using Compras.Domain;
using Compras.Domain.Entities;
using System.Xml.Linq;
using Compras.Domain.XML;
using System.Runtime.CompilerServices;

namespace Controllers.AddEdit
{
    /// <summary>
    /// Controller for stock supply requests; it overrides the add, edit and code-check hooks of
    /// AddEditController.
    /// </summary>
    public class AddEditSolicitudDeSurtidoController : AddEditController
    {
        /// <summary>
        /// NoInlining keeps each member as its own call frame, so stack traces and call-site
        /// lookups always name it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AddEditSolicitudDeSurtidoController() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SaveItem(ItemApplication itemApplication) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ItemApplication ExisteClave(string clave, string incluir = "") => null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateItem(ItemApplication itemApplication) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string AddItemDetalle(ItemApplication itemApplication) => null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RemoveItemDetalle(string clave) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool InsertaSolicitudDeSurtidos(Proyecto proyecto, SolicitudDeSurtido solicitudDeSurtido, Requisicion requisicion, OrdenDeCompra ordenDeCompra) => true;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool InsertData(string connectionString, Guid itemId, int tipo, int estado, DateTime fechaDeAlta, DateTime fechaDeProcesamiento, string contenido, string descripcion) => true;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XDocument SurtidosToXml(List<SolicitudDeSurtido> solicitudesDeSurtido, List<Requisicion> requisiciones) => null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XElement DetallesOrden(SolicitudDeSurtido surtido) => null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SurtidoXml CreateSurtidoXML(Requisicion requisicion, SolicitudDeSurtido solicitudDeSurtido, OrdenDeCompra ordenDeCompra) => null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SurtidosXml CreateSurtidosXML(Requisicion requisicion, SolicitudDeSurtido solicitudDeSurtido, OrdenDeCompra ordenDeCompra) => null;
    }
}
