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
    /// Grupos de un usuario. Agregar elige grupos en la selección de grupos y Quitar saca al
    /// usuario del grupo actual; cada cambio se graba en el momento, en la sesión propia.
    /// </summary>
    public class UserDetailListGroupsControler : Controler, IEntityDetailControler<User, long>,
        IEntityDetailListControler<UsersGroup, Guid>, IDisposable
    {
        private readonly ISession session;
        private readonly UserDetailListGroupsView view;
        private readonly Func<GroupSelectionControler> groupSelectionControlerFactory;
        private readonly ICommand addCommand;
        private readonly ICommand removeCommand;
        private User user;

        public UserDetailListGroupsControler(UserDetailListGroupsView view, ISessionManager sessionManager,
            Func<GroupSelectionControler> groupSelectionControlerFactory)
            : base(view)
        {
            if (groupSelectionControlerFactory == null)
                throw new ArgumentNullException("groupSelectionControlerFactory");
            this.session = sessionManager.OpenSession();
            this.view = view;
            this.groupSelectionControlerFactory = groupSelectionControlerFactory;
            this.addCommand = new DelegateCommand("&Agregar", () => user != null, AddEntity);
            this.removeCommand = new DelegateCommand("&Quitar", () => view.CurrentEntity != null, ExecuteRemove);
            view.SetControler(this);
        }

        public ICommand AddCommand { get { return addCommand; } }
        public ICommand RemoveCommand { get { return removeCommand; } }

        public void SetEntity(User entity)
        {
            this.user = entity;
            Refresh();
        }

        private User UserEnSesion
        {
            get { return session.Get<User>(user.Id); }
        }

        private void Refresh()
        {
            view.SetDataSource(user == null ? new List<UsersGroup>() : UserEnSesion.UsersGroups.OrderBy(g => g.Name).ToList());
        }

        public void AddEntity()
        {
            using (GroupSelectionControler seleccion = groupSelectionControlerFactory())
            {
                seleccion.ShowEditCommands(false);
                seleccion.MultiSelect = true;
                if (!seleccion.Execute() || seleccion.SelectedEntities == null)
                    return;
                using (ITransaction transaction = session.BeginTransaction())
                {
                    User userEnSesion = UserEnSesion;
                    foreach (UsersGroup seleccionado in seleccion.SelectedEntities)
                    {
                        UsersGroup group = session.Get<UsersGroup>(seleccionado.Id);
                        if (!userEnSesion.UsersGroups.Contains(group))
                            userEnSesion.AddToGroup(group);
                    }
                    transaction.Commit();
                }
            }
            Refresh();
        }

        private void ExecuteRemove()
        {
            UsersGroup group = view.CurrentEntity;
            if (view.ConfirmDelete(group))
                RemoveEntity(group.Id);
        }

        public void RemoveEntity(Guid id)
        {
            using (ITransaction transaction = session.BeginTransaction())
            {
                UserEnSesion.RemoveFromGroup(session.Get<UsersGroup>(id));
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
