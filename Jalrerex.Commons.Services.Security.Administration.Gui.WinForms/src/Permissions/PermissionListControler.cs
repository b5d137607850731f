using System;
using System.Data;
using Jalrerex.Framework.Gui;
using Jalrerex.Framework.Gui.Commands;
using Jalrerex.Framework.Gui.Interfaces;
using NHibernate;
using Rhino.Security.Interfaces;
using Castle.Facilities.NHibernateIntegration;
using Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Services;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Permissions
{
    /// <summary>
    /// Holds one session for its whole lifetime, and the permission matrix is loaded once into a
    /// DataTable whose row states track the pending edits.
    /// </summary>
    public class PermissionListControler : Controler, IConfirmNavigationRequest
    {
        ISession session;
        Func<ISession, IPermissionsBuilderService> permissionsBuilderServiceFactory;
        Func<ISession, IAuthorizationRepository> authorizationRepositoryFactory;

        PermissionListTreeView permissionListView;
        ICommand cmdSave;
        ICommand cmdDiscard;

        DataTable matrix;

        public PermissionListControler(
            PermissionListTreeView permissionListView,
            ISessionManager sessionManager,
            Func<ISession, IPermissionsBuilderService> permissionsBuilderServiceFactory,
            Func<ISession, IAuthorizationRepository> authorizationRepositoryFactory)
            : base(permissionListView)
        {
            if (permissionListView == null)
                throw new ArgumentNullException("permissionListView");
            if (permissionsBuilderServiceFactory == null)
                throw new ArgumentNullException("permissionsBuilderServiceFactory");
            if (authorizationRepositoryFactory == null)
                throw new ArgumentNullException("authorizationRepositoryFactory");
            // The session stays open after construction, and ExecuteSave and ExecuteDiscard both
            // rely on it.
            this.session = sessionManager.OpenSession();
            this.permissionListView = permissionListView;
            this.permissionsBuilderServiceFactory = permissionsBuilderServiceFactory;
            this.authorizationRepositoryFactory = authorizationRepositoryFactory;
            this.matrix = UtilitiesSecurityServices.CreateMatrixPermissionsForAllGroups(this.session);
            this.cmdSave = new DelegateCommand("&Grabar",
                CanSave,
                ExecuteSave);
            this.cmdDiscard = new DelegateCommand("&Descartar",
                CanDiscard,
                ExecuteDiscard);
            // The controller is given to the view before the data it will display.
            permissionListView.SetControler(this);
            this.permissionListView.SetDataSource(this.matrix);
        }

        public PermissionListTreeView GetView()
        {
            return this.permissionListView;
        }

        /// <summary>
        /// Gets the Save command.
        /// </summary>
        public ICommand CmdSave
        {
            get
            {
                return cmdSave;
            }
        }

        public bool CanSave()
        {
            // GetChanges returns null when no row is added, modified or deleted, so Save is
            // disabled on an unedited matrix.
            return (this.matrix.GetChanges() != null);
        }

        public void ExecuteSave()
        {
            // If SaveMatrix or the commit throws, the transaction is disposed without a commit and
            // the rows keep their pending state, so the save can be tried again.
            using (ITransaction transaction = session.BeginTransaction())
            {
                UtilitiesSecurityServices.SaveMatrix(this.matrix, this.session,
                    this.permissionsBuilderServiceFactory(this.session),
                    this.authorizationRepositoryFactory(this.session));
                transaction.Commit();
                this.matrix.AcceptChanges();
            }
        }

        /// <summary>
        /// Gets the Discard command.
        /// </summary>
        public ICommand CmdDiscard
        {
            get
            {
                return cmdDiscard;
            }
        }

        /// <summary>
        /// Confirms whether the modifications on the object can be discarded.
        /// </summary>
        /// <returns><see langword="true"/> if the modifications can be discarded; otherwise, <see langword="false"/>.</returns>
        public bool CanDiscard()
        {
            //Nos fijamos si hay modificaciones
            return (this.matrix.GetChanges() != null);
        }

        public void ExecuteDiscard()
        {
            //Sólo logramos deshacer los cambios no persistidos
            //porque no cerramos la sesión
            this.matrix.RejectChanges();
        }

        /// <summary>
        /// With no pending changes no prompt is shown. Otherwise the user decides, and the pending
        /// changes are not rejected here.
        /// </summary>
        public bool CanLeave()
        {
            //Nos fijamos si hay modificaciones
            if (matrix.GetChanges() == null)
                return true;
            return permissionListView.ConfirmDiscard();
        }
    }
}
