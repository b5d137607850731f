using System.Windows.Forms;
using Jalrerex.Framework.Gui.Interfaces;

namespace Jalrerex.Framework.Gui.Commands
{
  public class ControlCommandBinder : CommandBinder<Control>
  {
    protected override void Bind(ICommand command, Control source)
    {
      // Data binding makes Enabled and Text follow the command. Text shows Name.
      source.DataBindings.Add("Enabled", command, "Enabled");
      source.DataBindings.Add("Text", command, "Name");
      source.Click += (o, e) => command.Execute();
    }
  }
}
