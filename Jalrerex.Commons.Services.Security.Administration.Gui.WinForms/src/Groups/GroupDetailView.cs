/*
 * Group detail editor with a single text box. Its Text is bound to Name on the inherited
 * bsEntidad, so edits there update the group.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrerex.Framework.Gui;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Groups
{
    /// <summary>
    /// Datos del grupo: su nombre.
    /// </summary>
    public class GroupDetailView : EntityDetailView<UsersGroup, Guid>
    {
        private Label lblNombre;
        private TextEdit txtNombre;

        public GroupDetailView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblNombre = new Label();
            this.txtNombre = new TextEdit();
            this.SuspendLayout();
            // 
            // lblNombre
            // 
            this.lblNombre.Location = new System.Drawing.Point(8, 11);
            this.lblNombre.Size = new System.Drawing.Size(60, 16);
            this.lblNombre.Text = "Nombre:";
            // 
            // txtNombre
            // 
            this.txtNombre.DataBindings.Add(new Binding("Text", this.bsEntidad, "Name", true));
            this.txtNombre.Location = new System.Drawing.Point(72, 8);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(220, 20);
            this.txtNombre.TabIndex = 0;
            // 
            // GroupDetailView
            // 
            this.Controls.Add(this.lblNombre);
            this.Controls.Add(this.txtNombre);
            this.Name = "GroupDetailView";
            this.Size = new System.Drawing.Size(310, 40);
            this.ResumeLayout(false);
        }
    }
}
