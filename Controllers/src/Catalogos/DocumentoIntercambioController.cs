/*
 * Exposes document-exchange data through two GetDocumentos overloads that return
 * DocumentoIntercambio lists. One fetches from UnidadObras with an explicit connection, table and
 * filters; the other fetches from the selected project with the system connection string. The
 * CatalogoController overrides return null, do nothing, or report that items can be added and
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Compras.Domain;
using Compras.Domain.Entities;
using ServicioXML;
using System.ComponentModel;

namespace Controllers.Catalogos
{
    public class DocumentoIntercambioController : CatalogoController
    {
        public override void Delete(Guid guid)
        {
        }

        public override IEnumerable<ItemApplication> GetAllItems()
        {
            return null;
        }

        public override ItemApplication GetItem(Guid guid)
        {
            return null;
        }

        public override string CanDelete(ItemApplication item)
        {
            return null;
        }

        public override bool Agregable()
        {
            return true;
        }

        public override bool Borrable()
        {
            return true;
        }

        public override void FillItemViewModel(IViewModelBase itemViewModel, Guid guid)
        {

        }

        public override Interfaces.IAddEditController GetChildController()
        {
            return null;
        }

        public override ItemApplication GetNewItem()
        {
            return null;
        }

        public List<DocumentoIntercambio> GetDocumentos(string connectionString, string tabla, List<TipoDeDocumento> tipoDeDocumento, List<EstadoDeDocumento> estadoDeDocumento, string claveProyecto, ref string mensaje)
        {
            // Each enum is written as its integer value and the values are joined with commas, so
            // types with values 1 and 3 become "1,3"; an empty list yields an empty string.
            string tiposDeDocumentos = string.Join(",", tipoDeDocumento.ConvertAll<string>(i => $"{(int)i}"));
            string estadosDeDocumentos = string.Join(",", estadoDeDocumento.ConvertAll<string>(i => $"{(int)i}"));

            // mensaje is passed as out, so whatever the caller put in the ref argument is replaced
            // by the message UnidadObras returns.
            return UnidadObras.GetDocumentoDeIntercambio(connectionString, tabla, tiposDeDocumentos, estadosDeDocumentos, claveProyecto, out mensaje);
        }

        public List<DocumentoIntercambio> GetDocumentos(List<TipoDeDocumento> tipoDeDocumento, List<EstadoDeDocumento> estadoDeDocumento, BindingList<DataProyecto> DatosProyecto)
        {
            // Delegates to SelectedProject.GetDocumentos with ConfigurationFile.CONN_STR_SYSTEM
            // and the two filter lists, passed as lists rather than as joined strings.
            return SelectedProject.GetDocumentos(ConfigurationFile.CONN_STR_SYSTEM, tipoDeDocumento, estadoDeDocumento);
        }

        public bool ImportaOrdenesDeCompra()
        {
            return true;
        }

        public List<DocumentoIntercambio> ImportaSurtidos(BindingList<DataProyecto> datosProyecto, List<string> claves)
        {
            return null;
        }
    }




}
