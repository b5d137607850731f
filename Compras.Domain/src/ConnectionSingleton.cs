/*
 * Keeps one process-wide connection string in static state. Assigning Connection or calling Reset
 * updates the Open flag and raises ConnectionChanged, with the single instance as the sender.
 */
using System;

namespace Compras.Domain
{
    public sealed class ConnectionSingleton
    {
        /// <summary>
        /// Created eagerly once, since the constructor is private; it serves as the event sender.
        /// </summary>
        private static readonly ConnectionSingleton instance = new ConnectionSingleton();
        private static string connection;
        /// <summary>
        /// A public field, so code elsewhere can change it without raising ConnectionChanged.
        /// </summary>
        public static bool Open = false;
        private static string usersConnection;

        public static event EventHandler ConnectionChanged;

        private ConnectionSingleton() { }

        /// <summary>
        /// The null check skips raising the event when nobody has subscribed.
        /// </summary>
        protected static void OnConnectionChanged(EventArgs e)
        {
            if (ConnectionChanged != null)
                ConnectionChanged(instance, e);
        }

        public static string Connection
        {
            get
            {
                return connection;
            }
            set
            {
                connection = value;
                // A connection string makes the connection open; listeners hear of the change.
                Open = !string.IsNullOrEmpty(value);
                OnConnectionChanged(EventArgs.Empty);
            }
        }

       /// <summary>
       /// Mètodo para resetear la conexión 
       /// </summary>
        public static void Reset()
        {
            // Clears the value without going through the setter, so Open is set here by hand
            // before listeners are told.
            connection = null;
            Open = false;
            OnConnectionChanged(EventArgs.Empty);
        }


        public static string UsersConnection
        {
            get
            {
                return usersConnection;
            }
        }

        public static ConnectionSingleton Instance { get { return instance; } }
    }
}
