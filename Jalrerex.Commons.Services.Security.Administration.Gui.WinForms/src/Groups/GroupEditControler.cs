/*
 * Builds the group edit screen from two child controllers. The constructor places their views into
 * the form. OnEntityChanged passes the current group to both after the base handling, and Dispose
 * disposes both after the base.
 */
using System;
using Castle.Facilities.NHibernateIntegration;
using Jalrerex.Framework.Gui;
using NHibernate.Validator.Engine;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Groups
{
    /// <summary>
    /// Edición de un grupo compuesta por su detalle y la lista de sus miembros, que reciben el
    /// grupo cada vez que cambia.
    /// </summary>
    public class GroupEditControler : EntityEditControler<UsersGroup, Guid>
    {
        private GroupDetailControler groupDetailControler;
        private GroupDetailListMembersControler groupDetailListMembersControler;

        public GroupEditControler(GroupEditForm groupEditForm, ISessionManager sessionManager, GroupDetailControler groupDetailControler,
            GroupDetailListMembersControler groupDetailListMembersControler, ValidatorEngine validatorEngine)
            : base(groupEditForm, sessionManager, validatorEngine)
        {
            // Both children are required, because their views are inserted into the form right
            // away.
            if (groupDetailControler == null)
                throw new ArgumentNullException("groupDetailControler");
            if (groupDetailListMembersControler == null)
                throw new ArgumentNullException("groupDetailListMembersControler");

            this.groupDetailControler = groupDetailControler;
            this.groupDetailListMembersControler = groupDetailListMembersControler;
            // The detail view goes into the form's Datos box, and the members view goes into the
            // Miembros box.
            groupEditForm.SetGroupDetailView(groupDetailControler.GetView());
            groupEditForm.SetDetailListMembersView(groupDetailListMembersControler.GetView());
        }

        protected override void OnEntityChanged()
        {
            base.OnEntityChanged();
            // Each child gets the group after base.OnEntityChanged has run. The members list then
            // reloads the group by Id in its own session.
            groupDetailControler.SetEntity(Entity);
            groupDetailListMembersControler.SetEntity(Entity);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Disposing the members controller closes its own session, which is separate from the
            // base controller's.
            groupDetailControler.Dispose();
            groupDetailListMembersControler.Dispose();
        }
    }
}
