/*
 * Abstract grid-list controller that adds no behavior of its own; it only forwards the view,
 * session factory and both edit-controller factories to EntityListControler.
 */
using System;

using Jalrerex.Framework.Domain.Interfaces;
using Jalrerex.Framework.Gui.Commands;
using NHibernate;

using Jalrerex.Framework.Gui.Interfaces;

namespace Jalrerex.Framework.Gui
{
    public abstract class EntityListGridControler<TEntity, TIdentity>
        : EntityListControler<TEntity, TIdentity> where TEntity : class, IIdentifiable<TIdentity>
    {
        /// <summary>
        /// All four arguments go to the base constructor unchanged.
        /// </summary>
        public EntityListGridControler(
            IEntityListSeleccionableView<TEntity, TIdentity> entityListView,
            ISessionFactory sessionFactory,
            Func<IEntityEditControler<TEntity, TIdentity>> entityNewControlerFactory,
            Func<IEntityEditControler<TEntity, TIdentity>> entityEditControlerFactory)
            : base(entityListView, sessionFactory, entityNewControlerFactory, entityEditControlerFactory)
        {
        }
    }
}
