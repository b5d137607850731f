/*
 * Detail view that also accepts the detail controller driving it.
 */
namespace Jalrerex.Framework.Gui.Interfaces
{
  public interface IEntityDetailView<TEntity, TIdentity> : IEntityDetailViewBase<TEntity, TIdentity>
  {
    void SetControler(IEntityDetailControler<TEntity, TIdentity> controler);
  }
}
