/*
 * Modal XtraForm that edits one entity through the bsEntidad binding source, with Aceptar (OK) and
 * Cancelar (Cancel) buttons and a content panel that derived forms fill with a view. The
 * controller attaches itself through SetControler and supplies the entity through SetEntity. When
 * the form closes with OK, it asks the controller to validate and save. On other closes that are
 * not CloseReason.None, it asks the controller whether unsaved changes may be dropped. The error
 * provider reads its errors from the same binding source.
 */
using Jalrerex.Framework.Gui.Interfaces;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalrerex.Framework.Gui
{
  public class EntityEditForm<TEntity, TIdentity> : DevExpress.XtraEditors.XtraForm, IEntityEditForm<TEntity, TIdentity>
  {
    private IEntityEditControler<TEntity, TIdentity> controler;

    public EntityEditForm()
    {
      InitializeComponent();
    }

    public void SetControler(IEntityEditControler<TEntity, TIdentity> controler)
    {
      this.controler = controler;
    }

    public void SetEntity(TEntity entity)
    {
       // Setting DataSource rebinds every editor bound to bsEntidad, and the error provider, to
       // the new entity.
       this.bsEntidad.DataSource = entity;
    }

    DialogResult IEntityEditForm<TEntity, TIdentity>.ShowDialog()
    {
      return base.ShowDialog();
    }


    /// <summary>
    /// Only Yes discards; No and Cancel both return false, which keeps the form open.
    /// </summary>
    public bool ConfirmDiscard()
    {
      return XtraMessageBox.Show("Existen cambios pendientes de grabar. ¿Desea descartarlos?",
        "Confirmación de eliminación", MessageBoxButtons.YesNoCancel)
        == DialogResult.Yes;
    }

    /// <summary>
    /// Clears the container first, so only the last view inserted stays, docked to fill.
    /// </summary>
    protected void InsertaViewEnControl(Control controlContainer, IView view)
    {

        Control control = view.GetControl();
        control.Dock = System.Windows.Forms.DockStyle.Fill;
    
        controlContainer.Controls.Clear();
        controlContainer.Controls.Add(control);
    }


    /// <summary>
    /// The discard check runs first, and SaveEntity runs only after both the controller's
    /// validation and ValidateChildren pass; each failure sets Cancel so the dialog stays open.
    /// </summary>
    protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
    {
      // Buttons that carry a DialogResult close with CloseReason.None on .NET, so Aceptar and
      // Cancelar skip the discard prompt there; Mono gives UserClosing, so Aceptar (the only way to
      // an OK result) is let through by its result.
      base.OnFormClosing(e);

      // si estan cerrando pero no han clicat sobre el botó cancel, comprovem si es pot cerrar
      if (e.CloseReason != CloseReason.None && this.DialogResult != DialogResult.OK && !VerificaPuedeCerraVista())
      {
        e.Cancel = true;
        return;
      }

      // Any result other than OK closes without saving.
      if (this.DialogResult != DialogResult.OK) return;

      // volem desar-ho, per tant fem les comprovacions i les escrivim a la base de dades.
      if (!this.controler.Validate() || !this.ValidateChildren())
      {
        e.Cancel = true;
        return;
      }

      this.controler.SaveEntity();
    }

    private bool VerificaPuedeCerraVista()
    {
        if (!this.controler.CanLeave())
            return false;  
        return true;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Places the buttons bottom-right in a bottom panel and lets the content panel fill the rest.
    /// Cancelar has CausesValidation off, so it still works while a field is invalid. AcceptButton
    /// and CancelButton map Enter and Esc to the two buttons.
    /// </summary>
    private void InitializeComponent()
    {
        this.pnlContenido = new DevExpress.XtraEditors.PanelControl();
        this.btnAyuda = new DevExpress.XtraEditors.SimpleButton();
        this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
        this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
        this.bsEntidad = new System.Windows.Forms.BindingSource();
        this.pnlBotones = new DevExpress.XtraEditors.PanelControl();
        this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
        ((System.ComponentModel.ISupportInitialize)(this.pnlContenido)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bsEntidad)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnlBotones)).BeginInit();
        this.pnlBotones.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
        this.SuspendLayout();
        // 
        // pnlContenido
        // 
        this.pnlContenido.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlContenido.Location = new System.Drawing.Point(0, 0);
        this.pnlContenido.Name = "pnlContenido";
        this.pnlContenido.Size = new System.Drawing.Size(209, 13);
        this.pnlContenido.TabIndex = 0;
        // 
        // btnAyuda
        // 
        this.btnAyuda.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        this.btnAyuda.Image = global::Jalrerex.Framework.Gui.Properties.Resources.ayuda;
        this.btnAyuda.Location = new System.Drawing.Point(175, 15);
        this.btnAyuda.Name = "btnAyuda";
        this.btnAyuda.Size = new System.Drawing.Size(22, 22);
        this.btnAyuda.TabIndex = 7;
        this.btnAyuda.Visible = false;
        // 
        // btnCancelar
        // 
        this.btnCancelar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        this.btnCancelar.CausesValidation = false;
        this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancelar.Location = new System.Drawing.Point(91, 15);
        this.btnCancelar.Name = "btnCancelar";
        this.btnCancelar.Size = new System.Drawing.Size(75, 22);
        this.btnCancelar.TabIndex = 6;
        this.btnCancelar.Text = "&Cancelar";
        // 
        // btnAceptar
        // 
        this.btnAceptar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnAceptar.Location = new System.Drawing.Point(10, 15);
        this.btnAceptar.Name = "btnAceptar";
        this.btnAceptar.Size = new System.Drawing.Size(75, 22);
        this.btnAceptar.TabIndex = 5;
        this.btnAceptar.Text = "&Aceptar";
        // 
        // pnlBotones
        // 
        this.pnlBotones.Controls.Add(this.btnAyuda);
        this.pnlBotones.Controls.Add(this.btnAceptar);
        this.pnlBotones.Controls.Add(this.btnCancelar);
        this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlBotones.Location = new System.Drawing.Point(0, 13);
        this.pnlBotones.Name = "pnlBotones";
        this.pnlBotones.Size = new System.Drawing.Size(209, 49);
        this.pnlBotones.TabIndex = 1;
        // 
        // dxErrorProvider1
        // 
        this.dxErrorProvider1.ContainerControl = this;
        this.dxErrorProvider1.DataSource = this.bsEntidad;
        // 
        // EntityEditForm
        // 
        this.AcceptButton = this.btnAceptar;
        this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
        this.CancelButton = this.btnCancelar;
        this.ClientSize = new System.Drawing.Size(209, 62);
        this.Controls.Add(this.pnlContenido);
        this.Controls.Add(this.pnlBotones);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "EntityEditForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Alta de entidad";
        ((System.ComponentModel.ISupportInitialize)(this.pnlContenido)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bsEntidad)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnlBotones)).EndInit();
        this.pnlBotones.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
        this.ResumeLayout(false);
    }
    /// <summary>
    /// Protected so that derived forms can bind their editors to the same source that SetEntity
    /// fills.
    /// </summary>
    protected System.Windows.Forms.BindingSource bsEntidad;
    private SimpleButton btnAyuda;
    private SimpleButton btnCancelar;
    private SimpleButton btnAceptar;
    private PanelControl pnlBotones;
    protected PanelControl pnlContenido;
    #region Variables locales

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;

    #endregion
  }
}
