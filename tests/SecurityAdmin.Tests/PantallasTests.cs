/*
 * Exercises the security admin screens end to end: each test saves starting data with Guarda,
 * shows a controller resolved from the container, queues answers for its dialogs with Acepta, runs
 * a command and then reads the tables back with EnBase. xUnit builds a new instance per test, so
 * each test starts on its own empty database file. The permission tests also read the matrix
 * DataTable behind the screen's tree list.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Groups;
using Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Operations;
using Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Permissions;
using Jalrerex.Commons.Services.Security.Administration.Gui.WinForms.Users;
using Jalrerex.Commons.Services.Security.Domain;
using NHibernate;
using Rhino.Security.Model;
using Xunit;

namespace SecurityAdmin.Tests
{
    public class PantallasTests : Pantalla
    {
        /// <summary>
        /// Reads every row of T in a fresh session, formats each one with texto and sorts
        /// ordinally. Results then come out in a fixed order: "/Compras/Pedidos:/Compras" sorts
        /// before "/Compras:Compras" because '/' has a lower code than ':'.
        /// </summary>
        private string[] EnBase<T>(Func<T, string> texto) where T : class
        {
            using (ISession session = container.Resolve<ISessionFactory>().OpenSession())
                return session.QueryOver<T>().List().Select(texto).OrderBy(c => c, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void UsuariosAltaEdicionYBaja()
        {
            var beto = Guarda(new User { Account = "beto", Name = "Beto" });
            Guarda(new UsersGroup { Name = "Compradores", Users = { beto } });
            using (UserListControler controler = Muestra(container.Resolve<UserListControler>()))
            {
                // The answers are queued before the command, because ExecuteAdd shows the dialog
                // and only returns after it is accepted.
                Acepta("txtCuenta", "ana", "txtNombre", "Ana", "txtContrasena", "x");
                controler.ExecuteAdd();
                // beto was saved without a password, so his null password appears as an empty
                // field.
                Assert.Equal(new[] { "ana:Ana:x", "beto:Beto:" }, EnBase<User>(u => u.Account + ":" + u.Name + ":" + u.Password));

                Acepta("txtNombre", "Roberto");
                controler.ExecuteModify();
                // The assertion shows the modify acted on beto, the row selected at that point.
                Assert.Equal(new[] { "ana:Ana", "beto:Roberto" }, EnBase<User>(u => u.Account + ":" + u.Name));

                // No values: the confirmation dialog is just accepted.
                Acepta();
                controler.ExecuteDelete();
                Assert.Equal(new[] { "ana" }, EnBase<User>(u => u.Account));
                // Deleting beto removes him from the group's members but keeps the group itself.
                Assert.Equal(new[] { "Compradores:0" }, EnBase<UsersGroup>(g => g.Name + ":" + g.Users.Count));
            }
        }

        [Fact]
        public void GruposAltaEdicionYBajaConSusPermisos()
        {
            var operacion = Guarda(new Operation { Name = "/Compras" });
            Guarda(new UsersGroup { Name = "Almacen" });
            using (GroupListControler controler = Muestra(container.Resolve<GroupListControler>()))
            {
                Acepta("txtNombre", "Ventas");
                controler.ExecuteAdd();
                Acepta("txtNombre", "Compradores");
                controler.ExecuteModify();
                Assert.Equal(new[] { "Compradores", "Ventas" }, EnBase<UsersGroup>(g => g.Name));

                // The permission is tied to the group selected on screen, which the later
                // assertion shows is the one renamed to Compradores.
                Guarda(new Permission { Operation = operacion, UsersGroup = controler.GetSeleccionableView().CurrentEntity, Allow = true });
                Acepta();
                controler.ExecuteDelete();
                Assert.Equal(new[] { "Ventas" }, EnBase<UsersGroup>(g => g.Name));
                // Deleting the group also removed its permission.
                Assert.Empty(EnBase<Permission>(p => p.Operation.Name));
            }
        }

        [Fact]
        public void OperacionesAltaHijoEdicionYBajaConLasDeDebajo()
        {
            Guarda(new Operation { Name = "/Compras" });
            using (OperationListControler controler = Muestra(container.Resolve<OperationListControler>()))
            {
                Acepta("txtNombre", "/Compras/Pedidos");
                // Adding as a child makes the new operation's Parent the existing /Compras, as the
                // next assertion checks.
                controler.ExecuteAddAsChild();
                Acepta("txtComentario", "Compras");
                controler.ExecuteModify();
                Assert.Equal(new[] { "/Compras/Pedidos:/Compras", "/Compras:Compras" },
                    EnBase<Operation>(o => o.Name + ":" + (o.Parent?.Name ?? o.Comment)));

                Acepta();
                controler.ExecuteDelete();
                Assert.Empty(EnBase<Operation>(o => o.Name));
                // The tree's bound list is empty too, so deleting the parent also removed the
                // child from the screen.
                Assert.Empty(((BindingSource)controler.GetView().GetControl().Controls.OfType<TreeList>().Single().DataSource).List);
            }
        }

        /// <summary>
        /// Rows are operations and each group is a column of true/false values.
        /// </summary>
        private DataTable Matriz(PermissionListControler controler)
        {
            return (DataTable)controler.GetView().Controls.OfType<TreeList>().Single().DataSource;
        }

        [Fact]
        public void PermisoMarcadoEnLaMatrizYGrabadoSeLeeDeNuevo()
        {
            var operacion = Guarda(new Operation { Name = "/Compras" });
            Guarda(new Operation { Name = "/Compras/Pedidos", Parent = operacion });
            Guarda(new UsersGroup { Name = "Compradores" });
            var controler = Muestra(container.Resolve<PermissionListControler>());
            // Save stays disabled until the matrix has a change.
            Assert.False(controler.CmdSave.Enabled);
            // Row 1 is /Compras/Pedidos, as the read-back below (false, true) confirms.
            Matriz(controler).Rows[1]["Compradores"] = true;
            controler.CmdSave.Execute();

            // A new controller loads the matrix from the database, so this checks what was
            // actually stored.
            controler = Muestra(container.Resolve<PermissionListControler>());
            Assert.Equal(new object[] { false, true }, Matriz(controler).Rows.Cast<DataRow>().Select(r => r["Compradores"]));
            Matriz(controler).Rows[1]["Compradores"] = false;
            controler.CmdSave.Execute();
            // Unchecking and saving deletes the permission row rather than storing a false one.
            Assert.Empty(EnBase<Permission>(p => p.Operation.Name));
        }

        [Fact]
        public void MatrizQueNoSePudoGrabarSigueConSusCambios()
        {
            Guarda(new Operation { Name = "/Compras" });
            Guarda(new UsersGroup { Name = "Compradores" });
            var controler = Muestra(container.Resolve<PermissionListControler>());
            using (ISession session = container.Resolve<ISessionFactory>().OpenSession())
                session.CreateSQLQuery("CREATE TRIGGER Rechaza BEFORE INSERT ON Permissions BEGIN SELECT RAISE(ABORT, 'rechazado'); END").ExecuteUpdate();
            Matriz(controler).Rows[0]["Compradores"] = true;
            Assert.ThrowsAny<Exception>(() => controler.CmdSave.Execute());
            // After the failed save the command is still enabled, so the unsaved change is kept.
            Assert.True(controler.CmdSave.Enabled);
        }

        [Fact]
        public void CadaSesionDelContenedorEsPropiaYSeCierraAlSoltarla()
        {
            // Each resolve gives a separate session, and releasing one through the container
            // closes it.
            ISession primera = container.Resolve<ISession>();
            Assert.NotSame(primera, container.Resolve<ISession>());
            container.Release(primera);
            Assert.False(primera.IsOpen);
        }

        [Fact]
        public void UsuarioAgregadoAUnGrupoSaleEntreSusMiembros()
        {
            var usuario = Guarda(new User { Account = "ana", Name = "Ana" });
            var grupo = Guarda(new UsersGroup { Name = "Compradores" });
            using (var grupos = Muestra(container.Resolve<UserDetailListGroupsControler>()))
            {
                // Acepta confirms the group choice that AddEntity asks for, adding the user to the
                // only group.
                grupos.SetEntity(usuario);
                Acepta();
                grupos.AddEntity();
            }
            using (var miembros = Muestra(container.Resolve<GroupDetailListMembersControler>()))
            {
                miembros.SetEntity(grupo);
                // The members grid's BindingSource holds the Users shown for the group.
                var lista = (BindingSource)((GridControl)miembros.GetView().GetControl().Controls.Find("grdEntities", true).Single()).DataSource;
                Assert.Equal(new[] { "ana" }, lista.Cast<User>().Select(u => u.Account));
            }
        }
    }
}
