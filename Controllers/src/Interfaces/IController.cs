using Compras.Domain;
using Compras.Domain.Entities;

namespace Controllers.Interfaces
{
    /// <summary>
    /// Base contract shared by controllers, exposing the catalog view model and the current
    /// selections.
    /// </summary>
    public interface IController
    {
        IViewModelBase CatalogoViewModel { get; set; }

        /// <summary>
        /// Read-only; these follow what is selected in the view.
        /// </summary>
        ItemApplication SelectedItem { get; }
        ItemApplication SelectedItemDetalle { get; }

        /// <summary>
        /// Carga los datos en la vista
        /// </summary>
        /// <param name="dataInitialize">Parámetros de inicialización</param>
        void LoadView(IDataInitialize dataInitialize = null);
    }
}
