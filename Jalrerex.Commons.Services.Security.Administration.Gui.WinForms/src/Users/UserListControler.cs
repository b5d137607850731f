using System;
using System.Collections.Generic;
using System.Linq;
using Jalrerex.Commons.Services.Security.Domain;
using Jalrerex.Framework.Gui;
using NHibernate;
using Rhino.Security.Model;

namespace Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Users
{
    /// <summary>
    /// Lista de usuarios por cuenta; Nuevo da de alta, Detalles edita y Eliminar borra al usuario
    /// junto con su pertenencia a los grupos.
    /// </summary>
    public class UserListControler : EntityListGridControler<User, long>
    {
        public UserListControler(UserListView userListView, ISessionFactory sessionFactory,
            Func<UserNewControler> userNewControlerFactory, Func<UserEditControler> userEditControlerFactory)
            : base(userListView, sessionFactory, userNewControlerFactory, userEditControlerFactory)
        {
        }

        protected override IList<User> LoadEntities()
        {
            return this.session.QueryOver<User>().OrderBy(u => u.Account).Asc.List();
        }

        public override void ExecuteDelete()
        {
            User user = GetSeleccionableView().CurrentEntity;
            if (!GetSeleccionableView().ConfirmDelete(user))
                return;
            using (ITransaction transaction = this.session.BeginTransaction())
            {
                // Los grupos guardan a sus miembros: se le quita de cada uno antes de borrarlo.
                foreach (UsersGroup group in user.UsersGroups.ToList())
                    user.RemoveFromGroup(group);
                this.session.Delete(user);
                transaction.Commit();
            }
            this.colEntities.Remove(user);
        }
    }
}
