using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Facilities.NHibernateIntegration;
using Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Users;
using Jalrerex.Commons.Services.Security.Domain;
using Jalrerex.Framework.Gui;
using Jalrerex.Framework.Gui.Commands;
using Jalrerex.Framework.Gui.Interfaces;
using NHibernate;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Groups
{
    /// <summary>
    /// Miembros de un grupo. Agregar elige usuarios en la selección de usuarios y Quitar saca del
    /// grupo al usuario actual; cada cambio se graba en el momento, en la sesión propia.
    /// </summary>
    public class GroupDetailListMembersControler : Controler, IEntityDetailControler<UsersGroup, Guid>,
        IEntityDetailListControler<User, long>, IDisposable
    {
        private readonly ISession session;
        private readonly GroupDetailListMembersView view;
        private readonly Func<UserSelectionControler> userSelectionControlerFactory;
        private readonly ICommand addCommand;
        private readonly ICommand removeCommand;
        private UsersGroup group;

        public GroupDetailListMembersControler(GroupDetailListMembersView view, ISessionManager sessionManager,
            Func<UserSelectionControler> userSelectionControlerFactory)
            : base(view)
        {
            if (userSelectionControlerFactory == null)
                throw new ArgumentNullException("userSelectionControlerFactory");
            this.session = sessionManager.OpenSession();
            this.view = view;
            this.userSelectionControlerFactory = userSelectionControlerFactory;
            this.addCommand = new DelegateCommand("&Agregar", () => group != null, AddEntity);
            this.removeCommand = new DelegateCommand("&Quitar", () => view.CurrentEntity != null, ExecuteRemove);
            view.SetControler(this);
        }

        public ICommand AddCommand { get { return addCommand; } }
        public ICommand RemoveCommand { get { return removeCommand; } }

        public void SetEntity(UsersGroup entity)
        {
            this.group = entity;
            Refresh();
        }

        private UsersGroup GroupEnSesion
        {
            get { return session.Get<UsersGroup>(group.Id); }
        }

        private void Refresh()
        {
            view.SetDataSource(group == null ? new List<User>() : GroupEnSesion.Users.Cast<User>().OrderBy(u => u.Account).ToList());
        }

        public void AddEntity()
        {
            using (UserSelectionControler seleccion = userSelectionControlerFactory())
            {
                seleccion.ShowEditCommands(false);
                seleccion.MultiSelect = true;
                if (!seleccion.Execute() || seleccion.SelectedEntities == null)
                    return;
                using (ITransaction transaction = session.BeginTransaction())
                {
                    UsersGroup groupEnSesion = GroupEnSesion;
                    foreach (User seleccionado in seleccion.SelectedEntities)
                    {
                        User user = session.Get<User>(seleccionado.Id);
                        if (!groupEnSesion.Users.Contains(user))
                            user.AddToGroup(groupEnSesion);
                    }
                    transaction.Commit();
                }
            }
            Refresh();
        }

        private void ExecuteRemove()
        {
            User user = view.CurrentEntity;
            if (view.ConfirmDelete(user))
                RemoveEntity(user.Id);
        }

        public void RemoveEntity(long id)
        {
            using (ITransaction transaction = session.BeginTransaction())
            {
                session.Get<User>(id).RemoveFromGroup(GroupEnSesion);
                transaction.Commit();
            }
            Refresh();
        }

        public void Dispose()
        {
            session.Dispose();
        }
    }
}
