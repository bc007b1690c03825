/*
 * Processes incoming 270 eligibility files, either one given path or every file in the inbox's 270
 * folder. For each parsed record it can export the record to SQL, build part of a 271
 * autoresponse, and collect items for storing responses. Autoprocess sets Path, Initialize reads
 * the autoprocess settings and registry flags, and Execute calls ParseFile directly or through the
 * directory walk. ParseFile creates a new Handler270 and wires its events to Hndl_RecordIsReady,
 * which runs per record, and to Hndl_FinishParsing. Hndl_FinishParsing finishes the response,
 * stores the collected responses and calls EndWorkWithFile, which writes TRANS_LOG and, in
 * directory mode, moves to the next file. The Need* flags and _stopFlag are shared state: a
 * failure or Stop clears them partway through a run, and later steps check them.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using DynamicArrayNamespace;
using EDI_Exchange.Classes;
using EDI_Exchange.Integration;
using HIPAABase;
using HIPAAEligibility.Classes;
using HIPAAEligibilityResponder.Properties;
using HIPAAUtilities;

namespace HIPAAEligibilityResponder.Classes
{
    /// <summary>
    /// The current record and the collected responses pass between the handler and these callbacks
    /// through static members of Handler270 (gitemEB, colEBI, version), not through the event
    /// arguments.
    /// </summary>
    internal class Commands270 : EDICommandsWithExchange
    {
        /// <summary>
        /// When non-empty, WriteAutoresponse updates the TRANS_LOG row under this key instead of
        /// sending the file response; EndWorkWithFile also passes it to DeleteOrRemoveFile and to
        /// the TRANS_LOG writes.
        /// </summary>
        public string PayloadID;

        /// <summary>
        /// Every ParseFile call replaces this with a new Handler270, so the callbacks and counters
        /// always read the file being parsed; it is null before the first call.
        /// </summary>
        private Handler270 _hndl;

        /// <summary>
        /// Created in the constructor and again for each file when export is on; EndWorkWithFile
        /// finishes it and sets it to null, and a failed initialize also leaves it null.
        /// </summary>
        private SQLExport270 _sqlExp;
        /// <summary>
        /// Created for each file only when NeedToSaveResponseToDB is set; Hndl_FinishParsing closes
        /// it in a finally block.
        /// </summary>
        private SQLExport271 _sqlexport271;
        /// <summary>
        /// Exists only when Initialize found autoresponse enabled; otherwise it stays null and
        /// every response step is skipped.
        /// </summary>
        private Create271FileService _createService;

        /// <summary>
        /// Delegates to the current handler, so read it only after ParseFile has assigned _hndl.
        /// </summary>
        public override int PercentDone
        {
            get { return _hndl.PercentDone; }
        }

        /// <summary>
        /// Same handler delegation as PercentDone, with the same precondition.
        /// </summary>
        public override int RecordsCount
        {
            get { return _hndl.RecordCounter; }
        }

        /// <summary>
        /// Set in Initialize from the StoreResponseToDB registry value and cleared in ParseFile
        /// when the 271 exporter fails to initialize.
        /// </summary>
        public bool NeedToSaveResponseToDB { get; set; }

        public Commands270()
        {
            _log = LogEligibility.Instance;

            Reg = RegistryEligResponder.GetRegistryWrapper();
            // Message boxes are suppressed when no form is visible or when the registry asks for
            // records only in the log.
            LogEligibility.Instance.WithoutMessage = !LogUtil.FormIsVisible ||
                                                     Reg.BooleanValue("RecordsOnlyInLog");

            _sqlExp = new SQLExport270();

            if (!LogUtil.FormIsVisible)
            {
                // Built only for runs without a visible form; the instance itself is not kept.
                new DictionariesEligibility();
            }
        }

        /// <summary>
        /// Setting _stopFlag first makes ParseFile, Hndl_RecordIsReady and Hndl_FinishParsing skip
        /// their work, the handler's Stop halts parsing, and the response service closes its
        /// database work. The auto argument only chooses which abort message is logged.
        /// </summary>
        public override void Stop(bool auto = false)
        {
            _stopFlag = true;
            if (_hndl != null)
            {
                _hndl.Stop = true;
            }
            if (_createService != null)
            {
                _createService.FinishWorkWithDB();
            }

            DisposeChecker();
            LogEligibility.Instance.LogEvent(auto ? "\tProcess was aborted." : "\tProcess was aborted by user.");
            LogEligibility.Instance.LogEvent("----------");
        }

        #region Work with EDiExchange

        public override void Autoprocess()
        {
            // The 270 subfolder of the exchange inbox is processed as a directory.
            Path = EdiExchange.GetInboxDir() + "\\270";
            AutoprocessInternal();
        }

        public override void AutoprocessOneFile(string pathToFile)
        {
            Path = pathToFile;
            AutoprocessInternal();
        }

        public void WriteProcessingInTransLogWithErrors(string payloadId, string errorCode, string errorMessage,
            string tradingPartnerID = "", string fileName = "", string transType = "", string recordIDs = "",
            int? recordCount = null, string origType = "")
        {
            // Fields 1 to 5 hold the type, the current date and time (converted with the Iconv
            // codes D and MT), the Windows user and the record IDs. Fields 9, 10 and 13 to 16 hold
            // the partner, count, payload, original type, error code and message; all other fields
            // stay unset.
            var eda = new DynamicArray();
            eda.Field(1).StringValue = transType;
            // date when error happened
            eda.Iconv(DateTime.Today.ToString("MM/dd/yyyy"), "D", new int[] { 2 });
            eda.Iconv(DateTime.Now.ToString("HH:mm:ss"), "MT", new int[] { 3 });
            // client/user
            eda.Field(4).StringValue = Environment.UserName;
            eda.Field(5).StringValue = recordIDs;
            eda.Field(9).StringValue = tradingPartnerID;
            // A null recordCount becomes an empty string, because ToString on an empty
            // Nullable<int> returns "".
            eda.Field(10).StringValue = recordCount.ToString();
            eda.Field(13).StringValue = payloadId;
            eda.Field(14).StringValue = origType;
            eda.Field(15).StringValue = errorCode;
            eda.Field(16).StringValue = errorMessage;
            var sqlServer = new SqlToArrayExchange();
            // The key joins the trimmed partner ID and the file name with an asterisk: partner
            // "ABC " and file "a.edi" give "ABC*a.edi". With the defaults, as in Initialize, the
            // key is just "*".
            sqlServer.WriteInTransLog(tradingPartnerID.Trim() + "*" + fileName, eda);
            eda.Dispose();
        }

        private void AutoprocessInternal()
        {
            // Execute runs only if Initialize succeeds. ContinueLog and Path are reset either way,
            // so the next call opens a new log item and has no leftover path.
            if (Initialize())
            {
                Execute();
            }

            ContinueLog = false;
            Path = string.Empty;
        }

        public override bool Initialize()
        {
            // taking data from registry
            AutoprocessSettings arg;
            // Missing autoprocess options return false before any flag is set, so Execute is
            // skipped.
            if (!EdiAutoprocess.AutoProcessSettings(out arg))
            {
                LogEligibility.Instance.ErrorMessage("You have not set Autoprocess Options!");
                return false;
            }

            NeedToExportToDb = arg.NeedToExportToDb;
            NeedToCreateResponse = arg.NeedAutoresponse;
            NeedIncludeServiceTypeCodesNotOnEQ = arg.NeedIncludeServiceTypeCodesNotOnEQ;
            // bool.Parse throws FormatException for any stored value other than true or false
            // (case-insensitive).
            NeedToSaveResponseToDB = Reg["StoreResponseToDB"] != null &&
                                     bool.Parse(Reg["StoreResponseToDB"].ToString());


            // Without a database license, export is turned off and the failure is written to
            // TRANS_LOG under Program.PayloadId, but processing continues.
            if (NeedToExportToDb && !Program.License.DatabaseIsLicensed)
            {
                LogEligibility.Instance.ErrorMessage("License for work with database is not valid! Records will not be exported.");
                WriteProcessingInTransLogWithErrors(Program.PayloadId, "Receiver", "Invalid license.");
                NeedToExportToDb = false;
            }

            // check if we need to show on screen at all
            if (!NeedToShowOnScreen && !NeedToPrintForm && !NeedToCreateImage && !NeedToExportToDb && !NeedToCreateResponse && !NeedManualProcess)
            {
                LogEligibility.Instance.ErrorMessage("No auto processing options have been selected.");
                WriteProcessingInTransLogWithErrors(Program.PayloadId, "Receiver", "No auto processing options have been selected.");
                // Unlike the license case, this returns false, so no file is processed.
                return false;
            }

            // Log output stays on screen when results are shown or processed manually.
            LogEligibility.Instance.ShowOnlyOnScreen = NeedToShowOnScreen || NeedManualProcess;
            LogEligibility.Instance.FileProcessing = true;
            if (NeedToCreateResponse)
            {
                _createService = new Create271FileService();
            }

            // Because ContinueLog is set, Execute does not open a new log item, so messages from
            // Initialize and from the files share one entry.
            ContinueLog = true;
            _stopFlag = false;

            return base.Initialize();
        }

        public override void Execute()
        {
            // opening new item in listbox
            if (!ContinueLog)
            {
                LogUtil.NewLogItem();
            }

            // FileProcessing is set here only for runs that are not shown on screen or that are
            // manual, and it is cleared after processing in every case.
            if (!NeedToShowOnScreen || NeedManualProcess)
            {
                LogEligibility.Instance.FileProcessing = true;
            }

            // Resetting the stop flag and the file counter lets a run that was stopped earlier be
            // executed again.
            _stopFlag = false;
            _numOfFile = 0;

            if (UseDirectory)
            {
                // process directory
                ProcessEdiDirectory();
            }
            else
            {
                // process incoming one file
                ParseFile();
            }

            LogEligibility.Instance.FileProcessing = false;
            DisposeChecker();

            // The response service's database work is closed once per run here, or by Stop when
            // aborted.
            if (_createService != null)
            {
                _createService.FinishWorkWithDB();
            }
        }

        /// <summary>
        /// Called once per file, by Execute or by the directory walk. Any exception marks the file
        /// as not loaded and still goes through EndWorkWithFile, so in directory mode the next file
        /// is still processed.
        /// </summary>
        protected override void ParseFile()
        {
            if (_stopFlag)
            {
                // Once stopped, no file is parsed, and the directory chain ends here.
                return;
            }

            if (UseDirectory)
            {
                InvokeStartParseFile(EventArgs.Empty);
            }

            try
            {
                _hndl = new Handler270();
                _hndl.RecordIsReady += Hndl_RecordIsReady;
                _hndl.FinishParsing += Hndl_FinishParsing;
                _hndl.MaxClaimsQuantity = MaxClaimsQuantity;
                _hndl.MaxClaimQuantityExceeded += Hndl_MaxClaimQuantityExceeded;
                _hndl.StartTime = DateTime.Now;

                // By operator precedence this reads (neither on screen nor manual) or export, so
                // the start line is logged for unattended runs and for every run that exports.
                if (!NeedToShowOnScreen && !NeedManualProcess || NeedToExportToDb)
                {
                    LogEligibility.Instance.LogEvent(Resources.START_PROCESSING + ShortFileName + Resources.started + // add file name
                                   DateTime.Now.ToString(CultureInfo) + Resources.USER + WindowsIdentity.GetCurrent().Name);
                }

                if (NeedToExportToDb)
                {
                    // activate export to SQL
                    _sqlExp = new SQLExport270();
                    // If initialize fails, export is turned off, and it stays off for later files
                    // in the run until Initialize reads the settings again.
                    if (!_sqlExp.Initialize(string.Empty))
                    {
                        _sqlExp.Finish();
                        _sqlExp = null;
                        NeedToExportToDb = false;
                        LogEligibility.Instance.LogEvent(Resources.RECORDS_NOT_EXPORT);
                    }
                }

                if (NeedToSaveResponseToDB)
                {
                    _sqlexport271 = new SQLExport271();
                    // The same fallback applies to response storage: a failed initialize clears
                    // NeedToSaveResponseToDB, and Hndl_FinishParsing then skips writing the
                    // stored responses.
                    if (!_sqlexport271.Initialize())
                    {
                        _sqlexport271.Finish();
                        _sqlexport271 = null;
                        NeedToSaveResponseToDB = false;
                    }
                }


                // Parse raises RecordIsReady for each record and FinishParsing at the end; the
                // rest of the file's work happens in those handlers.
                _hndl.Parse(FileName);
            }
            catch (ApplicationException ex)
            {
                // An ApplicationException is logged as a plain event, while any other exception
                // below is reported as an error together with its type name.
                LogEligibility.Instance.LogEvent(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);

                _isLoadFile = false;
                // A blank message keeps any earlier _errorMsg, which EndWorkWithFile passes on to
                // TRANS_LOG.
                if (!string.IsNullOrWhiteSpace(ex.Message))
                {
                    _errorMsg = ex.Message;
                }

                EndWorkWithFile();
            }
            catch (Exception ex)
            {
                _isLoadFile = false;
                if (!string.IsNullOrWhiteSpace(ex.Message))
                {
                    _errorMsg = ex.Message;
                }

                LogEligibility.Instance.ErrorMessage(ex.Message, ex.GetType().ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                EndWorkWithFile();
            }
        }

        private void Hndl_FinishParsing(object sender, EventArgs e)
        {

            // When stopped, this returns before EndWorkWithFile, so no TRANS_LOG row is written
            // and the directory walk does not continue from here.
            if (_stopFlag)
            {
                return;
            }


            if (!_hndl.ErrorsInFile)
            {
                // response Bill wrap Up (close and adjust counts for header)
                if (NeedToCreateResponse && _createService != null && !NeedManualProcess && _createService.WrapUpAutoresponse())
                {
                    bool saveInLog = true;
                    if (EdiExchange.CheckOnComplianceOutgoingFiles)
                    {
                        LogEligibility.Instance.LogEvent("\tChecking response string on compliance:");
                        var ck = new ComplianceCheck(LogEligibility.Instance);
                        ck.Initialize("271", _createService.FileVersion, string.Empty, null);
                        if (!ck.ProcessOutgoingString(_createService.ResultString))
                        {

                            // A failed compliance check matters only when HaltOutgoingFiles is
                            // set. Even then the response file is still written; only its path is
                            // kept out of TRANS_LOG.
                            if (EdiExchange.HaltOutgoingFiles)
                            {
                                saveInLog = false;
                                LogEligibility.Instance.ErrorMessage("\tResponse file path will not be saved in TRANS_LOG because of warnings in response string.");
                            }
                        }
                    }

                    WriteAutoresponse(saveInLog);
                }

                // records have been loaded in database
                if (NeedToExportToDb && _sqlExp.RecordCount_270 > 0)
                {
                    LogEligibility.Instance.LogEvent("\t" + _sqlExp.RecordCount_270 +
                                   " Response records have been exported to database");
                }
            }
            else
            {
                // errors
                LogEligibility.Instance.LogEvent("There are errors in file");
            }

            // A file without parse errors is loaded, so any earlier error text is cleared before
            // EndWorkWithFile logs the outcome; a file with errors is logged as not loaded.
            if (NeedToExportToDb)
            {
                _isLoadFile = !_hndl.ErrorsInFile;
                _errorMsg = _isLoadFile ? String.Empty : "There are errors in file";
            }
            LogEligibility.Instance.StatsInLog(_hndl.RecordCounter);
            // Runs when the file is parsed, so colEBI holds every response item of this file
            // collected in Hndl_RecordIsReady; the first entry also feeds the header.
            if (NeedToSaveResponseToDB)
            {
                try
                {
                     _sqlexport271.ShortFileName = ShortFileName;
                    // colEBI is read from index 1: its first item builds the header, then the loop
                    // writes items 1 through Count as response records.
                    _sqlexport271.WriteHeader(new DynamicArray(Handler270.colEBI[1]), ShortFileName);
                    for (int i = 1; i <= Handler270.colEBI.Count; i++)
                    {
                        _sqlexport271.WriteSQLResponseRecord(new DynamicArray(Handler270.colEBI[i]));
                    }

                    
                }
                finally
                {
                    // Finish runs even if a write throws. The exporter is not set to null here,
                    // but ParseFile creates a new one for the next file.
                    _sqlexport271.Finish();
                }

            }
            EndWorkWithFile();

            LogEligibility.Instance.LogEvent("\t<---Processing ended at " + DateTime.Now);
        }

        /// <summary>
        /// Writes the finished 271 to the outbox and saves its data to the database. It then either
        /// records the path in TRANS_LOG (when PayloadID is set) or sends the file response.
        /// Outside EDI exchange mode it does nothing.
        /// </summary>
        private void WriteAutoresponse(bool savePathToEdiLog)
        {
            if (!EdiExchange.EdiExchangeIsUsed)
            {
                return;
            }

            if (!_createService.CheckOutbox())
            {
                LogEligibility.Instance.LogEvent("\tResponse File was not created.");
                return;
            }

            // 1. Save Response to Outbox
            var filePath = string.Empty;
            if (_createService.WriteToFile(ShortFileName, PayloadID))
            {
                // The path comes from the static StrOutfile and is read only after WriteToFile
                // reports success; an empty path means no file was made.
                filePath = Create271FileService.StrOutfile;
            }

            if (filePath == string.Empty)
            {
                LogEligibility.Instance.LogEvent("\tResponse File was not created.");
                return;
            }

            LogEligibility.Instance.LogEvent("\tResponse file " + _createService.ShortFileName + " was created.");

            _createService.SaveFileDataToDB();

            // 2. Save path to response to TRANS_LOG
            if (!String.IsNullOrEmpty(PayloadID))
            {
                var sqlServer = new SqlToArrayExchange();
                if (!savePathToEdiLog)
                {
                    // With halted outgoing files, an empty path is written, so the TRANS_LOG row
                    // gets the exit code but no response path.
                    filePath = string.Empty;
                }

                // The exit code is 1 if any error was logged during the run and 0 otherwise.
                int exitCode = LogUtil.ErrorsHappened ? 1 : 0;

                if (sqlServer.WriteResponseAndExitCodeInTransLog(PayloadID, filePath, exitCode))
                {
                    LogEligibility.Instance.LogEvent("\tTRANS_LOG record with PayloadID '" + PayloadID + "' is updated.");
                }
            }
            else
            {
                // Without a payload ID, the full path is passed on even when savePathToEdiLog is
                // false.
                _createService.SendFileResponse(filePath);
            }
        }

        /// <summary>
        /// This is the end of every file, reached from Hndl_FinishParsing or from ParseFile's
        /// exception handlers. Unattended runs remove or move the source file and raise
        /// FileIsReady.
        /// </summary>
        private void EndWorkWithFile()
        {
            if (!NeedToShowOnScreen && !NeedManualProcess)
            {
                DeleteOrRemoveFile(_hndl.TraidingPartnerID, "270", PayloadID);
                InvokeFileIsReady(EventArgs.Empty);
            }

            // TRANS_LOG is written only for exporting runs that were not stopped and that use EDI
            // exchange; the exporter is released in either case.
            if (NeedToExportToDb && _sqlExp != null)
            {
                // save in trans_log
                if (!_stopFlag && EdiExchange.EdiExchangeIsUsed)
                {
                    // When record IDs exist, the first RecordIDs field and the export count are
                    // logged. Otherwise "0" and 0 are written, so the file still gets a row.
                    if (_sqlExp.RecordIDs != null && !string.IsNullOrEmpty(_sqlExp.RecordIDs.StringValue))
                    {
                        _chk.WriteProcessingInTransLog(_hndl.TraidingPartnerID,
                                                       ShortFileName,
                                                       "270",
                                                       _sqlExp.RecordIDs.Field(1).StringValue,
                                                       _sqlExp.RecordCount_270,
                                                       string.Empty,
                                                       Program.ProcessStartDt, DateTime.Now,
                                                       _hndl.EdiVersion,
                                                       _isLoadFile, _filePath, _errorMsg, PayloadID);

                    }
                    else
                    {
                        _chk.WriteProcessingInTransLog(_hndl.TraidingPartnerID,
                                                      ShortFileName,
                                                      "270", "0", 0, string.Empty,
                                                      Program.ProcessStartDt, DateTime.Now,
                                                      _hndl.EdiVersion,
                                                      _isLoadFile, _filePath, _errorMsg, PayloadID);
                    }
                }

                _sqlExp.Finish();
                _sqlExp = null;
            }

            if (UseDirectory)
            {
                // one file is processed -> move on
                ProcessFilesInEdiDirectory();
            }
        }

        /// <summary>
        /// Runs once per parsed record and reads that record from the static Handler270.gitemEB.
        /// </summary>
        private void Hndl_RecordIsReady(object sender, EventArgs e)
        {
            InvokeRecordParsingIsReady(e);

            // process SQL
            if (NeedToExportToDb && !_stopFlag)
            {
                // One failed write turns export off, and later records are not exported.
                if (!_sqlExp.WriteSQLEligibilityRecord(Handler270.gitemEB, ShortFileName, EdiExchange.EdiExchangeIsUsed, Handler270.version))
                {
                    NeedToExportToDb = false;
                }
            }


            // Creating response to ELigibility
            if (NeedToCreateResponse && !_stopFlag && _createService != null && !NeedManualProcess)
            {
                // The second argument is true only when RecordCounter is 1, that is, for the first
                // record. A false result turns response creation off for all later records.
                NeedToCreateResponse = _createService.CreateAutoresponse(Handler270.gitemEB,
                                                                         _hndl.RecordCounter == 1);

                // Records enter colEBI only on this branch, so the responses saved in
                // Hndl_FinishParsing are the records seen while autoresponse was on.
                Handler270.colEBI[Handler270.colEBI.Count] = Handler270.gitemEB.StringValue;
            }

            if (!NeedToShowOnScreen && !NeedToPrintForm && !NeedToCreateImage && !NeedToExportToDb && !NeedToCreateResponse && !NeedManualProcess)
            {
                // Failures have cleared every option, so further records have no use and the
                // handler is told to stop.
                _hndl.Stop = true;
            }
        }

        public static void ShowEdiEditor(IWin32Window owner)
        {
            // Opens the editor on the last 271 output file. The same local is passed for both ref
            // arguments, so anything the editor writes back lands in that one variable, which is
            // then dropped.
            var fn = Create271FileService.StrOutfile;
            ShowEdiEditor(owner, ref fn, ref fn);
        }

        public static void ShowEdiEditor(IWin32Window owner, ref string fileName, ref string shortFileName)
        {
            ShowEditor(owner, ref fileName, ref shortFileName, "theedifileeditor.htm", LogEligibility.Instance);
        }

        #endregion
    }
}
