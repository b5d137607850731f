/*
 * The controller hands in the list view; the form docks that view's control in the content panel
 * and keeps the view to read SelectedEntities. The dialog closes once DialogResult is set: OK by
 * Aceptar, Enter or the view's EntitySelected event, Cancel by Cancelar or Escape.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Jalrerex.Framework.Domain.Interfaces;
using Jalrerex.Framework.Gui.Interfaces;

namespace Jalrerex.Framework.Gui
{
  /// <summary>
  /// Modal dialog for picking entities. It hosts a selectable list view; Aceptar or a double-click
  /// on an entity closes it with OK, and SelectedEntities then holds what was selected in the view.
  /// </summary>
  public class EntitySelectionForm<TEntity, TIdentity> : XtraForm, IEntitySelectionForm<TEntity, TIdentity>
    where TEntity : IIdentifiable<TIdentity>
  {
    private IEntitySelectionControler<TEntity, TIdentity> controler;
    private IEntityListSeleccionableView<TEntity, TIdentity> seleccionableView;

    public EntitySelectionForm()
    {
      InitializeComponent();
    }

    public IList<TEntity> SelectedEntities
    {
      // Valid only after SetEntityListSeleccionableView; before it the view field is null.
      get { return this.seleccionableView.SelectedEntities; }
    }

    public void SetControler(IEntitySelectionControler<TEntity, TIdentity> controler)
    {
      this.controler = controler;
    }

    public void SetEntityListSeleccionableView(IEntityListSeleccionableView<TEntity, TIdentity> seleccionableView)
    {
      this.seleccionableView = seleccionableView;

      Control control = seleccionableView.GetControl();
      control.Dock = DockStyle.Fill;
      // Clear drops any earlier view control without disposing it, so only the new view shows.
      this.pnlContenido.Controls.Clear();
      this.pnlContenido.Controls.Add(control);

      seleccionableView.EntitySelected += delegate { this.DialogResult = DialogResult.OK; };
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
    /// pnlContenido is added before pnlBotones so the bottom panel docks first and the content
    /// fills what remains; Cancelar skips validation so it closes regardless.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.pnlContenido = new DevExpress.XtraEditors.PanelControl();
      this.pnlBotones = new DevExpress.XtraEditors.PanelControl();
      this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
      this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
      this.pnlBotones.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlContenido
      // 
      this.pnlContenido.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pnlContenido.Dock = DockStyle.Fill;
      this.pnlContenido.Name = "pnlContenido";
      this.pnlContenido.TabIndex = 0;
      // 
      // btnAceptar
      // 
      this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnAceptar.DialogResult = DialogResult.OK;
      this.btnAceptar.Location = new System.Drawing.Point(226, 15);
      this.btnAceptar.Name = "btnAceptar";
      this.btnAceptar.Size = new System.Drawing.Size(75, 22);
      this.btnAceptar.TabIndex = 0;
      this.btnAceptar.Text = "&Aceptar";
      // 
      // btnCancelar
      // 
      this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnCancelar.CausesValidation = false;
      this.btnCancelar.DialogResult = DialogResult.Cancel;
      this.btnCancelar.Location = new System.Drawing.Point(307, 15);
      this.btnCancelar.Name = "btnCancelar";
      this.btnCancelar.Size = new System.Drawing.Size(75, 22);
      this.btnCancelar.TabIndex = 1;
      this.btnCancelar.Text = "&Cancelar";
      // 
      // pnlBotones
      // 
      this.pnlBotones.Controls.Add(this.btnAceptar);
      this.pnlBotones.Controls.Add(this.btnCancelar);
      this.pnlBotones.Dock = DockStyle.Bottom;
      this.pnlBotones.Name = "pnlBotones";
      this.pnlBotones.Size = new System.Drawing.Size(392, 49);
      this.pnlBotones.TabIndex = 1;
      // 
      // EntitySelectionForm
      // 
      this.AcceptButton = this.btnAceptar;
      this.CancelButton = this.btnCancelar;
      this.ClientSize = new System.Drawing.Size(392, 320);
      this.Controls.Add(this.pnlContenido);
      this.Controls.Add(this.pnlBotones);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "EntitySelectionForm";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Selección";
      this.pnlBotones.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private System.ComponentModel.IContainer components;
    protected PanelControl pnlContenido;
    private PanelControl pnlBotones;
    private SimpleButton btnAceptar;
    private SimpleButton btnCancelar;
  }
}
