/*
 * Lets the user pick groups by pairing the group selection form with the group list controller.
 * The class adds only this constructor; the rest comes from the generic selection base typed for
 * UsersGroup with Guid keys.
 */
using System;
using Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Groups;
using Jalrerex.Framework.Gui;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Users
{
    /// <summary>
    /// Selección de grupos sobre la lista de grupos.
    /// </summary>
    public class GroupSelectionControler : EntitySelectionControler<UsersGroup, Guid>
    {
        public GroupSelectionControler(GroupSelectionForm groupSelectionForm, GroupListControler groupListControler)
            : base(groupSelectionForm, groupListControler)
        {
        }
    }
}
