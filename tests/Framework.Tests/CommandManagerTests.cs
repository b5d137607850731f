/*
 * Checks that CommandManager.Bind links a DelegateCommand to a button: it copies the command text,
 * enables the button from the can-execute delegate, and runs the action on click. When the
 * delegate's answer changes, the button must follow it once the message loop has gone idle.
 */
using System.Windows.Forms;
using Jalrerex.Framework.Gui.Commands;
using Xunit;

namespace Framework.Tests
{
    public class CommandManagerTests
    {
        [Fact]
        public void ElBotonSigueAlComandoCuandoCambiaSiSePuedeEjecutar()
        {
            bool puede = false;
            int ejecutado = 0;
            var boton = new Button();
            using (var form = new Form())
            using (var manager = new CommandManager())
            {
                form.Controls.Add(boton);
                form.Show();
                // The command reads the local flag each time it is asked, so changing puede later
                // changes what it reports.
                manager.Bind(new DelegateCommand("&Grabar", () => puede, () => ejecutado++), boton);
                Assert.Equal("&Grabar", boton.Text);
                Assert.False(boton.Enabled);

                puede = true;
                // The button is checked only after Ocio.Espera lets the message loop reach idle.
                Ocio.Espera();
                Assert.True(boton.Enabled);
                boton.PerformClick();
                Assert.Equal(1, ejecutado);

                puede = false;
                Ocio.Espera();
                Assert.False(boton.Enabled);
            }
        }
    }
}
