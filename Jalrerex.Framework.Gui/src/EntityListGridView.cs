/*
 * Grid-based list view: it reads the current and selected entities from rows of a DevExpress grid
 * bound to the inherited bsEntities. It turns focus changes, selection changes and double-clicks
 * on rows into the base class's events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

using Jalrerex.Framework.Domain.Interfaces;
using DevExpress.XtraGrid.Views.Base;
using System.Linq.Expressions;

namespace Jalrerex.Framework.Gui
{
    public class EntityListGridView<TEntity, TIdentity>
        : EntityListView<TEntity, TIdentity> where TEntity : IIdentifiable<TIdentity>
    {
        public EntityListGridView()
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent because gridView1 only exists once
            // it has run.
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.DoubleClick += new EventHandler(this.gridView1_DoubleClick);
        }

        public override TEntity CurrentEntity
        {
            // Row objects are the bound list items, cast straight to TEntity.
            get { return (TEntity)this.gridView1.GetRow(this.gridView1.FocusedRowHandle); }
        }

        public override bool MultiSelect
        {
            set { this.gridView1.OptionsSelection.MultiSelect = value; }
        }

        public override IList<TEntity> SelectedEntities
        {
            get
            {
                int[] rowHandles = this.gridView1.GetSelectedRows();
                List<TEntity> entities = new List<TEntity>();

                // When nothing is selected the result is an empty list, not null, unlike the tree
                // view.
                if (rowHandles != null)
                {
                    foreach (int rowHandle in rowHandles)
                    {
                        entities.Add((TEntity)this.gridView1.GetRow(rowHandle));
                    }
                }

                return entities;
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            GridView g = (GridView)sender;
            // MousePosition is in screen coordinates, so it is converted to the grid control's
            // client space before hit testing; double-clicks on headers or empty space then fail
            // InRow and raise nothing.
            Point p = g.GridControl.PointToClient(Control.MousePosition);
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = g.CalcHitInfo(p);
            if (info.InRow)
            {
                this.OnEntitySelected();
            }
        }

        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            OnSelectedEntitiesChanged();
        }

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            OnCurrentEntityChanged();
        }

        #region Designer created code

        protected DevExpress.XtraGrid.GridControl grdEntities;
        /// <summary>
        /// Set up in InitializeComponent as read-only with grouping off and AutoFocusNewRow on, so
        /// a row added to the bound list takes focus and raises CurrentEntityChanged.
        /// </summary>
        protected DevExpress.XtraGrid.Views.Grid.GridView gridView1;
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
            this.grdEntities = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdEntities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // grdEntities
            // 
            this.grdEntities.DataSource = this.bsEntities;
            this.grdEntities.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdEntities.Location = new System.Drawing.Point(0, 31);
            this.grdEntities.MainView = this.gridView1;
            this.grdEntities.Name = "grdEntities";
            this.grdEntities.Size = new System.Drawing.Size(333, 260);
            this.grdEntities.TabIndex = 0;
            this.grdEntities.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.grdEntities;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // EntityListGridView
            // 
            this.Controls.Add(this.grdEntities);
            this.Name = "EntityListGridView";
            ((System.ComponentModel.ISupportInitialize)(this.grdEntities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
