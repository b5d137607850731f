/*
 * Drives the edit dialog for one entity over a single NHibernate session, opened in the
 * constructor and held until Dispose. The entity comes from CreateNew or SetEntity, and each
 * change of instance is pushed to the form through OnEntityChanged. Execute shows the form
 * modally. While it closes, the form calls back into Validate, SaveEntity and CanLeave, so it
 * needs the controller the constructor attaches to it.
 */
using System;
using System.Linq;
using Castle.Facilities.NHibernateIntegration;
using Jalrerex.Framework.Domain.Interfaces;
using NHibernate;
using NHibernate.Validator.Engine;
using Jalrerex.Framework.Gui.Interfaces;

namespace Jalrerex.Framework.Gui
{
  public class EntityEditControler<TEntity, TIdentity> : IEntityEditControler<TEntity, TIdentity>
    where TEntity : class, new()
  {
    private readonly ISession session;
    private readonly IEntityEditForm<TEntity, TIdentity> entityEditForm;
    private readonly ValidatorEngine validatorEngine;
    private TEntity entity;

    public EntityEditControler(IEntityEditForm<TEntity, TIdentity> entityEditForm,
      ISessionManager sessionManager, ValidatorEngine validatorEngine)
    {
      if (sessionManager == null)
        throw new ArgumentNullException("sessionFactory");
      if (entityEditForm == null)
        throw new ArgumentNullException("entityEditView");
      if (validatorEngine == null)
        throw new ArgumentNullException("validatorEngine");


      // The session stays open for the controller's whole life, so an entity loaded by SetEntity
      // stays tracked and IsDirty in CanLeave can see edits made through the form's bindings.
      this.session = sessionManager.OpenSession();
      this.entityEditForm = entityEditForm;
      this.validatorEngine = validatorEngine;

      // Hands the form this controller before any entity is set, so its closing logic can call
      // back into this controller.
      entityEditForm.SetControler(this);
    }

    public void CreateNew(Action<TEntity> InitEntity)
    {
      this.Entity = new TEntity();
      // InitEntity runs after the form has already been given the new instance; its changes reach
      // the form only through the binding source.
      if (InitEntity != null)
         InitEntity(entity);

    }



    public void SetEntity(TIdentity idEntity)
    {
      this.Entity = this.session.Get<TEntity>(idEntity);
    }

    public TEntity Entity
    {
      get { return this.entity; }
      private set
      {
        // The comparison is by reference. SetEntity with an id whose entity is already loaded gets
        // the same instance from the session, so the form is not told again.
        if (value != this.entity)
        {
          this.entity = value;
          OnEntityChanged();
        }
      }
    }

    protected virtual void OnEntityChanged()
    {
      this.entityEditForm.SetEntity(this.entity);
    }

    public bool Execute()
    {
      return this.entityEditForm.ShowDialog() == System.Windows.Forms.DialogResult.OK;
    }

    public bool Validate()
    {
      var invalidValues = this.validatorEngine.Validate(this.Entity);

      //non t'dre cap efecte si no és embolicat en una classe que implementi IValidatableDataErrorInfo
      if (this.Entity is IValidatableDataErrorInfo)
        (this.Entity as IValidatableDataErrorInfo).SetResultInstanceValidation(invalidValues);

      // An empty result means valid. Any invalid value makes this false, and the form then keeps
      // the dialog open.
      return !invalidValues.Any();

    }

    public void SaveEntity()
    {
      // If Commit throws, the transaction is disposed without a commit, which rolls it back, and
      // the exception propagates to the caller.
      using (ITransaction transaction = this.session.BeginTransaction())
      {
        this.session.SaveOrUpdate(this.Entity);
        transaction.Commit();
      }
    }

    public bool CanLeave()
    {
        // ConfirmDiscard is asked only when the session holds pending changes; leaving is refused
        // only if the user then declines to discard them.
        if (this.session.IsDirty() && !this.entityEditForm.ConfirmDiscard())
            return false;
        return true;
    }

    /// <summary>
    /// The form is disposed before the session.
    /// </summary>
    public virtual void Dispose()
    {
        this.entityEditForm.Dispose();
        this.session.Dispose();
    }

  }
}
