/*
 * Grid of a user's groups, with one Grupo column bound to Name, added to the gridView1 inherited
 * from EntityDetailListMxMView.
 */
using System;
using DevExpress.XtraGrid.Columns;
using Jalrerex.Framework.Gui;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Groups
{
    /// <summary>
    /// Grupos a los que pertenece un usuario.
    /// </summary>
    public class UserDetailListGroupsView : EntityDetailListMxMView<UsersGroup, Guid>
    {
        private GridColumn colName;

        public UserDetailListGroupsView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.colName = new GridColumn { Caption = "Grupo", FieldName = "Name", Name = "colName", Visible = true, VisibleIndex = 0 };
            this.gridView1.Columns.AddRange(new GridColumn[] { this.colName });
            this.Name = "UserDetailListGroupsView";
        }
    }
}
