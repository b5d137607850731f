using System.Data.SqlClient;

namespace Compras.Domain
{
	/// <summary>
	/// Holds a SQL Server connection string for helpers that open their own connections.
	/// </summary>
	public class SQLUtilities
    {
        /// <summary>
        /// Almacena los Datos de la Conexión
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Obtiene o Establece la Información de la Conexión
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return this.connectionString;
            }
            set
            {
                this.connectionString = value;
            }
        }

        /// <summary>
        /// Constructor de la Clase
        /// </summary>
        /// <param name="connection">Cadena de Conexión Inicial</param>
        public SQLUtilities(string connection)
        {
            this.ConnectionString = connection;
        }

        /// <summary>
        /// Abre la Conexión de Sql Server
        /// </summary>
        /// <param name="connection">Conexión que se abrirá</param>
        private void OpenConnection(SqlConnection connection)
        {
            try
            {
                // Open on a connection that is already open throws InvalidOperationException. An
                // open connection is left as it is, so the call can be repeated.
                if (connection.State != System.Data.ConnectionState.Open)
                    connection.Open();
            }
            catch (SqlException sqlEx)
            {
                throw sqlEx;
            }
        }
    }
}
