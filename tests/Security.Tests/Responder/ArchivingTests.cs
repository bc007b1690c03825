/*
 * Drives the Responder's database archiving through three forms or features: the setup form that
 * saves where the archive tables live, the archiving form that counts and moves old rows, and the
 * setup's Create Tables button. The archive setup is saved through the form into registry
 * settings. The archive tables are built in the same MariaDB database from the program's own
 * scripts, under members_ names, and disposable Cleanup objects drop them again. Runs are wrapped
 * in IsoDates so the cutoff the service writes is a year-month-day date. The tests then compare
 * row counts in each source table and its archive table, along with the dialogs a DialogWatcher
 * has seen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using HIPAAEligibilityResponder;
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

        /// <summary>
        /// The table name is the setting key with a members_ prefix, so TransLogArchive becomes
        /// members_TransLogArchive. The setup form receives this same name and ArchiveTablesMade
        /// creates it, so the two always agree.
        /// </summary>
        internal static string ArchiveTable(string key) => "members_" + key;

        /// <summary>
        /// Throws if no control has that name or if the first match is not a Button.
        /// </summary>
        private static void Press(Form form, string button) => ((Button)form.Controls.Find(button, true)[0]).PerformClick();

        /// <summary>
        /// Setup > Database Archiving Setup: this machine's database as the archive database and
        /// the archive tables' names, saved.
        /// </summary>
        internal static void SaveArchiveSetup(ResponderEnv env)
        {
            // Clears the nine table settings and nine connection settings first, so values left by
            // an earlier test cannot sit beside what the form saves.
            foreach (var key in ArchiveTables.Keys.Concat(new[] { "TypeArchive", "DSNArchive", "DatabaseArchive", "UsernameArchive", "PasswordArchive",
                         "PasswordEncryptedArchive", "PortArchive", "DirectConnectionArchive", "TestedArchive" }))
                env.Set(key, null);
            using (var setup = new FrmDatabaseArchivingSetup())
            using (new DialogWatcher(setup))
            {
                setup.Show();
                ((ComboBox)setup.Controls.Find("cboDatabaseType", true)[0]).Text = new DatabaseUtil(true, true).DatabaseTypes["ODBC"];
                // Single requires exactly one connection panel across the form's group boxes. Only
                // the direct children of each group box are searched.
                var connection = setup.Controls.OfType<GroupBox>().SelectMany(g => g.Controls.OfType<ConnectionPanelWithOracle>()).Single();
                connection.DSN = "Security";
                connection.Database = "security";
                connection.User = "security";
                connection.Password = "security";
                // Each table setting has a text box whose name is txt followed by its key.
                foreach (var key in ArchiveTables.Keys)
                    setup.Controls.Find("txt" + key, true)[0].Text = ArchiveTable(key);
                // Saving writes every field into the settings that
                // TheSetupSavesTheArchiveDatabaseAndItsTables later reads back.
                Press(setup, "cmdSave");
            }
        }

        /// <summary>
        /// The archive tables, made here from the program's scripts: the setup's Create Tables
        /// copies a table with SQL Server's SELECT INTO, which MariaDB does not take.
        /// </summary>
        internal static IDisposable ArchiveTablesMade(ResponderEnv env)
        {
            // Every statement goes through env.Query, and the cleanup captures this same delegate.
            Action<string> execute = sql => env.Query(sql);
            foreach (var table in ArchiveTables)
            {
                // The script name is the copied table plus _MySQL.sql. For the TransLogArchive key
                // that is TransLog_MySQL.sql.
                var script = File.ReadAllText(ResponderEnv.DataFile("Scripts", table.Value + "_MySQL.sql"));
                // The table is dropped first so that one left by an interrupted test does not make
                // the CREATE fail.
                execute("DROP TABLE IF EXISTS " + ArchiveTable(table.Key));
                // Every CREATE TABLE followed by a bare-word name gets the archive name instead,
                // so the archive keeps the source table's columns.
                execute(Regex.Replace(script, @"CREATE TABLE \w+", "CREATE TABLE " + ArchiveTable(table.Key)));
            }
            // Disposing the result drops all nine archive tables again.
            return new Cleanup(() =>
            {
                foreach (var key in ArchiveTables.Keys)
                    execute("DROP TABLE IF EXISTS " + ArchiveTable(key));
            });
        }

        /// <summary>
        /// Runs its action on every Dispose call, which lets a using block undo a setup step.
        /// </summary>
        private sealed class Cleanup : IDisposable
        {
            private readonly Action _action;
            public Cleanup(Action action) => _action = action;
            public void Dispose() => _action();
        }

        /// <summary>
        /// The service writes its cutoff in the user's short date format and MariaDB reads
        /// year-month-day dates only: a user whose format is that one, on every thread.
        /// </summary>
        internal static IDisposable IsoDates()
        {
            var culture = CultureInfo.CurrentCulture;
            // InvariantCulture itself is read-only, but its clone can be changed.
            var isoDates = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            isoDates.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            // A 24-hour pattern, so written times carry no AM/PM marker.
            isoDates.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            // The culture is set on this thread and also as the default for threads created from
            // now on.
            Thread.CurrentThread.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = isoDates;
            return new Cleanup(() =>
            {
                // Restores this thread's own culture and resets the default for new threads to
                // null.
                Thread.CurrentThread.CurrentCulture = culture;
                CultureInfo.DefaultThreadCurrentCulture = null;
            });
        }

        /// <summary>
        /// Counts rows by fetching every row of the table.
        /// </summary>
        private static int Count(ResponderEnv env, string table) => env.Query("SELECT * FROM " + table).Rows.Count;

        [Fact]
        public void TheSetupSavesTheArchiveDatabaseAndItsTables()
        {
            using (var env = new ResponderEnv(true))
            {
                env.CreateTables();
                SaveArchiveSetup(env);

                // The four saved settings are compared as one joined string, so a mismatch shows
                // all of them at once.
                Assert.Equal("Security|security|security|" + ArchiveTable("TransLogArchive"),
                    string.Join("|", new[] { "DSNArchive", "DatabaseArchive", "UsernameArchive", "TransLogArchive" }.Select(env.Reg.RegistryValue)));
                // Create Tables copies each table with SQL Server's SELECT INTO: on MariaDB it reports the database's refusal
                using (var setup = new FrmDatabaseArchivingSetup())
                using (var watcher = new DialogWatcher(setup))
                {
                    setup.Show();
                    Press(setup, "cmdCreateTables");
                    // Waits up to 20 for a dialog whose text contains the table error. On failure
                    // the message lists every dialog seen.
                    Assert.True(Master999Env.WaitFor(() => watcher.Seen.Any(d => d.Contains("Error create table")), 20), string.Join("\n", watcher.Seen));
                    // A failed create leaves the archive marked as untested.
                    Assert.False(env.Reg.BooleanValue("TestedArchive"));
                }
            }
        }

        /// <summary>Database > Database Archiving: one kind's days, Run, and its counters once it ends.</summary>
        private static string[] Run(FrmDatabaseArchiving form, string kind, string days, params string[] counters)
        {
            // The days box for each kind is named archive<kind>OlderDaysTxt.
            form.Controls.Find("archive" + kind + "OlderDaysTxt", true)[0].Text = days;
            // Single requires exactly one button, searched at every depth, whose name starts with
            // run and contains the kind.
            var run = All(form).OfType<Button>().Single(b => b.Name.StartsWith("run") && b.Name.Contains(kind));
            // The click and the wait both happen under ISO dates, because the cutoff may be
            // written at any point of the run.
            using (IsoDates())
            {
                run.PerformClick();
                // The wait treats the run button becoming enabled again as the end of the run.
                Assert.True(Master999Env.WaitFor(() => run.Enabled));
            }
            // The counter texts are read after the run, in the order they were asked for.
            return counters.Select(c => form.Controls.Find(c, true)[0].Text).ToArray();
        }

        /// <summary>
        /// Depth-first: each child comes before its own descendants, so controls inside group boxes
        /// and panels are reached too.
        /// </summary>
        internal static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => All(c).Prepend(c));

        /// <summary>
        /// The rows older than the cutoff are counted for the progress bar, then moved in batches
        /// out of the table into its archive table, with no error shown.
        /// </summary>
        private static void AssertMoved(DialogWatcher watcher, ResponderEnv env, string key, int rows)
        {
            // No dialog of any kind may have appeared, error dialogs included.
            Assert.Empty(watcher.Seen);
            // The key's setting holds the source table's name. That table must be empty, and its
            // archive must hold exactly the given number of rows.
            Assert.Equal(0, Count(env, env.Reg.RegistryValue(key)));
            Assert.Equal(rows, Count(env, ArchiveTable(key + "Archive")));
        }

        [Fact]
        public void RequestsAreCountedForTheProgressAndMovedAndStopEndsARun()
        {
            using (var env = new ResponderEnv(false))
            {
                env.CreateTables();
                env.Autoprocess(true, false);
                // Option X stores the sample file's three requests.
                CommandLineTests.RunCommandLine(env.CopyRequests() + ",X");
                SaveArchiveSetup(env);
                using (ArchiveTablesMade(env))
                using (var form = new FrmDatabaseArchiving())
                using (var watcher = new DialogWatcher(form))
                {
                    form.Show();
                    // Stop pressed as the run starts: it ends before its first batch
                    form.Controls.Find("archiveRequestOlderDaysTxt", true)[0].Text = "-1";
                    ((Button)form.Controls.Find("runRequestArchiveBtn", true)[0]).PerformClick();
                    // Stop is pressed right after Run, before the first batch. The wait ends once
                    // Run is enabled again, and no dialog may appear.
                    Press(form, "stopRequestArchiveBtn");
                    Assert.True(Master999Env.WaitFor(() => form.Controls.Find("runRequestArchiveBtn", true)[0].Enabled));
                    Assert.Empty(watcher.Seen);

                    // today's requests are newer than the cutoff a day back, and older than tomorrow's
                    Assert.Equal(new[] { "0" }, Run(form, "Request", "1", "countRequestHeaderForArchiveTxt"));
                    // This bar's maximum is expected to be set to the number of rows counted.
                    var bar = (ProgressBar)form.Controls.Find("requestArchiveProressBar", true)[0];
                    // With -1 days the cutoff lies a day ahead, so all 3 headers are counted and
                    // all 3 are archived.
                    Assert.Equal(new[] { "3", "3" }, Run(form, "Request", "-1", "countRequestHeaderForArchiveTxt", "archivedRequestHeaderCountTxt"));
                    Assert.Equal(3, bar.Maximum);
                    AssertMoved(watcher, env, "EligRequestHeader", 3);
                }
            }
        }

        [Fact]
        public void ResponsesAreCountedForTheProgressAndMoved()
        {
            using (var env = new ResponderEnv(false))
            {
                env.CreateTables();
                // Stores the requests and their answers the way auto with a file does.
                CommandLineTests.AutoprocessBehindTheLicence(env);
                SaveArchiveSetup(env);
                using (ArchiveTablesMade(env))
                using (var form = new FrmDatabaseArchiving())
                using (var watcher = new DialogWatcher(form))
                {
                    form.Show();
                    // One response header is counted, and all three of its member rows are moved.
                    Assert.Equal(new[] { "1" }, Run(form, "Response", "-1", "countResponseHeaderForArchiveTxt"));
                    AssertMoved(watcher, env, "EligResponseMembers", 3);
                }
            }
        }

        [Fact]
        public void LogsAreCountedForTheProgress()
        {
            using (var env = new ResponderEnv(false))
            {
                env.CreateTables();
                SaveArchiveSetup(env);
                // a TRANS_LOG row as the program writes one, dated back to a day no other row has
                foreach (var script in new[] { "TransLog", "TransLogErrors" })
                    env.Query(File.ReadAllText(ResponderEnv.DataFile("Scripts", script + "_MySQL.sql")).Replace("CREATE TABLE ", "CREATE TABLE IF NOT EXISTS "));
                // Writes a TRANS_LOG row the way the program does, under a payload ID used only by
                // this test.
                new HIPAAEligibilityResponder.Classes.Commands270().WriteProcessingInTransLogWithErrors("members-archive", "Receiver", "members", "MEMBERS", "members.270");
                // Backdated so that this row falls at the far end of the cutoff on its own.
                env.Query("UPDATE TRANS_LOG SET PROCESS_DATE = '2001-01-01' WHERE PayloadID = 'members-archive'");
                try
                {
                    using (ArchiveTablesMade(env))
                    using (var form = new FrmDatabaseArchiving())
                    using (var watcher = new DialogWatcher(form))
                    {
                        form.Show();
                        // Whole days from that date back to today, so the cutoff reaches back to
                        // the backdated row's day.
                        var days = (DateTime.Today - new DateTime(2001, 1, 1)).Days.ToString();
                        Assert.Equal(new[] { "1" }, Run(form, "Log", days, "countLogsForArchiveTxt"));
                        Assert.True(Master999Env.WaitFor(() => watcher.Seen.Any(), 20));
                        // Once the log run has shown a dialog, the row is expected to still be in
                        // TRANS_LOG.
                        Assert.Equal(1, env.Query("SELECT * FROM TRANS_LOG WHERE PayloadID = 'members-archive'").Rows.Count);
                    }
                }
                finally
                {
                    // TRANS_LOG is not one of the dropped archive tables, so the row is removed
                    // here, even if an assertion failed.
                    env.Query("DELETE FROM TRANS_LOG WHERE PayloadID = 'members-archive'");
                }
            }
        }
    }
}
