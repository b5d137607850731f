/*
 * Grid of users with account, name and description columns added to the base gridView1. No column
 * is bound to the user's password.
 */
using DevExpress.XtraGrid.Columns;
using Jalrerex.Commons.Services.Security.Domain;
using Jalrerex.Framework.Gui;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Users
{
    /// <summary>
    /// Lista de usuarios: cuenta, nombre y descripción (la contraseña no se muestra).
    /// </summary>
    public class UserListView : EntityListGridView<User, long>
    {
        private GridColumn colAccount;
        private GridColumn colName;
        private GridColumn colDescription;

        public UserListView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.colAccount = new GridColumn { Caption = "Cuenta", FieldName = "Account", Name = "colAccount", Visible = true, VisibleIndex = 0 };
            this.colName = new GridColumn { Caption = "Nombre", FieldName = "Name", Name = "colName", Visible = true, VisibleIndex = 1 };
            this.colDescription = new GridColumn { Caption = "Descripción", FieldName = "Description", Name = "colDescription", Visible = true, VisibleIndex = 2 };
            this.gridView1.Columns.AddRange(new GridColumn[] { this.colAccount, this.colName, this.colDescription });
            this.Name = "UserListView";
        }
    }
}
