/*
 * Controller for a detail view, which is given the entity to show.
 */
namespace Jalrerex.Framework.Gui.Interfaces
{
  public interface IEntityDetailControler<TEntity, TIdentity> : IControler
  {
    void SetEntity(TEntity entity);
  }
}
