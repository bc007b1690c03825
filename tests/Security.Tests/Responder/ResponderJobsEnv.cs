using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HIPAABase.License;
using HIPAAEligibility.Classes;
using HIPAAEligibilityResponder;
using HIPAAEligibilityResponder.Classes;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using Security.Tests.Master999;

namespace Security.Tests.Responder
{
    /// <summary>
    /// What the Responder's job tests share: the start just behind the licence gate, the database
    /// connection and tables (named "issue16_..." from the program's scripts), settings written
    /// through the program's registry wrappers, a temporary folder; Dispose puts it all back.
    /// </summary>
    internal sealed class ResponderJobsEnv : IDisposable
    {
        public const string Prefix = "issue16_";
        private static readonly PropertyInfo ChildInstance = typeof(RegistryUtil).GetProperty("_childInstance", BindingFlags.Static | BindingFlags.NonPublic);
        private readonly object _settings;
        private readonly Dictionary<string, object> _saved = new Dictionary<string, object>();
        private readonly Dictionary<string, object> _savedExchange = new Dictionary<string, object>();
        private readonly List<string> _tables = new List<string>();
        private readonly List<string> _cleanups = new List<string>();
        private readonly long _logStart;
        private readonly string _codeSetsPath = DictionariesUtil.filePath;

