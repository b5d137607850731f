/*
 * Member grid for a group. InitializeComponent adds the Account and Name columns, in that order,
 * to the gridView1 it inherits from EntityDetailListMxMView.
 */
using DevExpress.XtraGrid.Columns;
using Jalrerex.Commons.Services.Security.Domain;
using Jalrerex.Framework.Gui;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Groups
{
    /// <summary>
    /// Usuarios miembros de un grupo.
    /// </summary>
    public class GroupDetailListMembersView : EntityDetailListMxMView<User, long>
    {
        private GridColumn colAccount;
        private GridColumn colName;

        public GroupDetailListMembersView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.colAccount = new GridColumn { Caption = "Cuenta", FieldName = "Account", Name = "colAccount", Visible = true, VisibleIndex = 0 };
            this.colName = new GridColumn { Caption = "Nombre", FieldName = "Name", Name = "colName", Visible = true, VisibleIndex = 1 };
            this.gridView1.Columns.AddRange(new GridColumn[] { this.colAccount, this.colName });
            this.Name = "GroupDetailListMembersView";
        }
    }
}
