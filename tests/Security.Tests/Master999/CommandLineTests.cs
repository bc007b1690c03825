/*
 * Runs the 999 program's command line in-process, calling its private methods by reflection
 * through Master999Env against a prepared test database, then queries the tables to check what was
 * stored. The last test calls Main with no licence, first with no arguments and then with a file,
 * and expects -1 both times. It also expects the registration form on the first call and a refusal
 * line appended to the day's log on the second.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HIPAA999Master;
using HIPAA999Master.Classes;
using HIPAAUtilities;
using Xunit;

namespace Security.Tests.Master999
{
    public class CommandLineTests
    {
        private static void RunCommandLine(string arguments)
        {
            // Program.Main after the command-line gate
            Log999.GetLog().WithoutMessage = true;
            // The arguments are split on spaces, so "path,X" reaches the program as one
            // "file,option" argument.
            Master999Env.Invoke(typeof(Program), "WorkWithCommandLine", arguments.Split(' '), true, Log999.GetLog());
        }

        [Fact]
        public void OptionXStoresTheAcksOfAFileInTheTables()
        {
            using (var env = new Master999Env(false))
            {
                env.SaveConnection();
                env.CreateTables();
                env.SaveAllFields(true);

                RunCommandLine(env.CopySample() + ",X");

                Assert.False(LogUtil.ErrorsHappened);
                var acks = env.Query("SELECT * FROM ImplementationAck ORDER BY ID");
                // The sample holds two acks, with codes P and R, stored in file order by ID.
                Assert.Equal(new object[] { "P", "R" }, acks.Rows.Cast<System.Data.DataRow>().Select(r => r["AckCode"]));
                Assert.Equal("5", acks.Rows[1]["ErrorCode1"]);
                Assert.Equal("PAYERAPP", acks.Rows[0]["SenderID"]);
                var sets = env.Query("SELECT * FROM TransactionResponse ORDER BY ID");
                // There are three transaction set responses, each made of its control number, ack
                // code and first error code; the accepted set has no error code.
                Assert.Equal(new[] { "0001:R:5", "0002:A:", "0003:R:5" },
                    sets.Rows.Cast<System.Data.DataRow>().Select(r => r["OriginalTransactionControlNo"] + ":" + r["AckCode"] + ":" + r["ErrorCode1"]));
                var segments = env.Query("SELECT * FROM SegmentErrors ORDER BY ID");
                Assert.Equal(new[] { "NM1", "CLM", "DTP" }, segments.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["SegmentIDCode"]));
                Assert.Equal("PATACCT123", segments.Rows[0]["CTX1_ContextReference"]);
                var elements = env.Query("SELECT * FROM ElementNotes ORDER BY ID");
                Assert.Equal(new[] { "8:0:XX", "5:1:ZZ", "3:0:20241399" },
                    elements.Rows.Cast<System.Data.DataRow>().Select(r => r["ElementPosition"] + ":" + r["ComponentDataElementPos"] + ":" + r["CopyOfElement"]));
                // An element note points back through Segment_ID to the segment error it belongs
                // to.
                Assert.Equal(segments.Rows[1]["ID"], elements.Rows[1]["Segment_ID"]);
                // Database > Show Ack reads a stored ack back, its optional ISA fields included
                var shown = new SQLExport999().ReadAck(acks.Rows[0]["ID"].ToString());
                // The time read back from a stored ack is the ISA time 1230, that is, 12:30.
                Assert.Equal(new TimeSpan(12, 30, 0), shown.InterchangeTime);
            }
        }

        [Fact]
        public void AFolderHasEachOfItsFilesStored()
        {
            using (var env = new Master999Env(false))
            {
                env.SaveConnection();
                env.CreateTables();
                env.SaveAllFields();
                env.CopySample("first.999");
                env.CopySample("second.999");

                // A folder path with a lowercase "x" option processes every file in the folder.
                RunCommandLine(env.Folder + ",x");

                var files = env.Query("SELECT FileName FROM ImplementationAck").Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]);
                // Each sample file holds two acks, so each file name appears twice.
                Assert.Equal(new[] { "first.999", "first.999", "second.999", "second.999" }, files.OrderBy(f => f));
            }
        }

        [Fact]
        public void StartsWithoutALicenceAreRefused()
        {
            using (var env = new Master999Env(true))
            using (var watcher = new DialogWatcher())
            {
                var sample = env.CopySample();
                // With no arguments, Main returns -1 after showing the registration form, which
                // the watcher closes and records.
                Assert.Equal(-1, StartProgram());
                Assert.Contains(watcher.Seen, d => d.StartsWith("FrmLicenseRegistrationNoTrial"));

                var programData = Master999Env.ProgramData(typeof(LogUtil));
                // The log goes under the program data folder if it exists, otherwise under the
                // startup path, in Logs\year\month name\yyyyMMdd.log.
                var log = Path.Combine(Directory.Exists(programData) ? programData : Application.StartupPath, "Logs", DateTime.Now.Year.ToString(),
                    DateTime.Now.ToString("MMMM", CultureInfo.InvariantCulture), DateTime.Now.ToString("yyyyMMdd") + ".log");
                // The current length is noted so that only text appended by the next start is
                // read.
                var logged = File.Exists(log) ? new FileInfo(log).Length : 0;
                Assert.Equal(-1, StartProgram(sample + ",X"));
                // ReadWrite sharing lets the file be opened even while another handle still has it
                // open for writing.
                using (var stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    stream.Position = logged;
                    Assert.Contains("Provided key is invalid", new StreamReader(stream).ReadToEnd());
                }
            }
        }

        private static int StartProgram(params string[] args)
        {
            // The named mutex of an earlier start in this process goes with its finalizer.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return (int)Master999Env.Invoke(typeof(Program), "Main", new object[] { args });
        }
    }
}
