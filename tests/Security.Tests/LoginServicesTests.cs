/*
 * Tests LoginServices and the User validation rules against a real security database built by the
 * program's own installer. xUnit creates one SecurityDatabase per test class and shares it among
 * that class's tests, so users saved in one test stay visible to the others. For that reason each
 * test works with its own account names (ana, beto, carla). The tests rely on ChangePassword
 * storing a new User, because NewUser saves it no other way.
 */
using System;
using System.IO;
using System.Linq;
using Castle.Windsor;
using Jalrerex.Commons.Services.Security.Domain;
using Jalrerex.Commons.Services.Security.Gui.WinForms;
using NHibernate.Validator.Engine;
using Xunit;

namespace Security.Tests
{
    /// <summary>A new security database in a temporary file, set up as the program does.</summary>
    public class SecurityDatabase : IDisposable
    {
        /// <summary>
        /// A GUID-named file under the temp folder, so each fixture instance gets a database of its
        /// own.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        public SecurityDatabase()
        {
            // Installing with this connection string is what gives the container the file's
            // database, so everything resolved from it works on this file.
            Container = new WindsorContainer().Install(new LoginServicesInstaller("Data Source=" + file));
            Login = Container.Resolve<LoginServices>();
        }

        public IWindsorContainer Container { get; }
        public LoginServices Login { get; }

        public User NewUser(string account, string password)
        {
            // The name is derived from the account, so a test can check it after a round trip:
            // "ana" gives "Nombre de ana".
            var user = new User { Account = account, Name = "Nombre de " + account };
            Login.ChangePassword(user, password);
            return user;
        }

        public void Dispose()
        {
            // The container is disposed before the file is deleted, so that whatever it still
            // holds on the file is released first.
            Container.Dispose();
            File.Delete(file);
        }
    }

    public class LoginServicesTests : IClassFixture<SecurityDatabase>
    {
        private readonly SecurityDatabase db;

        public LoginServicesTests(SecurityDatabase db)
        {
            this.db = db;
        }

        [Fact]
        public void LoginGivesTheUserOfAGoodAccountAndRejectsWrongPasswordsAndUnknownAccounts()
        {
            var ana = db.NewUser("ana", "secreta");

            db.Login.Login("ana", "secreta", out var user);
            Assert.Equal(ana.Id, user.Id);
            Assert.Equal("Nombre de ana", user.Name);
            // A wrong password and an unknown account throw different exception types, and the
            // test tells them apart.
            Assert.Throws<InvalidPasswordUserException>(() => db.Login.Login("ana", "otra", out user));
            Assert.Throws<NonExistentUserException>(() => db.Login.Login("nadie", "secreta", out user));
        }

        [Fact]
        public void AChangedPasswordIsTheOneThatLogsIn()
        {
            db.NewUser("beto", "vieja");
            db.Login.Login("beto", "vieja", out var user);

            db.Login.ChangePassword(user, "nueva");

            db.Login.Login("beto", "nueva", out user);
            Assert.Throws<InvalidPasswordUserException>(() => db.Login.Login("beto", "vieja", out user));
        }

        [Fact]
        public void ValidationRequiresAccountAndNameAndLimitsLengths()
        {
            var engine = db.Container.Resolve<ValidatorEngine>();
            // An empty Account counts as missing and Name is left null, while Description at 301
            // and Status at 51 characters are one past accepted lengths.
            var user = new User { Account = "", Description = new string('d', 301), Status = new string('s', 51) };

            // Sorting the property names makes the comparison independent of the order the engine
            // reports errors in.
            var invalid = engine.Validate(user).Select(v => v.PropertyName).OrderBy(p => p);

            Assert.Equal(new[] { "Account", "Description", "Name", "Status" }, invalid);
            // These lengths (Account 50, Name 120, Description 300) still pass, so adding one
            // character to Account leaves exactly one error.
            user = new User { Account = new string('a', 50), Name = new string('n', 120), Description = new string('d', 300) };
            Assert.Empty(engine.Validate(user));
            user.Account += "a";
            Assert.Equal("Account", engine.Validate(user).Single().PropertyName);
        }

        [Fact]
        public void AnAccountMustBeUniqueAmongOtherUsers()
        {
            var engine = db.Container.Resolve<ValidatorEngine>();
            var carla = db.NewUser("carla", "x");

            // An unsaved user reusing "carla" fails only on Account, but carla herself validates
            // cleanly, so the uniqueness check skips the user being checked.
            var duplicate = engine.Validate(new User { Account = "carla", Name = "Otra Carla" }).Single();

            Assert.Equal("Account", duplicate.PropertyName);
            Assert.Equal("La identificación del elemento debe ser única", duplicate.Message);
            Assert.Empty(engine.Validate(carla));
        }
    }
}
