using System;
using System.IO;
using System.Windows.Forms;
using HIPAAUtilities;
using Xunit;

namespace Security.Tests.Utilities
{
    /// <summary>
    /// The update source of the test assembly's App.config is a file beside the tests; each test
    /// writes it (or leaves it out) and removes it again.
    /// </summary>
    public class CheckForUpdateTests : IDisposable
    {
        /// <summary>
        /// Resolves to &lt;base&gt;/Utilities/Updates/versions.txt.
        /// </summary>
        private readonly string _source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Utilities", "Updates", "versions.txt");

        public void Dispose()
        {
            // Guarded because the null case never creates the folder.
            if (Directory.Exists(Path.GetDirectoryName(_source)))
                Directory.Delete(Path.GetDirectoryName(_source), true);
        }

        private string Check(string versions)
        {
            if (versions != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_source));
                File.WriteAllText(_source, versions);
            }
            // A label not attached to any strip; its Text carries the outcome.
            var label = new ToolStripStatusLabel();
            using (var settings = new TestSettings())
                CheckForUpdate.CheckForNewVersion("HIPAA999Master", label, new Version(5, 2, 0, 0), false, settings);
            return label.Text;
        }

        [Fact]
        public void ANewerVersionAtTheSourceIsAnnounced()
        {
            Assert.Equal("New version 5.3.1.0 is available",
                Check("HIPAAEligibilityResponder=9.0.0.0" + Environment.NewLine + "HIPAA999Master=5.3.1.0,https://localhost/999"));
        }

        [Fact]
        public void TheSameVersionAtTheSourceIsTheLatest()
        {
            Assert.Equal("You have the latest version", Check("HIPAA999Master=5.2.0.0"));
        }

        [Fact]
        public void AnUnreachableSourceIsReportedAsNotChecked()
        {
            // With null no file is written; only the start of the message is compared.
            Assert.StartsWith("Could not check for updates: ", Check(null));
        }
    }
}
