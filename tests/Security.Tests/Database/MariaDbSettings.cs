using System;
using System.IO;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using Microsoft.Win32;

namespace Security.Tests.Database
{
    /// <summary>
    /// The "Database Server" settings of a program pointed at the MariaDB DSN that .ci/run registers, written through
    /// the code's own RegistryUtil; Dispose removes them and every table a test made.
    /// </summary>
    public sealed class MariaDbSettings : RegistryUtil, IDisposable
    {
        private const string ProductKey = @"Software\HIPAAsuite\SecurityTestsDatabase";
        private readonly string[] _tables;

        public MariaDbSettings(params string[] tables) : base("Security Tests Database")
        {
            _tables = tables;
            CommonDatabaseKeys();
            _childInstance = this;
            this["Type"] = DatabaseUtil.GetDbTypes(true, true, true)["ODBC"];
            this["DSN"] = "Security";
            this["Database"] = "security";
            this["Username"] = "security";
            this["Password"] = "security";
            this["Tested"] = true;
        }

        public static void Unset()
        {
            _childInstance = null;
        }

        /// <summary>Opens the configured database and creates the tables afresh from the shipped MySQL scripts.</summary>
        public DatabaseUtil CreateTables(params string[] scriptNames)
        {
            var db = new DatabaseUtil(true, true, true);
            db.OpenSQLConnection(DatabaseSettings.GetCommonDatabaseSettings(""));
            // the test's tables start empty, whatever an earlier test of the run left
            foreach (string table in _tables)
                db.ExecuteCommand("DROP TABLE IF EXISTS " + table);
            foreach (string scriptName in scriptNames)
            {
                string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts", scriptName + "_MySQL.sql"));
                db.ExecuteCommand(script, false);
            }
            return db;
        }

        public void Dispose()
        {
            var db = new DatabaseUtil(true, true, true);
            try
            {
                db.OpenSQLConnection(new DatabaseSettings(DatabaseUtil.GetDbTypes(true, true, true)["ODBC"], "Security", "security", "security", "security", false, ""));
                foreach (string table in _tables)
                    db.ExecuteCommand("DROP TABLE IF EXISTS " + table);
            }
            finally
            {
                db.CloseConnection();
                _childInstance = null;
                Registry.CurrentUser.DeleteSubKeyTree(ProductKey, false);
            }
        }
    }
}
