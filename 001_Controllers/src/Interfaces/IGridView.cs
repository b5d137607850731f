using System;
using System.Collections.Generic;
using Compras.Domain;
using Compras.Domain.Entities;

namespace Controllers.Interfaces
{
    /// <summary>
    /// Grid-based catalog view that supports selection, grouping, filtering and opening child
    /// editors.
    /// </summary>
    public interface IGridView : IView, IQuestions
    {
        void ClearGrid();
        /// <summary>
        /// Returns a list of Guids, unlike the dialog version, since a grid may allow several rows
        /// to be selected.
        /// </summary>
        List<Guid> GetGuidOfSelectedItemInGrid(ref string clave);
        Guid[] GetGuidsOfSelectedItemsInGrid();
        Object GetFieldValue(string field);
        string GetSelectedClave();
        /// <summary>
        /// DesconectaEventos and ConectaEventos bracket changes to the grid so that handlers do not
        /// fire while it is updated in code.
        /// </summary>
        void DesconectaEventos();
        void ConectaEventos();
        void DecrementaSelectedIndex();
        void SetRowInGrid(Guid guid);
        void ExpandAll();
        void Filtro();
        void Agrupa();
        void Find();
        void CollapseAll();
        List<Guid> GetGuidOfSelectedItemDetalleInGrid(ref string clave);
        IAddEditItemView GetViewChild(IViewModelBase itemViewModelBase);
        Type GetTypeChild();
        /// <summary>
        /// Finds an open child editor by owner and clave, which avoids opening the same record
        /// twice.
        /// </summary>
        IAddEditItemView GetChildEditing(object owner, string clave);
        void SetSelectedItemInGrid(ItemApplication item);
        void SetController(ICatalogoController controller, IViewModelBase catalogoViewModel);
        void EnterHija(object sender, EventArgs e);
    }
}
