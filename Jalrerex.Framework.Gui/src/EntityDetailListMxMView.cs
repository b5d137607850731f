/*
 * Hosts a read-only grid fed through a BindingSource and a two-button toolbar. The controller is
 * passed to SetControler after construction and supplies the add and remove commands. The
 * CommandManager binds those commands to the buttons and re-reads their Enabled on every idle
 * tick. SetDataSource swaps the rows, and CurrentEntity reads the focused one back.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Jalrerex.Framework.Gui.Commands;
using Jalrerex.Framework.Gui.Interfaces;

namespace Jalrerex.Framework.Gui
{
    /// <summary>
    /// Base screen of the entities related to another one (many to many): a grid of them and a
    /// toolbar whose Agregar and Quitar buttons run the controller's commands. Subclasses give the
    /// grid's columns.
    /// </summary>
    public class EntityDetailListMxMView<TChildEntity, TChildIdentity>
        : XtraUserControl, IEntityDetailListMxMView<TChildEntity, TChildIdentity>
    {
        public EntityDetailListMxMView()
        {
            InitializeComponent();
        }

        public Control GetControl()
        {
            return this;
        }

        public void SetControler(IEntityDetailListControler<TChildEntity, TChildIdentity> controler)
        {
            // The manager throws ArgumentException when no binder accepts the button; a repeated
            // SetControler never adds a command twice to its idle list.
            cmComandos.Bind(controler.AddCommand, this.btnAgregar);
            cmComandos.Bind(controler.RemoveCommand, this.btnQuitar);
        }

        public void SetDataSource(IList<TChildEntity> listEntities)
        {
            // The grid reads bsEntities, so a new list replaces the rows shown.
            this.bsEntities.DataSource = listEntities;
        }

        public TChildEntity CurrentEntity
        {
            get { return (TChildEntity)this.gridView1.GetRow(this.gridView1.FocusedRowHandle); }
        }

        public bool ConfirmDelete(TChildEntity entity)
        {
            // The entity is ignored: every removal gets the same question, and only OK returns
            // true.
            return XtraMessageBox.Show("¿Desea quitar el elemento seleccionado?", "Confirmación", MessageBoxButtons.OKCancel) == DialogResult.OK;
        }

        #region Designer created code

        protected DevExpress.XtraBars.BarManager barManager1;
        protected DevExpress.XtraBars.Bar bar1;
        protected DevExpress.XtraBars.BarButtonItem btnAgregar;
        protected DevExpress.XtraBars.BarButtonItem btnQuitar;
        protected DevExpress.XtraBars.BarDockControl barDockControlTop;
        protected DevExpress.XtraGrid.GridControl grdEntities;
        protected DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        protected BindingSource bsEntities;
        protected CommandManager cmComandos;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposing components disposes cmComandos too, whose Dispose unhooks it from
        /// Application.Idle so it stops polling the commands once this control goes.
        /// </summary>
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
            this.bsEntities = new BindingSource(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnAgregar = new DevExpress.XtraBars.BarButtonItem();
            this.btnQuitar = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.grdEntities = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmComandos = new CommandManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdEntities)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.btnAgregar, this.btnQuitar });
            this.barManager1.MaxItemId = 2;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAgregar),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnQuitar)});
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnAgregar
            // 
            this.btnAgregar.Caption = "Agregar";
            this.btnAgregar.Glyph = global::Jalrerex.Framework.Gui.Properties.Resources.AgregarUsuario;
            this.btnAgregar.Id = 0;
            this.btnAgregar.Name = "btnAgregar";
            // 
            // btnQuitar
            // 
            this.btnQuitar.Caption = "Quitar";
            this.btnQuitar.Glyph = global::Jalrerex.Framework.Gui.Properties.Resources.QuitarUsuario;
            this.btnQuitar.Id = 1;
            this.btnQuitar.Name = "btnQuitar";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Size = new System.Drawing.Size(300, 31);
            // 
            // grdEntities
            // 
            this.grdEntities.DataSource = this.bsEntities;
            this.grdEntities.Dock = DockStyle.Fill;
            this.grdEntities.MainView = this.gridView1;
            this.grdEntities.Name = "grdEntities";
            this.grdEntities.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.grdEntities;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // EntityDetailListMxMView
            // 
            this.Controls.Add(this.grdEntities);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "EntityDetailListMxMView";
            this.Size = new System.Drawing.Size(300, 200);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdEntities)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
