/*
 * Group edit form that hosts two views supplied from outside. SetGroupDetailView places one in the
 * top Datos box, and SetDetailListMembersView places the other in the Miembros box, which fills
 * the rest.
 */
using System;
using System.Windows.Forms;
using Jalrerex.Framework.Gui;
using Jalrerex.Framework.Gui.Interfaces;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Groups
{
    /// <summary>
    /// Edición de grupo: arriba sus datos, abajo sus miembros.
    /// </summary>
    public class GroupEditForm : EntityEditForm<UsersGroup, Guid>
    {
        private GroupBox grpDatos;
        private GroupBox grpMiembros;

        public GroupEditForm()
        {
            InitializeComponent();
        }

        public void SetGroupDetailView(IView view)
        {
            InsertaViewEnControl(this.grpDatos, view);
        }

        public void SetDetailListMembersView(IView view)
        {
            InsertaViewEnControl(this.grpMiembros, view);
        }

        /// <summary>
        /// grpMiembros is added before grpDatos, so the top-docked box takes its space first and
        /// the filling box gets what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpDatos = new GroupBox();
            this.grpMiembros = new GroupBox();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDatos
            // 
            this.grpDatos.Dock = DockStyle.Top;
            this.grpDatos.Size = new System.Drawing.Size(420, 60);
            this.grpDatos.Text = "Datos";
            // 
            // grpMiembros
            // 
            this.grpMiembros.Dock = DockStyle.Fill;
            this.grpMiembros.Text = "Miembros";
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.grpMiembros);
            this.pnlContenido.Controls.Add(this.grpDatos);
            // 
            // GroupEditForm
            // 
            this.ClientSize = new System.Drawing.Size(420, 360);
            this.Name = "GroupEditForm";
            this.Text = "Grupo";
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
