// Stand-in for Castle.Facilities.NHibernateIntegration (not served here): the session manager that
// hands out sessions of the program's ISessionFactory.
namespace Castle.Facilities.NHibernateIntegration
{
    using System;
    using NHibernate;

    public interface ISessionManager
    {
        ISession OpenSession();
    }

    /// <summary>Each call opens a new session of the factory; the caller disposes it.</summary>
    public class DefaultSessionManager : ISessionManager
    {
        private readonly ISessionFactory sessionFactory;

        public DefaultSessionManager(ISessionFactory sessionFactory)
        {
            this.sessionFactory = sessionFactory ?? throw new ArgumentNullException(nameof(sessionFactory));
        }

        public ISession OpenSession()
        {
            return sessionFactory.OpenSession();
        }
    }
}
