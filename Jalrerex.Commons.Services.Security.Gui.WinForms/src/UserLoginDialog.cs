/*
 * Login dialog that checks an account name and password through LoginServices. On OK,
 * OnFormClosing first requires both boxes to be non-empty, then calls Login. The user that Login
 * returns is stored for LoggedUser, so the caller can read it after the dialog closes. An unknown
 * account or a wrong password marks the matching box and keeps the dialog open. Titulo and
 * NombreUsuario let the caller set the caption and prefill the account before showing the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using Jalrerex.Commons.Services.Security.Domain;

namespace Jalrerex.Commons.Services.Security.Gui.WinForms {
	/// <summary>
	/// Formulario de diálogo para autenticar el acceso a un usuario existente.
	/// </summary>
	public class UserLoginDialog : XtraForm {
		private LoginServices loginServices;
		private User loggedUser;
		private IContainer components;
		protected PanelControl pnlContenido;
		private Label lblContraseña;
		private TextEdit txtContraseña;
		private TextEdit txtCuenta;
		private Label lblUsuario;
		private PanelControl pnlBotones;
		private SimpleButton btnAyuda;
		private SimpleButton btnAceptar;
		private SimpleButton btnCancelar;
		private DXErrorProvider errorProvider1;

		public UserLoginDialog(LoginServices loginServices) {
			InitializeComponent();

			if (loginServices == null) {
				throw new ArgumentNullException("loginServices");
			}
			this.loginServices = loginServices;
		}

		/// <summary>
		/// Filled through the out argument of Login in OnFormClosing; read it after the dialog
		/// returns OK.
		/// </summary>
		public User LoggedUser {
			get { return loggedUser; }
		}

		public string Titulo {
			set { this.Text = value; }
		}

		/// <summary>
		/// Prefills the account box; it is still checked for emptiness on OK.
		/// </summary>
		public string NombreUsuario {
			set { txtCuenta.EditValue = value; }
		}

		protected override void OnFormClosing(FormClosingEventArgs e) {
			base.OnFormClosing(e);

			if (DialogResult != DialogResult.OK) {
				return;
			}

			if (!ValidateChildren()) {
				e.Cancel = true;
				return;
			}

			try {
				// Only the two exception types below are handled; any other exception from Login
				// leaves the closing handler.
				loginServices.Login((string)txtCuenta.EditValue, (string)txtContraseña.EditValue, out loggedUser);
			} catch (NonExistentUserException) {
				// The mark stays until the box validates successfully again and its Validated
				// handler clears it.
				errorProvider1.SetError(txtCuenta, "la cuenta de usuario proporcionada no existe");
				e.Cancel = true;
			} catch (InvalidPasswordUserException) {
				errorProvider1.SetError(txtContraseña, "La contraseña es incorrecta");
                e.Cancel = true;
            }
		}

		private void txtCuenta_Validating(object sender, CancelEventArgs e) {
			// A null value and an empty string both fail this check.
			if (string.IsNullOrEmpty((string)(sender as BaseEdit).EditValue)) {
				errorProvider1.SetError((Control)sender, "Proporcione la cuenta de usuario");
				e.Cancel = true;
			}
		}

		private void txtCuenta_Validated(object sender, EventArgs e) {
			errorProvider1.SetError((Control)sender, "");
		}

		/// <summary>
		/// Same non-empty rule as the account box, with its own message.
		/// </summary>
		private void txtContraseña_Validating(object sender, CancelEventArgs e) {
			if (string.IsNullOrEmpty((string)(sender as BaseEdit).EditValue)) {
				errorProvider1.SetError((Control)sender, "Proporcione la contraseña");
				e.Cancel = true;
			}
		}

		private void txtContraseña_Validated(object sender, EventArgs e) {
			errorProvider1.SetError((Control)sender, "");
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// AutoValidate EnableAllowFocusChange lets focus leave an invalid box, so the empty checks
		/// are enforced on OK through ValidateChildren.
		/// </summary>
		private void InitializeComponent() {
			this.components = new Container();
			this.pnlContenido = new PanelControl();
			this.lblContraseña = new Label();
			this.txtContraseña = new TextEdit();
			this.txtCuenta = new TextEdit();
			this.lblUsuario = new Label();
			this.pnlBotones = new PanelControl();
			this.btnAyuda = new SimpleButton();
			this.btnAceptar = new SimpleButton();
			this.btnCancelar = new SimpleButton();
			this.errorProvider1 = new DXErrorProvider();
			((ISupportInitialize)(this.pnlContenido)).BeginInit();
			this.pnlContenido.SuspendLayout();
			((ISupportInitialize)(this.txtContraseña.Properties)).BeginInit();
			((ISupportInitialize)(this.txtCuenta.Properties)).BeginInit();
			((ISupportInitialize)(this.pnlBotones)).BeginInit();
			this.pnlBotones.SuspendLayout();
			((ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlContenido
			// 
			this.pnlContenido.BorderStyle = BorderStyles.NoBorder;
			this.pnlContenido.Controls.Add(this.lblContraseña);
			this.pnlContenido.Controls.Add(this.txtContraseña);
			this.pnlContenido.Controls.Add(this.txtCuenta);
			this.pnlContenido.Controls.Add(this.lblUsuario);
			this.pnlContenido.Dock = DockStyle.Fill;
			this.pnlContenido.Location = new Point(0, 0);
			this.pnlContenido.Name = "pnlContenido";
			this.pnlContenido.Size = new Size(333, 131);
			this.pnlContenido.TabIndex = 0;
			// 
			// lblContraseña
			// 
			this.lblContraseña.Location = new Point(28, 43);
			this.lblContraseña.Name = "lblContraseña";
			this.lblContraseña.Size = new Size(120, 17);
			this.lblContraseña.TabIndex = 14;
			this.lblContraseña.Text = "Contraseña";
			this.lblContraseña.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtContraseña
			// 
			this.txtContraseña.Location = new Point(152, 42);
			this.txtContraseña.Name = "txtContraseña";
			this.txtContraseña.Properties.UseSystemPasswordChar = true;
			this.txtContraseña.Size = new Size(152, 20);
			this.txtContraseña.TabIndex = 13;
			this.txtContraseña.Validating += new CancelEventHandler(this.txtContraseña_Validating);
			this.txtContraseña.Validated += new EventHandler(this.txtContraseña_Validated);
			// 
			// txtCuenta
			// 
			this.txtCuenta.Location = new Point(152, 17);
			this.txtCuenta.Name = "txtCuenta";
			this.txtCuenta.Size = new Size(152, 20);
			this.txtCuenta.TabIndex = 12;
			this.txtCuenta.Validating += new CancelEventHandler(this.txtCuenta_Validating);
			this.txtCuenta.Validated += new EventHandler(this.txtCuenta_Validated);
			// 
			// lblUsuario
			// 
			this.lblUsuario.Location = new Point(28, 18);
			this.lblUsuario.Name = "lblUsuario";
			this.lblUsuario.Size = new Size(120, 17);
			this.lblUsuario.TabIndex = 11;
			this.lblUsuario.Text = "Usuario:";
			this.lblUsuario.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// pnlBotones
			// 
			this.pnlBotones.Controls.Add(this.btnAyuda);
			this.pnlBotones.Controls.Add(this.btnAceptar);
			this.pnlBotones.Controls.Add(this.btnCancelar);
			this.pnlBotones.Dock = DockStyle.Bottom;
			this.pnlBotones.Location = new Point(0, 82);
			this.pnlBotones.Name = "pnlBotones";
			this.pnlBotones.Size = new Size(333, 49);
			this.pnlBotones.TabIndex = 2;
			// 
			// btnAyuda
			// 
			this.btnAyuda.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnAyuda.Location = new Point(299, 15);
			this.btnAyuda.Name = "btnAyuda";
			this.btnAyuda.Size = new Size(22, 22);
			this.btnAyuda.TabIndex = 7;
			this.btnAyuda.Visible = false;
			// 
			// btnAceptar
			// 
			this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnAceptar.DialogResult = DialogResult.OK;
			this.btnAceptar.Location = new Point(134, 15);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new Size(75, 22);
			this.btnAceptar.TabIndex = 5;
			this.btnAceptar.Text = "&Aceptar";
			// 
			// btnCancelar
			// 
			this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancelar.CausesValidation = false;
			this.btnCancelar.DialogResult = DialogResult.Cancel;
			this.btnCancelar.Location = new Point(215, 15);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new Size(75, 22);
			this.btnCancelar.TabIndex = 6;
			this.btnCancelar.Text = "&Cancelar";
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// UserLoginDialog
			// 
			this.AcceptButton = this.btnAceptar;
			this.AutoValidate = AutoValidate.EnableAllowFocusChange;
			this.CancelButton = this.btnCancelar;
			this.ClientSize = new Size(333, 131);
			this.ControlBox = false;
			this.Controls.Add(this.pnlBotones);
			this.Controls.Add(this.pnlContenido);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserLoginDialog";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Acceso al sistema";
			((ISupportInitialize)(this.pnlContenido)).EndInit();
			this.pnlContenido.ResumeLayout(false);
			((ISupportInitialize)(this.txtContraseña.Properties)).EndInit();
			((ISupportInitialize)(this.txtCuenta.Properties)).EndInit();
			((ISupportInitialize)(this.pnlBotones)).EndInit();
			this.pnlBotones.ResumeLayout(false);
			((ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
