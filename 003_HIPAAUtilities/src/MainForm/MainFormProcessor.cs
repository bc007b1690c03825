/*
 * Runs one EdiCommands job off the calling thread. ProcessFile copies the chosen options onto the
 * command, calls the start callback and starts the worker. The worker runs Initialize and runs
 * Execute only if Initialize returned true. Each command event becomes a ReportProgress carrying
 * PercentDone and a step tag for the handler given at construction. On completion a status text
 * goes to the finish callback, then the per-run runAfterFinish action runs; the IsBusy checks keep
 * runs from overlapping.
 */
using System;
using System.ComponentModel;

namespace HIPAAUtilities.MainForm
{
    /// <summary>
    /// Runs the command's Initialize and Execute on a BackgroundWorker and reports the command's
    /// events as progress, with the UserState tags that MainFormPresenter handles.
    /// </summary>
    public class MainFormProcessor : IDisposable
    {
        #region Fields

        private readonly EdiCommands _cmd;
        private readonly LogUtil _log;
        private readonly Action _processStarted;
        private readonly Action<string> _processFinished;
        private readonly BackgroundWorker _worker;
        /// <summary>
        /// Replaced at every run and called after the status is delivered.
        /// </summary>
        private Action _runAfterFinish;
        /// <summary>
        /// Lets the completion handler tell a stopped run from a finished one; reset at each new
        /// run.
        /// </summary>
        private bool _stopped;
        #endregion Fields

        #region Properties

        public int RecordsCount
        {
            get { return _cmd.RecordsCount; }
        }

        public string ProcessingTime
        {
            get { return _cmd.ProcessingRecordTime(); }
        }

        public string FileCount
        {
            get { return _cmd.FileCount; }
        }

        #endregion Properties

        #region Ctors

        public MainFormProcessor(EdiCommands cmd, LogUtil log, Action processStarted,
            ProgressChangedEventHandler progressChanged, Action<string> processFinished)
        {
            _cmd = cmd;
            _log = log;
            _processStarted = processStarted;
            _processFinished = processFinished;

            _worker = new BackgroundWorker { WorkerReportsProgress = true };
            _worker.DoWork += Worker_DoWork;
            // BackgroundWorker raises ProgressChanged and RunWorkerCompleted through the context
            // captured by RunWorkerAsync, so a UI caller gets them on its UI thread, with the step
            // tag in UserState.
            _worker.ProgressChanged += progressChanged;
            _worker.RunWorkerCompleted += Worker_RunWorkerCompleted;

            // These stay attached for the processor's lifetime; Report drops any event raised
            // while no run is going on.
            _cmd.FileIsChecked += (sender, e) => Report("FileIsChecked");
            _cmd.StartParseFile += (sender, e) => Report("StartParseFile");
            _cmd.RecordParsingIsReady += (sender, e) => Report("ParsingIsReady");
            _cmd.RecordPrintingIsReady += (sender, e) => Report("PrintingIsReady");
            _cmd.FileIsReady += (sender, e) => Report("FileIsReady");
        }

        #endregion Ctors

        #region Methods

        /// <summary>
        /// Does nothing while a run is still going on.
        /// </summary>
        public void ProcessFile(string path, bool showOnScreen, bool createImage, bool print, bool createSpreadSheet,
            bool database, bool manualProcess, bool createResponse, bool complianceCheck, Action runAfterFinish)
        {
            // A second request during a run is ignored silently, not queued.
            if (_worker.IsBusy)
            {
                return;
            }
            _cmd.Path = path;
            _cmd.NeedToShowOnScreen = showOnScreen;
            _cmd.NeedToCreateImage = createImage;
            _cmd.NeedToPrintForm = print;
            _cmd.NeedToExportToExcel = createSpreadSheet;
            _cmd.NeedToExportToDb = database;
            _cmd.NeedManualProcess = manualProcess;
            _cmd.NeedToCreateResponse = createResponse;
            _cmd.NeedToCheckOnCompliance = complianceCheck;
            _runAfterFinish = runAfterFinish;
            _stopped = false;

            _processStarted?.Invoke();
            _worker.RunWorkerAsync();
        }

        public void StopProcess()
        {
            if (!_worker.IsBusy)
            {
                return;
            }
            _stopped = true;
            // The flag is set before Stop so the completion handler reports "stopped" even if
            // Execute returns normally.
            _cmd.Stop();
        }

        private void Report(string step)
        {
            if (_worker.IsBusy)
            {
                // Guarded because ReportProgress is only meaningful while the worker runs.
                _worker.ReportProgress(_cmd.PercentDone, step);
            }
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The Initialize result is kept so completion can tell "not started" apart from a run
            // that finished.
            e.Result = _cmd.Initialize();
            if ((bool)e.Result)
            {
                _cmd.Execute();
            }
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string status;
            // Error must be checked first, because reading e.Result of a failed run rethrows its
            // exception.
            if (e.Error != null)
            {
                _log.ErrorMessage(e.Error);
                status = "Processing failed: " + e.Error.Message;
            }
            else if (!(bool)e.Result)
            {
                status = "Processing is not started";
            }
            else
            {
                status = _stopped ? "Processing is stopped" : "Processing is finished";
            }
            _processFinished?.Invoke(status);
            // Runs after the finish callback for every outcome, including failure.
            _runAfterFinish?.Invoke();
        }

        public void Dispose()
        {
            // Only the worker is disposed; the handlers on _cmd remain attached.
            _worker.Dispose();
        }

        #endregion Methods
    }
}
