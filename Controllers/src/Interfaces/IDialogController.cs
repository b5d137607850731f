/*
 * Dialog controller contract: holds its add-edit view and offers Help.
 */
using Controllers.Interfaces;

namespace Controllers.Interfaces
{
    public interface IDialogController
    {
        IAddEditItemView View { get; set; }
        void Help();
    }
}
