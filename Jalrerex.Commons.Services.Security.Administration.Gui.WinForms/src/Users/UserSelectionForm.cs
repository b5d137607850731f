/*
 * Gives the base user selection design its window title and adds nothing else to it.
 */
namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Users
{
    public class UserSelectionForm : UserSelectionFormDesign
    {
        public UserSelectionForm()
        {
            this.Text = "Selección de usuarios";
        }
    }
}
