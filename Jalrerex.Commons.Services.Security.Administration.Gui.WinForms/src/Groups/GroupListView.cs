/*
 * Group list grid with a single Nombre column bound to Name, added to the gridView1 inherited from
 * EntityListGridView.
 */
using System;
using DevExpress.XtraGrid.Columns;
using Jalrerex.Framework.Gui;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Groups
{
    /// <summary>
    /// Lista de grupos por nombre.
    /// </summary>
    public class GroupListView : EntityListGridView<UsersGroup, Guid>
    {
        private GridColumn colName;

        public GroupListView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.colName = new GridColumn { Caption = "Nombre", FieldName = "Name", Name = "colName", Visible = true, VisibleIndex = 0 };
            this.gridView1.Columns.AddRange(new GridColumn[] { this.colName });
            this.Name = "GroupListView";
        }
    }
}
