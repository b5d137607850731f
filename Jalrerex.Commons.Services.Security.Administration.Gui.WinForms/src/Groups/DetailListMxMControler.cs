/*
 * Generic controller for a many-to-many list shown under a parent entity. SetEntity stores the
 * parent, and Refresh reloads its children through the abstract Elementos, using this controller's
 * own session. AddEntity opens a multi-select selection controller and adds each chosen child that
 * is not already present via Agrega, all in one transaction. RemoveEntity removes one child via
 * Quita in its own transaction. Before any change, the parent is re-fetched by Id in the session,
 * and the view is refreshed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Facilities.NHibernateIntegration;
using Jalrerex.Framework.Domain.Interfaces;
using Jalrerex.Framework.Gui;
using Jalrerex.Framework.Gui.Commands;
using Jalrerex.Framework.Gui.Interfaces;
using NHibernate;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Groups
{
    /// <summary>
    /// Lista de una relación de muchos a muchos de una entidad (los grupos de un usuario, los
    /// miembros de un grupo). Agregar elige elementos en su selección y Quitar saca el actual;
    /// cada cambio se graba en el momento, en la sesión propia.
    /// </summary>
    public abstract class DetailListMxMControler<TEntity, TIdentity, TChildEntity, TChildIdentity> : Controler,
        IEntityDetailControler<TEntity, TIdentity>, IEntityDetailListControler<TChildEntity, TChildIdentity>, IDisposable
        where TEntity : class, IIdentifiable<TIdentity>
        where TChildEntity : class, IIdentifiable<TChildIdentity>
    {
        /// <summary>
        /// Opened once in the constructor and held for the controller's whole lifetime. Only
        /// Dispose closes it, so the owner must dispose the controller.
        /// </summary>
        private readonly ISession session;
        private readonly EntityDetailListMxMView<TChildEntity, TChildIdentity> view;
        private readonly Func<EntitySelectionControler<TChildEntity, TChildIdentity>> selectionControlerFactory;
        private readonly ICommand addCommand;
        private readonly ICommand removeCommand;
        /// <summary>
        /// The parent as received from SetEntity. Only its Id is used, through EntityEnSesion, so
        /// it does not have to belong to this session.
        /// </summary>
        private TEntity entity;

        protected DetailListMxMControler(EntityDetailListMxMView<TChildEntity, TChildIdentity> view, ISessionManager sessionManager,
            Func<EntitySelectionControler<TChildEntity, TChildIdentity>> selectionControlerFactory)
            : base(view)
        {
            if (selectionControlerFactory == null)
                throw new ArgumentNullException("selectionControlerFactory");
            this.session = sessionManager.OpenSession();
            this.view = view;
            this.selectionControlerFactory = selectionControlerFactory;
            // Agregar is enabled only once a parent has been set. Quitar is enabled only while the
            // view has a current row.
            this.addCommand = new DelegateCommand("&Agregar", () => entity != null, AddEntity);
            this.removeCommand = new DelegateCommand("&Quitar", () => view.CurrentEntity != null, ExecuteRemove);
            view.SetControler(this);
        }

        public ICommand AddCommand { get { return addCommand; } }
        public ICommand RemoveCommand { get { return removeCommand; } }

        /// <summary>Los elementos de la entidad, en el orden en que se muestran.</summary>
        protected abstract IEnumerable<TChildEntity> Elementos(TEntity entity);
        protected abstract void Agrega(TEntity entity, TChildEntity child);
        protected abstract void Quita(TEntity entity, TChildEntity child);

        public void SetEntity(TEntity entity)
        {
            this.entity = entity;
            Refresh();
        }

        private TEntity EntityEnSesion
        {
            // Loads the parent by Id into this session, so that changes made here are tracked and
            // committed by its transactions. It requires entity to be non-null.
            get { return session.Get<TEntity>(entity.Id); }
        }

        private void Refresh()
        {
            // With no parent, the grid gets an empty list. Otherwise ToList materializes the
            // children in the order Elementos gives.
            view.SetDataSource(entity == null ? new List<TChildEntity>() : Elementos(EntityEnSesion).ToList());
        }

        public void AddEntity()
        {
            using (var seleccion = selectionControlerFactory())
            {
                seleccion.ShowEditCommands(false);
                seleccion.MultiSelect = true;
                // Cancelling, or getting no selection, leaves the relation untouched and skips the
                // refresh.
                if (!seleccion.Execute() || seleccion.SelectedEntities == null)
                    return;
                using (ITransaction transaction = session.BeginTransaction())
                {
                    TEntity entityEnSesion = EntityEnSesion;
                    foreach (TChildEntity seleccionado in seleccion.SelectedEntities)
                    {
                        // Re-fetches each selected child by Id in this session, so the child added
                        // is the instance this session tracks.
                        TChildEntity child = session.Get<TChildEntity>(seleccionado.Id);
                        // Children already related are skipped. For example, choosing A and B
                        // while A is already present adds only B.
                        if (!Elementos(entityEnSesion).Contains(child))
                            Agrega(entityEnSesion, child);
                    }
                    transaction.Commit();
                }
            }
            // Runs after the commit and after the selection is disposed, so the grid shows the
            // saved relation.
            Refresh();
        }

        private void ExecuteRemove()
        {
            TChildEntity child = view.CurrentEntity;
            // Nothing is removed unless the view's confirmation returns true.
            if (view.ConfirmDelete(child))
                RemoveEntity(child.Id);
        }

        public void RemoveEntity(TChildIdentity id)
        {
            using (ITransaction transaction = session.BeginTransaction())
            {
                // Both sides are loaded by Id in this session before Quita, so the commit persists
                // the change.
                Quita(EntityEnSesion, session.Get<TChildEntity>(id));
                transaction.Commit();
            }
            Refresh();
        }

        public void Dispose()
        {
            session.Dispose();
        }
    }
}
