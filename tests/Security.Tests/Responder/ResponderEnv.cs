/*
 * Sets up, and afterwards undoes, the shared state the Responder tests run in. The constructor
 * uses reflection to put the program's registry wrapper into RegistryUtil's static child instance,
 * makes a temporary folder with an outbox, and writes baseline settings through Set, which
 * remembers each key's value from before its first change. CreateTables, AddCompany and
 * ExchangeTable then build MySQL tables through the ODBC DSN "Security" and record their names in
 * _tables, and Insert and Query work on those tables. Every database call opens and closes its own
 * connection through WithDatabase. Dispose drops the recorded tables and any added company row,
 * then restores every saved value, the folder and the static fields, even if the drops fail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DynamicArrayNamespace;
using HIPAABase.License;
using HIPAAEligibility.Classes;
using HIPAAEligibilityResponder;
using HIPAAEligibilityResponder.Classes;
using HIPAAUtilities;
using HIPAAUtilities.Database;

namespace Security.Tests.Responder
{
    /// <summary>
    /// What the Responder tests share: the start just behind the licence gate, the settings of the
    /// connection, tables, field maps, folders and autoprocess options, the tables made from the
    /// program's scripts, the covered members, and the cleanup.
    /// </summary>
    internal sealed class ResponderEnv : IDisposable
    {
        /// <summary>Registry key of the table name and the script (and table) it is made from.</summary>
        private static readonly string[][] Tables =
        {
            new[] { "EligRequestHeader", "EDI_EligRequestHeader" },
            new[] { "EligRequestDetail", "EDI_EligRequestDetail" },
            new[] { "EligResponseHeader", "Edi_EligResponseHeader" },
            new[] { "EligResponseMembers", "EDI_EligResponseMembers" },
            new[] { "EligResponseBenefits", "EDI_EligResponseBenefits" },
            new[] { "EligRequestValidation", "EDI_EligRequestValidation" },
            new[] { "CoveredPlans", "edi_CoveredPlans" },
            new[] { "CoveredMembers", "edi_CoveredMembers" },
            new[] { "CoveredBenefits", "edi_CoveredBenefits" },
        };

        /// <summary>
        /// Non-public static property of RegistryUtil. The constructor keeps its current value in
        /// _settings before replacing it with Reg, and Dispose puts that value back, so later tests
        /// get the wrapper they had before.
        /// </summary>
        private static readonly PropertyInfo ChildInstance = typeof(RegistryUtil).GetProperty("_childInstance", BindingFlags.Static | BindingFlags.NonPublic);
        private readonly object _settings;
        private readonly string _codeSetsPath = DictionariesUtil.filePath;
        /// <summary>
        /// Holds each key's value from before the first Set of that key; later Sets of the same key
        /// leave it alone. For example, Set("Outbox", a) followed by Set("Outbox", b) keeps the
        /// value from before a, and Dispose writes that value back.
        /// </summary>
        private readonly Dictionary<string, object> _saved = new Dictionary<string, object>();
        /// <summary>
        /// Same first-value rule as _saved, for the EDI Exchange registry wrapper; only the
        /// "Autoprocess" key is ever stored here.
        /// </summary>
        private readonly Dictionary<string, object> _savedExchange = new Dictionary<string, object>();
        private const string CompanyId = "1501";
        private const string Prefix = "respond_";
        /// <summary>
        /// Maps a registry key, or an exchange table's own name, to the table actually created.
        /// Dispose drops every value, and Table(key) throws KeyNotFoundException for a key that was
        /// never created.
        /// </summary>
        private readonly Dictionary<string, string> _tables = new Dictionary<string, string>();
        /// <summary>
        /// Set only by AddCompany, so Dispose deletes the company row only when this env inserted
        /// it.
        /// </summary>
        private bool _companyAdded;

        public ResponderEnv(bool window)
        {
            // As Program.Main does before and at the gate; the refused licence still grants the
            // base features (database) that the jobs need.
            Reg = RegistryEligResponder.GetRegistryWrapper();
            // The old child instance must be read before SetValue; reading it afterwards would
            // save Reg itself, and Dispose would have nothing to restore.
            _settings = ChildInstance.GetValue(null);
            ChildInstance.SetValue(null, Reg);
            LogUtil.FormIsVisible = window;
            // Static flag, cleared so errors logged by an earlier test in the same process do not
            // show up in this one.
            LogUtil.ErrorsHappened = false;
            Program.License = ProgramLicenseCreator.License270(LogEligibility.Instance, Reg);
            // The trailing separator is needed because callers join filePath and a file name by
            // plain concatenation (as FrmCodeSetTests does with filePath + fileName).
            DictionariesUtil.filePath = DataFile("Configuration") + Path.DirectorySeparatorChar;
            DictionariesUtil.ds = null;
            // Static collection, emptied here and again in Dispose so each test starts with it
            // empty.
            HandlerEligibility.colEBI.Clear();

            // A GUID in "N" format (32 hex digits, no hyphens) makes the folder unique for each
            // env. The outbox lives inside it, so the single recursive delete in Dispose removes
            // both.
            Folder = Path.Combine(Path.GetTempPath(), "respond-" + Guid.NewGuid().ToString("N"));
            Outbox = Path.Combine(Folder, "outbox");
            Directory.CreateDirectory(Outbox);
            // All baseline settings go through Set so that Dispose restores them.
            // ApplicationSetup's test changes Outbox, MatchGender and ProcessedFiles away from
            // these values to show that a save took place.
            Set("Outbox", Outbox);
            Set("ProcessedFiles", "Leave");
            Set("LastDirectory", Folder);
            Set("VerifySourceAgainstCompanySetuptable", false);
            Set("MatchGender", true);
            Set("StoreResponseToDB", false);
            // With both flags off, neither data import nor autoresponse runs unless a test turns
            // them on.
            Autoprocess(false, false);
        }

        public RegistryEligResponder Reg { get; }
        public string Folder { get; }
        public string Outbox { get; }

        /// <summary>
        /// Roots the path at the test output folder. For example, DataFile("Responder", "Data",
        /// "requests.270") gives &lt;base&gt;/Responder/Data/requests.270. The array is built
        /// because Path.Combine takes params string[].
        /// </summary>
        public static string DataFile(params string[] path) => Path.Combine(new[] { AppDomain.CurrentDomain.BaseDirectory }.Concat(path).ToArray());

        public string CopyRequests()
        {
            // Works on a copy in the temporary folder, so whatever a run does to the file leaves
            // the file under the test output untouched. Overwrite is true so a test may call this
            // more than once.
            var path = Path.Combine(Folder, "requests.270");
            File.Copy(DataFile("Responder", "Data", "requests.270"), path, true);
            return path;
        }

        public void Set(string key, object value)
        {
            // Only the first change of a key records its old value.
            if (!_saved.ContainsKey(key))
                _saved[key] = Reg[key];
            Reg[key] = value;
        }

        /// <summary>The EDI Exchange autoprocess row of 270 files: data import and autoresponse.</summary>
        public void Autoprocess(bool dataImport, bool autoresponse)
        {
            // Row 1 of a DynamicArray: column 1 is the file type "270", column 2 the data-import
            // flag and column 8 the autoresponse flag. Autoprocess(true, false), for example,
            // writes "1" in column 2 and "0" in column 8; other columns stay unset. The whole
            // Autoprocess value is replaced with this one row until Dispose restores it.
            var row = new DynamicArray();
            row.Value(1, 1).StringValue = "270";
            row.Value(1, 2).StringValue = dataImport ? "1" : "0";
            row.Value(1, 8).StringValue = autoresponse ? "1" : "0";
            var exchange = EDI_Exchange.Classes.Registry.GetRegistryWrapper();
            if (!_savedExchange.ContainsKey("Autoprocess"))
                _savedExchange["Autoprocess"] = exchange["Autoprocess"];
            exchange["Autoprocess"] = row.StringValue;
        }

        /// <summary>
        /// The connection, the tables made from the program's scripts under this branch's names
        /// (the request header under its own name where the code names it so) and the field maps
        /// as the connection setup saves them with every field checked.
        /// </summary>
        public void CreateTables(bool requestHeaderAsNamed = false)
        {
            // These values match the fixed settings that WithDatabase opens, so the program under
            // test and this helper reach the same database.
            Set("Type", new DatabaseUtil(true, true).DatabaseTypes["ODBC"]);
            Set("DSN", "Security");
            Set("Database", "security");
            Set("Username", "security");
            Set("Password", "security");
            Set("Tested", true);
            WithDatabase(db =>
            {
                foreach (var table in Tables)
                {
                    // The table name is read from the script's CREATE TABLE line and prefixed with
                    // "respond_". The only exception is the request header when
                    // requestHeaderAsNamed is true, which keeps the script's name.
                    string name = TableName(table[1]);
                    string prefixed = requestHeaderAsNamed && table[0] == "EligRequestHeader" ? name : Prefix + name;
                    // Drops any table left by an interrupted run before creating it again.
                    db.ExecuteCommand("DROP TABLE IF EXISTS " + prefixed, false);
                    // The rename only matches the exact text "CREATE TABLE <name> (", with one
                    // space before the parenthesis.
                    db.ExecuteCommand(Script(table[1]).Replace("CREATE TABLE " + name + " (", "CREATE TABLE " + prefixed + " ("), false);
                    // Recorded in _tables so Dispose drops it, and in the registry so the program
                    // reads the prefixed name.
                    _tables[table[0]] = prefixed;
                    Set(table[0], prefixed);
                }
            });
            // Each field-map key gets every node that the program's own fill method puts in the
            // tree.
            SaveTree("EligRequestHeaderFields", SQLSetupEligUtil.FillRequestHeaderNodes);
            SaveTree("EligRequestDetailFields", SQLSetupEligUtil.FillRequestDetailsNodes);
            SaveTree("EligResponseHeaderFields", SQLSetupEligUtil.FillResponseHeaderNodes);
            SaveTree("EligResponseMembersFields", SQLSetupEligUtil.FillMemberNodes);
            SaveTree("EligResponseBenefitsFields", SQLSetupEligUtil.FillBenefitsNodes);
            SaveTree("EligRequestValidationFields", SQLSetupEligUtil.FillValidationNodes);
            SaveColumns("CoveredMembersFields", "edi_CoveredMembers", "ID");
            SaveColumns("CoveredBenefitsFields", "edi_CoveredBenefits", "ID", "MemberID");
            SaveColumns("CoveredPlansFields", "edi_CoveredPlans", "ID");
            // Static field, cleared here and in Dispose so no value from before these tables were
            // made stays in it.
            DatabaseEligibility.mDictEligRequestHeaderTable = null;
        }

        /// <summary>
        /// Reads &lt;base&gt;/Scripts/&lt;name&gt;_MySQL.sql.
        /// </summary>
        private static string Script(string name) => File.ReadAllText(DataFile("Scripts", name + "_MySQL.sql"));

        /// <summary>
        /// Takes the first word after "CREATE TABLE"; the result is empty if the script has no such
        /// text.
        /// </summary>
        private static string TableName(string script) => Regex.Match(Script(script), @"CREATE TABLE (\w+)").Groups[1].Value;

        /// <summary>
        /// Set(key, null) runs first because SetFieldInArray writes the registry directly; without
        /// it _saved would not hold the pre-test value for Dispose to restore.
        /// </summary>
        private void SaveTree(string key, Action<TreeView> fill)
        {
            using (var tree = new TreeView())
            {
                fill(tree);
                SQLSetupUtil.SelectAll(tree);
                Set(key, null);
                Reg.SetFieldInArray(key, SQLSetupUtil.CheckedNodesInArrays(tree));
            }
        }

        /// <summary>
        /// Each backquoted word in the script, in order of appearance and repeats included, becomes
        /// an entry "Covered\&lt;column&gt;" unless it is listed in skip. For example, `MemberID`
        /// becomes Covered\MemberID, but not when "MemberID" is passed to skip.
        /// </summary>
        private void SaveColumns(string key, string script, params string[] skip)
        {
            var fields = new DynamicArray();
            foreach (Match column in Regex.Matches(Script(script), @"`(\w+)`"))
                if (!skip.Contains(column.Groups[1].Value))
                    fields.Field(-1).StringValue = "Covered\\" + column.Groups[1].Value;
            Set(key, null);
            Reg.SetFieldInArray(key, fields);
        }

        /// <summary>A covered member with one benefit of service type 30; returns the member's row ID.</summary>
        public string AddCoveredMember(string memberId, string last, string first, string birthDate, string sex)
        {
            // The member row is inserted first because the benefit row stores the member's
            // returned ID in its MemberID column.
            string id = Insert("CoveredMembers", "MemberID", memberId, "MemberIDQual", "MI", "MemberName", last, "MemberFirstName", first,
                "MemberBirthDate", birthDate, "MemberSex", sex);
            Insert("CoveredBenefits", "MemberID", id, "PlanName", "I15 GOLD", "EligibilityStatus", "1", "CoverageLevel", "IND",
                "ServiceTypeCode", "30", "InsuranceTypeCode", "HM", "PlanCoverageDescription", "I15 GOLD PLAN");
            return id;
        }

        /// <summary>The company the answers come from, under this branch's ID in the shared company table.</summary>
        public void AddCompany()
        {
            WithDatabase(db =>
            {
                // The shared company table is created from its script only when SHOW TABLES finds
                // none. Any row with this ID is then deleted so the insert cannot collide with one
                // left by an earlier run.
                if (db.GetData("SHOW TABLES LIKE 'company_setup'").Rows.Count == 0)
                    db.ExecuteCommand(File.ReadAllText(DataFile("Scripts", "CompanySetup_MySQL.sql")), false);
                db.ExecuteCommand("DELETE FROM COMPANY_SETUP WHERE ID = " + CompanyId, false);
            });
            // InsertInto is used directly because COMPANY_SETUP is not recorded in _tables, so
            // Dispose never drops the shared table; it only deletes this row.
            InsertInto("COMPANY_SETUP", "ID", CompanyId, "Name", "RESPONDER HEALTH PLAN", "City", "SPRINGFIELD", "State", "IL", "EdiNo", "RSPPAYER",
                "EIN", "123456789", "Contact", "JANE ROE", "Tel", "5555550100", "Email", "eligibility@plan.example", "SenderID", "RSPPAYER",
                "SenderIDQualifier", "ZZ");
            Set("DefaultCompanyID", CompanyId);
            _companyAdded = true;
        }

        /// <summary>A table of the EDI Exchange under its own name: made from its script when missing, and then dropped at the end.</summary>
        public void ExchangeTable(string table, string script)
        {
            // When the check reports nothing missing, the method returns without recording the
            // table, so an existing exchange table is neither recreated nor dropped in Dispose.
            if (EdiExchange.ExchangeSettings.MissingTables(new[] { table, script }).Length == 0)
                return;
            WithDatabase(db => db.ExecuteCommand(Script(script), false));
            _tables[table] = table;
        }

        /// <summary>The table made for this registry key.</summary>
        public string Table(string key) => _tables[key];

        public string Insert(string key, params string[] columnsAndValues) => InsertInto(Table(key), columnsAndValues);

        /// <summary>Adds a row with the given columns and values (as parameters), and returns its ID.</summary>
        private string InsertInto(string table, params string[] columnsAndValues)
        {
            // The arguments alternate column and value, so the count must be even; an odd count
            // throws IndexOutOfRangeException. For example, ("MemberID", "W1", "MemberSex", "M")
            // becomes "INSERT INTO t (MemberID, MemberSex) VALUES (?, ?)", with the two values
            // bound to the positional "?" markers in the order they were added. Table and column
            // names are concatenated into the SQL text; values are passed as parameters.
            string id = null;
            WithDatabase(db =>
            {
                using (var cmd = db.CurrentConnection.CreateCommand())
                {
                    var columns = new List<string>();
                    for (var i = 0; i < columnsAndValues.Length; i += 2)
                    {
                        columns.Add(columnsAndValues[i]);
                        var parameter = cmd.CreateParameter();
                        parameter.Value = columnsAndValues[i + 1];
                        cmd.Parameters.Add(parameter);
                    }
                    cmd.CommandText = "INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (" +
                                      string.Join(", ", columns.Select(c => "?")) + ")";
                    cmd.ExecuteNonQuery();
                }
                // Read on the same connection as the insert, still inside WithDatabase, because
                // MySQL keeps the last inserted ID per connection.
                id = db.GetLastID(true, table);
            });
            return id;
        }

        public DataTable Query(string sql)
        {
            // Filled inside the callback and returned after the connection has closed.
            DataTable result = null;
            WithDatabase(db => result = db.GetData(sql));
            return result;
        }

        /// <summary>
        /// Pass a Type to call a static method with a null instance, or an object to call an
        /// instance method. The name must match exactly one method: GetMethod throws
        /// AmbiguousMatchException for overloads.
        /// </summary>
        public static object Invoke(object target, string method, params object[] args)
        {
            var type = target as Type ?? target.GetType();
            return type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target is Type ? null : target, args);
        }

        /// <summary>
        /// Looks only at fields of the target's runtime type; GetField does not return private
        /// fields declared on a base class.
        /// </summary>
        public static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

        /// <summary>
        /// A new connection for each call, with the same fixed settings CreateTables writes;
        /// finally closes it even when the action throws.
        /// </summary>
        private static void WithDatabase(Action<DatabaseUtil> action)
        {
            var db = new DatabaseUtil(true, true);
            db.OpenSQLConnection(new DatabaseSettings(db.DatabaseTypes["ODBC"], "Security", "security", "security", "security", false, ""));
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
            try
            {
                // Drops run inside try so that the restoring steps in finally still run when a
                // drop or the delete fails.
                WithDatabase(db =>
                {
                    foreach (var table in _tables.Values)
                        db.ExecuteCommand("DROP TABLE IF EXISTS " + table, false);
                });
                if (_companyAdded)
                    WithDatabase(db => db.ExecuteCommand("DELETE FROM COMPANY_SETUP WHERE ID = " + CompanyId, false));
            }
            finally
            {
                // Writes back each value from before its first Set, through Reg, which is still
                // the child instance at this point.
                foreach (var saved in _saved)
                    Reg[saved.Key] = saved.Value;
                foreach (var saved in _savedExchange)
                    EDI_Exchange.Classes.Registry.GetRegistryWrapper()[saved.Key] = saved.Value;
                Directory.Delete(Folder, true);
                // Puts back the wrapper saved in the constructor.
                ChildInstance.SetValue(null, _settings);
                DictionariesUtil.filePath = _codeSetsPath;
                DictionariesUtil.ds = null;
                HandlerEligibility.colEBI.Clear();
                DatabaseEligibility.mDictEligRequestHeaderTable = null;
            }
        }
    }
}
