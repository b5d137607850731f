/*
 * Contracts for commands (name, enabled state with change notification, execution) and for binders
 * that attach a command to a component of SourceType.
 */
using System;
using System.ComponentModel;

namespace Jalrerex.Framework.Gui.Interfaces
{
  public interface ICommand : INotifyPropertyChanged
  {
    string Name { get; }
    bool Enabled { get; }
    void Execute();
  }

  public interface ICommandBinder
  {
    Type SourceType { get; }

    void Bind(ICommand command, object source);
  }
}
