/*
 * Anything that can give a WinForms Control to place in a container.
 */
using System.Windows.Forms;

namespace Jalrerex.Framework.Gui.Interfaces
{

  public interface IView
  {
    Control GetControl();
  }
}
