/*
 * Group creation controller that adds nothing to the base edit controller except binding it to
 * GroupNewForm. The screen therefore shows only the name, with no member list.
 */
using System;
using Castle.Facilities.NHibernateIntegration;
using Jalrerex.Framework.Gui;
using NHibernate.Validator.Engine;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Groups
{
    /// <summary>
    /// Alta de un grupo.
    /// </summary>
    public class GroupNewControler : EntityEditControler<UsersGroup, Guid>
    {
        public GroupNewControler(GroupNewForm groupNewForm, ISessionManager sessionManager, ValidatorEngine validatorEngine)
            : base(groupNewForm, sessionManager, validatorEngine)
        {
        }
    }
}
