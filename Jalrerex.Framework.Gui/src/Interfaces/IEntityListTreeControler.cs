/*
 * Tree controller with a command for adding a child entity.
 */
namespace Jalrerex.Framework.Gui.Interfaces
{
  public interface IEntityListTreeControler<TEntity, TIdentity>
  {
    ICommand AddAsChildCommand { get; }
  }
}
