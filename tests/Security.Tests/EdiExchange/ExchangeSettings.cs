using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EDI_Exchange.Classes;
using HIPAABase.License;
using HIPAAUtilities;
using HIPAAUtilities.Database;

namespace Security.Tests.EdiExchange
{
    /// <summary>
    /// The EDI Exchange settings written through the code's own Registry wrapper, with its folders under one temporary
    /// root; Dispose puts every value back and removes the folders.
    /// </summary>
    public sealed class ExchangeSettings : IDisposable
    {
        private readonly Dictionary<string, object> _saved = new Dictionary<string, object>();
        private bool _licensed;
        private readonly bool _formIsVisible = LogUtil.FormIsVisible;

        public ExchangeSettings()
        {
            // The exchange jobs run without a window (command line, automatic processing), where the code asks nothing.
            LogUtil.FormIsVisible = false;
            Root = Path.Combine(Path.GetTempPath(), "partner-exchange-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
        }

        public string Root { get; }

        public object this[string key]
        {
            set
            {
                if (!_saved.ContainsKey(key))
                    _saved[key] = Registry.GetRegistryWrapper()[key];
                Registry.GetRegistryWrapper()[key] = value;
            }
        }

        /// <summary>
        /// The Eligibility Responder's licence as its start builds it (refused: the EDI Exchange is not licensed), the
        /// program that the exchange's jobs run in.
        /// </summary>
        public void License()
        {
            _licensed = true;
            ProgramLicenseCreator.License270(new HIPAABase.RecordingLog(false), new HIPAABase.TestRegistry("HIPAA Eligibility Responder"));
        }

        /// <summary>Makes a folder under the root and stores it as the setting of that name.</summary>
        public string Folder(string key)
        {
            string folder = Path.Combine(Root, key);
            Directory.CreateDirectory(folder);
            this[key] = folder;
            return folder;
        }

        /// <summary>
        /// The tables (table name, script name) that the database lacks: other runs on this machine may hold the same
        /// tables, so a test makes and drops only those it had to make, and removes just its own rows.
        /// </summary>
        public static string[][] MissingTables(params string[][] tables)
        {
            var db = new DatabaseUtil(true, true, true);
            try
            {
                db.OpenSQLConnection(new DatabaseSettings(DatabaseUtil.GetDbTypes(true, true, true)["ODBC"], "Security", "security", "security", "security", false, ""));
                return tables.Where(table => !TableExists(db, table[0])).ToArray();
            }
            finally
            {
                db.CloseConnection();
            }
        }

        private static bool TableExists(DatabaseUtil db, string table)
        {
            try
            {
                db.ExecuteCommand("SELECT 1 FROM " + table + " WHERE 1=0");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Dispose()
        {
            LogUtil.FormIsVisible = _formIsVisible;
            foreach (var saved in _saved)
                Registry.GetRegistryWrapper()[saved.Key] = saved.Value;
            if (_licensed)
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\HIPAAsuite\HIPAAEligibilityResponder", false);
            Directory.Delete(Root, true);
        }
    }
}
