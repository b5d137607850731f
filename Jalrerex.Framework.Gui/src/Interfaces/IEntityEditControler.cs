/*
 * Edit controller contract: create or load an entity, show the dialog, validate, save, and say
 * whether leaving is allowed.
 */
using System;

namespace Jalrerex.Framework.Gui.Interfaces
{
  public interface IEntityEditControler<TEntity, TIdentity> : IDisposable
  {
    void CreateNew(Action<TEntity> InitEntity);

    void SetEntity(TIdentity idEntity);
    bool Execute();

    bool Validate();

    void SaveEntity();

    TEntity Entity { get; }

    bool CanLeave();

  }
}
