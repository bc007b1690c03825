/*
 * Connects to one database and runs SQL against it, adapting queries, quoted names and dates to
 * the kind of server. ServerType, a display name from the kinds table, is set from the settings on
 * each open and picks both the ADO.NET provider factory and the SQL dialect of later calls, so the
 * command methods only make sense after a connection was opened. OpenSQLConnection and its
 * wrappers keep one shared CurrentConnection that the command methods run on, while OpenConnection
 * alone hands a separate connection to its caller. The field-mapping helpers turn a registry list
 * of field names into columns and write converted values into DataTable rows.
 */
using DynamicArrayNamespace;
using HIPAABase.Messages;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HIPAAUtilities.Database
{
    /// <summary>
    /// Opens the connection of one database kind (SQL Server, ODBC, Oracle) from DatabaseSettings
    /// and runs the commands that the exports, logs and setup screens share.
    /// </summary>
    public class DatabaseUtil
    {
        /// <summary>
        /// Keys are internal codes and values are the display names; ServerType holds a display
        /// name, and the later tests match parts of it, such as "ODBC", "Oracle" or "SQL Server".
        /// </summary>
        private static readonly Dictionary<string, string> DbTypes = new Dictionary<string, string>
        {
            { "MSSQLServer", "SQL Server" },
            { "MSSQLServerI", "SQL Server (Windows Authentication)" },
            { "ODBC", "ODBC Connection" },
            { "ODBC_Oracle", "ODBC Connection for Oracle" },
            { "Oracle", "Oracle" },
            { "ODBC_Db2", "ODBC Connection for DB2" }
        };

        /// <summary>
        /// Chosen by GetConnectionString on each open and used again by GetData to create a data
        /// adapter of the same provider; it stays null until the first open.
        /// </summary>
        public DbProviderFactory provider;

        /// <summary>
        /// CloseConnection disposes this connection but keeps the reference, so callers test its
        /// State rather than comparing it with null.
        /// </summary>
        public DbConnection CurrentConnection { get; private set; }

        public DatabaseSettings DbSettings { get; set; }

        public string ServerType { get; set; } = "";

        /// <summary>
        /// Also true for "ODBC Connection for Oracle", so that kind connects through ODBC but gets
        /// Oracle's SQL in GetLastID, QuatName and DatePeriod.
        /// </summary>
        public bool IsOracle => ServerType.Contains("Oracle");

        public Dictionary<string, string> DatabaseTypes { get; }

        // The callers' flags do not change which kinds are offered: every kind is always listed.
        public DatabaseUtil(bool flag1, bool flag2, bool flag3 = true)
        {
            DatabaseTypes = GetDbTypes(flag1, flag2, flag3);
        }

        #region Database kinds

        public static Dictionary<string, string> GetDbTypes(bool flag1, bool flag2, bool flag3)
        {
            // A copy, so a caller that edits the returned map leaves the static table unchanged.
            return new Dictionary<string, string>(DbTypes);
        }

        public object[] GetDatabaseTypes()
        {
            return DatabaseTypes.Values.Cast<object>().ToArray();
        }

        public static string GetSqlServerIntegratedSecurity()
        {
            // Returns the display name, which GetConnectionString compares exactly with ServerType
            // to pick Windows authentication.
            return DbTypes["MSSQLServerI"];
        }

        #endregion

        #region Open, close

        /// <summary>
        /// Opens a new connection that the caller owns and disposes. The provider and ServerType
        /// follow the settings.
        /// </summary>
        public DbConnection OpenConnection(DatabaseSettings settings)
        {
            // ServerType must be set before the connection string is built, because
            // GetConnectionString reads it and sets provider, which the next lines use.
            ServerType = settings.ServerType ?? "";
            string connectionString = GetConnectionString(settings);
            DbConnection connection = provider.CreateConnection();
            connection.ConnectionString = connectionString;
            try
            {
                connection.Open();
            }
            catch
            {
                // A connection that fails to open is disposed here and the original exception goes
                // on to the caller.
                connection.Dispose();
                throw;
            }
            return connection;
        }

        private string GetConnectionString(DatabaseSettings settings)
        {
            // ODBC is tested first, so "ODBC Connection for Oracle" and "ODBC Connection for DB2"
            // take this branch rather than the Oracle one.
            if (ServerType.Contains("ODBC"))
            {
                provider = OdbcFactory.Instance;
                string connectionString = string.IsNullOrEmpty(settings.Database)
                                              ? string.Format("DSN={0};", settings.DSN)
                                              : string.Format("DSN={0};DATABASE={1};", settings.DSN, settings.Database);
                // Without a user name no credentials are added, and the login is left to the DSN.
                if (!string.IsNullOrEmpty(settings.User))
                {
                    connectionString += string.Format("USER={0};PASSWORD={1};", settings.User, settings.Password);
                }
                return connectionString;
            }
            if (IsOracle)
            {
                provider = OracleClientFactory.Instance;
                // A direct connection builds a TCP descriptor with DSN as host, Port as port and
                // Database as SID; otherwise Database is used as the data source name.
                string dataSource = settings.IsDirect
                    ? string.Format("(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST={0})(PORT={1}))(CONNECT_DATA=(SID={2})))", settings.DSN, settings.Port, settings.Database)
                    : settings.Database;
                return string.Format("Data Source={0};User Id={1};Password={2};", dataSource, settings.User, settings.Password);
            }
            if (ServerType.Contains("SQL Server"))
            {
                provider = SqlClientFactory.Instance;
                string connectionString = string.Format("Data Source={0};Initial Catalog={1};", settings.DSN, settings.Database);
                return ServerType == GetSqlServerIntegratedSecurity()
                    ? connectionString + "Integrated Security=SSPI;"
                    : connectionString + string.Format("User ID={0};Password={1};", settings.User, settings.Password);
            }
            // An empty ServerType, as from unconfigured settings, also ends here;
            // OpenDataConnectionWithOracle logs this message.
            throw new ArgumentException("You need to configure the connection to database first! Unknown database type '" + ServerType + "'.");
        }

        public void OpenSQLConnection(DatabaseSettings settings, bool closeConnection = false)
        {
            // The previous shared connection is released first, so only one is ever registered
            // with the dispose manager.
            CloseConnection();
            DbSettings = settings;
            CurrentConnection = OpenConnection(settings);
            DbConnectionDisposeManager.GetInstance().Add(CurrentConnection);
            // With closeConnection the connection is opened and closed at once, so the call still
            // throws if the settings cannot connect.
            if (closeConnection)
            {
                CloseConnection();
            }
        }

        public void OpenSQLConnection(string database, string dbType, string dsn, string user, string password, bool closeConnection)
        {
            OpenSQLConnection(new DatabaseSettings(dbType, dsn, database, user, password, false, ""), closeConnection);
        }

        public void OpenSQLConnection(bool closeConnection = false)
        {
            OpenSQLConnection(DbSettings, closeConnection);
        }

        public virtual bool OpenDataConnection(bool closeConnection = false)
        {
            // No log is passed, so a failure shows only as the false result.
            return OpenDataConnectionWithOracle(null, closeConnection);
        }

        public bool OpenDataConnection(bool Request, bool closeConnection = false)
        {
            return OpenDataConnection(closeConnection);
        }

        /// <summary>
        /// Opens the connection of the common settings unless one is open already. A failure is
        /// logged and gives false.
        /// </summary>
        public bool OpenDataConnectionWithOracle(LogUtil log, bool closeConnection = false)
        {
            // An open connection is reused as it is, even if the stored settings have changed
            // since it was opened.
            if (CurrentConnection != null && CurrentConnection.State == ConnectionState.Open) return true;
            try
            {
                OpenSQLConnection(DatabaseSettings.GetCommonDatabaseSettings(""), closeConnection);
            }
            catch (NullReferenceException)
            {
                log?.ErrorMessage("You need to configure the connection to database first (menu item Connection and Data Fields)!");
                return false;
            }
            catch (Exception ex)
            {
                log?.ErrorMessage(LogUtil.MessageFromException(ex));
                return false;
            }
            return true;
        }

        public void CloseConnection()
        {
            if (CurrentConnection == null) return;
            DbConnectionDisposeManager.GetInstance().Remove(CurrentConnection);
            CurrentConnection.Dispose();
        }

        public void CloseSQLConnection()
        {
            CloseConnection();
        }

        #endregion

        #region Commands

        public int ExecuteCommand(string sql, bool script = false)
        {
            // Runs on the shared CurrentConnection, which must already be open.
            using (DbCommand command = CurrentConnection.CreateCommand())
            {
                command.CommandText = sql;
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// values fill the placeholders p1, p2 and so on in order through AddParameters.
        /// </summary>
        public DataTable GetData(string sql, IList<object> values = null)
        {
            using (DbCommand command = CurrentConnection.CreateCommand())
            using (DbDataAdapter adapter = provider.CreateDataAdapter())
            {
                command.CommandText = sql;
                if (values != null)
                    AddParameters(command, values);
                adapter.SelectCommand = command;
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// Adds the values to the command as parameters p1, p2 and so on, in order, as DBHelper places them.
        /// </summary>
        public static void AddParameters(DbCommand command, IList<object> values)
        {
            for (int i = 0; i < values.Count; i++)
            {
                DbParameter parameter = command.CreateParameter();
                // Oracle commands take ':' names and the others '@'; with values {5, "x"} a SQL
                // Server command gets @p1 = 5 and @p2 = "x".
                parameter.ParameterName = (command is OracleCommand ? ":p" : "@p") + (i + 1);
                parameter.Value = values[i];
                command.Parameters.Add(parameter);
            }
        }

        private object ExecuteScalar(string sql)
        {
            using (DbCommand command = CurrentConnection.CreateCommand())
            {
                command.CommandText = sql;
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Reads the table name from the CREATE TABLE of the script. An existing table is dropped
        /// when the user agrees; false means it stays.
        /// </summary>
        public bool DeleteIfTableExists(string script, out string tableName)
        {
            // Takes the first word after CREATE TABLE up to a space or '('; "CREATE TABLE
            // dbo.Claims (ID int)" gives "dbo.Claims".
            Match match = Regex.Match(script, @"CREATE\s+TABLE\s+([^\s(]+)", RegexOptions.IgnoreCase);
            tableName = match.Groups[1].Value;
            // A script without CREATE TABLE leaves tableName "" and lets the caller go on.
            if (!match.Success) return true;
            try
            {
                // This probe returns no rows and fails only when the table cannot be read, which
                // is taken to mean it does not exist.
                ExecuteCommand("SELECT * FROM " + tableName + " WHERE 1=0", false);
            }
            catch (Exception)
            {
                return true;
            }
            if (HIPAAMessageBox.ShowConfirmation("Table '" + tableName + "' already exists. Do you want to delete it?", "Table exists",
                    MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return false;
            }
            ExecuteCommand("DROP TABLE " + tableName, false);
            return true;
        }

        public bool DeleteIfTableExists(string script)
        {
            return DeleteIfTableExists(script, out _);
        }

        /// <summary>
        /// The ID of the row just inserted on this connection; "" when it can't be read.
        /// </summary>
        public string GetLastID(bool tableHasPK, string table, string idField = "")
        {
            if (string.IsNullOrEmpty(idField)) idField = "ID";
            // No primary key, Oracle or DB2 reads MAX of the ID column; SQL Server reads
            // IDENT_CURRENT of the table, so table "Claims" gives SELECT IDENT_CURRENT('Claims');
            // any other kind uses LAST_INSERT_ID().
            string sql = !tableHasPK || IsOracle || ServerType.Contains("DB2") ? "SELECT MAX(" + idField + ") FROM " + table
                : ServerType.Contains("SQL Server") ? "SELECT IDENT_CURRENT('" + table + "')"
                : "SELECT LAST_INSERT_ID()";
            try
            {
                // A NULL result, as from MAX over an empty table, converts to "" like a failed
                // query.
                return Convert.ToString(ExecuteScalar(sql), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return "";
            }
        }

        public object NextVal(string sequence)
        {
            // Oracle sequence syntax, read through the one-row DUAL table.
            return ExecuteScalar("SELECT " + sequence + ".NEXTVAL FROM DUAL");
        }

        public string QuatName(string name)
        {
            // Quotes an identifier for the dialect: "Claim ID" becomes [Claim ID] on SQL Server,
            // "Claim ID" in double quotes on Oracle or DB2, and `Claim ID` in backticks elsewhere.
            if (ServerType.Contains("SQL Server")) return "[" + name + "]";
            if (IsOracle || ServerType.Contains("DB2")) return "\"" + name + "\"";
            return "`" + name + "`";
        }

        /// <summary>
        /// A WHERE condition for the whole days from..to in the server's date syntax.
        /// </summary>
        public string DatePeriod(string field, DateTime from, DateTime to)
        {
            // SQL Server gets yyyyMMdd, a literal it reads the same under any language setting;
            // Oracle converts the text explicitly with TO_DATE.
            string format = IsOracle ? "TO_DATE('{0:yyyy-MM-dd}', 'YYYY-MM-DD')" : ServerType.Contains("SQL Server") ? "'{0:yyyyMMdd}'" : "'{0:yyyy-MM-dd}'";
            // The upper bound is the day after to, taken as exclusive, so rows at any time on the
            // last day are included; times on from and to are dropped by .Date.
            return "(" + field + " >= " + string.Format(CultureInfo.InvariantCulture, format, from.Date) + " AND " + field + " < " +
                   string.Format(CultureInfo.InvariantCulture, format, to.Date.AddDays(1)) + ")";
        }

        #endregion

        #region Field mapping

        /// <summary>
        /// Fills the map of field name to column from the registry list saved by the field setup
        /// ("Table\Field", with the column in value 2 when it differs).
        /// </summary>
        public static void LoadDictionary(string regKey, Dictionary<string, string> dictionary, bool flag = true)
        {
            DynamicArray fields = RegistryUtil.GetRegistryWrapper().GetFieldInArray(regKey);
            // The registry list is read with positions that start at 1, through Count inclusive.
            for (int i = 1; i <= fields.Count(); i++)
            {
                // Splits at the first backslash only, so "Claims\Payer" gives the field "Payer";
                // an entry without a backslash is skipped.
                string[] names = fields.Value(i, 1).StringValue.Split(new[] { '\\' }, 2, StringSplitOptions.RemoveEmptyEntries);
                // When a field appears twice, the first entry wins.
                if (names.Length > 1 && !dictionary.ContainsKey(names[1]))
                {
                    string column = fields.Value(i, 2).StringValue != "" ? fields.Value(i, 2).StringValue : names[1];
                    dictionary.Add(names[1], Unidata.Field(column, " ", 1));
                }
            }
        }

        public string GetAllFields(Dictionary<string, string> fields, string idField)
        {
            // The ID field comes first and a column named twice is listed once; "ID" with columns
            // {"Name", "ID"} gives "ID, Name".
            return string.Join(", ", new[] { idField }.Concat(fields.Values).Distinct());
        }

        /// <summary>
        /// Writes value into the column mapped to field, converted to the column's type. A field
        /// without a column is skipped; a value that does not fit is logged.
        /// </summary>
        public void WriteInTableRow(DataTable table, DataRow row, Dictionary<string, string> fields, string tableName, string method,
            string field, string value, LogUtil log, int line = 0)
        {
            // A field that is not mapped to a column is ignored without a log entry.
            if (!fields.ContainsKey(field)) return;
            string column = fields[field];
            try
            {
                if (!table.Columns.Contains(column))
                    throw new ArgumentException("Table " + tableName + " doesn't contain field " + column);
                DataColumn dataColumn = table.Columns[column];
                // A string longer than a set MaxLength is cut, so "ABCDEFG" into a column of
                // length 5 stores "ABCDE"; MaxLength is -1 when unset, which keeps the whole
                // value.
                if (dataColumn.DataType == typeof(string))
                    row[column] = dataColumn.MaxLength > 0 && value.Length > dataColumn.MaxLength ? value.Substring(0, dataColumn.MaxLength) : value;
                else if (value == "")
                    row[column] = DBNull.Value;
                else if (dataColumn.DataType == typeof(TimeSpan))
                    row[column] = TimeSpan.Parse(value, CultureInfo.CurrentCulture);
                else
                    row[column] = Convert.ChangeType(value, dataColumn.DataType, CultureInfo.CurrentCulture);
            }
            catch (Exception ex)
            {
                // A missing column, a parse failure or an overlong value in a non-string column
                // are all logged here, and the row keeps its previous value.
                log.ErrorMessage("Error in " + method + (line > 0 ? " (line " + line + ")" : "") + ": can't write '" + value + "' into field " +
                                 column + " of table " + tableName + Environment.NewLine + ex.Message);
            }
        }

        public static void ErrorWhileUpdate(LogUtil log, Exception ex, string table, string method)
        {
            log.ErrorMessage("Error while updating table '" + table + "' in " + method + Environment.NewLine + "Error: " + ex.Message);
        }

        #endregion
    }
}
