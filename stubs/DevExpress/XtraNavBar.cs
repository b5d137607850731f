// Stand-in for DevExpress.XtraNavBar (not served here): a NavBarControl that lays its groups' links
// out as a column of buttons (image above caption); a click selects the link and raises LinkClicked.
// The look (View) is kept only.
namespace DevExpress.XtraNavBar
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraNavBar.ViewInfo;

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }

    public class NavBarItem : Component
    {
        internal readonly List<NavBarItemLink> Links = new List<NavBarItemLink>();
        private bool visible = true;

        public string Name { get; set; }
        public string Caption { get; set; }
        public Image LargeImage { get; set; }

        public bool Visible
        {
            get => visible;
            set { visible = value; foreach (var link in Links) if (link.Button != null) link.Button.Visible = value; }
        }
    }

    public class NavBarItemLink
    {
        internal Button Button;

        public NavBarItemLink(NavBarItem item) { Item = item; item.Links.Add(this); }
        public NavBarItem Item { get; }
    }

    public class NavBarGroup : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public bool Expanded { get; set; }
        public List<NavBarItemLink> ItemLinks { get; } = new List<NavBarItemLink>();
    }

    /// <summary>
    /// Both settings are kept only; nothing in the stub reads them.
    /// </summary>
    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; }
        public bool ShowExpandButton { get; set; }
    }

    public class NavBarControl : Panel, ISupportInitialize
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel
        {
            Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true,
        };
        private NavBarItemLink selectedLink;

        public NavBarControl()
        {
            Controls.Add(panel);
            panel.Resize += (o, e) => { foreach (Control c in panel.Controls) c.Width = panel.ClientSize.Width - 6; };
        }

        public NavBarGroup ActiveGroup { get; set; }
        public bool AllowSelectedLink { get; set; }
        public bool HideGroupCaptions { get; set; }
        public List<NavBarGroup> Groups { get; } = new List<NavBarGroup>();
        public List<NavBarItem> Items { get; } = new List<NavBarItem>();
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        public BaseViewInfoRegistrator View { get; set; }

        public event NavBarLinkEventHandler LinkClicked;

        /// <summary>The link shown as selected.</summary>
        public NavBarItemLink SelectedLink
        {
            get => selectedLink;
            set
            {
                if (selectedLink?.Button != null) selectedLink.Button.BackColor = SystemColors.Control;
                selectedLink = value;
                if (selectedLink?.Button != null) selectedLink.Button.BackColor = SystemColors.ControlLight;
            }
        }

        public void BeginInit() { }

        /// <summary>
        /// The buttons are built only here, so groups, links, captions or images changed after
        /// EndInit are not shown; the DevExpress control updates as they change.
        /// </summary>
        public void EndInit()
        {
            panel.Controls.Clear();
            foreach (var group in Groups)
            {
                if (!HideGroupCaptions)
                    panel.Controls.Add(new Label { Text = group.Caption, Font = new Font(Font, FontStyle.Bold), AutoSize = false });
                // A group that is not expanded shows at most its caption, and its links get no
                // buttons, so they cannot be opened or clicked; DevExpress lets the user expand
                // the group.
                if (!group.Expanded) continue;
                foreach (var link in group.ItemLinks)
                {
                    link.Button = new Button
                    {
                        Text = link.Item.Caption, Image = link.Item.LargeImage, Visible = link.Item.Visible, Height = 64,
                        TextImageRelation = TextImageRelation.ImageAboveText, FlatStyle = FlatStyle.Flat,
                        BackColor = SystemColors.Control,
                    };
                    link.Button.FlatAppearance.BorderSize = 0;
                    var clicked = link;
                    link.Button.Click += (o, e) =>
                    {
                        // The highlight only moves when AllowSelectedLink is set, but LinkClicked
                        // is raised on every click.
                        if (AllowSelectedLink) SelectedLink = clicked;
                        LinkClicked?.Invoke(this, new NavBarLinkEventArgs(clicked));
                    };
                    panel.Controls.Add(link.Button);
                }
            }
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class BaseViewInfoRegistrator { }

    public class Office1ViewInfoRegistrator : BaseViewInfoRegistrator { }
}
