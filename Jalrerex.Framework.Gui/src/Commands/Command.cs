/*
 * Base command whose Enabled caches the last CanExecute result; each read re-evaluates CanExecute
 * and, on a difference, flips the cache and raises PropertyChanged for Enabled.
 */
using Jalrerex.Framework.Gui.Interfaces;
using System.ComponentModel;

namespace Jalrerex.Framework.Gui.Commands
{
  public abstract class Command : ICommand
  {
    private bool _enabled;
    public abstract string Name { get; }

    public abstract void Execute();
    public abstract bool CanExecute();

    public event PropertyChangedEventHandler PropertyChanged;

    public bool Enabled
    {
      get 
      {          
        // The cache starts false, so the first read while CanExecute is true raises the event
        // once; a handler that reads Enabled again sees no change and does not recurse.
        if(_enabled!=CanExecute())
        {
          _enabled = !_enabled;
          OnPropertyChanged("Enabled");
          return _enabled;
        }
        return _enabled;
      }
    }

    private void OnPropertyChanged(string propertyName)
    {
      var handler = PropertyChanged;

      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(propertyName));
      }
    }
  }
}
