/*
 * Shows one security view at a time in the right-hand panel, picked from the navigation bar, and
 * builds a fresh controller from the matching factory on every switch. Before the dialog switches
 * views or closes, it asks the active controller whether it can be left when that controller
 * implements IConfirmNavigationRequest. The SecurityEditMode setter shows the Operaciones entry
 * only in Administrator mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Groups;
using Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Operations;
using Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Permissions;
using Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Users;
using Jalrerex.Framework.Gui.Interfaces;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Services
{
    public partial class SecurityDialog : XtraForm
    {
        Func<UserListControler> userListControlerFactory;
        Func<GroupListControler> groupListControlerFactory;
        Func<OperationListControler> operationListControlerFactory;
        Func<PermissionListControler> permissionListControlerFactory;
        /// <summary>
        /// The controller whose view sits in pnlVista; it is null until the first link is clicked.
        /// </summary>
        IControler controlerActivo;

        SecurityEditMode securityEditMode;
        /// <summary>
        /// Null until the first click, so the first click on any link always passes the same-link
        /// check.
        /// </summary>
        DevExpress.XtraNavBar.NavBarItemLink currentItemLink;

        public SecurityDialog(Func<UserListControler> userListControlerFactory,
            Func<GroupListControler> groupListControlerFactory,
            Func<OperationListControler> operationListControlerFactory,
            Func<PermissionListControler> permissionListControlerFactory)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            if (userListControlerFactory == null)
                throw new ArgumentNullException("userListControlerFactory");
            if (groupListControlerFactory == null)
                throw new ArgumentNullException("groupListControlerFactory");
            if (operationListControlerFactory == null)
                throw new ArgumentNullException("operationListControlerFactory");
            if (permissionListControlerFactory == null)
                throw new ArgumentNullException("permissionListControlerFactory");
            this.userListControlerFactory = userListControlerFactory;
            this.groupListControlerFactory = groupListControlerFactory;
            this.operationListControlerFactory = operationListControlerFactory;
            this.permissionListControlerFactory = permissionListControlerFactory;
        }

        /// <summary>
        /// Setea o retorna el modo de edicion.
        /// </summary>
        public SecurityEditMode SecurityEditMode
        {
            get
            {
                return securityEditMode;
            }
            set
            {
                securityEditMode = value;
                nbiOperaciones.Visible = (securityEditMode == SecurityEditMode.Administrator);
            }
        }

        private void nbSeguridad_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Clicking the link already shown does nothing, so the active controller and its
            // unsaved edits are kept.
            if (e.Link == currentItemLink)
                return;
            if (!VerificaPuedeCerraVista())
            {
                // Puts the selection back on the previous link so the highlight matches the view
                // that stays.
                this.nbSeguridad.SelectedLink = currentItemLink;
                return;
            }
            Control viewControl = null;
            //Cerramos upl Panel

            pnlVista.Controls.Clear();
            if (e.Link.Item == this.nbiUsuarios)
            {
                // Each visit builds a new controller; for example, PermissionListControler opens a
                // session and reloads its matrix in its constructor, so returning to Permisos
                // shows freshly loaded data.
                this.controlerActivo = this.userListControlerFactory();
            }
            else if (e.Link.Item == this.nbiGrupos)
            {
                this.controlerActivo = this.groupListControlerFactory();
            }
            else if (e.Link.Item == this.nbiOperaciones)
            {
                this.controlerActivo = this.operationListControlerFactory();
            }
            else if (e.Link.Item == this.nbiPermisos)
            {
                this.controlerActivo = this.permissionListControlerFactory();
            }
            if (this.controlerActivo != null)
            {
                viewControl = this.controlerActivo.GetView().GetControl();
                viewControl.Dock = DockStyle.Fill;
                this.pnlVista.Controls.Add(viewControl);
            }
            // Updated only after a switch succeeds, so a refused switch leaves the previous link
            // as current.
            this.currentItemLink = e.Link;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call raises FormClosing first, so subscribers see e.Cancel before this
            // check can set it.
            base.OnFormClosing(e);
            if (!VerificaPuedeCerraVista())
            {
                e.Cancel = true;
                return;
            }
        }

        private bool VerificaPuedeCerraVista()
        {
            // A null controller or one without IConfirmNavigationRequest can always be left;
            // otherwise CanLeave decides, and PermissionListControler asks its view to confirm
            // only when it has pending changes.
            if (this.controlerActivo is IConfirmNavigationRequest
                && !(this.controlerActivo as IConfirmNavigationRequest).CanLeave())
                return false;
            return true;
        }
    }
}
