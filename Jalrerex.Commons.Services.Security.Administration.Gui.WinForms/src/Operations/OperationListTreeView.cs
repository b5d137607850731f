/*
 * Shows operations as a tree with Name and Comment columns on the base tlLista. Rows are keyed on
 * Id and nested by the Parent field.
 */
using System;
using DevExpress.XtraTreeList.Columns;
using Jalrerex.Framework.Gui;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Operations
{
    /// <summary>
    /// Árbol de operaciones: cada una bajo su operación padre.
    /// </summary>
    public class OperationListTreeView : EntityListTreeView<Operation, Guid>
    {
        private TreeListColumn colName;
        private TreeListColumn colComment;

        public OperationListTreeView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.colName = new TreeListColumn { Caption = "Operación", FieldName = "Name", Name = "colName", Visible = true, VisibleIndex = 0 };
            this.colComment = new TreeListColumn { Caption = "Comentario", FieldName = "Comment", Name = "colComment", Visible = true, VisibleIndex = 1 };
            this.tlLista.Columns.AddRange(new TreeListColumn[] { this.colName, this.colComment });
            this.tlLista.KeyFieldName = "Id";
            this.tlLista.ParentFieldName = "Parent";
            this.Name = "OperationListTreeView";
        }
    }
}
