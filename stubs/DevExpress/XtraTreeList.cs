// Stand-in for DevExpress.XtraTreeList (not served here): a TreeList over a DataGridView bound to a
// flat list, the first column's text indented by the row's depth, found through KeyFieldName and
// ParentFieldName (the parent field may hold the parent's key or the parent record itself; both
// columns are hidden). Rows show in the list's order, so a list ordered parents first reads as a
// tree; nodes don't fold. Designer columns (TreeListColumn) are shown as the grid's are. An edited
// cell is written to its record at once (a check box as it is clicked, which ends its edit).
namespace DevExpress.XtraTreeList
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraTreeList.Nodes;

    /// <summary>
    /// Shows a flat list as a tree in a DataGridView. Each row's depth comes from following parent
    /// keys through a cached key-to-parent map, which is dropped whenever rows are added or removed
    /// or a value changes, and is drawn as four spaces per level before the first visible column's
    /// text. Option setters push ReadOnly and MultiSelect to the grid. Grid events are passed on as
    /// the tree's focus, selection and double-click events.
    /// </summary>
    public enum HitInfoType { None, Empty, Cell, Column, RowIndicator }

    public class TreeListHitInfo
    {
        public TreeListHitInfo(HitInfoType hitInfoType) { HitInfoType = hitInfoType; }
        public HitInfoType HitInfoType { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; }
        public TreeListNode Node { get; }
    }

    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> nodes;
        internal TreeListMultiSelection(List<TreeListNode> nodes) { this.nodes = nodes; }
        public int Count => nodes.Count;
        public IEnumerator<TreeListNode> GetEnumerator() => nodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => nodes.GetEnumerator();
    }

    public class TreeListOptionsBehavior
    {
        internal Action Changed;
        private bool editable = true;
        public bool AutoFocusNewNode { get; set; }
        public bool Editable { get => editable; set { editable = value; Changed?.Invoke(); } }
    }

    public class TreeListOptionsSelection
    {
        internal Action Changed;
        private bool multiSelect;
        public bool MultiSelect { get => multiSelect; set { multiSelect = value; Changed?.Invoke(); } }
    }

    public class TreeList : Panel, ISupportInitialize
    {
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
        };
        private Dictionary<object, object> parents;
        private TreeListNode focusedNode;

        public TreeList()
        {
            Controls.Add(grid);
            OptionsBehavior.Changed = OptionsSelection.Changed = () =>
            {
                grid.ReadOnly = !OptionsBehavior.Editable;
                grid.MultiSelect = OptionsSelection.MultiSelect;
            };
            grid.DataBindingComplete += (o, e) =>
            {
                XtraGrid.GridColumns.ShowSimpleOnly(grid, Columns.Cast<XtraGrid.Columns.GridColumn>().ToList());
                foreach (DataGridViewColumn c in grid.Columns)
                    if (new[] { KeyFieldName, ParentFieldName }.Contains(c.DataPropertyName, StringComparer.OrdinalIgnoreCase)) c.Visible = false;
            };
            grid.RowsAdded += (o, e) => parents = null;
            grid.RowsRemoved += (o, e) => parents = null;
            grid.CellValueChanged += (o, e) =>
            {
                parents = null;
                if (e.RowIndex >= 0 && grid.Rows[e.RowIndex].DataBoundItem is IEditableObject record) record.EndEdit();
            };
            grid.CellContentClick += (o, e) =>
            {
                if (e.RowIndex >= 0 && grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) grid.EndEdit();
            };
            grid.CellFormatting += (o, e) =>
            {
                if (e.RowIndex >= 0 && e.Value is string
                    && grid.Columns[e.ColumnIndex] == grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).First())
                {
                    e.Value = new string(' ', 4 * Level(grid.Rows[e.RowIndex].DataBoundItem)) + e.Value;
                    e.FormattingApplied = true;
                }
            };
            grid.CurrentCellChanged += (o, e) =>
            {
                var old = focusedNode;
                focusedNode = FocusedNode;
                if (old?.RowIndex != focusedNode?.RowIndex) FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, focusedNode));
            };
            grid.SelectionChanged += (o, e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
            grid.DoubleClick += (o, e) => OnDoubleClick(e);
        }

        public object DataSource { get => grid.DataSource; set => grid.DataSource = value; }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public List<Columns.TreeListColumn> Columns { get; } = new List<Columns.TreeListColumn>();

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event EventHandler SelectionChanged;

        public TreeListNode FocusedNode
        {
            // Each read builds a new node that holds only a row index, so two reads are never the
            // same object, unlike DevExpress, whose nodes persist. This is why focus changes are
            // compared by RowIndex.
            get { var row = grid.CurrentCellAddress.Y; return row >= 0 ? new TreeListNode(row) : null; }
        }

        public TreeListMultiSelection Selection =>
            new TreeListMultiSelection(grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => new TreeListNode(r.Index)).ToList());

        /// <summary>The record bound to the node, or null for no node.</summary>
        public object GetDataRecordByNode(TreeListNode node)
        {
            return node != null && node.RowIndex < grid.Rows.Count ? grid.Rows[node.RowIndex].DataBoundItem : null;
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var p = grid.PointToClient(PointToScreen(point));
            var hit = grid.HitTest(p.X, p.Y);
            // This stub reports only Cell, Column, RowIndicator or Empty and never None, while the
            // library's hit info tells apart more kinds, such as expand buttons.
            var type = hit.Type == DataGridViewHitTestType.Cell ? HitInfoType.Cell
                : hit.Type == DataGridViewHitTestType.ColumnHeader ? HitInfoType.Column
                : hit.Type == DataGridViewHitTestType.RowHeader ? HitInfoType.RowIndicator : HitInfoType.Empty;
            return new TreeListHitInfo(type);
        }

        public void BeginInit() { }
        public void EndInit() { }

        private static object Read(object record, string field)
        {
            var value = record == null ? null : TypeDescriptor.GetProperties(record).Find(field, true)?.GetValue(record);
            return value is DBNull ? null : value;
        }

        /// <summary>The parent field's value, or the key of the parent record it holds.</summary>
        private object ParentKey(object record)
        {
            var parent = Read(record, ParentFieldName);
            var key = parent == null ? null : TypeDescriptor.GetProperties(parent).Find(KeyFieldName, true);
            return key == null ? parent : key.GetValue(parent);
        }

        private int Level(object record)
        {
            if (parents == null)
            {
                parents = new Dictionary<object, object>();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    var key = Read(row.DataBoundItem, KeyFieldName);
                    if (key != null) parents[key] = ParentKey(row.DataBoundItem);
                }
            }
            int level = 0;
            for (var p = ParentKey(record); p != null && parents.ContainsKey(p) && level < parents.Count; p = parents[p])
                level++;
            return level;
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal TreeListNode(int rowIndex) { RowIndex = rowIndex; }
        internal int RowIndex { get; }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>A column of the designer (FieldName, Caption, Visible, VisibleIndex), as the grid's.</summary>
    public class TreeListColumn : XtraGrid.Columns.GridColumn { }
}
