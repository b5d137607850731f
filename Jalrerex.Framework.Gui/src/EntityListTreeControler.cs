/*
 * Tree-list controller that adds an add-as-child command to the base list controller. The command
 * is enabled when a new-entity controller factory exists; running it creates an entity through
 * that factory, lets the subclass set it up as a child, and adds it to the list if the edit
 * succeeds.
 */
using System;

using Jalrerex.Framework.Domain.Interfaces;

using Jalrerex.Framework.Gui.Interfaces;
using Jalrerex.Framework.Gui.Commands;
using NHibernate;

namespace Jalrerex.Framework.Gui
{
    public abstract class EntityListTreeControler<TEntity, TIdentity>
        : EntityListControler<TEntity, TIdentity>, IEntityListTreeControler<TEntity, TIdentity>
        where TEntity : class, IIdentifiable<TIdentity>
    {
        private DelegateCommand addAsChildCommand;
        private IEntityListTreeView<TEntity, TIdentity> entityListView;

        public EntityListTreeControler(
            IEntityListTreeView<TEntity, TIdentity> entityListView,
            ISessionFactory sessionFactory,
            Func<IEntityEditControler<TEntity, TIdentity>> entityNewControlerFactory,
            Func<IEntityEditControler<TEntity, TIdentity>> entityEditControlerFactory)
            : base(entityListView, sessionFactory, entityNewControlerFactory, entityEditControlerFactory)
        {
            this.addAsChildCommand = new DelegateCommand("A&gregar hijo", CanAddAsChild, ExecuteAddAsChild);
            this.entityListView = entityListView;
            // Registers with the tree view, which binds AddAsChildCommand to its add-as-child
            // button.
            this.entityListView.SetControlerTree(this);
        }

        public ICommand AddAsChildCommand { get { return addAsChildCommand; } }

        protected abstract void OnInitializeAsChildEntity(TEntity entity);

        public bool CanAddAsChild()
        {
            return entityNewControlerFactory != null;
        }

        public void ExecuteAddAsChild()
        {
            IEntityEditControler<TEntity, TIdentity> newControler = entityNewControlerFactory();
            // Subclasses set the child-specific state in OnInitializeAsChildEntity, which
            // CreateNew receives as its initialiser callback.
            newControler.CreateNew(delegate (TEntity entity)
            {
                OnInitializeAsChildEntity(entity);
            });

            // If Execute returns false, the new entity is dropped and the list is left unchanged.
            if (newControler.Execute())
            {
                this.colEntities.Add(newControler.Entity);
            }
        }
    }
}
