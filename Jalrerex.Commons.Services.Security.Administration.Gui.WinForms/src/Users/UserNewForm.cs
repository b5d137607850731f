/*
 * Form for a new user's account, name, description and password. Each field is a text box bound to
 * bsEntidad and placed on the base pnlContenido panel.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrerex.Commons.Services.Security.Domain;
using Jalrerex.Framework.Gui;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Users
{
    /// <summary>
    /// Alta de usuario: cuenta, nombre, descripción y contraseña.
    /// </summary>
    public class UserNewForm : EntityEditForm<User, long>
    {
        private Label lblCuenta;
        private Label lblNombre;
        private Label lblDescripcion;
        private Label lblContrasena;
        private TextEdit txtCuenta;
        private TextEdit txtNombre;
        private TextEdit txtDescripcion;
        /// <summary>
        /// Shows the system password character on screen, while its text is still bound directly to
        /// the entity's Password property.
        /// </summary>
        private TextEdit txtContrasena;

        public UserNewForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblCuenta = new Label();
            this.lblNombre = new Label();
            this.lblDescripcion = new Label();
            this.lblContrasena = new Label();
            this.txtCuenta = new TextEdit();
            this.txtNombre = new TextEdit();
            this.txtDescripcion = new TextEdit();
            this.txtContrasena = new TextEdit();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCuenta
            // 
            this.lblCuenta.Location = new System.Drawing.Point(12, 15);
            this.lblCuenta.Size = new System.Drawing.Size(80, 16);
            this.lblCuenta.Text = "Cuenta:";
            // 
            // txtCuenta
            // 
            this.txtCuenta.DataBindings.Add(new Binding("Text", this.bsEntidad, "Account", true));
            this.txtCuenta.Location = new System.Drawing.Point(96, 12);
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Size = new System.Drawing.Size(160, 20);
            this.txtCuenta.TabIndex = 0;
            // 
            // lblNombre
            // 
            this.lblNombre.Location = new System.Drawing.Point(12, 41);
            this.lblNombre.Size = new System.Drawing.Size(80, 16);
            this.lblNombre.Text = "Nombre:";
            // 
            // txtNombre
            // 
            this.txtNombre.DataBindings.Add(new Binding("Text", this.bsEntidad, "Name", true));
            this.txtNombre.Location = new System.Drawing.Point(96, 38);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(260, 20);
            this.txtNombre.TabIndex = 1;
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.Location = new System.Drawing.Point(12, 67);
            this.lblDescripcion.Size = new System.Drawing.Size(80, 16);
            this.lblDescripcion.Text = "Descripción:";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.DataBindings.Add(new Binding("Text", this.bsEntidad, "Description", true));
            this.txtDescripcion.Location = new System.Drawing.Point(96, 64);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(260, 20);
            this.txtDescripcion.TabIndex = 2;
            // 
            // lblContrasena
            // 
            this.lblContrasena.Location = new System.Drawing.Point(12, 93);
            this.lblContrasena.Size = new System.Drawing.Size(80, 16);
            this.lblContrasena.Text = "Contraseña:";
            // 
            // txtContrasena
            // 
            this.txtContrasena.DataBindings.Add(new Binding("Text", this.bsEntidad, "Password", true));
            this.txtContrasena.Location = new System.Drawing.Point(96, 90);
            this.txtContrasena.Name = "txtContrasena";
            this.txtContrasena.Properties.UseSystemPasswordChar = true;
            this.txtContrasena.Size = new System.Drawing.Size(160, 20);
            this.txtContrasena.TabIndex = 3;
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.AddRange(new Control[] { this.lblCuenta, this.txtCuenta, this.lblNombre, this.txtNombre,
                this.lblDescripcion, this.txtDescripcion, this.lblContrasena, this.txtContrasena });
            // 
            // UserNewForm
            // 
            this.ClientSize = new System.Drawing.Size(380, 175);
            this.Name = "UserNewForm";
            this.Text = "Alta de usuario";
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
