using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HIPAA999Master;
using HIPAA999Master.Classes;
using HIPAABase.License;
using HIPAAUtilities;
using HIPAAUtilities.Database;

namespace Security.Tests.Master999
{
    /// <summary>
    /// What the 999 Master tests share: the start just behind the licence gate, the saved database
    /// connection, the four tables made from the program's scripts, and the cleanup.
    /// </summary>
    public class Master999Env : IDisposable
    {
        public static readonly string[] Tables = { "ImplementationAck", "TransactionResponse", "SegmentErrors", "ElementNotes" };
        private static readonly string[] Keys = { "Type", "DSN", "Database", "Username", "Password", "Tested", "999Ack", "999Transaction",
            "999Segment", "999Element", "999AckFields", "999TransactionFields", "999SegmentFields", "999ElementFields", "ProcessedFiles",
            "Screen", "Print", "ProcessedFilesDir", "Log", "LastDirectory", "InfoBar", "OutputMode", "NeverCheckForUpdate", "PrinterName",
            "ImageFiles", "ImageFormat", "ImageFolder", "MultiImageFile", "Image", "TiffColorDepth", "TiffCompression", "TiffPhotometric",
            "TiffHorizontalResolution", "TiffVerticalResolution", "UsePdfCompression" };

        private static readonly PropertyInfo ChildInstance = typeof(RegistryUtil).GetProperty("_childInstance", BindingFlags.Static | BindingFlags.NonPublic);
        private static readonly FieldInfo Instance999 = typeof(Registry999).GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic);
        private readonly string _codeSetsPath = DictionariesUtil.filePath;
        private readonly object _settings;

        public Master999Env(bool window)
        {
            // As Program.Main does before and at the gate; the refused licence still grants the
            // base features (database, images) that the jobs need.
            Program.IsStandAloneApp = true;
            // A test of the EDI Exchange may have loaded Registry999 as the exchange does (not
            // stand-alone), leaving its instance without the program's keys.
            if (!Registry999.GetRegistryWrapper999().Exists("999Ack"))
                Instance999.SetValue(null, Activator.CreateInstance(typeof(Registry999), true));
            Reg = Registry999.GetRegistryWrapper999();
            // Registry999's static constructor makes it the settings of the process; other tests
            // may have put their own in its place since.
            _settings = ChildInstance.GetValue(null);
            ChildInstance.SetValue(null, Reg);
            LogUtil.FormIsVisible = window;
            // As Log999's making at the start leaves them; the Responder's log may have turned WriteLog off.
            LogUtil.WriteLog = true;
            LogUtil.ErrorsHappened = false;
            Program.License = ProgramLicenseCreator.License999(Log999.GetLog(), Registry999.GetRegistryWrapper());
            Reg["ProcessedFiles"] = "Leave";
            Folder = Path.Combine(Path.GetTempPath(), "m999-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // The main window and the command line read the code lists from the program's data
            // folder, each loading them afresh.
            Directory.CreateDirectory(CodeSetsFolder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configuration", "AckCodeSets.xml"), CodeSets, true);
            Dictionaries999.Status = null;
        }

        /// <summary>
        /// The program's data folder as the code of one assembly sees it: under a test host
        /// Application.ProductName is the product of the assembly that asks.
        /// </summary>
        public static string ProgramData(Type caller) => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "HIPAASuite", caller.Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product);

        private static string CodeSetsFolder => Path.Combine(ProgramData(typeof(Frm999Main)), "Configuration");

        private static string ScriptsFolder => Path.Combine(ProgramData(typeof(ScriptControl)), "Scripts");

        /// <summary>
        /// The table scripts where the create-table screen looks for them first.
        /// </summary>
        public void InstallScripts()
        {
            Directory.CreateDirectory(ScriptsFolder);
            foreach (var table in Tables)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts", table + "_MySQL.sql"), Path.Combine(ScriptsFolder, table + "_MySQL.sql"), true);
        }

        public static string CodeSets => Path.Combine(CodeSetsFolder, "AckCodeSets.xml");

        public Registry999 Reg { get; }
        public string Folder { get; }

        public static string Sample => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Master999", "Data", "ack.999");

        public string CopySample(string name = "ack.999")
        {
            var path = Path.Combine(Folder, name);
            File.Copy(Sample, path, true);
            return path;
        }

        public void SaveConnection()
        {
            Reg["Type"] = new DatabaseUtil(true, true).DatabaseTypes["ODBC"];
            Reg["DSN"] = "Security";
            Reg["Database"] = "security";
            Reg["Username"] = "security";
            Reg["Password"] = "security";
            Reg["Tested"] = true;
            for (var i = 0; i < Tables.Length; i++)
                Reg[Keys[6 + i]] = Tables[i];
        }

        /// <summary>
        /// The field maps as the connection setup saves them with every field selected, and the
        /// optional file level fields when asked.
        /// </summary>
        public void SaveAllFields(bool optionalFields = false)
        {
            using (var setup = new Frm999SQLSetup())
            {
                setup.Show();
                foreach (var tree in new[] { "tvwHeader", "tvwTransaction", "tvwSegment", "tvwElement" })
                    SQLSetupUtil.SelectAll((TreeView)setup.Controls.Find(tree, true)[0]);
                var optional = ((TreeView)setup.Controls.Find("tvwHeader", true)[0]).Nodes["AddiFileData"];
                if (optionalFields)
                    foreach (TreeNode node in optional.Nodes.Cast<TreeNode>().Prepend(optional))
                        node.Checked = true;
                Invoke(setup, "SaveFields");
            }
        }

        public void CreateTables()
        {
            DropTables();
            WithDatabase(db =>
            {
                foreach (var table in Tables)
                    db.ExecuteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts", table + "_MySQL.sql")), false);
            });
        }

        public DataTable Query(string sql)
        {
            DataTable result = null;
            WithDatabase(db => result = db.GetData(sql));
            return result;
        }

        public static object Invoke(object target, string method, params object[] args)
        {
            var type = target as Type ?? target.GetType();
            return type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target is Type ? null : target, args);
        }

        /// <summary>
        /// Lets the window's messages run until done() holds or the time is up.
        /// </summary>
        public static bool WaitFor(Func<bool> done, int seconds = 60)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        private void WithDatabase(Action<DatabaseUtil> action)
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

        public void DropTables()
        {
            WithDatabase(db =>
            {
                foreach (var table in Tables)
                    db.ExecuteCommand("DROP TABLE IF EXISTS " + table, false);
            });
        }

        public void Dispose()
        {
            DropTables();
            foreach (var key in Keys)
                Reg[key] = null;
            Directory.Delete(Folder, true);
            ChildInstance.SetValue(null, _settings);
            DictionariesUtil.filePath = _codeSetsPath;
            DictionariesUtil.ds = null;
            foreach (var folder in new[] { CodeSetsFolder, ScriptsFolder })
            {
                if (!Directory.Exists(folder))
                    continue;
                Directory.Delete(folder, true);
                if (!Directory.EnumerateFileSystemEntries(Path.GetDirectoryName(folder)).Any())
                    Directory.Delete(Path.GetDirectoryName(folder));
            }
        }
    }
}
