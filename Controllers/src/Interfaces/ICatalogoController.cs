using System;
using System.Collections.Generic;
using Compras.Domain;
using Compras.Domain.Entities;

namespace Controllers.Interfaces
{
    /// <summary>
    /// Controller for a catalog grid screen, adding grid-specific loading and listing to
    /// IController.
    /// </summary>
    public interface ICatalogoController : IController
    {
        IGridView View { get; set; }
        /// <summary>
        /// Label or key that represents the all-items choice.
        /// </summary>
        string Todos { get; set; }
        /// <summary>
        /// Loads the detail part of the view for the item with this Guid.
        /// </summary>
        void LoadViewDetalle(Guid guid);
        /// <summary>
        /// Returns the names of every item combined into one string.
        /// </summary>
        string GetAllItemsNames();
        /// <summary>
        /// Obtiene la lista de todos los objetos
        /// </summary>
        /// <returns></returns>
        IEnumerable<ItemApplication> GetAllItems();

        /// <summary>
        /// Obtiene el view model del catálogo
        /// </summary>
        /// <returns></returns>
        IViewModelBase GetViewModel();

        /// <summary>
        /// Carga en la vista los items de C que cumplen predicate y los regresa.
        /// </summary>
        List<C> GetAll<C>(string incluir, string[] agrupar, System.Linq.Expressions.Expression<Func<C, bool>> predicate) where C : ItemApplication, new();
    }
}
