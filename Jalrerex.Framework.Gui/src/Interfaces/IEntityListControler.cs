/*
 * List controller that exposes add, modify and delete commands, toggles their visibility and
 * switches multi-selection.
 */
namespace Jalrerex.Framework.Gui.Interfaces
{
    public interface IEntityListControler<TEntity, TIdentity>
    {
        ICommand AddCommand { get; }
        ICommand ModifyCommand { get; }
        ICommand DeleteCommand { get; }

        void ShowEditCommands(bool visible);
        bool MultiSelect { set; }
    }
}
