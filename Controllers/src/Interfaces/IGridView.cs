/*
 * Contract for a catalog grid view that also carries the IView window members and the IQuestions
 * prompts. A controller and its view model are attached through SetController. The view then fills
 * the grid from a list or a view model, reports selected rows as Guids, and hands out child
 * add-edit views for the items being edited.
 */
using System;
using System.Collections.Generic;
using Compras.Domain;
using Compras.Domain.Entities;

namespace Controllers.Interfaces
{
    public interface IGridView : IView, IQuestions
    {
        void ClearGrid();
        /// <summary>
        /// The clave argument is passed by ref, so the call can also return the selected row's key
        /// alongside the Guid list.
        /// </summary>
        List<Guid> GetGuidOfSelectedItemInGrid(ref string clave);
        Guid[] GetGuidsOfSelectedItemsInGrid();
        Object GetFieldValue(string field);
        string GetSelectedClave();
        void DesconectaEventos();
        void ConectaEventos();
        void DecrementaSelectedIndex();
        void SetRowInGrid(Guid guid);
        void ExpandAll();
        void Filtro();
        void Agrupa(Guid guidId = new Guid());
        void ShowFind();
        void CollapseAll();
        /// <summary>
        /// Uses the same ref-clave pattern as GetGuidOfSelectedItemInGrid, applied to the detalle
        /// rows.
        /// </summary>
        List<Guid> GetGuidOfSelectedItemDetalleInGrid(ref string clave);
        IAddEditItemView GetViewChild(IViewModelBase itemViewModelBase);
        Type GetTypeChild();
        IAddEditItemView GetChildEditing(object owner, string clave);
        void SetSelectedItemInGrid(ItemApplication item);
        void SetController(ICatalogoController controller, IViewModelBase catalogoViewModel);
        void EnterHija(object sender, EventArgs e);

        /// <summary>
        /// Fila (item) en la que está el cursor del grid.
        /// </summary>
        object GetGridDataRowCurrent();
        void LoadFromDataSourceGrid(List<ItemApplication> lista);
        void RefreshGrid();
        void LoadViewModel(IViewModelBase catalogoViewModel);
        void LoadViewDetalle(IEnumerable<ItemApplication> detalle);

        /// <summary>
        /// Campo que identifica la fila, y el item de la lista cuyo campo tiene ese valor.
        /// </summary>
        string Field { get; }
        ItemApplication GetSelectedItem(object valor);
        string Incluir { get; set; }
        string Incluir2 { get; set; }
    }
}
