using System.Globalization;
using System.Threading;
using EDI_Exchange.Classes;
using HIPAAUtilities;

namespace EDI_Exchange.Integration
{
    /// <summary>
    /// Commands of a program that works with the EDI Exchange. Initialize prepares the compliance
    /// checker that writes TRANS_LOG; a processed file goes to its trading partner's folder under
    /// the exchange's Processed folder.
    /// </summary>
    public abstract class EDICommandsWithExchange : EdiCommands
    {
        protected ComplianceCheck _chk;
        private Thread _complianceThread;

        protected CultureInfo CultureInfo { get; } = new CultureInfo("en-US");

        /// <summary>
        /// Checks the path and the processed-files settings; with the exchange in use, files are
        /// moved under its Processed folder instead of the program's own.
        /// </summary>
        public override bool Initialize()
        {
            if (!CheckPath())
            {
                return false;
            }
            bool useEdiExchange = EdiExchange.EdiExchangeIsUsed;
            if (useEdiExchange)
            {
                ProcessedFolder = EdiExchange.GetProcessedFileDir().TrimEnd('\\');
            }
            if (!CheckSettings(useEdiExchange))
            {
                return false;
            }
            DisposeChecker();
            _chk = new ComplianceCheck(_log);
            return true;
        }

        protected void DisposeChecker()
        {
            if (_chk != null)
            {
                _chk.Dispose();
                _chk = null;
            }
        }

        /// <summary>
        /// With the exchange in use the file is moved to e.g. Processed\TP1\270\2024\Jan\05 (the
        /// root Processed folder for an unknown partner); then as DeleteOrRemoveFile().
        /// </summary>
        protected void DeleteOrRemoveFile(string tradingPartnerId, string transType, string payloadId)
        {
            if (NeedToMoveFile && EdiExchange.EdiExchangeIsUsed)
            {
                var sql = new SqlToArrayExchange();
                string folder = EdiExchange.GetProcessedFileDirForTP(tradingPartnerId, transType, sql, payloadId);
                sql.CloseConnection();
                ProcessedFolder = (string.IsNullOrEmpty(folder) ? EdiExchange.GetProcessedFileDir() : folder).TrimEnd('\\');
            }
            DeleteOrRemoveFile();
        }

        #region Edi Compliance

        public override bool CheckingOnCompliance
        {
            get { return _complianceThread != null && _complianceThread.IsAlive; }
        }

        /// <summary>
        /// Checks the file or folder of Path on its own thread; the worker's CheckIsFinished and
        /// FileIsChecked are raised as this command's events.
        /// </summary>
        public override void StartComplianceCheck()
        {
            if (CheckingOnCompliance || !CheckPath())
            {
                return;
            }
            if (_chk == null)
            {
                _chk = new ComplianceCheck(_log);
            }
            ComplianceCheck.StopProcess = false;
            var worker = new ComplianceCheckWorker(_chk, Path, FileName, UseDirectory);
            worker.CheckIsFinished += (sender, e) => InvokeCheckIsFinished();
            worker.FileIsChecked += (sender, e) => InvokeFileIsChecked(e);
            _complianceThread = new Thread(worker.ComplianceCheckProcess) { IsBackground = true };
            _complianceThread.Start();
        }

        public override void CancelComplianceCheck()
        {
            ComplianceCheck.StopProcess = true;
        }

        #endregion
    }
}
