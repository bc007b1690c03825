/*
 * Holds one database connection's settings as read-only values, filled either directly by callers
 * or from the program's stored settings. GetCommonDatabaseSettings reads the stored values under
 * the registry names also listed in DbRegNames, turns an encrypted password back into the form the
 * connection string needs, and returns the result, which DatabaseUtil uses to open its shared
 * connection.
 */
using HIPAABase;

namespace HIPAAUtilities
{
    /// <summary>
    /// The values of one database connection, as the "Database Server" settings hold them.
    /// </summary>
    public class DatabaseSettings
    {
        public static bool OracleIsSupported { get; set; }
        public static bool Db2IsSupported { get; set; }

        public string ServerType { get; }
        public string DSN { get; }
        public string Database { get; }
        public string User { get; }
        public string Password { get; }
        public bool IsDirect { get; }
        public string Port { get; }
        public bool Tested { get; }

        public DatabaseSettings(string serverType, string dsn, string database, string user, string password, bool isDirect, string port, bool tested = false)
        {
            ServerType = serverType;
            DSN = dsn;
            Database = database;
            User = user;
            Password = password;
            IsDirect = isDirect;
            Port = port;
            Tested = tested;
        }

        /// <summary>
        /// Reads the common settings of the program. Without a settings collection this throws
        /// NullReferenceException, which callers report as "not configured".
        /// </summary>
        public static DatabaseSettings GetCommonDatabaseSettings(string hub = "")
        {
            RegistryUtil reg = RegistryUtil.GetRegistryWrapper();
            // Read before the flag, because the stored text is either used directly or passed
            // through the conversion below.
            string password = reg.RegistryValue("Password");
            if (reg.BooleanValue("PasswordEncrypted"))
            {
                try
                {
                    // If the conversion fails, the stored text is kept unchanged and used as the
                    // password.
                    password = EncryptionUtil.GetEncryptedStringAlt(password);
                }
                catch
                {
                }
            }
            // ServerType holds the display name of the database kind, which DatabaseUtil matches
            // to pick the provider and SQL dialect.
            return new DatabaseSettings(reg.RegistryValue("Type"), reg.RegistryValue("DSN"), reg.RegistryValue("Database"), reg.RegistryValue("Username"),
                password, reg.BooleanValue("DirectConnection"), reg.RegistryValue("Port"), reg.BooleanValue("Tested"));
        }
    }
}
