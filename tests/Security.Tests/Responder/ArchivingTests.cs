using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using HIPAAEligibility.Classes;
using HIPAAEligibilityResponder;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using Security.Tests.Master999;
using Xunit;

namespace Security.Tests.Responder
{
    public class ArchivingTests
    {
        /// <summary>Archive table setting and the script of the table it copies.</summary>
        private static readonly Dictionary<string, string> ArchiveTables = new Dictionary<string, string>
        {
            { "EligRequestHeaderArchive", "EDI_EligRequestHeader" }, { "EligRequestDetailArchive", "EDI_EligRequestDetail" },
            { "EligResponseHeaderArchive", "Edi_EligResponseHeader" }, { "EligResponseMembersArchive", "EDI_EligResponseMembers" },
            { "EligResponseBenefitsArchive", "EDI_EligResponseBenefits" }, { "EligRequestValidationArchive", "EDI_EligRequestValidation" },
            { "TransLogArchive", "TransLog" }, { "TransLogErrorsArchive", "TransLogErrors" }, { "RealtimeLogsArchive", "RealTime_Log" }
        };

        private static string ArchiveTable(string key) => "issue16_" + key;

        private static void Press(Form form, string button) => ((Button)form.Controls.Find(button, true)[0]).PerformClick();

        /// <summary>
        /// Setup > Database Archiving Setup: this machine's database as the archive database and
        /// the archive tables' names, saved.
        /// </summary>
        private static void SaveArchiveSetup(ResponderEnv env)
        {
            foreach (var key in ArchiveTables.Keys.Concat(new[] { "TypeArchive", "DSNArchive", "DatabaseArchive", "UsernameArchive", "PasswordArchive",
                         "PasswordEncryptedArchive", "PortArchive", "DirectConnectionArchive", "TestedArchive" }))
                env.Set(key, null);
            using (var setup = new FrmDatabaseArchivingSetup())
            using (new DialogWatcher(setup))
            {
                setup.Show();
                ((ComboBox)setup.Controls.Find("cboDatabaseType", true)[0]).Text = new DatabaseUtil(true, true).DatabaseTypes["ODBC"];
                var connection = setup.Controls.OfType<GroupBox>().SelectMany(g => g.Controls.OfType<ConnectionPanelWithOracle>()).Single();
                connection.DSN = "Security";
                connection.Database = "security";
                connection.User = "security";
                connection.Password = "security";
                foreach (var key in ArchiveTables.Keys)
                    setup.Controls.Find("txt" + key, true)[0].Text = ArchiveTable(key);
                Press(setup, "cmdSave");
            }
        }

        /// <summary>
        /// The archive tables, made here from the program's scripts: the setup's Create Tables
        /// copies a table with SQL Server's SELECT INTO, which MariaDB does not take.
        /// </summary>
        private static IDisposable ArchiveTablesMade(ResponderEnv env)
        {
            Action<string> execute = sql => env.Query(sql);
            foreach (var table in ArchiveTables)
            {
                var script = File.ReadAllText(ResponderEnv.DataFile("Scripts", table.Value + "_MySQL.sql"));
                execute("DROP TABLE IF EXISTS " + ArchiveTable(table.Key));
                execute(Regex.Replace(script, @"CREATE TABLE \w+", "CREATE TABLE " + ArchiveTable(table.Key)));
            }
            return new Cleanup(() =>
            {
                foreach (var key in ArchiveTables.Keys)
                    execute("DROP TABLE IF EXISTS " + ArchiveTable(key));
            });
        }

        private sealed class Cleanup : IDisposable
        {
            private readonly Action _action;
            public Cleanup(Action action) => _action = action;
            public void Dispose() => _action();
        }

        private static int Count(ResponderEnv env, string table) => env.Query("SELECT * FROM " + table).Rows.Count;

        [Fact]
        public void TheSetupSavesTheArchiveDatabaseAndItsTables()
        {
            using (var env = new ResponderEnv(true))
            {
                env.CreateTables();
                SaveArchiveSetup(env);

                Assert.Equal("Security|security|security|" + ArchiveTable("TransLogArchive"),
                    string.Join("|", new[] { "DSNArchive", "DatabaseArchive", "UsernameArchive", "TransLogArchive" }.Select(env.Reg.RegistryValue)));
                // Create Tables copies each table with SQL Server's SELECT INTO: on MariaDB it reports the database's refusal
                using (var setup = new FrmDatabaseArchivingSetup())
                using (var watcher = new DialogWatcher(setup))
                {
                    setup.Show();
                    Press(setup, "cmdCreateTables");
                    Assert.True(Master999Env.WaitFor(() => watcher.Seen.Any(d => d.Contains("Error create table")), 20), string.Join("\n", watcher.Seen));
                    Assert.False(env.Reg.BooleanValue("TestedArchive"));
                }
            }
        }
    }
}
