// Stand-in for DevExpress.XtraBars (not served here): a BarManager whose bars are ToolStrips placed
// in the BarDockControl of their side, and bar items shown as ToolStripButtons raising ItemClick.
namespace DevExpress.XtraBars
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class BarItem : Component
    {
        internal readonly ToolStripButton Button = new ToolStripButton { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
        private BarItemVisibility visibility;

        public BarItem() { Button.Click += (o, e) => ItemClick?.Invoke(this, new ItemClickEventArgs(this)); }

        public string Name { get; set; }
        public int Id { get; set; }
        public string Caption { get => Button.Text; set => Button.Text = value; }
        public string Hint { get => Button.ToolTipText; set => Button.ToolTipText = value; }
        public bool Enabled { get => Button.Enabled; set => Button.Enabled = value; }
        public Image Glyph { get => Button.Image; set => Button.Image = value; }

        public BarItemVisibility Visibility
        {
            get => visibility;
            // OnlyInCustomizing leaves the button shown at run time in this stub, unlike
            // DevExpress, where such an item appears only while customizing.
            set { visibility = value; Button.Available = value != BarItemVisibility.Never; }
        }

        public event ItemClickEventHandler ItemClick;
    }

    public class BarButtonItem : BarItem { }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class LinksInfo : List<LinkPersistInfo>
    {
        private readonly Bar bar;
        internal LinksInfo(Bar bar) { this.bar = bar; }

        public new void AddRange(IEnumerable<LinkPersistInfo> links)
        {
            foreach (var link in links) { Add(link); bar.ToolStrip.Items.Add(link.Item.Button); }
        }
    }

    public class Bar
    {
        internal readonly ToolStrip ToolStrip = new ToolStrip { Dock = System.Windows.Forms.DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };

        public Bar() { LinksPersistInfo = new LinksInfo(this); }

        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public LinksInfo LinksPersistInfo { get; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public string Text { get => ToolStrip.Text; set => ToolStrip.Text = value; }

        /// <summary>A hidden bar also hides the dock control that holds it.</summary>
        public bool Visible
        {
            get => visible;
            set { visible = value; if (ToolStrip.Parent != null) ToolStrip.Parent.Visible = value; }
        }

        private bool visible = true;
    }

    public class BarDockControl : Panel { }

    public class BarManager : Component, ISupportInitialize
    {
        private Control form;

        public BarManager() { }
        public BarManager(IContainer container) { container.Add(this); }

        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public List<BarItem> Items { get; } = new List<BarItem>();
        /// <summary>
        /// This stub only stores MaxItemId, unlike DevExpress, where the manager uses it when
        /// giving ids to new items.
        /// </summary>
        public int MaxItemId { get; set; }

        /// <summary>
        /// The control the bars dock in. Its dock controls are kept last among its children so they
        /// are docked before a Fill control added after them.
        /// </summary>
        public Control Form
        {
            get => form;
            set { form = value; form.ControlAdded += (o, e) => KeepDockControlsOutside(); }
        }

        private void KeepDockControlsOutside()
        {
            foreach (var dock in DockControls.OrderBy(d => d.Dock == DockStyle.Top).Where(d => d.Parent == form))
                dock.SendToBack();
        }

        public void BeginInit() { }

        public void EndInit()
        {
            foreach (var bar in Bars)
            {
                var dock = DockControls.FirstOrDefault(d => d.Dock.ToString() == bar.DockStyle.ToString());
                if (dock != null && bar.ToolStrip.Parent == null)
                {
                    dock.Controls.Add(bar.ToolStrip);
                    dock.Visible = bar.Visible;
                }
            }
        }
    }
}
