/*
 * Builds and tears down the eligibility tests' shared state. It installs itself as the
 * _childInstance of its RegistryEligibility base and sets the connection, table names and field
 * maps. It also creates the Responder's tables from their MySQL scripts under the eligib_ prefix.
 * It records each key it sets and each table it creates, so Dispose can drop those tables, null
 * those keys and put back the instance it replaced. Every database call runs through WithDatabase,
 * which opens a connection from the common settings and closes it in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DynamicArrayNamespace;
using HIPAABase.License;
using HIPAAEligibility.Classes;
using HIPAAUtilities;
using HIPAAUtilities.Database;

namespace Security.Tests.Eligibility
{
    /// <summary>
    /// What the eligibility tests share: the settings of the Responder (connection, table names, the field maps
    /// with every field selected), the tables made from the Responder's scripts under names of this branch, and the
    /// cleanup.
    /// </summary>
    public sealed class EligibilityEnv : RegistryEligibility, IDisposable
    {
        /// <summary>
        /// This prefix goes before every table this class creates, for example
        /// eligib_EDI_CoveredPlans.
        /// </summary>
        public const string Prefix = "eligib_";

        /// <summary>Registry key of the table name, the script's file name and the table it creates.</summary>
        private static readonly string[][] Tables =
        {
            new[] { "EligRequestHeader", "EDI_EligRequestHeader", "EDI_EligRequestHeader" },
            new[] { "EligRequestDetail", "EDI_EligRequestDetail", "EDI_EligRequestDetail" },
            new[] { "EligResponseHeader", "Edi_EligResponseHeader", "EDI_EligResponseHeader" },
            new[] { "EligResponseMembers", "EDI_EligResponseMembers", "EDI_EligResponseMembers" },
            new[] { "EligResponseBenefits", "EDI_EligResponseBenefits", "EDI_EligResponseBenefits" },
            new[] { "EligRequestValidation", "EDI_EligRequestValidation", "EDI_EligRequestValidation" },
            new[] { "CoveredPlans", "edi_CoveredPlans", "EDI_CoveredPlans" },
            new[] { "CoveredMembers", "edi_CoveredMembers", "EDI_CoveredMembers" },
            new[] { "CoveredBenefits", "edi_CoveredBenefits", "EDI_CoveredBenefits" },
        };

        /// <summary>
        /// The _childInstance that was in place before this object; Dispose puts it back.
        /// </summary>
        private readonly RegistryUtil _settings;
        /// <summary>
        /// Each key that Set, SaveTree or SaveColumns writes, so Dispose can null it.
        /// </summary>
        private readonly List<string> _keys = new List<string>();
        /// <summary>
        /// Each table that CreateTables or CreateTableLike made, so Dispose can drop it.
        /// </summary>
        private readonly List<string> _tables = new List<string>();

        public EligibilityEnv()
        {
            // The keys that the Responder's own settings class adds to these.
            foreach (var key in new[] { "CoveredMembers", "CoveredBenefits", "CoveredPlans" })
            {
                // Registers each covered key under "Database Server" and its Fields key under
                // "SQLExport", for example CoveredMembers and CoveredMembersFields.
                AddItem(key, "Database Server");
                AddItem(key + "Fields", "SQLExport");
            }
            AddItem("MatchGender", "Options 270");
            AddItem("VerifySourceAgainstCompanySetuptable", "Options 270");
            // The previous instance is kept before this object replaces it, so code that reads
            // _childInstance gets these settings until Dispose.
            _settings = _childInstance;
            _childInstance = this;
            // Clears the log flags so that errors left over from an earlier test do not carry into
            // this one.
            LogUtil.FormIsVisible = false;
            LogUtil.ErrorsHappened = false;
            // Gives these settings a 270 licence through License270.
            ProgramLicenseCreator.License270(LogEligibility.Instance, this);

            // Type takes the value that DatabaseUtil maps to ODBC, and the connection goes through
            // the Security DSN.
            Set("Type", new DatabaseUtil(true, true).DatabaseTypes["ODBC"]);
            Set("DSN", "Security");
            Set("Database", "security");
            Set("Username", "security");
            Set("Password", "security");
            Set("Tested", true);
            Set("VerifySourceAgainstCompanySetuptable", false);
            Set("MatchGender", true);
            // Each table key maps to its prefixed table name, for example CoveredPlans maps to
            // eligib_EDI_CoveredPlans.
            foreach (var table in Tables)
                Set(table[0], Prefix + table[2]);

            // The field maps as the connection setup saves them with every field of its trees checked.
            SaveTree("EligRequestHeaderFields", SQLSetupEligUtil.FillRequestHeaderNodes);
            SaveTree("EligRequestDetailFields", SQLSetupEligUtil.FillRequestDetailsNodes);
            SaveTree("EligResponseHeaderFields", SQLSetupEligUtil.FillResponseHeaderNodes);
            SaveTree("EligResponseMembersFields", SQLSetupEligUtil.FillMemberNodes);
            SaveTree("EligResponseBenefitsFields", SQLSetupEligUtil.FillBenefitsNodes);
            SaveTree("EligRequestValidationFields", SQLSetupEligUtil.FillValidationNodes);
            // The covered tables have no tree in this part: every column of their scripts, the key columns the code
            // adds itself left out.
            SaveColumns("CoveredMembersFields", "edi_CoveredMembers", "ID");
            SaveColumns("CoveredBenefitsFields", "edi_CoveredBenefits", "ID", "MemberID");
            SaveColumns("CoveredPlansFields", "edi_CoveredPlans", "ID");
            // Resets the static mDictEligRequestHeaderTable so that no value from an earlier
            // environment remains; Dispose resets it again.
            DatabaseEligibility.mDictEligRequestHeaderTable = null;
        }

        /// <summary>
        /// Joins the base directory with the given parts, so DataFile("Scripts", "x") gives
        /// &lt;base&gt;/Scripts/x.
        /// </summary>
        public static string DataFile(params string[] path) => Path.Combine(new[] { AppDomain.CurrentDomain.BaseDirectory }.Concat(path).ToArray());

        /// <summary>
        /// Script("edi_CoveredMembers") reads Scripts/edi_CoveredMembers_MySQL.sql under the base
        /// directory.
        /// </summary>
        public static string Script(string fileName) => File.ReadAllText(DataFile("Scripts", fileName + "_MySQL.sql"));

        private void Set(string key, object value)
        {
            // The key is recorded before the value is written, so Dispose nulls it even if the
            // write throws.
            _keys.Add(key);
            this[key] = value;
        }

        private void SaveTree(string key, Action<TreeView> fill)
        {
            // Fills a TreeView the way the setup does, checks every node, and stores the checked
            // nodes' arrays under the key; the tree is disposed afterwards.
            using (var tree = new TreeView())
            {
                fill(tree);
                SQLSetupUtil.SelectAll(tree);
                _keys.Add(key);
                SetFieldInArray(key, SQLSetupUtil.CheckedNodesInArrays(tree));
            }
        }

        private void SaveColumns(string key, string script, params string[] skip)
        {
            var fields = new DynamicArray();
            // Every backquoted word in the script counts as a column. Each word not in skip is
            // added through Field(-1) as "Covered\<column>".
            foreach (Match column in Regex.Matches(Script(script), @"`(\w+)`"))
            {
                if (!skip.Contains(column.Groups[1].Value))
                    fields.Field(-1).StringValue = "Covered\\" + column.Groups[1].Value;
            }
            _keys.Add(key);
            SetFieldInArray(key, fields);
        }

        /// <summary>The archive database: this same one.</summary>
        public void SaveArchive()
        {
            // These archive names do not come from Tables, so Table() cannot return them;
            // CreateTableLike can make a table under such a name.
            Set("EligRequestHeaderArchive", Prefix + "EligRequestHeaderArchive");
            Set("EligRequestDetailArchive", Prefix + "EligRequestDetailArchive");
            // The archive takes the same type as the main connection, read back from this["Type"].
            Set("TypeArchive", this["Type"]);
            Set("DSNArchive", "Security");
            Set("DatabaseArchive", "security");
            Set("UsernameArchive", "security");
            Set("PasswordArchive", "security");
            Set("PasswordEncryptedArchive", false);
            Set("TestedArchive", true);
        }

        /// <summary>The table that the settings name for this registry key.</summary>
        public string Table(string key) => Prefix + Tables.First(t => t[0] == key)[2];

        /// <summary>Creates the tables from the Responder's MySQL scripts, each under this branch's name.</summary>
        public void CreateTables(params string[] keys)
        {
            WithDatabase(db =>
            {
                // Keys that are not in Tables are ignored. Each matched table is dropped first, so
                // a table left by an earlier run is replaced.
                foreach (var table in Tables.Where(t => keys.Contains(t[0])))
                {
                    db.ExecuteCommand("DROP TABLE IF EXISTS " + Prefix + table[2], false);
                    // The script's name is replaced only where the exact text "CREATE TABLE <name>
                    // (" appears in it.
                    db.ExecuteCommand(Script(table[1]).Replace("CREATE TABLE " + table[2] + " (", "CREATE TABLE " + Prefix + table[2] + " ("), false);
                    // The table is recorded only after its create has run, so Dispose drops it.
                    _tables.Add(Prefix + table[2]);
                }
            });
        }

        /// <summary>Another table made from the same script (an archive copy).</summary>
        public void CreateTableLike(string key, string name)
        {
            // First throws if the key is not in Tables.
            var table = Tables.First(t => t[0] == key);
            WithDatabase(db =>
            {
                db.ExecuteCommand("DROP TABLE IF EXISTS " + name, false);
                db.ExecuteCommand(Script(table[1]).Replace("CREATE TABLE " + table[2] + " (", "CREATE TABLE " + name + " ("), false);
            });
            _tables.Add(name);
        }

        /// <summary>Adds a row with the given columns and values (as parameters), and returns its ID.</summary>
        public string Insert(string key, params string[] columnsAndValues)
        {
            string id = null;
            WithDatabase(db =>
            {
                using (var cmd = db.CurrentConnection.CreateCommand())
                {
                    var columns = new List<string>();
                    // The arguments alternate column and value. Insert("CoveredPlans", "A", "1",
                    // "B", "2") builds INSERT INTO eligib_EDI_CoveredPlans (A, B) VALUES (?, ?)
                    // with the parameters 1 and 2 in that order, because the ? markers are
                    // positional.
                    for (var i = 0; i < columnsAndValues.Length; i += 2)
                    {
                        columns.Add(columnsAndValues[i]);
                        var parameter = cmd.CreateParameter();
                        parameter.Value = columnsAndValues[i + 1];
                        cmd.Parameters.Add(parameter);
                    }
                    cmd.CommandText = "INSERT INTO " + Table(key) + " (" + string.Join(", ", columns) + ") VALUES (" +
                                      string.Join(", ", columns.Select(c => "?")) + ")";
                    cmd.ExecuteNonQuery();
                }
                // GetLastID is read on the same connection right after the insert, before
                // WithDatabase closes it.
                id = db.GetLastID(true, Table(key));
            });
            return id;
        }

        public DataTable Query(string sql)
        {
            DataTable result = null;
            WithDatabase(db => result = db.GetData(sql));
            return result;
        }

        /// <summary>The records Handler270 makes of a 270 file, in order.</summary>
        public static List<DynamicArray> Parse(string file)
        {
            var records = new List<DynamicArray>();
            var handler = new Handler270();
            // Each RecordIsReady event copies the static gitemEB's value at that moment into a new
            // DynamicArray of its own.
            handler.RecordIsReady += (sender, e) => records.Add(new DynamicArray(HandlerEligibility.gitemEB.StringValue));
            handler.Parse(file);
            return records;
        }

        private static void WithDatabase(Action<DatabaseUtil> action)
        {
            // Each call opens its own connection from the common settings and closes it in
            // finally, even when the action throws.
            var db = new DatabaseUtil(true, true, true);
            db.OpenSQLConnection(DatabaseSettings.GetCommonDatabaseSettings(""));
            try
            {
                action(db);
            }
            finally
            {
                db.CloseConnection();
            }
        }

        public void Dispose()
        {
            // The drops run in try and the settings are cleared in finally, so the keys are nulled
            // and the old _childInstance restored even if a drop fails.
            try
            {
                WithDatabase(db =>
                {
                    foreach (var table in _tables)
                        db.ExecuteCommand("DROP TABLE IF EXISTS " + table, false);
                });
            }
            finally
            {
                foreach (var key in _keys)
                    this[key] = null;
                _childInstance = _settings;
                DatabaseEligibility.mDictEligRequestHeaderTable = null;
            }
        }
    }
}
