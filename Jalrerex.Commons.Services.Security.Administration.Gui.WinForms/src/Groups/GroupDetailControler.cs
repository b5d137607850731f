using System;
using Castle.Facilities.NHibernateIntegration;
using Jalrerex.Framework.Gui;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Groups
{
    /// <summary>
    /// Detalle del grupo dentro de la edición del grupo.
    /// </summary>
    public class GroupDetailControler : EntityDetailControler<UsersGroup, Guid>
    {
        public GroupDetailControler(GroupDetailView groupDetailView, ISessionManager sessionManager)
            : base(groupDetailView, sessionManager)
        {
        }
    }
}
