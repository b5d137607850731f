/*
 * Opens an NHibernate session when built and closes it in Dispose, and passes each newly set
 * entity on to its detail view.
 */
using System;

using Jalrerex.Framework.Gui.Interfaces;
using NHibernate;
using Jalrerex.Framework.Domain.Interfaces;
using Castle.Facilities.NHibernateIntegration;

namespace Jalrerex.Framework.Gui
{
    public class EntityDetailControler<TEntity, TIdentity>: Controler, IEntityDetailControler<TEntity, TIdentity>
        where TEntity : class, new()
    {
        private TEntity entity;
        private ISession session;
        private IEntityDetailView<TEntity, TIdentity> entityDetailView;

        public EntityDetailControler(IEntityDetailView<TEntity, TIdentity> entityDetailView, ISessionManager sessionManager) : base(entityDetailView)
        {
            if (sessionManager == null) { throw new ArgumentNullException("sessionManager"); }
            if (entityDetailView == null) { throw new ArgumentNullException("entityDetailView"); }

            // The session lives as long as this controller, so Dispose must be called to release
            // it.
            this.session = sessionManager.OpenSession();
            this.entityDetailView = entityDetailView;
            // Done last, so the view receives a controller whose fields are already set.
            entityDetailView.SetControler(this);
        }

        public void SetEntity(TEntity entity)
        {
            this.Entity = entity;
        }

        private TEntity Entity 
        {
            get
            {
                return this.entity;
            }
            set 
            {
                // TEntity is constrained to class, so this is a reference comparison: passing the
                // same instance again does not refresh the view.
                if (value != this.entity)
                {
                    this.entity = value;
                    entityDetailView.SetEntity(this.entity);
                }
            }
        }

        public virtual void Dispose()
        {
            this.session.Dispose();
        }
    }
}
