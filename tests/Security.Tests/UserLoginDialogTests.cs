/*
 * Drives the login dialog over a shared SecurityDatabase, checking that accepting with a wrong
 * password keeps it open with no user and a right one closes it with the user.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrerex.Commons.Services.Security.Gui.WinForms;
using Xunit;

namespace Security.Tests
{
    public class UserLoginDialogTests : IClassFixture<SecurityDatabase>
    {
        private readonly SecurityDatabase db;

        public UserLoginDialogTests(SecurityDatabase db)
        {
            this.db = db;
        }

        [Fact]
        public void TheDialogStaysOpenOnAWrongPasswordAndKeepsTheUserOfAGoodOne()
        {
            db.NewUser("dora", "clave");
            using (var dialog = new UserLoginDialog(db.Login) { NombreUsuario = "dora" })
            {
                // The password editor is found by control name, searching nested containers.
                var password = (BaseEdit)dialog.Controls.Find("txtContraseña", true).Single();
                // Shown non-modally so that Close returns at once and Visible can be checked right
                // after.
                dialog.Show();

                // With a wrong password, closing with OK is held back: the dialog stays visible
                // and LoggedUser stays null.
                password.EditValue = "mala";
                dialog.DialogResult = DialogResult.OK;
                dialog.Close();
                Assert.True(dialog.Visible);
                Assert.Null(dialog.LoggedUser);

                password.EditValue = "clave";
                dialog.DialogResult = DialogResult.OK;
                dialog.Close();
                Assert.False(dialog.Visible);
                Assert.Equal("dora", dialog.LoggedUser.Account);
            }
        }
    }
}
