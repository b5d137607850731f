/*
 * Asks whether the current view may be left; false means stay.
 */
namespace Jalrerex.Framework.Gui.Interfaces
{
    public interface IConfirmNavigationRequest
    {
        bool CanLeave();
    }
}
