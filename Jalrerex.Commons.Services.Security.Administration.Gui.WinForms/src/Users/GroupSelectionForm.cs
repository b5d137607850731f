/*
 * Group selection dialog whose only change is setting its window title.
 */
namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Users
{
    public class GroupSelectionForm : GroupSelectionFormDesign
    {
        public GroupSelectionForm()
        {
            this.Text = "Selección de grupos";
        }
    }
}
