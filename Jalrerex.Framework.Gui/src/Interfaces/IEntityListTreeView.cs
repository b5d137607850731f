/*
 * Selectable list view shaped as a tree, which also receives the tree controller that owns its
 * add-as-child command.
 */
using Jalrerex.Framework.Domain.Interfaces;

namespace Jalrerex.Framework.Gui.Interfaces
{
  public interface IEntityListTreeView<TEntity, TIdentity> : IEntityListSeleccionableView<TEntity, TIdentity>
    where TEntity : IIdentifiable<TIdentity>
  {
    void SetControlerTree(IEntityListTreeControler<TEntity, TIdentity> controler);
  }
}
