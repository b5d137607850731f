/*
 * Edits a user's account, name and description through three text boxes. Each box is bound to the
 * base bsEntidad binding source, so it shows that entity's value and writes typed text back to it.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrerex.Commons.Services.Security.Domain;
using Jalrerex.Framework.Gui;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Users
{
    /// <summary>
    /// Datos del usuario: cuenta, nombre y descripción, ligados a bsEntidad.
    /// </summary>
    public class UserDetailView : EntityDetailView<User, long>
    {
        private Label lblCuenta;
        private Label lblNombre;
        private Label lblDescripcion;
        private TextEdit txtCuenta;
        private TextEdit txtNombre;
        private TextEdit txtDescripcion;

        public UserDetailView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblCuenta = new Label();
            this.lblNombre = new Label();
            this.lblDescripcion = new Label();
            this.txtCuenta = new TextEdit();
            this.txtNombre = new TextEdit();
            this.txtDescripcion = new TextEdit();
            this.SuspendLayout();
            // 
            // lblCuenta
            // 
            this.lblCuenta.Location = new System.Drawing.Point(8, 11);
            this.lblCuenta.Size = new System.Drawing.Size(80, 16);
            this.lblCuenta.Text = "Cuenta:";
            // 
            // txtCuenta
            // 
            this.txtCuenta.DataBindings.Add(new Binding("Text", this.bsEntidad, "Account", true));
            this.txtCuenta.Location = new System.Drawing.Point(92, 8);
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Size = new System.Drawing.Size(160, 20);
            this.txtCuenta.TabIndex = 0;
            // 
            // lblNombre
            // 
            this.lblNombre.Location = new System.Drawing.Point(8, 37);
            this.lblNombre.Size = new System.Drawing.Size(80, 16);
            this.lblNombre.Text = "Nombre:";
            // 
            // txtNombre
            // 
            this.txtNombre.DataBindings.Add(new Binding("Text", this.bsEntidad, "Name", true));
            this.txtNombre.Location = new System.Drawing.Point(92, 34);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(260, 20);
            this.txtNombre.TabIndex = 1;
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.Location = new System.Drawing.Point(8, 63);
            this.lblDescripcion.Size = new System.Drawing.Size(80, 16);
            this.lblDescripcion.Text = "Descripción:";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.DataBindings.Add(new Binding("Text", this.bsEntidad, "Description", true));
            this.txtDescripcion.Location = new System.Drawing.Point(92, 60);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(260, 20);
            this.txtDescripcion.TabIndex = 2;
            // 
            // UserDetailView
            // 
            this.Controls.AddRange(new Control[] { this.lblCuenta, this.txtCuenta, this.lblNombre, this.txtNombre, this.lblDescripcion, this.txtDescripcion });
            this.Name = "UserDetailView";
            this.Size = new System.Drawing.Size(370, 90);
            this.ResumeLayout(false);
        }
    }
}
