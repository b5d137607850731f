/*
 * Dialog that sets a new password for a given user. The password is saved only when the form
 * closes with OK. At that point OnFormClosing validates the child controls, where the confirmation
 * box must match the password box. It then calls ChangePassword only if that passes; otherwise the
 * close is cancelled and the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Jalrerex.Commons.Services.Security.Domain;

namespace Jalrerex.Commons.Services.Security.Gui.WinForms {
	/// <summary>
	/// Formulario de diálogo para establecer la contraseña de un usuario existente.
	/// </summary>
	public class UserChangePasswordDialog : XtraForm {
		private LoginServices loginServices;
		private User user;
		private IContainer components;
		protected PanelControl pnlContenido;
		private Label lblConfirmarContraseña;
		private TextEdit txtConfirmarContraseña;
		private TextEdit txtContraseña;
		private Label lblContraseña;
		private PanelControl pnlBotones;
		private SimpleButton btnAyuda;
		private SimpleButton btnAceptar;
		private SimpleButton btnCancelar;
		private ErrorProvider errorProvider1;

		/// <summary>
		/// The designer setup runs before the argument checks, so a null argument throws only after
		/// the controls exist.
		/// </summary>
		public UserChangePasswordDialog(LoginServices loginServices, User user) {
			InitializeComponent();

			if (loginServices == null) {
				throw new ArgumentNullException("loginServices");
			}

			if (user == null) {
				throw new ArgumentNullException("user");
			}

			this.loginServices = loginServices;
			this.user = user;
		}

		protected override void OnFormClosing(FormClosingEventArgs e) {
			base.OnFormClosing(e);

			// Cancel, or any result other than OK, closes without saving; Cancel also skips
			// validation because its CausesValidation is false.
			if (DialogResult != DialogResult.OK) {
				return;
			}

			// A mismatch keeps the dialog open, with the error mark shown on the confirmation box.
			if (!ValidateChildren()) {
				e.Cancel = true;
				return;
			}

			loginServices.ChangePassword(user, (string)txtContraseña.EditValue);
		}

		private void txtConfirmarContraseña_Validating(object sender, CancelEventArgs e) {
			// The two values are compared as strings, so "abc" against "abd" fails and sets the
			// error.
			if ((string)(sender as BaseEdit).EditValue != (string)txtContraseña.EditValue) {
				errorProvider1.SetError((Control)sender, "Los valores de la contraseña son diferentes");
				e.Cancel = true;
			}
		}
		/// <summary>
		/// Runs once validation passes, removing the mark set by a previous mismatch.
		/// </summary>
		private void txtConfirmarContraseña_Validated(object sender, EventArgs e) {
			errorProvider1.SetError((Control)sender, "");
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new Container();
			this.pnlContenido = new PanelControl();
			this.lblConfirmarContraseña = new Label();
			this.txtConfirmarContraseña = new TextEdit();
			this.txtContraseña = new TextEdit();
			this.lblContraseña = new Label();
			this.pnlBotones = new PanelControl();
			this.btnAyuda = new SimpleButton();
			this.btnAceptar = new SimpleButton();
			this.btnCancelar = new SimpleButton();
			this.errorProvider1 = new ErrorProvider(this.components);
			((ISupportInitialize)(this.pnlContenido)).BeginInit();
			this.pnlContenido.SuspendLayout();
			((ISupportInitialize)(this.txtConfirmarContraseña.Properties)).BeginInit();
			((ISupportInitialize)(this.txtContraseña.Properties)).BeginInit();
			((ISupportInitialize)(this.pnlBotones)).BeginInit();
			this.pnlBotones.SuspendLayout();
			((ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlContenido
			// 
			this.pnlContenido.BorderStyle = BorderStyles.NoBorder;
			this.pnlContenido.Controls.Add(this.lblConfirmarContraseña);
			this.pnlContenido.Controls.Add(this.txtConfirmarContraseña);
			this.pnlContenido.Controls.Add(this.txtContraseña);
			this.pnlContenido.Controls.Add(this.lblContraseña);
			this.pnlContenido.Dock = DockStyle.Fill;
			this.pnlContenido.Location = new Point(0, 0);
			this.pnlContenido.Name = "pnlContenido";
			this.pnlContenido.Size = new Size(333, 131);
			this.pnlContenido.TabIndex = 0;
			// 
			// lblConfirmarContraseña
			// 
			this.lblConfirmarContraseña.Location = new Point(28, 43);
			this.lblConfirmarContraseña.Name = "lblConfirmarContraseña";
			this.lblConfirmarContraseña.Size = new Size(120, 17);
			this.lblConfirmarContraseña.TabIndex = 14;
			this.lblConfirmarContraseña.Text = "Confirmar contraseña:";
			this.lblConfirmarContraseña.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtConfirmarContraseña
			// 
			this.txtConfirmarContraseña.Location = new Point(152, 42);
			this.txtConfirmarContraseña.Name = "txtConfirmarContraseña";
			this.txtConfirmarContraseña.Properties.UseSystemPasswordChar = true;
			this.txtConfirmarContraseña.Size = new Size(152, 20);
			this.txtConfirmarContraseña.TabIndex = 13;
			this.txtConfirmarContraseña.Validating += new CancelEventHandler(this.txtConfirmarContraseña_Validating);
			this.txtConfirmarContraseña.Validated += new EventHandler(this.txtConfirmarContraseña_Validated);
			// 
			// txtContraseña
			// 
			this.txtContraseña.Location = new Point(152, 17);
			this.txtContraseña.Name = "txtContraseña";
			this.txtContraseña.Properties.UseSystemPasswordChar = true;
			this.txtContraseña.Size = new Size(152, 20);
			this.txtContraseña.TabIndex = 12;
			// 
			// lblContraseña
			// 
			this.lblContraseña.Location = new Point(28, 18);
			this.lblContraseña.Name = "lblContraseña";
			this.lblContraseña.Size = new Size(120, 17);
			this.lblContraseña.TabIndex = 11;
			this.lblContraseña.Text = "Contraseña:";
			this.lblContraseña.TextAlign = ContentAlignment.MiddleLeft;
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
			// UserChangePasswordDialog
			// 
			this.AcceptButton = this.btnAceptar;
			this.AutoValidate = AutoValidate.EnableAllowFocusChange;
			this.CancelButton = this.btnCancelar;
			this.ClientSize = new Size(333, 131);
			this.ControlBox = false;
			this.Controls.Add(this.pnlBotones);
			this.Controls.Add(this.pnlContenido);
			this.Name = "UserChangePasswordDialog";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Establecer contraseña";
			((ISupportInitialize)(this.pnlContenido)).EndInit();
			this.pnlContenido.ResumeLayout(false);
			((ISupportInitialize)(this.txtConfirmarContraseña.Properties)).EndInit();
			((ISupportInitialize)(this.txtContraseña.Properties)).EndInit();
			((ISupportInitialize)(this.pnlBotones)).EndInit();
			this.pnlBotones.ResumeLayout(false);
			((ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
