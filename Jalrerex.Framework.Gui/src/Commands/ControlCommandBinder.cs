using System.Windows.Forms;
using Jalrerex.Framework.Gui.Interfaces;

namespace Jalrerex.Framework.Gui.Commands
{
  public class ControlCommandBinder : CommandBinder<Control>
  {
    protected override void Bind(ICommand command, Control source)
    {
      // Data binding makes Text show Name. Enabled follows PropertyChanged directly, as Mono's
      // data binding doesn't listen to PropertyChanged of a plain object.
      source.Enabled = command.Enabled;
      command.PropertyChanged += (o, e) => source.Enabled = command.Enabled;
      source.DataBindings.Add("Text", command, "Name");
      source.Click += (o, e) => command.Execute();
    }
  }
}
