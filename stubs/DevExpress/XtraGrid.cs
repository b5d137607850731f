// Stand-in for DevExpress.XtraGrid (not served here): a GridControl over a DataGridView bound to its
// DataSource, and a GridView giving the focused row, the selected rows, the row objects, hit tests and
// the grid's events. Grouping is not offered, so AllowGroup and ShowGroupPanel are only kept. A view
// with designer columns (GridColumn: FieldName, Caption, Visible, VisibleIndex) shows only those.
namespace DevExpress.XtraGrid
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraGrid.Views.Base;

    public class GridControl : Panel, ISupportInitialize
    {
        /// <summary>
        /// A DataGridView shows the rows here, read-only and single-select until a GridView is
        /// attached and applies its options; the DevExpress grid paints its rows itself.
        /// </summary>
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false,
        };
        private BaseView mainView;

        public GridControl()
        {
            Controls.Add(Grid);
            Grid.DataBindingComplete += (o, e) => GridColumns.ShowSimpleOnly(Grid, (MainView as Views.Grid.GridView)?.Columns);
        }

        public object DataSource { get => Grid.DataSource; set => Grid.DataSource = value; }

        public BaseView MainView { get => mainView; set { mainView = value; value.GridControl = this; } }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Columns of values a cell can show (text, numbers, dates, flags); other columns are hidden.</summary>
    internal static class GridColumns
    {
        internal static void ShowSimpleOnly(DataGridView grid, IList<Columns.GridColumn> defined = null)
        {
            if (defined != null && defined.Count > 0)
            {
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    var d = defined.FirstOrDefault(c => string.Equals(c.FieldName, column.DataPropertyName, StringComparison.OrdinalIgnoreCase));
                    column.Visible = d != null && d.Visible;
                    if (d != null) column.HeaderText = d.Caption ?? d.FieldName;
                }
                var index = 0;
                foreach (var d in defined.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                    foreach (DataGridViewColumn column in grid.Columns)
                        if (string.Equals(d.FieldName, column.DataPropertyName, StringComparison.OrdinalIgnoreCase)) column.DisplayIndex = index++;
                return;
            }
            foreach (DataGridViewColumn column in grid.Columns)
            {
                var type = column.ValueType == null ? null : Nullable.GetUnderlyingType(column.ValueType) ?? column.ValueType;
                column.Visible = type == null || type.IsPrimitive || type.IsEnum || type == typeof(string)
                    || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Guid);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>A column of the designer: the record's field it shows and its caption.</summary>
    public class GridColumn : Component
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        /// <summary>
        /// Visible and VisibleIndex are independent in this stub; in DevExpress a column is visible
        /// exactly when its VisibleIndex is not negative, and setting Visible changes VisibleIndex.
        /// </summary>
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn this[string fieldName] => Find(c => c.FieldName == fieldName);
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get => gridControl;
            set { if (gridControl == value) return; gridControl = value; OnAttach(value.Grid); }
        }

        internal DataGridView Grid => gridControl?.Grid;

        protected internal virtual void OnAttach(DataGridView grid) { }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    /// <summary>Options whose change is applied to the grid at once.</summary>
    public class ViewOptions
    {
        internal Action Changed;
        protected void Set<T>(ref T field, T value) { field = value; Changed?.Invoke(); }
    }

    public class GridOptionsSelection : ViewOptions
    {
        private bool multiSelect;
        public bool MultiSelect { get => multiSelect; set => Set(ref multiSelect, value); }
    }

    public class GridOptionsBehavior : ViewOptions
    {
        private bool editable = true;
        public bool Editable { get => editable; set => Set(ref editable, value); }
    }

    public class GridOptionsCustomization { public bool AllowGroup { get; set; } = true; }

    /// <summary>
    /// Kept only; nothing in the stub reads it.
    /// </summary>
    public class GridOptionsNavigation { public bool AutoFocusNewRow { get; set; } }

    public class GridOptionsView : ViewOptions
    {
        private bool columnAutoWidth = true;
        public bool ColumnAutoWidth { get => columnAutoWidth; set => Set(ref columnAutoWidth, value); }
        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridView : BaseView
    {
        /// <summary>The handle of no row, as FocusedRowHandle gives it when no row has the focus.</summary>
        public const int InvalidRowHandle = int.MinValue;
        private int focusedRowHandle = InvalidRowHandle;

        public GridView()
        {
            OptionsSelection.Changed = OptionsBehavior.Changed = OptionsView.Changed = Apply;
        }

        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public Columns.GridColumnCollection Columns { get; } = new Columns.GridColumnCollection();

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event EventHandler DoubleClick;

        /// <summary>
        /// The handle is the DataGridView row index, and there is no setter; in DevExpress setting
        /// FocusedRowHandle moves the focus, and handles follow the view's sorted and grouped
        /// order, with negative handles for group rows.
        /// </summary>
        public int FocusedRowHandle
        {
            get { var row = Grid == null ? -1 : Grid.CurrentCellAddress.Y; return row >= 0 ? row : InvalidRowHandle; }
        }

        /// <summary>The object bound to the row, or null when there is no such row.</summary>
        public object GetRow(int rowHandle)
        {
            // The stub only gives a row inside the grid's row range; other handles give null.
            return Grid != null && rowHandle >= 0 && rowHandle < Grid.Rows.Count ? Grid.Rows[rowHandle].DataBoundItem : null;
        }

        public int[] GetSelectedRows()
        {
            return Grid == null ? new int[0] : Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        /// <summary>Point in the coordinates of the GridControl.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            // The point is taken in GridControl coordinates and mapped through the screen into the
            // inner DataGridView before the hit test.
            var p = Grid.PointToClient(GridControl.PointToScreen(point));
            var hit = Grid.HitTest(p.X, p.Y);
            return new GridHitInfo(hit.RowIndex >= 0
                && (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader));
        }

        protected internal override void OnAttach(DataGridView grid)
        {
            Apply();
            grid.CurrentCellChanged += (o, e) =>
            {
                var previous = focusedRowHandle;
                focusedRowHandle = FocusedRowHandle;
                if (previous != focusedRowHandle)
                    FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, focusedRowHandle));
            };
            grid.SelectionChanged += (o, e) => SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
            grid.DoubleClick += (o, e) => DoubleClick?.Invoke(this, e);
        }

        private void Apply()
        {
            if (Grid == null) return;
            Grid.MultiSelect = OptionsSelection.MultiSelect;
            Grid.ReadOnly = !OptionsBehavior.Editable;
            Grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth
                ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.AllCells;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// Only InRow is given; the DevExpress hit info also tells the row handle, the column and the
    /// part of the view that was hit.
    /// </summary>
    public class GridHitInfo
    {
        public GridHitInfo(bool inRow) { InRow = inRow; }
        public bool InRow { get; }
    }
}
