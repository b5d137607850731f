/*
 * Static dialog helpers behind each form's IQuestions members: three message boxes titled
 * "Compras" and a small text-input dialog, each owned by the window passed in.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Compras
{
    /// <summary>
    /// Preguntas al usuario (IQuestions) con cuadros de mensaje y una caja de captura.
    /// </summary>
    public static class Preguntas
    {
        /// <summary>
        /// True only when the user answers Yes.
        /// </summary>
        public static bool ConfirmationYN(IWin32Window owner, string s) =>
            MessageBox.Show(owner, s, "Compras", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

        /// <summary>
        /// The raw Yes, No or Cancel result is returned so the caller can treat all three cases.
        /// </summary>
        public static DialogResult Confirmation(IWin32Window owner, string s) =>
            MessageBox.Show(owner, s, "Compras", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

        public static bool Message(IWin32Window owner, string s) =>
            MessageBox.Show(owner, s, "Compras", MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK;

        /// <summary>
        /// The box starts with the current value. Value changes only when the user accepts, and
        /// acceptance returns true even for empty text, so callers check the text themselves, as
        /// ShowFind does.
        /// </summary>
        public static bool InputBox(IWin32Window owner, string title, string promptText, ref string value)
        {
            // The using block disposes the dialog and its controls, so the text is read before the
            // block ends.
            using (var forma = new Form { Text = title, ClientSize = new Size(360, 100), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var texto = new TextBox { Text = value, Bounds = new Rectangle(10, 32, 340, 20) };
                var aceptar = new Button { Text = "Aceptar", DialogResult = DialogResult.OK, Bounds = new Rectangle(194, 66, 75, 25) };
                var cancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(275, 66, 75, 25) };
                forma.Controls.AddRange(new Control[] { new Label { Text = promptText, Bounds = new Rectangle(10, 10, 340, 18) }, texto, aceptar, cancelar });
                // Enter triggers Aceptar and Escape triggers Cancelar through these buttons'
                // DialogResult values.
                forma.AcceptButton = aceptar;
                forma.CancelButton = cancelar;
                var ok = forma.ShowDialog(owner) == DialogResult.OK;
                if (ok)
                    value = texto.Text;
                return ok;
            }
        }
    }
}
