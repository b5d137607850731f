/*
 * Builds and saves a group-by-operation permission matrix held in a DataTable.
 * CreateMatrixPermissionsForAllGroups reads the groups, the allowed permissions and the operations
 * into the table. It then accepts all changes, so every cell starts out Unchanged. After the user
 * ticks or clears cells, SaveMatrix compares each bool cell with its original version. It turns
 * each difference into an allow or a removal of permissions. Both methods must work on the same
 * table, because SaveMatrix depends on the row states and original values left by the first.
 */
using System;
using System.Data;
using System.Linq;
using NHibernate;
using Rhino.Security.Interfaces;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Services
{
    /// <summary>
    /// La matriz de permisos: una fila por operación (Id, ParentId, Operación) y una columna de
    /// tipo bool por grupo, con el nombre del grupo, marcada cuando el grupo tiene permitida la
    /// operación.
    /// </summary>
    public static class UtilitiesSecurityServices
    {
        public static DataTable CreateMatrixPermissionsForAllGroups(ISession session)
        {
            var matrix = new DataTable("Permisos");
            matrix.Columns.Add("Id", typeof(Guid));
            matrix.Columns.Add("ParentId", typeof(Guid));
            matrix.Columns.Add("Operación", typeof(string));
            // Group names become column names. For groups Admin and Ventas the columns are Id,
            // ParentId, Operación, Admin and Ventas. A repeated group name, or a group named Id,
            // ParentId or Operación, makes Columns.Add throw.
            var groups = session.QueryOver<UsersGroup>().OrderBy(g => g.Name).Asc.List();
            foreach (UsersGroup group in groups)
                matrix.Columns.Add(group.Name, typeof(bool)).DefaultValue = false;

            // Only allowed permissions are kept, as pairs of operation id and group id. A denied
            // permission therefore leaves its cell false, the same as having no permission at all.
            var allowed = session.QueryOver<Permission>().Where(p => p.Allow).List()
                .Select(p => new { Operation = p.Operation.Id, Group = p.UsersGroup.Id }).ToList();
            // Por nombre, cada operación queda después de la que la contiene.
            foreach (Operation operation in session.QueryOver<Operation>().OrderBy(o => o.Name).Asc.List())
            {
                DataRow row = matrix.NewRow();
                row["Id"] = operation.Id;
                row["ParentId"] = operation.Parent == null ? (object)DBNull.Value : operation.Parent.Id;
                row["Operación"] = operation.Name;
                foreach (UsersGroup group in groups)
                    row[group.Name] = allowed.Contains(new { Operation = operation.Id, Group = group.Id });
                matrix.Rows.Add(row);
            }
            matrix.Columns["Operación"].ReadOnly = true;
            // AcceptChanges marks every row Unchanged, so SaveMatrix later treats only the rows
            // the user edited as Modified.
            matrix.AcceptChanges();
            return matrix;
        }

        /// <summary>
        /// Por cada casilla cambiada, permite la operación al grupo o quita sus permisos.
        /// </summary>
        public static void SaveMatrix(DataTable matrix, ISession session,
            IPermissionsBuilderService permissionsBuilderService, IAuthorizationRepository authorizationRepository)
        {
            foreach (DataRow row in matrix.Rows)
            {
                // Unchanged, added and deleted rows are all skipped here.
                if (row.RowState != DataRowState.Modified)
                    continue;
                Operation operation = session.Get<Operation>(row["Id"]);
                foreach (DataColumn column in matrix.Columns)
                {
                    // Id, ParentId and Operación are not bool columns and are skipped. A cell
                    // ticked and then cleared again equals its original value and is skipped as
                    // well.
                    if (column.DataType != typeof(bool) || row[column].Equals(row[column, DataRowVersion.Original]))
                        continue;
                    // The group is looked up again by the column's name. SingleOrDefault throws if
                    // two groups share that name.
                    UsersGroup group = session.QueryOver<UsersGroup>().Where(g => g.Name == column.ColumnName).SingleOrDefault();
                    if ((bool)row[column])
                    {
                        permissionsBuilderService.Allow(operation).For(group).OnEverything().Save();
                    }
                    else
                    {
                        // Clearing a cell removes every permission this group holds on this
                        // operation, whether it allows or denies.
                        foreach (Permission permission in session.QueryOver<Permission>()
                            .Where(p => p.Operation == operation && p.UsersGroup == group).List())
                            authorizationRepository.RemovePermission(permission);
                    }
                }
            }
        }
    }
}
