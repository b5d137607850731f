/*
 * Controller for child entities: adds one, removes one by id, and exposes matching commands for
 * binding.
 */
namespace Jalrerex.Framework.Gui.Interfaces
{
  public interface IEntityDetailListControler<TChildEntity, TChildIdentity>
  {
    void AddEntity();
    void RemoveEntity(TChildIdentity id);

    ICommand AddCommand { get; }
    ICommand RemoveCommand { get; }

  }


}
