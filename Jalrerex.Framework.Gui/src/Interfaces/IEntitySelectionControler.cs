/*
 * Controller for picking entities: Execute returns a bool, SelectedEntities exposes the picks, and
 * the edit commands and multi-selection can be toggled.
 */
using Jalrerex.Framework.Domain.Interfaces;
using System.Collections.Generic;

namespace Jalrerex.Framework.Gui.Interfaces
{
  public interface IEntitySelectionControler<TEntity, TIdentity>
    where TEntity : IIdentifiable<TIdentity>
  {
    bool Execute();

    IList<TEntity> SelectedEntities { get; }

    void ShowEditCommands(bool visible);
    bool MultiSelect { set; }
  }
}
