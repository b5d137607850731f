/*
 * Operation tree built on the base tree controller, using OperationEditControler for both new and
 * edit. A new child operation gets the current operation as Parent, and its name starts as the
 * parent's name plus a slash. ExecuteDelete removes the current operation by name through an
 * authorization repository on the inherited session. It then prunes from the displayed collection
 * every operation the session no longer contains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalrerex.Framework.Gui;
using NHibernate;
using Rhino.Security.Interfaces;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Operations
{
    /// <summary>
    /// Árbol de operaciones. Agregar hijo crea una operación bajo la actual, con su nombre como
    /// inicio; Eliminar borra la operación, las que tiene debajo y sus permisos.
    /// </summary>
    public class OperationListControler : EntityListTreeControler<Operation, Guid>
    {
        private readonly Func<ISession, IAuthorizationRepository> authorizationRepositoryFactory;

        public OperationListControler(OperationListTreeView operationListView, ISessionFactory sessionFactory,
            Func<OperationEditControler> operationEditControlerFactory,
            Func<ISession, IAuthorizationRepository> authorizationRepositoryFactory)
            : base(operationListView, sessionFactory, operationEditControlerFactory, operationEditControlerFactory)
        {
            this.authorizationRepositoryFactory = authorizationRepositoryFactory;
        }

        /// <summary>
        /// Por nombre, cada operación queda después de la que la contiene.
        /// </summary>
        protected override IList<Operation> LoadEntities()
        {
            // For example, /Compras sorts right before /Compras/Requisiciones, which sorts before
            // /Ventas.
            return this.session.QueryOver<Operation>().OrderBy(o => o.Name).Asc.List();
        }

        protected override void OnInitializeAsChildEntity(Operation entity)
        {
            Operation parent = GetSeleccionableView().CurrentEntity;
            // With no current row, the new operation's Parent and Name are left untouched.
            if (parent == null)
                return;
            entity.Parent = parent;
            // For example, a child created under /Compras starts with the name /Compras/.
            entity.Name = parent.Name + "/";
        }

        public override void ExecuteDelete()
        {
            Operation operation = GetSeleccionableView().CurrentEntity;
            if (!GetSeleccionableView().ConfirmDelete(operation))
                return;
            using (ITransaction transaction = this.session.BeginTransaction())
            {
                this.authorizationRepositoryFactory(this.session).RemoveOperation(operation.Name);
                transaction.Commit();
            }
            // The repository can remove the operations beneath the deleted one as well, so the
            // list drops every operation the session no longer holds, not just the selected one.
            // ToList copies the matches before removal so the collection is not changed while it
            // is being enumerated.
            foreach (Operation borrada in this.colEntities.Where(o => !this.session.Contains(o)).ToList())
                this.colEntities.Remove(borrada);
        }
    }
}
