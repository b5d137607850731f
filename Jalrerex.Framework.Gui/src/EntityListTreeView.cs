/*
 * Tree-based list view: it reads entities from nodes of a DevExpress tree list bound to the
 * inherited bsEntities and raises the base events on focus changes, selection changes and cell
 * double-clicks. It also binds and shows the add-as-child button for a tree controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Jalrerex.Framework.Domain.Interfaces;
using Jalrerex.Framework.Gui.Interfaces;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Jalrerex.Framework.Gui
{
    public class EntityListTreeView<TEntity, TIdentity>
        : EntityListView<TEntity, TIdentity>, IEntityListTreeView<TEntity, TIdentity> where TEntity : IIdentifiable<TIdentity>
    {
        private IEntityListTreeControler<TEntity, TIdentity> controler;

        public EntityListTreeView()
        {
            InitializeComponent();

            this.tlLista.DoubleClick += new EventHandler(this.tlLista_DoubleClick);
            this.tlLista.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.tlLista_FocusedNodeChanged);
            this.tlLista.SelectionChanged += new EventHandler(this.tlLista_SelectionChanged);
        }

        /// <summary>
        /// Called from the tree controller's constructor; binds the add-as-child command to
        /// btnAddAsChild.
        /// </summary>
        public void SetControlerTree(Interfaces.IEntityListTreeControler<TEntity, TIdentity> controler)
        {
            this.controler = controler;
            this.cmComandos.Bind(controler.AddAsChildCommand, this.btnAddAsChild);
        }

        public override TEntity CurrentEntity
        {
            // The focused node is mapped back to its bound record, which is cast to TEntity.
            get { return (TEntity)this.tlLista.GetDataRecordByNode(this.tlLista.FocusedNode); }
        }

        public override bool MultiSelect
        {
            set { this.tlLista.OptionsSelection.MultiSelect = value; }
        }

        public override IList<TEntity> SelectedEntities
        {
            get
            {
                TreeListMultiSelection nodes = this.tlLista.Selection;
                // An empty selection returns null rather than an empty list, so callers must check
                // for null; the grid view returns an empty list instead.
                if (nodes.Count > 0)
                {
                    List<TEntity> entities = new List<TEntity>();
                    foreach (TreeListNode node in nodes)
                    {
                        entities.Add((TEntity)this.tlLista.GetDataRecordByNode(node));
                    }

                    return entities;
                }

                return null;
            }
        }

        public override void ShowEditCommands(bool visible)
        {
            base.ShowEditCommands(visible);
            // The base call hides or shows the whole toolbar; this also sets the add-as-child
            // button, which the base layout starts hidden and this view's layout makes visible.
            this.btnAddAsChild.Visibility = visible ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
        }

        private void tlLista_DoubleClick(object sender, EventArgs e)
        {
            TreeList tree = (TreeList)sender;
            Point p = tree.PointToClient(Control.MousePosition);
            // Only a double-click on a cell raises EntitySelected; any other hit, such as a header
            // or an empty area, is ignored.
            if (tree.CalcHitInfo(p).HitInfoType == HitInfoType.Cell)
            {
                this.OnEntitySelected();
            }
        }

        private void tlLista_SelectionChanged(object sender, EventArgs e)
        {
            OnSelectedEntitiesChanged();
        }

        private void tlLista_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            OnCurrentEntityChanged();
        }

        #region Designer created code

        /// <summary>
        /// Bound to bsEntities and read-only, with AutoFocusNewNode on, so a node added to the
        /// bound list becomes focused and raises CurrentEntityChanged.
        /// </summary>
        protected DevExpress.XtraTreeList.TreeList tlLista;
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlLista = new DevExpress.XtraTreeList.TreeList();
            ((System.ComponentModel.ISupportInitialize)(this.tlLista)).BeginInit();
            this.SuspendLayout();
            // 
            // tlLista
            // 
            this.tlLista.DataSource = this.bsEntities;
            this.tlLista.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlLista.Location = new System.Drawing.Point(0, 31);
            this.tlLista.Name = "tlLista";
            this.tlLista.OptionsBehavior.AutoFocusNewNode = true;
            this.tlLista.OptionsBehavior.Editable = false;
            this.tlLista.Size = new System.Drawing.Size(328, 125);
            this.tlLista.TabIndex = 4;
            // 
            // btnAddAsChild
            // 
            this.btnAddAsChild.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            // 
            // EntityListTreeView
            // 
            this.Controls.Add(this.tlLista);
            this.Name = "EntityListTreeView";
            ((System.ComponentModel.ISupportInitialize)(this.tlLista)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
