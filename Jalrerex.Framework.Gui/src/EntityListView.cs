/*
 * Base list view shared by the grid and tree views. It owns the toolbar, its buttons, the
 * bsEntities binding source and the command manager; it binds the controller's add, modify and
 * delete commands to buttons and raises events that derived views trigger. Derived views supply
 * CurrentEntity, SelectedEntities and MultiSelect, which throw here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Jalrerex.Framework.Domain.Interfaces;

using Jalrerex.Framework.Gui.Interfaces;
using Jalrerex.Framework.Gui.Commands;
using DevExpress.XtraBars;

namespace Jalrerex.Framework.Gui
{
    public class EntityListView<TEntity, TIdentity>
        : XtraUserControl, IEntityListSeleccionableView<TEntity, TIdentity>
        where TEntity : IIdentifiable<TIdentity>
    {
        /// <summary>
        /// Set by SetControler and protected so derived views can reach the controller.
        /// </summary>
        protected IEntityListControler<TEntity, TIdentity> listControler;

        public EntityListView()
        {
            InitializeComponent();
        }

        public Control GetControl()
        {
            return this;
        }

        public void SetControler(IEntityListControler<TEntity, TIdentity> controler)
        {
            this.listControler = controler;
            // The hook runs before the commands are bound, so an override sees the controller
            // while the buttons are not yet linked to it.
            this.OnSetControler();

            cmComandos.Bind(controler.AddCommand, this.btnNuevaEntity);
            cmComandos.Bind(controler.ModifyCommand, this.btnDetallesEntity);
            cmComandos.Bind(controler.DeleteCommand, this.btnEliminarEntity);
        }

        protected virtual void OnSetControler() { }

        public void SetDataSource(IBindingList entities)
        {
            // Derived views bind their grid or tree to bsEntities, so swapping the data source
            // here refreshes what they show.
            this.bsEntities.DataSource = entities;
            this.OnSetDataSource();
        }

        protected virtual void OnSetDataSource() { }

        public virtual TEntity CurrentEntity
        {
            // Throws unless a derived view overrides it, as the grid and tree views do.
            get { throw new NotImplementedException("No se ha implementado la propiedad CurrentEntity"); }
        }

        public virtual IList<TEntity> SelectedEntities
        {
            get
            {
                throw new NotImplementedException("No se ha implementado la propiedad SelectedEntities");

            }
        }

        public virtual bool MultiSelect
        {
            set { throw new NotImplementedException("No se ha implementado la propiedad SelectedEntities"); }
        }

        public bool ConfirmDelete(TEntity entity)
        {
            // Only OK counts as confirmation; Cancel or closing the box returns false. The prompt
            // shows the entity's Id.
            return XtraMessageBox.Show(string.Format("¿Desea eliminar \"{0}\"?", entity.Id), "Confirmación de eliminación", MessageBoxButtons.OKCancel) == DialogResult.OK;
        }

        public virtual void ShowEditCommands(bool visible)
        {
            // Hiding bar1 removes every toolbar button together, including the add-as-child link.
            this.bar1.Visible = visible;
        }

        public event EventHandler CurrentEntityChanged;

        public event EventHandler SelectedEntitiesChanged;

        public event EventHandler EntitySelected;

        protected void OnEntitySelected()
        {
            // The sender is the view itself and the arguments are always EventArgs.Empty; with no
            // subscribers nothing happens.
            if (this.EntitySelected != null) { this.EntitySelected(this, EventArgs.Empty); }
        }

        protected void OnCurrentEntityChanged()
        {
            if (this.CurrentEntityChanged != null) { this.CurrentEntityChanged(this, EventArgs.Empty); }
        }

        protected void OnSelectedEntitiesChanged()
        {
            if (this.SelectedEntitiesChanged != null) { this.SelectedEntitiesChanged(this, EventArgs.Empty); }
        }

        #region Designer created code

        protected DevExpress.XtraBars.BarManager barManager1;
        protected DevExpress.XtraBars.Bar bar1;
        protected DevExpress.XtraBars.BarButtonItem btnNuevaEntity;
        protected DevExpress.XtraBars.BarButtonItem btnEliminarEntity;
        protected DevExpress.XtraBars.BarButtonItem btnDetallesEntity;
        protected DevExpress.XtraBars.BarDockControl barDockControlTop;
        protected DevExpress.XtraBars.BarDockControl barDockControlBottom;
        protected DevExpress.XtraBars.BarDockControl barDockControlLeft;
        protected DevExpress.XtraBars.BarDockControl barDockControlRight;
        protected System.Windows.Forms.BindingSource bsEntities;

        private System.ComponentModel.IContainer components;
        protected CommandManager cmComandos;
        /// <summary>
        /// Declared here so the shared toolbar can hold it. InitializeComponent sets it to Never,
        /// and of these views only the tree view turns it on.
        /// </summary>
        protected BarButtonItem btnAddAsChild;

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
            this.bsEntities = new System.Windows.Forms.BindingSource(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnNuevaEntity = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddAsChild = new DevExpress.XtraBars.BarButtonItem();
            this.btnDetallesEntity = new DevExpress.XtraBars.BarButtonItem();
            this.btnEliminarEntity = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.cmComandos = new Commands.CommandManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bsEntities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnNuevaEntity,
            this.btnEliminarEntity,
            this.btnDetallesEntity,
            this.btnAddAsChild});
            this.barManager1.MaxItemId = 6;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnNuevaEntity),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddAsChild),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDetallesEntity),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEliminarEntity)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnNuevaEntity
            // 
            this.btnNuevaEntity.Caption = "Nuevo";
            this.btnNuevaEntity.Glyph = global::Jalrerex.Framework.Gui.Properties.Resources.NuevaEntity;
            this.btnNuevaEntity.Id = 0;
            this.btnNuevaEntity.Name = "btnNuevaEntity";
            // 
            // btnAddAsChild
            // 
            this.btnAddAsChild.Caption = "Agregar como hijo";
            this.btnAddAsChild.Glyph = global::Jalrerex.Framework.Gui.Properties.Resources.SiguienteNivel16;
            this.btnAddAsChild.Id = 5;
            this.btnAddAsChild.Name = "btnAddAsChild";
            this.btnAddAsChild.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // btnDetallesEntity
            // 
            this.btnDetallesEntity.Caption = "Detalles";
            this.btnDetallesEntity.Glyph = global::Jalrerex.Framework.Gui.Properties.Resources.ModificarEntity;
            this.btnDetallesEntity.Id = 2;
            this.btnDetallesEntity.Name = "btnDetallesEntity";
            // 
            // btnEliminarEntity
            // 
            this.btnEliminarEntity.Caption = "Eliminar";
            this.btnEliminarEntity.Glyph = global::Jalrerex.Framework.Gui.Properties.Resources.EliminarEntity;
            this.btnEliminarEntity.Id = 1;
            this.btnEliminarEntity.Name = "btnEliminarEntity";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(380, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 241);
            this.barDockControlBottom.Size = new System.Drawing.Size(380, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 210);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(380, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 210);
            // 
            // EntityListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "EntityListView";
            this.Size = new System.Drawing.Size(380, 241);
            ((System.ComponentModel.ISupportInitialize)(this.bsEntities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
