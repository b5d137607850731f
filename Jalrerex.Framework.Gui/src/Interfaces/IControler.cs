/*
 * Contract for a controller that hands out its view.
 */
namespace Jalrerex.Framework.Gui.Interfaces
{
  public interface IControler
  {
    IView GetView();
  }


}
