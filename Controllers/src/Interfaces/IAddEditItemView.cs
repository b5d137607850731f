using System;
using System.Windows.Forms;
using Compras.Domain;
using Compras.Domain.Entities;

namespace Controllers.Interfaces
{
    /// <summary>
    /// Add/edit dialog view; it inherits prompting from IQuestions so the controller can ask the
    /// user directly.
    /// </summary>
    public interface IAddEditItemView : IQuestions
    {
        #region Propiedades y Métodos
        /// <summary>
        /// Controller and SetController both assign the controller; CatalogoEditable is the owning
        /// catalog screen when shown without a modal.
        /// </summary>
        IAddEditController Controller { get; set; }

        ICatalogoEditable CatalogoEditable { get; set; }

        void SetController(IAddEditController controller);

        /// <summary>
        /// Establece los datos de un producto a la vista
        /// </summary>
        /// <param name="dataViewModel">modelo a editar</param>
        /// <param name="isMdi">en proceso de integrar al catálogo o no</param>
        /// <param name="parametro"></param>
        /// <param name="dataInitialize"></param>
        /// <returns>si estaba en edicion el modelo</returns>
        bool SetData(IViewModelBase dataViewModel, bool isMdi, Parametro parametro = null, IDataInitialize dataInitialize = null);

        /// <summary>
        /// Returns a bool from the modal dialog instead of a DialogResult.
        /// </summary>
        bool ShowDialogAddEdit();

        void BringToFront();

        /// <summary>
        /// Opens the dialog without a modal and registers it with its parent catalog and grid.
        /// </summary>
        bool ShowNoModal(ICatalogoEditable parent, IGridView frmCatalogo);

        /// <summary>
        /// Marks the first load so that events and formatting are applied only once.
        /// </summary>
        bool PrimeraVez { get; set; }

        void AsignaEventos();

        void AsignaFormato();

        void DesactivaEdicion();

        CatalogoController ParentController { get; set; }

        /// <summary>
        /// Returns the Guid and writes the clave of the selected row back through the ref
        /// parameter.
        /// </summary>
        Guid GetGuidOfSelectedItemInGrid(ref string clave);

        void SetGuidOfSelectedItemInGrid(string clave);

        /// <summary>
        /// Saves the item and hands back its clave through the ref parameter.
        /// </summary>
        bool GuardaItem(ref string clave);
        bool ItemEnEdicion();

        /// <summary>
        /// Carga el item del modelo en la vista; editable en falso la muestra solo para consulta.
        /// </summary>
        void LoadViewModel(ItemViewModelBase itemViewModel, bool editable);

        /// <summary>
        /// Muestra la vista modal.
        /// </summary>
        void ShowView();

        /// <summary>
        /// Item capturado al cerrar la vista, o null.
        /// </summary>
        object Obj { get; }
        #endregion
    }
}
