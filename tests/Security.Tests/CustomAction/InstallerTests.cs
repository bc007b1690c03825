/*
 * Runs the custom action host's Main with targetDir= and appDir= arguments under a fresh temp
 * folder, then checks what it leaves on disk. One test checks the created folders and the setup
 * log. The other checks how the dashboard zip is unpacked across three runs. xUnit builds a new
 * instance for each test, so each test gets its own GUID-named root, and Dispose deletes that root
 * with everything in it.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Security.Tests.CustomAction
{
    public class InstallerTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "customaction-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_root)) Directory.Delete(_root, true);
        }

        // Runs the host. Mono has no folder ACLs, so the code's own error path shows a message box for each folder; they are closed here.
        private static void Install(params string[] args)
        {
            // Each message box runs its own modal loop, and that loop delivers this timer's ticks.
            // So every 100 ms any open form is closed and Main carries on.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) => { foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) form.Close(); };
                timer.Start();
                CustomActionHost.Program.Main(args);
            }
        }

        /// <summary>
        /// The delete is needed because ZipArchiveMode.Create fails when the file already exists.
        /// Without it, the second WriteZip call ("v2") would throw.
        /// </summary>
        private static void WriteZip(string path, string page)
        {
            File.Delete(path);
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("index.html").Open()))
                writer.Write(page);
        }

        [Fact]
        public void InstallCreatesTheFoldersAndLogsTheMissingRuntimeSetup()
        {
            string target = Path.Combine(_root, "target");
            Directory.CreateDirectory(Path.Combine(_root, "app"));
            Install("targetDir=" + target, "appDir=" + Path.Combine(_root, "app"));
            Assert.True(Directory.Exists(Path.Combine(target, "Scripts")));
            // The test expects exactly one file in Logs/Setup Logs.
            string log = File.ReadAllText(Assert.Single(Directory.GetFiles(Path.Combine(target, "Logs", "Setup Logs"))));
            Assert.Contains("Starting the custom action library installer", log);
            // The app folder is empty here, and the test expects the log to record the missing
            // fredi runtime path.
            Assert.Contains("Runtime Path for fredi is null!", log);
        }

        [Fact]
        public void DashboardIsRefreshedOnlyWhenTheZipChanges()
        {
            string app = Path.Combine(_root, "app"), dashboard = Path.Combine(app, "Dashboard");
            string zip = Path.Combine(dashboard, "Dashboard_LFS.zip"), oldZip = Path.Combine(dashboard, "Dashboard.zip");
            string[] args = { "targetDir=" + Path.Combine(_root, "target"), "appDir=" + app };
            Directory.CreateDirectory(dashboard);
            WriteZip(zip, "v1");
            Install(args);
            Assert.Equal("v1", File.ReadAllText(Path.Combine(dashboard, "index.html")));

            // Dashboard.zip is planted while Dashboard_LFS.zip stays unchanged. If it survives the
            // next run, the dashboard was not refreshed.
            File.WriteAllText(oldZip, "old");
            Install(args);
            Assert.True(File.Exists(oldZip));

            // After the zip changes, the run must remove Dashboard.zip and unpack the new
            // index.html.
            WriteZip(zip, "v2");
            Install(args);
            Assert.False(File.Exists(oldZip));
            Assert.Equal("v2", File.ReadAllText(Path.Combine(dashboard, "index.html")));
        }
    }
}
