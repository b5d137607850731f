using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using CommonServiceLocator;
using Jalrerex.Commons.Services.Security.Domain;
using Jalrerex.Commons.Services.Security.Domain.Validators;
using Jalrerex.Framework.Domain.Validation;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Dialect;
using NHibernate.Driver;
using NHibernate.Tool.hbm2ddl;
using NHibernate.Validator.Engine;

namespace Jalrerex.Commons.Services.Security.Gui.WinForms {
	/// <summary>
	/// Registers the security database (NHibernate over SQLite) and the services built on it:
	/// ISessionFactory, LoginServices, and a ValidatorEngine holding UserValidationDef whose
	/// NaturalIdUniquenessValidator is resolved through the service locator this installer sets.
	/// </summary>
	public class LoginServicesInstaller : IWindsorInstaller {
		private readonly string connectionString;

		public LoginServicesInstaller(string connectionString) {
			this.connectionString = connectionString;
		}

		public void Install(IWindsorContainer container, IConfigurationStore store) {
			var configuration = new Configuration()
				.DataBaseIntegration(db => {
					db.Dialect<SQLiteDialect>();
					db.Driver<SQLite20Driver>();
					db.ConnectionString = connectionString;
				})
				.AddAssembly(typeof(User).Assembly);

			// Creates the tables that are missing: all of them when the database is new.
			new SchemaUpdate(configuration).Execute(false, true);

			var validatorEngine = new ValidatorEngine(new ServiceLocatorValidatorFactory());
			validatorEngine.Register(new UserValidationDef());

			container.Register(
				Component.For<ISessionFactory>().Instance(configuration.BuildSessionFactory()),
				Component.For<ValidatorEngine>().Instance(validatorEngine),
				Component.For<NaturalIdUniquenessValidator>().LifestyleTransient(),
				Component.For<LoginServices>());

			var locator = new WindsorServiceLocator(container);
			ServiceLocator.SetLocatorProvider(() => locator);
		}
	}
}
