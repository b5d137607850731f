/*
 * Binds a command to a DevExpress bar item: caption and hint show the command's Name, a click runs
 * Execute, and Enabled is copied now and again on every PropertyChanged.
 */
using DevExpress.XtraBars;
using Jalrerex.Framework.Gui.Interfaces;

namespace Jalrerex.Framework.Gui.Commands
{
  public class BarItemItemCommandBinder : CommandBinder<BarItem>
  {
    protected override void Bind(ICommand command, BarItem source)
    {
      source.Caption = command.Name;
      source.Hint = command.Name;
      source.Enabled = command.Enabled;
      source.ItemClick += (o, e) => command.Execute();

      command.PropertyChanged += (o, e) =>
        {
          source.Enabled = command.Enabled;     
        };

    }
  }
}
