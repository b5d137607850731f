using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Compras.Domain;
using Compras.Domain.Entities;
using Controllers.Catalogos;

namespace Controllers.Interfaces
{
    /// <summary>
    /// Controller behind an add/edit dialog, covering folio handling, detail rows, validation and
    /// lookups into other catalogs.
    /// </summary>
    public interface IAddEditController : IDialogController
    {
        /// <summary>
        /// Source of folios; DeleteFolio releases the current folio through this generator.
        /// </summary>
        IFolioGenerator FolioGenerator { get; set; }

        /// <summary>
        /// Borra el Folio y lo libera en el generador de Folios
        /// </summary>
        void DeleteFolio();

        /// <summary>
        /// Reports whether the item could be put into edit mode.
        /// </summary>
        bool EditItems();
        IViewModelBase ItemModelView { get; set; }

        /// <summary>
        /// Catálogo que abrió el diálogo, y la vista del diálogo.
        /// </summary>
        CatalogoController ReferenceController { get; set; }
        IAddEditItemView ViewChild { get; set; }
        Dictionary<string, string> FilesDictionary { get; set; }
        void ShowDialog();

        /// <summary>
        /// Guarda el item: BeforeSave, alta o cambio, bitácora y AfterSave; regresa falso con Errores.
        /// </summary>
        bool GuardaItem(ItemApplication itemApplication, bool isNew);

        List<C> GetAll<C>(string incluir, string[] agrupar, Expression<Func<C, bool>> predicate) where C : ItemApplication, new();

        /// <summary>
        /// Carga los datos en la vista
        /// </summary>
        bool LoadView(IDataInitialize dataInitialize = null, bool isMdi = false);

        /// <summary>
        /// Verifica si existe la clave en la lista del catálogo
        /// </summary>
        /// <param name="clave">Identificador a buscar</param>
        /// <param name="incluir">Parámetro para forzar la lista de objetos a buscar</param>
        /// <returns></returns>
        ItemApplication ExisteClave(string clave, string incluir = "");

        /// <summary>
        /// Guarda el item en la lista del catálogo
        /// </summary>
        /// <param name="itemApplication"></param>
        void SaveItem(ItemApplication itemApplication);

        /// <summary>
        /// Valida los datos del ítem
        /// </summary>
        /// <param name="itemApplication">item a validar</param>
        /// <returns></returns>
        Dictionary<string, System.Collections.ObjectModel.Collection<ValidationResult>> ValidaDatos(ItemApplication itemApplication);

        /// <summary>
        /// Obtiene el elemento que se solicita
        /// </summary>
        /// <param name="guid">Guid del objeto que se solicita</param>
        /// <returns>Objeto de tipo ItemApplication</returns>
        T GetItemById<T>(Guid guid) where T : ItemApplication, new();

        /// <summary>
        /// Actualiza un objeto detalle en la lista del catálogo
        /// </summary>
        /// <param name="itemApplication"></param>
        void UpdateItem(ItemApplication itemApplication);

        /// <summary>
        /// Agrega un elemento a la lista de detalles
        /// </summary>
        /// <param name="itemApplication">elemento a agregar</param>
        /// <returns>si no lo agregó el motivo de la validaciín</returns>
        string AddItemDetalle(ItemApplication itemApplication = null);

        /// <summary>
        /// Busca el objeto en la lista de detalles con clave y lo coloca en padrón
        /// </summary>
        /// <param name="clave">clave del objeto detalle a buscar</param>
        void SetRowInGridDetalle(string clave);

        /// <summary>
        /// Busca el objeto en la lista de detalles con clave y regresa el elemento encontrado
        /// </summary>
        /// <param name="clave">clave del objeto detale</param>
        /// <returns></returns>
        ItemApplication GetRowInGridDetalle(string clave);

        /// <summary>
        /// Remueve un elemento de la lista de detalles
        /// </summary>
        void RemoveItemDetalle();

        /// <summary>
        /// Valida si existe el archivo a adjuntar devolviendo el error si no existe
        /// </summary>
        /// <param name="path">path donde se encuentra</param>
        /// <param name="fileName">nombre del archivo</param>
        /// <returns>mensaje del error o vacío si no hay error</returns>
        string ValidaPathFile(string path, string fileName);

        /// <summary>
        /// Removes a detail by its Guid, while the overload below matches by clave; the
        /// parameterless overload acts on the selected detail.
        /// </summary>
        void RemoveItemDetalle(Guid guid);

        /// <summary>
        /// A Guid and a string clave are distinct types, so these overloads never clash.
        /// </summary>
        void RemoveItemDetalle(string clave);

        /// <summary>
        /// Envia un correo eléctrónico (si así está parametrizado)
        /// </summary>
        /// <param name="files"></param>
        /// <param name="mail"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="sendDirect"></param>
        /// <param name="mailCC"></param>
        /// <param name="mailBCC"></param>
        /// <returns></returns>
        string EnviaCorreo(List<string> files, string mail, string subject, string body, bool sendDirect, string mailCC = "", string mailBCC = "");

        /// <summary>
        /// Selecciona un artículo existente en la lista y lo retorna
        /// </summary>
        /// <param name="incluir">Parámetro para filtrar la lista de objetos mostrados</param>
        /// <param name="incluir2">Parámetro para filtrar la lista de objetos mostrados</param>
        /// <param name="agrupar">Parámetro de Agrupamiento de columnas</param>
        /// <param name="predicate">Función que define el criterio de búsqueda</param>
        /// <param name="mensaje">Mensaje a mostrar</param>
        /// <param name="varios">Indica si permite seleccionar varios objetos</param>
        /// <returns></returns>
        IEnumerable<C> SelectItem<C, F, T>(
            string incluir = "",
            string incluir2 = "",
            string[] agrupar = null,
            Expression<Func<C, bool>> predicate = null,
            string mensaje = "",
            bool varios = false) where C : ItemApplication, new() where F : IGridView, new() where T : ICatalogoController, new();

        /// <summary>
        /// Da de alta un nuevo item en el catálogo 
        /// </summary>
        /// <returns>objeto Articulo</returns>
        C AltaItem<C, F, T>(
            string incluir = "", 
            string incluir2 = "", 
            string[] agrupar = null, 
            Expression<Func<C, bool>> predicate = null) where C : ItemApplication, new() where F : IAddEditItemView, new() where T : IAddEditController, new();
    }
}
