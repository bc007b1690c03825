/*
 * Tests a main-form run with the test class itself acting as the form: each IHipaaMainForm
 * callback appends a short entry to _calls, so the order of steps can be compared as a list. Run
 * starts processing through MainFormPresenter and pumps the Windows message loop until
 * ProcessFinished sets _finished. TestSettings holds the registry settings the presenter writes,
 * and Dispose removes them and the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using HIPAAUtilities.MainForm;
using Security.Tests.Database;
using Xunit;

namespace Security.Tests.Utilities
{
    /// <summary>
    /// Run of the main forms: MainFormPresenter hands the selected file to MainFormProcessor, which
    /// runs the command in the background and reports its steps back to the form.
    /// </summary>
    public class MainFormProcessorTests : IHipaaMainForm, IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "MainFormProcessorTests");
        private readonly TestSettings _settings = new TestSettings();
        private readonly List<string> _calls = new List<string>();
        /// <summary>
        /// This is set only by ProcessFinished, and it ends the wait loop in Run.
        /// </summary>
        private bool _finished;

        public MainFormProcessorTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            _settings.Dispose();
            Directory.Delete(_folder, true);
        }

        private void Run(FileCommand cmd, string fileName)
        {
            SynchronizationContext previous = SynchronizationContext.Current;
            // A Windows Forms context lets work posted back to the form run on this thread
            // whenever Application.DoEvents pumps messages; the previous context is put back in
            // finally.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                using (var presenter = new MainFormPresenter(this, cmd, new RecordingLog(), "edi"))
                {
                    // Windows paths, as the file dialog gives them
                    presenter.FileName = fileName.Replace('/', '\\');
                    // The third flag is the only true one, and the first test expects
                    // NeedToPrintForm to be set and NeedToShowOnScreen not to be.
                    presenter.ProcessFile(false, false, true, false, false);
                    var watch = Stopwatch.StartNew();
                    // The wait is capped at 20 seconds, so if ProcessFinished never comes, the
                    // test's asserts report the missing steps instead of the test hanging.
                    while (!_finished && watch.Elapsed < TimeSpan.FromSeconds(20))
                        Application.DoEvents();
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        [Fact]
        public void RunOfAFileReportsEachStepToTheMainForm()
        {
            string fileName = Path.Combine(_folder, "in.edi");
            File.WriteAllText(fileName, "ISA*00*");
            var cmd = new FileCommand(new RecordingLog());

            Run(cmd, fileName);

            Assert.Equal(new[] { "in.edi" }, cmd.Parsed);
            Assert.True(cmd.NeedToPrintForm);
            Assert.False(cmd.NeedToShowOnScreen);
            // Both counts are 1 for the single short file, and the processing time is checked only
            // for its prefix.
            Assert.Equal(new[] { "ProcessStarted", "ProcessFileStarted", "ParsingRecordIsFinished 1", "ProcessRecordIsFinished True",
                "ProcessFileFinished 1", "ProcessFinished Processing is finished" }, _calls);
            // The presenter stores the file's folder under LastDirectory, and it is compared with
            // backslashes because Run gave FileName in that form.
            Assert.Equal(_folder.Replace('/', '\\'), _settings["LastDirectory"]);
        }

        [Fact]
        public void ACommandThatDoesNotInitializeIsNotExecuted()
        {
            var log = new RecordingLog();
            var cmd = new FileCommand(log);

            // missing.edi is never created, so the command fails to initialize: only the start and
            // the final status reach the form, and nothing is parsed.
            Run(cmd, Path.Combine(_folder, "missing.edi"));

            Assert.Empty(cmd.Parsed);
            Assert.Equal(new[] { "ProcessStarted", "ProcessFinished Processing is not started" }, _calls);
            Assert.Contains(log.Errors, e => e.Contains("missing.edi") && e.Contains("does not exist"));
        }

        IWin32Window IHipaaMainForm.OwnerWindow => null;
        void IHipaaMainForm.ComplianceCheckStarted() => _calls.Add("ComplianceCheckStarted");
        void IHipaaMainForm.ComplianceCheckFinished() => _calls.Add("ComplianceCheckFinished");
        void IHipaaMainForm.ProcessStarted() => _calls.Add("ProcessStarted");
        void IHipaaMainForm.ProcessFileStarted(string shortFileName) => _calls.Add("ProcessFileStarted");
        void IHipaaMainForm.ParsingRecordIsFinished(string recordCount) => _calls.Add("ParsingRecordIsFinished " + recordCount);
        /// <summary>
        /// Only whether the time text starts with its prefix is recorded, so the list stays the
        /// same however long processing takes.
        /// </summary>
        void IHipaaMainForm.ProcessRecordIsFinished(int percentOfFileDone, string time) => _calls.Add("ProcessRecordIsFinished " + time.StartsWith("Processing time: "));
        void IHipaaMainForm.ProcessFileFinished(string fileCount) => _calls.Add("ProcessFileFinished " + fileCount);
        void IHipaaMainForm.ProcessFinished(string status)
        {
            _calls.Add("ProcessFinished " + status);
            _finished = true;
        }
        /// <summary>
        /// Neither test expects this call; recording it means an unexpected call would show up in
        /// the compared list.
        /// </summary>
        void IHipaaMainForm.FileSelected(string shortFileName) => _calls.Add("FileSelected");
        void IHipaaMainForm.DirectorySelected() => _calls.Add("DirectorySelected");
    }
}
