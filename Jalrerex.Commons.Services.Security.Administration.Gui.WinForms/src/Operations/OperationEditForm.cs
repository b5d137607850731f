/*
 * Operation form with two text boxes bound on the inherited bsEntidad: Nombre to Name and
 * Comentario to Comment. The tab order takes the name first, then the comment.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrerex.Framework.Gui;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Operations
{
    /// <summary>
    /// Operación: su nombre (la ruta, "/Compras/Requisiciones") y un comentario.
    /// </summary>
    public class OperationEditForm : EntityEditForm<Operation, Guid>
    {
        private Label lblNombre;
        private TextEdit txtNombre;
        private Label lblComentario;
        private TextEdit txtComentario;

        public OperationEditForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblNombre = new Label();
            this.txtNombre = new TextEdit();
            this.lblComentario = new Label();
            this.txtComentario = new TextEdit();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNombre
            // 
            this.lblNombre.Location = new System.Drawing.Point(12, 15);
            this.lblNombre.Size = new System.Drawing.Size(76, 16);
            this.lblNombre.Text = "Nombre:";
            // 
            // txtNombre
            // 
            this.txtNombre.DataBindings.Add(new Binding("Text", this.bsEntidad, "Name", true));
            this.txtNombre.Location = new System.Drawing.Point(92, 12);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(260, 20);
            this.txtNombre.TabIndex = 0;
            // 
            // lblComentario
            // 
            this.lblComentario.Location = new System.Drawing.Point(12, 41);
            this.lblComentario.Size = new System.Drawing.Size(76, 16);
            this.lblComentario.Text = "Comentario:";
            // 
            // txtComentario
            // 
            this.txtComentario.DataBindings.Add(new Binding("Text", this.bsEntidad, "Comment", true));
            this.txtComentario.Location = new System.Drawing.Point(92, 38);
            this.txtComentario.Name = "txtComentario";
            this.txtComentario.Size = new System.Drawing.Size(260, 20);
            this.txtComentario.TabIndex = 1;
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.lblNombre);
            this.pnlContenido.Controls.Add(this.txtNombre);
            this.pnlContenido.Controls.Add(this.lblComentario);
            this.pnlContenido.Controls.Add(this.txtComentario);
            // 
            // OperationEditForm
            // 
            this.ClientSize = new System.Drawing.Size(370, 120);
            this.Name = "OperationEditForm";
            this.Text = "Operación";
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
