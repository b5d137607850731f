/*
 * Read-only grid of a user's permissions. SetDataSource accepts any list whose items expose
 * Operacion, Grupo and Permitido, the field names of the three columns.
 */
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Jalrerex.Framework.Gui.Interfaces;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Permissions
{
    /// <summary>
    /// Lista de sólo lectura de los permisos de un usuario: operación, grupo y si está permitida.
    /// </summary>
    public class UserDetailListPermissionView : XtraUserControl, IView
    {
        private DevExpress.XtraGrid.GridControl grdPermisos;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private GridColumn colOperacion;
        private GridColumn colGrupo;
        private GridColumn colPermitido;

        public UserDetailListPermissionView()
        {
            InitializeComponent();
        }

        public Control GetControl()
        {
            return this;
        }

        public void SetDataSource(IList permisos)
        {
            this.grdPermisos.DataSource = permisos;
        }

        /// <summary>
        /// Editing is turned off on gridView1 and the group panel is hidden, so the grid only
        /// displays the rows it is given.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdPermisos = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colOperacion = new GridColumn { Caption = "Operación", FieldName = "Operacion", Name = "colOperacion", Visible = true, VisibleIndex = 0 };
            this.colGrupo = new GridColumn { Caption = "Grupo", FieldName = "Grupo", Name = "colGrupo", Visible = true, VisibleIndex = 1 };
            this.colPermitido = new GridColumn { Caption = "Permitido", FieldName = "Permitido", Name = "colPermitido", Visible = true, VisibleIndex = 2 };
            this.SuspendLayout();
            // 
            // grdPermisos
            // 
            this.grdPermisos.Dock = DockStyle.Fill;
            this.grdPermisos.MainView = this.gridView1;
            this.grdPermisos.Name = "grdPermisos";
            this.grdPermisos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new GridColumn[] { this.colOperacion, this.colGrupo, this.colPermitido });
            this.gridView1.GridControl = this.grdPermisos;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // UserDetailListPermissionView
            // 
            this.Controls.Add(this.grdPermisos);
            this.Name = "UserDetailListPermissionView";
            this.Size = new System.Drawing.Size(360, 200);
            this.ResumeLayout(false);
        }
    }
}
