/*
 * Lays out the user edit window in three group boxes. Callers place a child view in each box
 * through the base InsertaViewEnControl. Add order matters for docking: grpDatos is added last, so
 * it docks first and takes the top strip. grpGrupos then takes the left side, and grpPermisos
 * fills what remains.
 */
using System.Windows.Forms;
using Jalrerex.Commons.Services.Security.Domain;
using Jalrerex.Framework.Gui;
using Jalrerex.Framework.Gui.Interfaces;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Users
{
    /// <summary>
    /// Edición de usuario: arriba sus datos, abajo sus grupos y sus permisos, cada uno la vista de
    /// un controlador hijo.
    /// </summary>
    public class UserEditForm : EntityEditForm<User, long>
    {
        private GroupBox grpDatos;
        private GroupBox grpGrupos;
        private GroupBox grpPermisos;

        public UserEditForm()
        {
            InitializeComponent();
        }

        public void SetUserDetailView(IView view)
        {
            InsertaViewEnControl(this.grpDatos, view);
        }

        public void SetDetailListGroupsView(IView view)
        {
            InsertaViewEnControl(this.grpGrupos, view);
        }

        public void SetUserDetailListPermissionView(IView view)
        {
            InsertaViewEnControl(this.grpPermisos, view);
        }

        private void InitializeComponent()
        {
            this.grpDatos = new GroupBox();
            this.grpGrupos = new GroupBox();
            this.grpPermisos = new GroupBox();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDatos
            // 
            this.grpDatos.Dock = DockStyle.Top;
            this.grpDatos.Size = new System.Drawing.Size(640, 110);
            this.grpDatos.Text = "Datos";
            // 
            // grpGrupos
            // 
            this.grpGrupos.Dock = DockStyle.Left;
            this.grpGrupos.Size = new System.Drawing.Size(260, 260);
            this.grpGrupos.Text = "Grupos";
            // 
            // grpPermisos
            // 
            this.grpPermisos.Dock = DockStyle.Fill;
            this.grpPermisos.Text = "Permisos";
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.grpPermisos);
            this.pnlContenido.Controls.Add(this.grpGrupos);
            this.pnlContenido.Controls.Add(this.grpDatos);
            // 
            // UserEditForm
            // 
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Name = "UserEditForm";
            this.Text = "Usuario";
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
