using System;
using System.Collections.Generic;
using System.ComponentModel;

using Jalrerex.Framework.Domain.Interfaces;
using Jalrerex.Framework.Gui.Commands;
using Jalrerex.Framework.Gui.Interfaces;
using NHibernate;

namespace Jalrerex.Framework.Gui
{
    /// <summary>
    /// Controller of a list screen. It loads the entities in a session of its own, kept until
    /// Dispose, hands them to the view and runs the Nuevo, Detalles and Eliminar commands. New and
    /// edited entities go through an edit controller from the factories; a double-click on an entity
    /// opens it while the edit commands are shown.
    /// </summary>
    public abstract class EntityListControler<TEntity, TIdentity>
        : Controler, IEntityListSeleccionableControler<TEntity, TIdentity>, IDisposable
        where TEntity : class, IIdentifiable<TIdentity>
    {
        protected readonly ISession session;
        protected readonly BindingList<TEntity> colEntities;
        protected readonly Func<IEntityEditControler<TEntity, TIdentity>> entityNewControlerFactory;
        protected readonly Func<IEntityEditControler<TEntity, TIdentity>> entityEditControlerFactory;
        private readonly IEntityListSeleccionableView<TEntity, TIdentity> entityListView;
        private readonly DelegateCommand addCommand;
        private readonly DelegateCommand modifyCommand;
        private readonly DelegateCommand deleteCommand;
        private bool editCommandsVisible = true;

        protected EntityListControler(
            IEntityListSeleccionableView<TEntity, TIdentity> entityListView,
            ISessionFactory sessionFactory,
            Func<IEntityEditControler<TEntity, TIdentity>> entityNewControlerFactory,
            Func<IEntityEditControler<TEntity, TIdentity>> entityEditControlerFactory)
            : base(entityListView)
        {
            if (sessionFactory == null) { throw new ArgumentNullException("sessionFactory"); }

            this.entityListView = entityListView;
            this.entityNewControlerFactory = entityNewControlerFactory;
            this.entityEditControlerFactory = entityEditControlerFactory;
            this.session = sessionFactory.OpenSession();
            this.colEntities = new BindingList<TEntity>(LoadEntities());

            this.addCommand = new DelegateCommand("&Nuevo", CanAdd, ExecuteAdd);
            this.modifyCommand = new DelegateCommand("&Detalles", CanModify, ExecuteModify);
            this.deleteCommand = new DelegateCommand("&Eliminar", CanDelete, ExecuteDelete);

            entityListView.SetControler(this);
            entityListView.SetDataSource(this.colEntities);
            entityListView.EntitySelected += delegate
            {
                if (editCommandsVisible && modifyCommand.Enabled) { ExecuteModify(); }
            };
        }

        /// <summary>
        /// The entities the list shows, all of the type by default.
        /// </summary>
        protected virtual IList<TEntity> LoadEntities()
        {
            return this.session.QueryOver<TEntity>().List();
        }

        public ICommand AddCommand { get { return addCommand; } }
        public ICommand ModifyCommand { get { return modifyCommand; } }
        public ICommand DeleteCommand { get { return deleteCommand; } }

        public bool MultiSelect
        {
            set { this.entityListView.MultiSelect = value; }
        }

        public void ShowEditCommands(bool visible)
        {
            this.editCommandsVisible = visible;
            this.entityListView.ShowEditCommands(visible);
        }

        public IEntityListSeleccionableView<TEntity, TIdentity> GetSeleccionableView()
        {
            return this.entityListView;
        }

        public bool CanAdd()
        {
            return entityNewControlerFactory != null;
        }

        /// <summary>
        /// The saved entity joins the list as loaded in this controller's session.
        /// </summary>
        public virtual void ExecuteAdd()
        {
            using (IEntityEditControler<TEntity, TIdentity> newControler = entityNewControlerFactory())
            {
                newControler.CreateNew(null);
                if (newControler.Execute())
                {
                    this.colEntities.Add(this.session.Get<TEntity>(newControler.Entity.Id));
                }
            }
        }

        public bool CanModify()
        {
            return entityEditControlerFactory != null && entityListView.CurrentEntity != null;
        }

        /// <summary>
        /// The entity is edited in the edit controller's session; once saved, the list's copy is
        /// replaced by one read again.
        /// </summary>
        public virtual void ExecuteModify()
        {
            TEntity entity = entityListView.CurrentEntity;
            using (IEntityEditControler<TEntity, TIdentity> editControler = entityEditControlerFactory())
            {
                editControler.SetEntity(entity.Id);
                if (editControler.Execute())
                {
                    int index = this.colEntities.IndexOf(entity);
                    this.session.Evict(entity);
                    this.colEntities[index] = this.session.Get<TEntity>(entity.Id);
                }
            }
        }

        public bool CanDelete()
        {
            return entityListView.CurrentEntity != null;
        }

        public virtual void ExecuteDelete()
        {
            TEntity entity = entityListView.CurrentEntity;
            if (!entityListView.ConfirmDelete(entity)) { return; }

            using (ITransaction transaction = this.session.BeginTransaction())
            {
                this.session.Delete(entity);
                transaction.Commit();
            }
            this.colEntities.Remove(entity);
        }

        public virtual void Dispose()
        {
            this.session.Dispose();
        }
    }
}
