/*
 * Typed base for binders: SourceType reports T, and the untyped Bind casts the source to T before
 * calling the typed overload, so a source of another type throws InvalidCastException.
 */
using Jalrerex.Framework.Gui.Interfaces;
using System;

namespace Jalrerex.Framework.Gui.Commands
{
  public abstract class CommandBinder<T> : ICommandBinder
    where T : System.ComponentModel.IComponent
  {
    public Type SourceType
    {
      get { return typeof(T); }
    }

    public void Bind(ICommand command, object source)
    {
      Bind(command, (T)source);
    }

    protected abstract void Bind(ICommand command, T source);
  }
}
