/*
 * View that is given one entity to show through SetEntity.
 */
namespace Jalrerex.Framework.Gui.Interfaces
{
  public interface IEntityDetailViewBase<TEntity, TIdentity> : IView
  {
    void SetEntity(TEntity entity);
  }
}
