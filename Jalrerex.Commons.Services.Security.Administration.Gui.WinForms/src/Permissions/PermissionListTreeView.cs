/*
 * Editable tree for the permission matrix. SetDataSource binds a DataTable whose Id and ParentId
 * columns give each row's key and parent. SetControler ties the controller's save and discard
 * commands to the two toolbar buttons through the command manager. ConfirmDiscard shows a Yes/No
 * box and returns true only when the user answers Yes.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrerex.Framework.Gui.Commands;
using Jalrerex.Framework.Gui.Interfaces;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Permissions
{
    /// <summary>
    /// Matriz de permisos: el árbol de operaciones con una casilla por grupo, y los botones Grabar
    /// y Descartar de su controlador.
    /// </summary>
    public class PermissionListTreeView : XtraUserControl, IView
    {
        public PermissionListTreeView()
        {
            InitializeComponent();
        }

        public Control GetControl()
        {
            return this;
        }

        /// <summary>
        /// Call this after construction: btnGrabar and btnDescartar have no click handlers of their
        /// own, so until they are bound they run nothing.
        /// </summary>
        public void SetControler(PermissionListControler controler)
        {
            cmComandos.Bind(controler.CmdSave, this.btnGrabar);
            cmComandos.Bind(controler.CmdDiscard, this.btnDescartar);
        }

        /// <summary>
        /// The table must carry Id and ParentId columns, because those are the key and parent field
        /// names set on tlPermisos in InitializeComponent.
        /// </summary>
        public void SetDataSource(DataTable matrix)
        {
            this.tlPermisos.DataSource = matrix;
        }

        public bool ConfirmDiscard()
        {
            return XtraMessageBox.Show("Existen cambios pendientes de grabar. ¿Desea descartarlos?",
                "Confirmación", MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        #region Designer created code

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnGrabar;
        private DevExpress.XtraBars.BarButtonItem btnDescartar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraTreeList.TreeList tlPermisos;
        private CommandManager cmComandos;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposing components also releases barManager1 and cmComandos, since both were created
        /// inside that container.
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
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnGrabar = new DevExpress.XtraBars.BarButtonItem();
            this.btnDescartar = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.tlPermisos = new DevExpress.XtraTreeList.TreeList();
            this.cmComandos = new CommandManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlPermisos)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.btnGrabar, this.btnDescartar });
            this.barManager1.MaxItemId = 2;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnGrabar),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDescartar)});
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnGrabar
            // 
            this.btnGrabar.Caption = "Grabar";
            this.btnGrabar.Glyph = global::Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Properties.Resources.GuardarComo;
            this.btnGrabar.Id = 0;
            this.btnGrabar.Name = "btnGrabar";
            // 
            // btnDescartar
            // 
            this.btnDescartar.Caption = "Descartar";
            this.btnDescartar.Glyph = global::Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Properties.Resources.Eliminar;
            this.btnDescartar.Id = 1;
            this.btnDescartar.Name = "btnDescartar";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Size = new System.Drawing.Size(500, 31);
            // 
            // tlPermisos
            // 
            this.tlPermisos.Dock = DockStyle.Fill;
            this.tlPermisos.KeyFieldName = "Id";
            this.tlPermisos.Name = "tlPermisos";
            this.tlPermisos.OptionsBehavior.Editable = true;
            this.tlPermisos.ParentFieldName = "ParentId";
            // 
            // PermissionListTreeView
            // 
            this.Controls.Add(this.tlPermisos);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PermissionListTreeView";
            this.Size = new System.Drawing.Size(500, 300);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlPermisos)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
