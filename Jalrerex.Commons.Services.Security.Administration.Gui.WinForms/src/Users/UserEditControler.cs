/*
 * Edits a User keyed by long by combining three child controllers, for the user's details, its
 * groups and its permissions, into one UserEditForm. The constructor embeds each child's view into
 * the form, each change of the edited entity is passed on to all three children, and disposing
 * this controller disposes the children after the base. The children's state therefore follows
 * this controller's Entity and lives only as long as it does.
 */
using System;
using Castle.Facilities.NHibernateIntegration;
using Jalrerex.Commons.Services.Security.Domain;
using Jalrerex.Framework.Gui;
using NHibernate;
using NHibernate.Validator.Engine;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Users
{
    public class UserEditControler : EntityEditControler<User, long>
    {
        private UserDetailControler userDetailControler;
        private Groups.UserDetailListGroupsControler userDetailListGroupsControler;
        private Permissions.UserDetailListPermissionControler userDetailListPermissionControler;

        public UserEditControler(UserEditForm userView, ISessionManager sessionManager, UserDetailControler userDetailControler, Groups.UserDetailListGroupsControler userDetailListGroupsControler, Permissions.UserDetailListPermissionControler userDetailListPermissionControler, ValidatorEngine validatorEngine) : base(userView, sessionManager, validatorEngine)
        {
            // All three children are checked before any field is set or view embedded, so a null
            // argument fails construction without leaving the form half built.
            if (userDetailControler == null)
                throw new ArgumentNullException("userDetailContoler");

            if (userDetailListGroupsControler == null)
                throw new ArgumentNullException("userDetailListGroupsControler");

            if (userDetailListPermissionControler == null)
                throw new ArgumentNullException("userDetailListPermissionControler");

            this.userDetailControler = userDetailControler;
            this.userDetailListGroupsControler = userDetailListGroupsControler;
            this.userDetailListPermissionControler = userDetailListPermissionControler;

            // The form is given the children's views here, once, so the child controllers must
            // already have created their views when passed in.
            userView.SetUserDetailView(this.userDetailControler.GetView());
            userView.SetDetailListGroupsView(this.userDetailListGroupsControler.GetView());
            userView.SetUserDetailListPermissionView(this.userDetailListPermissionControler.GetView());
        }
        protected override void OnEntityChanged()
        {
            base.OnEntityChanged();
            // Each child gets the same Entity this controller holds, so the detail, group and
            // permission panels always show the same user.
            userDetailControler.SetEntity(Entity);
            userDetailListGroupsControler.SetEntity(Entity);
            userDetailListPermissionControler.SetEntity(Entity);
        }

        public override void Dispose()
        {
            base.Dispose();

            // This controller disposes the children it was given, so callers must not keep using
            // them after disposing it.
            userDetailControler.Dispose();
            userDetailListGroupsControler.Dispose();
            userDetailListPermissionControler.Dispose();
        }
    }
}
