using System.Data.SQLite;
using System.Reflection;
using System.Text;

namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// Contains methods for dealing with our singleton database object
    /// </summary>
    public class ConnectionManager
    {
        /// <summary>
        /// One lock guards both connection strings and the shared SQLite connection.
        /// </summary>
        private static readonly object _syncRoot = new object();
        private static string _connectionString = @"server=127.0.0.1\calvenia;Database=homebase;User ID=sa;Password=<password>;Trusted_Connection=False";
        private static string _connectionLiteString = @"Data Source=C:\CalveniaSQLlite\Homebase.db;Version=3;";
        private static SQLiteConnection _sqLiteConnection;

        public static string SimpleConnectionString => @"server=(local)\calvenia;Database=homebase;User ID=sa;Password=<password>;Trusted_Connection=False";
        public static string ComplexConnectionString => @"server=(local)\calvenia;Database=homebase;User ID=sa;Password=<complex-password>;Trusted_Connection=False";

        /// <summary>
        /// The ConnectionString is set from the application's startup
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                lock (_syncRoot)
                {
                    return _connectionString;
                }
            }
            set
            {
                lock (_syncRoot)
                {
                    _connectionString = value;
                }
            }
        }

        public static string ConnectionLiteString
        {
            get
            {
                lock (_syncRoot)
                {
                    return _connectionLiteString;
                }
            }
            set
            {
                lock (_syncRoot)
                {
                    _connectionLiteString = value;
                }
            }
        }

        /// <summary>
        /// Returns one shared connection, created on first call and reopened if not open; callers
        /// must not dispose it or later calls get a disposed object.
        /// </summary>
        public static SQLiteConnection GetSqLiteConnection()
        {
            lock (_syncRoot)
            {
                // A later change to ConnectionLiteString does not affect the connection already
                // created here.
                if (_sqLiteConnection == null)
                    _sqLiteConnection = new SQLiteConnection(_connectionLiteString);

                if (_sqLiteConnection.State != System.Data.ConnectionState.Open)
                    _sqLiteConnection.Open();

                return _sqLiteConnection;
            }
        }

        public static System.Version Version => Assembly.GetExecutingAssembly().GetName().Version;

        /// <summary>
        /// Builds the connection string
        /// </summary>
        /// <param name="server">Name of the Server</param>
        /// <param name="database">Name of the Database</param>
        /// <param name="userID">User ID for the database</param>
        /// <param name="password">Password for the database user</param>
        public static string BuildConnectionString(string server, string database, string userID, string password)
        {
            // Defaults: SQL login, 15 second timeout, pooling off.
            return internal_BuildConnectionString(server, database, false, userID, password, 15, false);
        }
        /// <summary>
        /// Builds the connection string
        /// </summary>
        /// <param name="server">Name of the Server</param>
        /// <param name="database">Name of the Database</param>
        /// <param name="userID">User ID for the database</param>
        /// <param name="password">Password for the database user</param>
        /// <param name="pooling">Enable connection pooling</param>
        public static string BuildConnectionString(string server, string database, string userID, string password, bool pooling)
        {
            return internal_BuildConnectionString(server, database, false, userID, password, 15, pooling);
        }
        /// <summary>
        /// Builds the connectionstring using Integrated Security
        /// </summary>
        /// <param name="server">Name of the Server</param>
        /// <param name="database">Name of the Database</param>
        public static string BuildConnectionString(string server, string database)
        {
            // Empty user and password are passed but ignored because integrated security is on.
            return internal_BuildConnectionString(server, database, true, string.Empty, string.Empty, 15, false);
        }
        /// <summary>
        /// Builds the connectionstring using Integrated Security
        /// </summary>
        /// <param name="server">Name of the Server</param>
        /// <param name="database">Name of the Database</param>
        /// <param name="pooling">Enable connection pooling</param>
        public static string BuildConnectionString(string server, string database, bool pooling)
        {
            return internal_BuildConnectionString(server, database, true, string.Empty, string.Empty, 15, pooling);
        }
        /// <summary>
        /// Builds the connection string
        /// </summary>
        /// <param name="server">Name of the Server</param>
        /// <param name="database">Name of the Database</param>
        /// <param name="userID">User ID for the database</param>
        /// <param name="password">Password for the database user</param>
        /// <param name="connectionTimeOut">The number of seconds to wait before timing out</param>
        public static string BuildConnectionString(string server, string database, string userID, string password, short connectionTimeOut)
        {
            return internal_BuildConnectionString(server, database, false, userID, password, connectionTimeOut, false);
        }
        /// <summary>
        /// Builds the connection string
        /// </summary>
        /// <param name="server">Name of the Server</param>
        /// <param name="database">Name of the Database</param>
        /// <param name="userID">User ID for the database</param>
        /// <param name="password">Password for the database user</param>
        /// <param name="connectionTimeOut">The number of seconds to wait before timing out</param>
        /// <param name="pooling">Enable connection pooling</param>
        public static string BuildConnectionString(string server, string database, string userID, string password, short connectionTimeOut, bool pooling)
        {
            return internal_BuildConnectionString(server, database, false, userID, password, connectionTimeOut, pooling);
        }
        /// <summary>
        /// Builds the connectionstring using Integrated Security
        /// </summary>
        /// <param name="server">Name of the Server</param>
        /// <param name="database">Name of the Database</param>
        /// <param name="connectionTimeOut">The number of seconds to wait before timing out</param>
        public static string BuildConnectionString(string server, string database, short connectionTimeOut)
        {
            return internal_BuildConnectionString(server, database, true, string.Empty, string.Empty, connectionTimeOut, false);
        }
        /// <summary>
        /// Builds the connectionstring using Integrated Security
        /// </summary>
        /// <param name="server">Name of the Server</param>
        /// <param name="database">Name of the Database</param>
        /// <param name="connectionTimeOut">The number of seconds to wait before timing out</param>
        /// <param name="pooling">Enable connection pooling</param>
        public static string BuildConnectionString(string server, string database, short connectionTimeOut, bool pooling)
        {
            return internal_BuildConnectionString(server, database, true, string.Empty, string.Empty, connectionTimeOut, pooling);
        }

        /// <summary>
        /// The actual Connection String builder
        /// </summary>
        /// <param name="Server">Name of the Server</param>
        /// <param name="Database">Name of the Database</param>
        /// <param name="IntegratedSecurity">Use integrated Security</param>
        /// <param name="UserID">User ID for the database</param>
        /// <param name="Password">Password for the database user</param>
        /// <param name="TimeOut">The number of seconds to wait before timing out</param>
        /// <param name="Pooling">Enable connection pooling</param>
        private static string internal_BuildConnectionString(string Server, string Database, bool IntegratedSecurity, string UserID, string Password, short TimeOut, bool Pooling)
        {
            // Values are appended as given, so a ';' or '=' inside a value changes the string's
            // meaning.
            StringBuilder connection = new StringBuilder();
            connection.Append("Data Source=");
            connection.Append(Server);
            connection.Append(";");

            connection.Append("Initial Catalog=");
            connection.Append(Database);
            connection.Append(";");

            // With integrated security no User ID or Password keys are written.
            if (IntegratedSecurity)
                connection.Append("Integrated Security=SSPI;");
            else
            {
                connection.Append("User ID=");
                connection.Append(UserID);
                connection.Append(";");

                connection.Append("Password=");
                connection.Append(Password);
                connection.Append(";");
            }

            connection.Append("Pooling=");
            // bool.ToString gives "True" or "False", e.g. "Pooling=False;".
            connection.Append(Pooling.ToString());
            connection.Append(";");

            connection.Append("Connect Timeout=");
            connection.Append(TimeOut.ToString());
            connection.Append(";");

            // Example: ("srv","db",false,"u","p",15,false) gives "Data Source=srv;Initial
            // Catalog=db;User ID=u;Password=p;Pooling=False;Connect Timeout=15;".
            return connection.ToString();
        }
    }
}
