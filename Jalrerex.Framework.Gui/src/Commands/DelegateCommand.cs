/*
 * Command built from a name, a predicate and an action: CanExecute calls the predicate and Execute
 * calls the action, so Enabled follows whatever the predicate returns at each read.
 */
using System;
using Jalrerex.Framework.Gui.Interfaces;

namespace Jalrerex.Framework.Gui.Commands
{
  public class DelegateCommand : Command
  {
    private readonly Func<bool> _enabled;
    private readonly Action _execute;
    private readonly string _name;

    public DelegateCommand(string name, Func<bool> enabled, Action execute)
    {
      _name = name;
      _enabled = enabled;
      _execute = execute;
    }

    public override string Name
    {
      get { return _name; }
    }

    public override void Execute()
    {
      _execute();
    }

    public override bool CanExecute()
    {
      return _enabled();
    }
  }
}
