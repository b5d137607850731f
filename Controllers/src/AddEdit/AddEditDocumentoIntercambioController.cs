/*
 * Registers the add/edit controller for exchange documents (DocumentoIntercambio) under the
 * electronic-commerce menu. Everything it configures goes through the base AddEditController
 * constructor: the title, the URI, two new DocumentoIntercambio models and the
 * PaginasDocumentoIntercambio page set. The constructor body adds nothing of its own.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Compras.Domain.Entities;
using Compras.ServicioSerializar;

namespace Controllers.AddEdit
{
    public class AddEditDocumentoIntercambioController : AddEditController
    {
        #region constructor

        public AddEditDocumentoIntercambioController() : base(
            title: Ajustes.documentoIntercambio_documento,
            model: new DocumentoIntercambio(),
            uri: Ajustes.AjustesNames.documentoIntercambio,
            parentMenu: Ajustes.comercioElectronico,
            addEditModel: new DocumentoIntercambio(),
            pages: PaginasDocumentoIntercambio
            ) { }

        #endregion
        #region métodos
        public void AddItemDetalle()
        {
            // The cast throws InvalidCastException if AddEditModel holds anything other than a
            // DocumentoIntercambio.
            var documentoIntercambioModelo = (DocumentoIntercambio)AddEditModel;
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

        public void AddDocumento(string content, TipoDeDocumento tipoDeDocumento)
        {
        }

        /// <summary>
        /// Takes the connection string, the item id, a numeric state, the processing timestamp and
        /// a description for one document, and reports the outcome as a bool.
        /// </summary>
        private bool UpdateData(
            string connectionString,
            Guid itemId,
            int estado,
            DateTime fechaDeProcesamiento,
            string descripcion
        )
        {
            return true;
        }

        public void UpdateDocumentos(List<DocumentoIntercambio> documentosIntercambio)
        {
        }
    }
}
