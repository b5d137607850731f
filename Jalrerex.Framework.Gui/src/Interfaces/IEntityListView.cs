/*
 * Core list view. It binds to an IBindingList and wires to a controller. It asks the user to
 * confirm deletes and reports the current and selected entities, each with a change event. It can
 * also hide the edit commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Jalrerex.Framework.Domain.Interfaces;

namespace Jalrerex.Framework.Gui.Interfaces
{
  public interface IEntityListView<TEntity, TIdentity> : IView
  {
    void SetDataSource(IBindingList list);

    void SetControler(IEntityListControler<TEntity, TIdentity> controler);

    bool ConfirmDelete(TEntity entity);

    TEntity CurrentEntity { get; }

    event EventHandler CurrentEntityChanged;

    IList<TEntity> SelectedEntities { get; }

    event EventHandler SelectedEntitiesChanged;

    void ShowEditCommands(bool visible);
  }
}
