using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalrerex.Framework.Gui.Interfaces;

namespace Jalrerex.Framework.Gui.Commands
{
  /// <summary>
  /// Binds commands to bar items and controls through the binder of the source's type. A command
  /// raises PropertyChanged only when Enabled is read, so the manager reads every bound command's
  /// Enabled each time the application goes idle.
  /// </summary>
  public class CommandManager : Component
  {
    private readonly List<ICommandBinder> binders = new List<ICommandBinder>
    {
      new BarItemItemCommandBinder(),
      new ControlCommandBinder()
    };
    private readonly List<ICommand> commands = new List<ICommand>();

    public CommandManager()
    {
      Application.Idle += OnIdle;
    }

    public CommandManager(IContainer container) : this()
    {
      container.Add(this);
    }

    public void Bind(ICommand command, object source)
    {
      ICommandBinder binder = binders.FirstOrDefault(b => b.SourceType.IsInstanceOfType(source));
      if (binder == null)
        throw new ArgumentException("No hay enlazador de comandos para " + source.GetType().Name, "source");

      binder.Bind(command, source);
      if (!commands.Contains(command))
        commands.Add(command);
    }

    private void OnIdle(object sender, EventArgs e)
    {
      commands.Do(c => c.Enabled);
    }

    protected override void Dispose(bool disposing)
    {
      Application.Idle -= OnIdle;
      base.Dispose(disposing);
    }
  }
}
