/*
 * Group creation form with a Nombre label and a text box bound to Name on the inherited bsEntidad,
 * both placed in the inherited pnlContenido.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrerex.Framework.Gui;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Groups
{
    /// <summary>
    /// Alta de grupo: su nombre.
    /// </summary>
    public class GroupNewForm : EntityEditForm<UsersGroup, Guid>
    {
        private Label lblNombre;
        private TextEdit txtNombre;

        public GroupNewForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblNombre = new Label();
            this.txtNombre = new TextEdit();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNombre
            // 
            this.lblNombre.Location = new System.Drawing.Point(12, 15);
            this.lblNombre.Size = new System.Drawing.Size(60, 16);
            this.lblNombre.Text = "Nombre:";
            // 
            // txtNombre
            // 
            this.txtNombre.DataBindings.Add(new Binding("Text", this.bsEntidad, "Name", true));
            this.txtNombre.Location = new System.Drawing.Point(76, 12);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(220, 20);
            this.txtNombre.TabIndex = 0;
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.lblNombre);
            this.pnlContenido.Controls.Add(this.txtNombre);
            // 
            // GroupNewForm
            // 
            this.ClientSize = new System.Drawing.Size(310, 95);
            this.Name = "GroupNewForm";
            this.Text = "Alta de grupo";
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