        public ResponderJobsEnv(bool window = true)
        {
            // As Program.Main does up to the gate.
            _settings = ChildInstance.GetValue(null);
            Reg = RegistryEligResponder.GetRegistryWrapper();
            ChildInstance.SetValue(null, Reg);
            LogUtil.FormIsVisible = window;
            LogUtil.ErrorsHappened = false;
            Program.License = ProgramLicenseCreator.License270(LogEligibility.Instance, Reg);
            // The code lists where the program looks for them (under a test host the product is the
            // asking assembly's); the log then goes beside them.
            Directory.CreateDirectory(Path.Combine(ProgramData, "Configuration"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configuration", "Codesets.xml"), Path.Combine(ProgramData, "Configuration", "Codesets.xml"), true);
            LogEligibility.Instance.LogEvent("");
            _logStart = new FileInfo(LogFile).Length;
            Folder = Path.Combine(Path.GetTempPath(), Prefix + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
        }

        public RegistryEligResponder Reg { get; }
        public string Folder { get; }

        private static string ProgramData => Master999Env.ProgramData(typeof(LogUtil));

        /// <summary>The daily log where LogUtil writes it: its data folder, or beside the program.</summary>
        private static string LogFile
        {
            get
            {
                var path = ((string)typeof(LogUtil).GetField("path", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LogEligibility.Instance)).Replace('\\', '/');
                return Path.Combine(Directory.Exists(path) ? path : Application.StartupPath, "Logs", DateTime.Now.Year.ToString(),
                    DateTime.Now.ToString("MMMM", CultureInfo.InvariantCulture), DateTime.Now.ToString("yyyyMMdd") + ".log");
            }
        }

        /// <summary>What the daily log got since the start of the test.</summary>
        public string Logged()
        {
            using (var stream = new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Position = _logStart;
                return new StreamReader(stream).ReadToEnd();
            }
        }

        public static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Responder", "Data", name);

        public object this[string key]
        {
            get => Reg[key];
            set
            {
                if (!_saved.ContainsKey(key))
                    _saved[key] = Reg[key];
                Reg[key] = value;
            }
        }

        /// <summary>A setting of the EDI Exchange's own registry wrapper.</summary>
        public void Exchange(string key, object value)
        {
            var reg = EDI_Exchange.Classes.Registry.GetRegistryWrapper();
            if (!_savedExchange.ContainsKey(key))
                _savedExchange[key] = reg[key];
            reg[key] = value;
        }

        public void SaveConnection()
        {
            this["Type"] = new DatabaseUtil(true, true).DatabaseTypes["ODBC"];
            this["DSN"] = "Security";
            this["Database"] = "security";
            this["Username"] = "security";
            this["Password"] = "security";
            this["PasswordEncrypted"] = false;
            this["Tested"] = true;
        }

        /// <summary>
        /// Makes the table from the program's script under the issue16_ name, stores the name as
        /// the setting of that key and, for the covered tables, every column as its field list.
        /// </summary>
        public string CreateTable(string key, string script)
        {
            var table = Prefix + key;
            var sql = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts", script + "_MySQL.sql"));
            var name = sql.Substring(0, sql.IndexOf('(')).Trim().Split(' ').Last();
            sql = sql.Replace("CREATE TABLE " + name, "CREATE TABLE " + table);
            Execute("DROP TABLE IF EXISTS " + table);
            Execute(sql);
            _tables.Add(table);
            this[key] = table;
            if (key.StartsWith("Covered"))
            {
                // Stored as "table\field", the way the field lists are read back.
                var tree = new TreeView();
                var parent = tree.Nodes.Add(key, key);
                // The benefits' MemberID is added by the code itself.
                foreach (DataColumn column in Query("SELECT * FROM " + table + " WHERE 1=0").Columns)
                    if (column.ColumnName != "ID" && !(key == "CoveredBenefits" && column.ColumnName == "MemberID"))
                        parent.Nodes.Add(column.ColumnName, column.ColumnName).Checked = true;
                this[key + "Fields"] = null;
                Reg.SetFieldInArray(key + "Fields", SQLSetupUtil.CheckedNodesInArrays(tree));
            }
            return table;
        }

        /// <summary>The request and response tables with every field of their trees selected.</summary>
        public void CreateRequestAndResponseTables()
        {
            CreateTable("EligRequestHeader", "EDI_EligRequestHeader");
            CreateTable("EligRequestDetail", "EDI_EligRequestDetail");
            CreateTable("EligResponseHeader", "Edi_EligResponseHeader");
            CreateTable("EligResponseMembers", "EDI_EligResponseMembers");
            CreateTable("EligResponseBenefits", "EDI_EligResponseBenefits");
            CreateTable("EligRequestValidation", "EDI_EligRequestValidation");
            foreach (var fill in new Dictionary<string, Action<TreeView>>
                     {
                         { "EligRequestHeader", SQLSetupEligUtil.FillRequestHeaderNodes }, { "EligRequestDetail", SQLSetupEligUtil.FillRequestDetailsNodes },
                         { "EligResponseHeader", SQLSetupEligUtil.FillResponseHeaderNodes }, { "EligResponseMembers", SQLSetupEligUtil.FillMemberNodes },
                         { "EligResponseBenefits", SQLSetupEligUtil.FillBenefitsNodes }, { "EligRequestValidation", SQLSetupEligUtil.FillValidationNodes }
                     })
            {
                // every field of the tree that the table holds, as the setup's field test leaves them
                var tree = new TreeView();
                fill.Value(tree);
                SQLSetupUtil.SelectAll(tree);
                WithDatabase(db => SQLSetupUtil.UncheckBadNodes(tree, SQLSetupUtil.TestFields(db, tree, Prefix + fill.Key, out _)));
                this[fill.Key + "Fields"] = null;
                Reg.SetFieldInArray(fill.Key + "Fields", SQLSetupUtil.CheckedNodesInArrays(tree));
            }
        }

        /// <summary>Runs at Dispose, e.g. to delete the rows a test put in a shared table.</summary>
        public void CleanUp(string sql) => _cleanups.Add(sql);

        public void Execute(string sql) => WithDatabase(db => db.ExecuteCommand(sql, false));

        public DataTable Query(string sql)
        {
            DataTable result = null;
            WithDatabase(db => result = db.GetData(sql));
            return result;
        }

        public static object Invoke(object target, string method, params object[] args) => Master999Env.Invoke(target, method, args);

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
            foreach (var sql in _cleanups)
                Execute(sql);
            foreach (var table in _tables)
                Execute("DROP TABLE IF EXISTS " + table);
            foreach (var saved in _saved)
                Reg[saved.Key] = saved.Value;
            foreach (var saved in _savedExchange)
                EDI_Exchange.Classes.Registry.GetRegistryWrapper()[saved.Key] = saved.Value;
            Directory.Delete(Folder, true);
            File.Delete(Path.Combine(ProgramData, "Configuration", "Codesets.xml"));
            if (!Directory.EnumerateFileSystemEntries(Path.Combine(ProgramData, "Configuration")).Any())
                Directory.Delete(Path.Combine(ProgramData, "Configuration"));
            ChildInstance.SetValue(null, _settings);
            // a load keeps the file's full path as the next search start
            DictionariesUtil.filePath = _codeSetsPath;
            DictionariesUtil.ds = null;
        }
    }
}
