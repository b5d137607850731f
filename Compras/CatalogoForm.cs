/*
 * Lists a catalog's items in a read-only grid and forwards each toolbar action to its
 * CatalogoController. The constructor links the controller both ways and then calls LoadView; the
 * controller sends rows through LoadFromDataSourceGrid. That method keeps the full list, and
 * Filtro rebuilds the bound array from the filter text and the grouping column. Search, selection
 * and row lookup work on the grid's bound items, matching them by ItemId or Clave. The same form
 * also works as a picker: ShowDialog reveals Seleccionar and returns the Guids of the rows the
 * user chose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Compras.Domain;
using Compras.Domain.Entities;
using Controllers;
using Controllers.Interfaces;

namespace Compras
{
    /// <summary>
    /// Ventana de un catálogo (IGridView): la lista de sus items en un grid, con filtro, búsqueda y
    /// agrupación, y las operaciones de su CatalogoController.
    /// </summary>
    public class CatalogoForm : Form, IGridView
    {
        /// <summary>
        /// Full-row selection makes SelectedRows hold whole rows, which
        /// GetGuidsOfSelectedItemsInGrid reads.
        /// </summary>
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells };
        private readonly ToolStrip barra = new ToolStrip();
        private readonly ToolStripTextBox filtro = new ToolStripTextBox { ToolTipText = "Filtro", TextBox = { MinimumSize = new Size(150, 0) } };
        /// <summary>
        /// Hidden except when the form is opened as a picker by ShowDialog.
        /// </summary>
        private readonly ToolStripButton seleccionar = new ToolStripButton("Seleccionar") { Visible = false };
        /// <summary>
        /// The full unfiltered list from the controller; the grid shows a filtered copy built by
        /// Filtro.
        /// </summary>
        private List<ItemApplication> lista = new List<ItemApplication>();
        /// <summary>
        /// The property name that rows are ordered by; null keeps the list order.
        /// </summary>
        private string agrupadoPor;

        public CatalogoForm(CatalogoController controller, string caption)
        {
            Text = caption;
            Size = new Size(760, 460);
            Controls.Add(grid);
            Controls.Add(barra);
            // These lambdas read Controller when a button is clicked, so they work even though
            // Controller is assigned further down. Editable is null when the form has no
            // ICatalogoEditable MDI parent.
            foreach (var (texto, accion) in new (string, Action)[] {
                ("Agregar", () => Controller.AddItemIncrustado(Editable, this, Controller.GetParametro())),
                ("Editar", () => Controller.EditItemIncrustado(Editable, this, Controller.GetParametro())),
                ("Clonar", () => Controller.ClonarItemIncrustado(Editable, this)),
                ("Mostrar", () => Controller.ShowItem(Controller.SelectedItem)),
                ("Borrar", () => Controller.RemoveItem()),
                ("Refrescar", () => Controller.RefreshData()),
                ("Buscar", Controller_ShowFind),
                ("Agrupar", () => Controller.Agrupa()) })
                barra.Items.Add(new ToolStripButton(texto, null, (s, e) => accion()));
            barra.Items.Add(new ToolStripLabel("Filtro:"));
            barra.Items.Add(filtro);
            barra.Items.Add(seleccionar);
            // Every keystroke in the filter box goes to the controller's Filtro.
            filtro.TextChanged += (s, e) => Controller.Filtro();
            seleccionar.Click += (s, e) => DialogResult = DialogResult.OK;
            // A double-click picks a row only in picker mode; otherwise it does nothing.
            grid.CellDoubleClick += (s, e) => { if (seleccionar.Visible) DialogResult = DialogResult.OK; };
            // SetController runs before LoadView so the controller already has its view and view
            // model when it loads the data.
            SetController(controller, controller.GetViewModel());
            Controller.LoadView();
        }

        public CatalogoController Controller { get; private set; }

        private ICatalogoEditable Editable => MdiParent as ICatalogoEditable;

        private void Controller_ShowFind() => Controller.ShowFind();

        /// <summary>
        /// The items currently bound to the grid, or an empty array when nothing is bound.
        /// </summary>
        private IEnumerable<ItemApplication> Mostrados => grid.DataSource as IEnumerable<ItemApplication> ?? new ItemApplication[0];

        #region IQuestions
        public virtual bool ConfirmationYN(string s) => Preguntas.ConfirmationYN(this, s);
        public virtual DialogResult Confirmation(string s) => Preguntas.Confirmation(this, s);
        public virtual bool Message(string s) => Preguntas.Message(this, s);
        public virtual bool InputBox(string title, string promptText, ref string value) => Preguntas.InputBox(this, title, promptText, ref value);
        #endregion

        #region IView
        public IViewModelBase CatalogoViewModel { get; set; }
        public Guid ItemId { get; set; }
        public string Caption => Text;

        /// <summary>
        /// A parent that is not a Form leaves MdiParent null, so the form opens as a top-level
        /// window.
        /// </summary>
        public void ShowWindow(object parent)
        {
            MdiParent = parent as Form;
            Show();
        }

        /// <summary>
        /// Muestra el catálogo para escoger uno (o varios) items; regresa sus Guid, o null si se cancela.
        /// </summary>
        public List<Guid> ShowDialog(ref string clave, string[] agrupar = null, bool selectMany = false)
        {
            // Only the first entry of agrupar is used, as the ordering column. On cancel the
            // result is null and clave is left as it was. Otherwise clave comes from the current
            // row and the Guids come from the selected rows.
            seleccionar.Visible = true;
            grid.MultiSelect = selectMany;
            if (agrupar != null && agrupar.Length > 0)
            {
                agrupadoPor = agrupar[0];
                Filtro();
            }
            if (ShowDialog() != DialogResult.OK)
                return null;
            clave = GetSelectedClave();
            return GetGuidsOfSelectedItemsInGrid().ToList();
        }

        public void SetData(IViewModelBase catalogoViewModel) => CatalogoViewModel = catalogoViewModel;
        public void SetDetalle(ItemApplication item) => SetSelectedItemInGrid(item);
        #endregion

        #region IGridView
        public string Field => nameof(ItemApplication.Clave);
        public string Incluir { get; set; }
        public string Incluir2 { get; set; }

        /// <summary>
        /// The cast requires a CatalogoController, because the toolbar and Filtro call its members.
        /// </summary>
        public void SetController(ICatalogoController controller, IViewModelBase catalogoViewModel)
        {
            Controller = (CatalogoController)controller;
            controller.View = this;
            controller.CatalogoViewModel = catalogoViewModel;
        }

        public void LoadViewModel(IViewModelBase catalogoViewModel) => CatalogoViewModel = catalogoViewModel;

        /// <summary>
        /// A null list is treated as empty.
        /// </summary>
        public void LoadFromDataSourceGrid(List<ItemApplication> lista)
        {
            this.lista = lista ?? new List<ItemApplication>();
            Filtro();
        }

        public void LoadViewDetalle(IEnumerable<ItemApplication> detalle) { }

        /// <summary>
        /// Muestra los items de la lista que contienen el texto del filtro en alguna columna, juntos
        /// por la columna de agrupación si la hay; conserva la fila actual.
        /// </summary>
        public void Filtro()
        {
            // The current item is remembered before rebinding so it can be reselected by ItemId
            // afterwards; if the filter hides it, the grid keeps its default position.
            var actual = GetGridDataRowCurrent() as ItemApplication;
            var texto = filtro.Text.Trim();
            // With an empty filter every item shows. Otherwise an item matches when the text of
            // any browsable property contains the filter, ignoring case; for example, "ab" matches
            // a Clave of "AB-01".
            var mostrados = lista.Where(i => texto.Length == 0 || TypeDescriptor.GetProperties(i).Cast<PropertyDescriptor>()
                .Any(p => p.IsBrowsable && Convert.ToString(p.GetValue(i))?.IndexOf(texto, StringComparison.OrdinalIgnoreCase) >= 0));
            if (agrupadoPor != null)
                mostrados = mostrados.OrderBy(i => Convert.ToString(TypeDescriptor.GetProperties(i)[agrupadoPor]?.GetValue(i)));
            // When all items share one type, that type is used; a mixed or empty list falls back
            // to the controller's TipoCatalogo or to ItemApplication. An empty list never reaches
            // lista[0], because its type count is zero.
            var tipo = lista.Select(i => i.GetType()).Distinct().Count() == 1 ? lista[0].GetType() : Controller?.TipoCatalogo() ?? typeof(ItemApplication);
            var arreglo = mostrados.ToArray();
            // A typed array lets the grid take its columns from the entity's own properties, even
            // when the filter leaves no rows.
            var datos = Array.CreateInstance(tipo, arreglo.Length);
            Array.Copy(arreglo, datos, arreglo.Length);
            grid.DataSource = datos;
            if (actual != null)
                SetSelectedItemInGrid(actual);
        }

        public void RefreshGrid() => grid.Refresh();

        /// <summary>
        /// Agrupa las filas por la columna actual del grid.
        /// </summary>
        public void Agrupa(Guid guidId = new Guid())
        {
            // The current column's property becomes the grouping key; with no current cell it is
            // null, which turns grouping off.
            agrupadoPor = grid.CurrentCell?.OwningColumn.DataPropertyName;
            Filtro();
        }

        /// <summary>
        /// Pide un texto y se pone en la siguiente fila que lo contiene.
        /// </summary>
        public void ShowFind()
        {
            var texto = "";
            // Cancelling or entering empty text ends the search.
            if (!InputBox("Buscar", "Texto a buscar:", ref texto) || texto.Length == 0)
                return;
            var filas = grid.Rows.Cast<DataGridViewRow>().ToList();
            var inicio = grid.CurrentCell?.RowIndex ?? -1;
            // The search starts at the row after the current one and wraps around. For example,
            // with 5 rows and row 3 current it checks rows 4, 0, 1, 2 and then 3. With no current
            // cell it starts at row 0, and repeated searches step through the matches.
            var fila = filas.Skip(inicio + 1).Concat(filas.Take(inicio + 1))
                .FirstOrDefault(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value).IndexOf(texto, StringComparison.OrdinalIgnoreCase) >= 0));
            if (fila != null)
                Selecciona(fila);
        }

        private void Selecciona(DataGridViewRow fila)
        {
            // Setting the current cell to the row's first visible cell moves the grid to that row.
            grid.CurrentCell = fila.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            fila.Selected = true;
        }

        public void ExpandAll() { }
        public void CollapseAll() { }

        /// <summary>
        /// The stored list is emptied too, so a later Filtro shows nothing.
        /// </summary>
        public void ClearGrid()
        {
            lista = new List<ItemApplication>();
            grid.DataSource = null;
        }

        /// <summary>
        /// Null when the grid has no current cell.
        /// </summary>
        public object GetGridDataRowCurrent() => grid.CurrentCell?.OwningRow.DataBoundItem;

        public object GetFieldValue(string field)
        {
            var item = GetGridDataRowCurrent();
            // Null when there is no current row or the item has no property with that name.
            return item == null ? null : TypeDescriptor.GetProperties(item)[field]?.GetValue(item);
        }

        public string GetSelectedClave() => (GetGridDataRowCurrent() as ItemApplication)?.Clave;

        /// <summary>
        /// Searches the full list, including rows the filter hides; a string equal to the Clave is
        /// needed for a match.
        /// </summary>
        public ItemApplication GetSelectedItem(object valor) => lista.FirstOrDefault(i => Equals(i.Clave, valor));

        public List<Guid> GetGuidOfSelectedItemInGrid(ref string clave)
        {
            clave = GetSelectedClave();
            return GetGuidsOfSelectedItemsInGrid().ToList();
        }

        public Guid[] GetGuidsOfSelectedItemsInGrid() =>
            grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).OfType<ItemApplication>().Select(i => i.ItemId).ToArray();

        public List<Guid> GetGuidOfSelectedItemDetalleInGrid(ref string clave) => new List<Guid>();

        public void SetRowInGrid(Guid guid)
        {
            // Only rows now shown are searched, so an item hidden by the filter is not selected.
            var fila = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (r.DataBoundItem as ItemApplication)?.ItemId == guid);
            if (fila != null)
                Selecciona(fila);
        }

        public void SetSelectedItemInGrid(ItemApplication item) => SetRowInGrid(item.ItemId);

        public void DecrementaSelectedIndex()
        {
            // Moves up one row; on the first row, or with no current cell, nothing happens.
            if (grid.CurrentCell != null && grid.CurrentCell.RowIndex > 0)
                Selecciona(grid.Rows[grid.CurrentCell.RowIndex - 1]);
        }

        public void DesconectaEventos() => grid.SuspendLayout();
        public void ConectaEventos() => grid.ResumeLayout();

        /// <summary>
        /// Each call builds a new AddEditForm.
        /// </summary>
        public IAddEditItemView GetViewChild(IViewModelBase itemViewModelBase) => new AddEditForm();
        public Type GetTypeChild() => typeof(AddEditForm);

        public IAddEditItemView GetChildEditing(object owner, string clave) =>
            (owner as ICatalogoEditable)?.FormulariosEnEdicion.TryGetValue(clave, out var forma) == true ? forma as IAddEditItemView : null;

        public void EnterHija(object sender, EventArgs e) => (sender as Form)?.BringToFront();
        #endregion
    }
}
