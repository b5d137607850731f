/*
 * Extends the list controller with access to a selectable view; the entities must be IIdentifiable
 * by TIdentity.
 */
using Jalrerex.Framework.Domain.Interfaces;
namespace Jalrerex.Framework.Gui.Interfaces
{
  public interface IEntityListSeleccionableControler<TEntity, TIdentity> : IEntityListControler<TEntity, TIdentity>
    where TEntity : IIdentifiable<TIdentity>
  {
    IEntityListSeleccionableView<TEntity, TIdentity> GetSeleccionableView();

  }
}
