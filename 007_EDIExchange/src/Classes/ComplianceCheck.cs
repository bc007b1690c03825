using Ediware;
using Edidev.FrameworkEDI;
using HIPAABase.License;
using HIPAAEntities;
using HIPAAUtilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DynamicArrayNamespace;

namespace EDI_Exchange.Classes
{
    /// <summary>
    /// One instance checks one file or string at a time and is reused for the next. The file entry
    /// points reset the flags they read through PrepareProcessFileWithEDI. Dispose releases the
    /// library objects, closes the SQL connection and disposes the log arrays and the SEF reader.
    /// </summary>
    public class ComplianceCheck : IDisposable
    {
        #region Private Fields
        /// <summary>
        /// Name of the partner found by the last successful lookup, quoted in Create_Message; a
        /// failed lookup leaves the old name in place.
        /// </summary>
        private string _tradingPartnerName;
        /// <summary>
        /// Source path for every move. Set by CheckFileExistance, set to empty when the file is
        /// missing, and replaced by the new file's path when an 835 is split.
        /// </summary>
        private string _fullFilePath;
        private string _fileName;
        /// <summary>
        /// Root directories read from the registry with any trailing backslash trimmed, so the path
        /// joins below add exactly one backslash.
        /// </summary>
        private string _suspenseDir;
        private string _inboxDir;
        private string _outboxDir;
        private string _ProcessedFilesDir;
        /// <summary>
        /// Copies of the IDs passed to FindSefFile. CheckSegments reads these copies, not the
        /// parser's, to choose the 837 or 835 balance checks and the version test for the billing
        /// address.
        /// </summary>
        private string _transactionID;
        private string _versionID;
        /// <summary>
        /// True for files being sent out. Outgoing files get no trans log write, no move to
        /// suspense when incomplete, no acknowledgment step in CheckEdiFile and no search for
        /// another program.
        /// </summary>
        private bool _isOutgoingFile;

        /// <summary>
        /// Set true only as the last step of PrepareFrediObjects. CheckEdiFile and CheckEdiString
        /// do nothing while it is false, and ProcessOutgoingString then reports every string as
        /// passing.
        /// </summary>
        private bool _sefFileLoaded = false;

        /// <summary>
        /// Set by GetWarningDescription when a severity 2 warning is formatted; Send_Notice reads
        /// it to choose its mail text.
        /// </summary>
        private bool WarningsGiven;
        /// <summary>
        /// Two handles taken from the same document: _oTA1 controls interchange (TA1)
        /// acknowledgment and _oAck controls functional or implementation acknowledgment.
        /// </summary>
        private ediAcknowledgment _oTA1;
        private ediAcknowledgment _oAck;
        /// <summary>
        /// Number of parser warnings and balance messages collected by the last CheckSegments run;
        /// CheckEdiFile compares it with the reject count.
        /// </summary>
        private int _errorsCount;
        /// <summary>
        /// Log row for the current file, created near the end of PrepareProcessFileWithEDI. Field 8
        /// holds the error count and fields 6 and 7 the check date and time.
        /// </summary>
        private DynamicArray mitemEDILog;
        /// <summary>
        /// Either the existing trans log row found for a duplicate file or the row just written;
        /// Create_Message reads its dates in the duplicate message.
        /// </summary>
        private DynamicArray _transLogRecord;
        private ediDocument _oEdiDoc;
        private ediDataSegment _oSegment;
        private ediSchemas _oSchemas;

        /// <summary>
        /// Description of the last data segment error event, used to spot the same error reported
        /// twice in a row.
        /// </summary>
        private string _mstrLastSegmentError;

        /// <summary>
        /// Replaced on each FindSefFile call. Supplies the SEF file names, the stream readers and
        /// the acknowledgment version used while building schemas and acknowledgments.
        /// </summary>
        private SefFileReader _sefFileReader;
        #endregion

        #region Public Fields

        /// <summary>
        /// Copied from FileParser after analysis. A TA1 file is moved to its acknowledgment folder
        /// and logged, with no compliance check.
        /// </summary>
        public bool IsTA1_File { get; private set; }
        public bool Is999File { get; private set; }
        public string FileName { get { return _fileName; } }
        /// <summary>
        /// Collected warning lines, one tab-indented line per warning. CheckSegments rebuilds it on
        /// every run, and it stays null until the first run.
        /// </summary>
        public StringBuilder Warning;
        /// <summary>
        /// _message is created by PrepareProcessFileWithEDI for each file, or by the first
        /// AddToMessage call.
        /// </summary>
        public string Message { get { return _message.ToString(); } }

        /// <summary>
        /// Static, so setting it stops work in every instance. It is tested between steps and
        /// inside the segment loop, and each file check and outgoing check sets it back to false
        /// when it starts.
        /// </summary>
        public static bool StopProcess { get; set; }

        /// <summary>
        /// Warnings passed with the trans log row: either the collected warnings or the single
        /// missing-SEF message.
        /// </summary>
        private string[] _warningsArray;
        #endregion

        #region Public log messages

        /// <summary>
        /// ErrorsFound comes from document error and warning events, ParseErrorsFound is read by
        /// the callers, and WarningsFound is true when CheckSegments collected anything.
        /// </summary>
        public bool ErrorsFound = false;
        public bool ParseErrorsFound = false;
        public bool WarningsFound = false;
        /// <summary>
        /// Cleared by each interchange header event and set by the TA1 end event, so false means an
        /// interchange started and its end was not reached. A load failure also clears it.
        /// </summary>
        public bool InterChangeTailFound = false;
        public bool TradingPartnerFound = false;
        /// <summary>
        /// Set by WriteInTransLog when a row already exists under the same partner and file name.
        /// </summary>
        public bool IsDuplicate = false;
        /// <summary>
        /// Set when the error count exceeds the reject count, or when the partner rejects any file
        /// that has errors. WriteInTransLog then sends the file to suspense.
        /// </summary>
        public bool TooManyErrors = false;

        #endregion

        public string TransactionID
        {
            // Reads through to the parser and gives an empty string until a FileParser exists.
            get { return _fileParser != null ? _fileParser.TransactionID : ""; }
        }
        public string VersionID
        {
            get { return _fileParser != null ? _fileParser.VersionID : ""; }
        }
        public SqlToArrayExchange Sql
        {
            get { return _sql; }
        }

        #region Private readonly Fields

        /// <summary>
        /// Set when the warning cap is reached. Create_Message then does not report the file as
        /// incomplete, because the walk ended early.
        /// </summary>
        private bool _fileExceededWarningsLimit;
        /// <summary>
        /// GS03 and GS02 values of every group met in a file check, passed to the acknowledgment
        /// builder. They are recreated for each file.
        /// </summary>
        private List<string> listGS_03;
        private List<string> listGS_02;
        private StringBuilder _message;
        private Registry _reg;
        private FileParser _fileParser;
        /// <summary>
        /// Keyed by trading partner ID; each value joins "file: state" entries with "; " across all
        /// files checked on this instance.
        /// </summary>
        public Dictionary<string, string> DictFiles;
        private InboxManagerProgress _manager;
        private string _strStage;

        #endregion

        /// <summary>
        /// Name of the current step. It appears in the error message when an exception ends
        /// processing and is shown as status when a progress manager is attached.
        /// </summary>
        private string GstrStage
        {
            get { return _strStage; }
            set
            {
                _strStage = value;
                if (_manager != null)
                {
                    _manager.StatusProcessFile = _strStage;
                }
            }
        }

        /// <summary>
        /// SearchForAnotherProgram is read once here; the field is readonly, so the value holds for
        /// the life of the instance.
        /// </summary>
        public ComplianceCheck()
        {
            DictFiles = new Dictionary<string, string>();
            _sql = new SqlToArrayExchange();
            _searchForAnotherProgram = ((HIPAABase.RegistryBase)Registry.GetRegistryWrapper()).BooleanValue("SearchForAnotherProgram");
            _reg = Registry.GetRegistryWrapper();
        }
        public ComplianceCheck(LogUtil log)
        {
            DictFiles = new Dictionary<string, string>();
            _sql = new SqlToArrayExchange();
            _searchForAnotherProgram = ((HIPAABase.RegistryBase)Registry.GetRegistryWrapper()).BooleanValue("SearchForAnotherProgram");
            _reg = Registry.GetRegistryWrapper();
        }
        /// <summary>
        /// The screen-only setting belongs to the shared LogExchange instance, so it covers all
        /// logging until Dispose turns it off.
        /// </summary>
        public ComplianceCheck(bool showOnlyOnScreen)
            : this()
        {
            LogExchange.Instance.ShowOnlyOnScreen = showOnlyOnScreen;
        }
        
        #region Public methods

        /// <summary>
        /// Resets the shared screen-only log setting, then releases the library objects, the
        /// connection, the log arrays and the reader. The null-conditional calls let it run after a
        /// partial setup.
        /// </summary>
        public void Dispose()
        {
            LogExchange.Instance.ShowOnlyOnScreen = false;
            ClearFrediObjects();
            _sql?.CloseConnection();
            mitemEDILog?.Dispose();
            _transLogRecord?.Dispose();
            _sefFileReader?.Dispose();
        }

        /// <summary>
        /// Prepares the instance for string checks: makes a FileParser for the given type and
        /// version, finds the SEF file and builds the library objects. If no SEF is found the
        /// objects are not built, so ProcessOutgoingString passes every string. Exceptions are
        /// logged, not thrown.
        /// </summary>
        public void Initialize(string type, string version, string BHT02 = "", TradingPartnerUtility tp = null)
        {
            try
            {
                _fileParser = new FileParser(type, version, BHT02);
                // Cleared first so a failure below leaves checks switched off rather than pointing
                // at a previous document.
                _sefFileLoaded = false;

                string messageToLog;
                // FindSefFile reads TransactionPurpose from the parser, so the parser has to be
                // created first.
                if (!FindSefFile(type, version, out messageToLog))
                {
                    LogExchange.Instance.LogEvent(messageToLog + Environment.NewLine);
                    return;
                }
                LogExchange.Instance.LogEvent(messageToLog);
                // tp may be null. Then no acknowledgment SEF is loaded and both acknowledgment
                // kinds are switched off.
                PrepareFrediObjects(tp);
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage(ex);
            }
        }

        /// <summary>
        /// Checks one incoming file and moves it: TA1 to processed, unrecognised or failing files
        /// to suspense, a 999 to processed once AckFinish succeeds, and everything else to the
        /// inbox under its transaction code. Returns true when the file may go on and false when it
        /// was suspended or could not be handled; newFilePath names where the file now is.
        /// AbortProcessingException is rethrown after the library objects are released.
        /// </summary>
        public bool ProcessFileFromInboxManager(string filePath, InboxManagerProgress inboxManager, out string newFilePath, string payloadId = "", bool isSoap = false)
        {
            // A null manager keeps the one set by an earlier call.
            if (inboxManager != null)
            {
                _manager = inboxManager;
            }
            _isOutgoingFile = false;
            newFilePath = filePath;
            try
            {
                // The inbox directory is required here because a passing file is moved into it.
                if (!PrepareProcessFileWithEDI(filePath, true, true, payloadId))
                {
                    LogExchange.Instance.ErrorMessage("Failed to prepare file to process");
                    return false;
                }
                // Gives back an empty partner object rather than null when none matches, so the
                // ack folder choice and PrepareFrediObjects below can still run.
                var tradingPartner = CheckTradingPartnerInFile();
                if (IsTA1_File)
                {
                    MoveAckFile("TA1", tradingPartner);
                    // For TA1 files the parser's TaOrigFileType is logged as the original type.
                    WriteProcessingInTransLog(_fileParser.TradingPartnerId, _fileName, "TA1", "", 0, _fileParser.TaOrigFileType, payloadId);
                    return true;
                }

                // The SEF is chosen by the transaction and version read from the file, replacing
                // any reader set earlier.
                if (!FindSefFile(_fileParser.TransactionID, _fileParser.VersionID, out string messageToLog))
                {
                    _warningsArray = new[] { messageToLog.TrimStart('\t') };
                    AddToMessage(messageToLog);
                    // For a known partner and a transaction code found in the space-separated
                    // list, a missing SEF does not stop the file. It is treated as complete and
                    // error-free and goes on to the trans log and routing below without a
                    // compliance check.
                    if (TradingPartnerFound && "270 271 276 277 278 820 834 837 999".Contains(_fileParser.TransactionID))
                    {
                        InterChangeTailFound = true;
                        ErrorsFound = false;
                        WarningsGiven = false;
                        AddToMessage("\tFile will still be processed. " + _fileParser.VersionID);
                    }
                    else
                    {
                        AddToMessage("\tThe file's further processing is suspended");
                        LogExchange.Instance.LogSummaryMessage("Not recognized EDI file");
                        // Listed transaction codes go to a folder named by the code under
                        // suspense; anything else goes to SuspendedFiles\Other.
                        newFilePath = "270 271 276 277 278 820 834 837 999".Contains(_fileParser.TransactionID)
                            ? MoveFileToAnotherDirectory(_suspenseDir, FolderTypes.TransactionCode)
                            : MoveFileToAnotherDirectory(_suspenseDir, FolderTypes.Other);
                        return false;
                    }
                }
                else
                {
                    AddToMessage(messageToLog);
                    if (inboxManager != null)
                    {
                        inboxManager.StatusFileName = "Analyzing the file " + _fileName;
                    }
                    GstrStage = "Checking EDI Compliance against SEF File";

                    // The library objects exist only for this check: they are built, used by
                    // CheckEdiFile and released straight after.
                    PrepareFrediObjects(tradingPartner);
                    CheckEdiFile(tradingPartner);
                    ClearFrediObjects();
                }
                // A stop request here returns true with the file left in place and no log row
                // written.
                if (CheckStopProcess()) return true;
                // WriteInTransLog records the file and also picks its destination. It must run
                // before Create_Message, which reads IsDuplicate and the row it stores.
                string suspenseOrInbox = WriteInTransLog(isSoap);
                Create_Message(true, true, payloadId);
                // The string comparison works because WriteInTransLog returns the same
                // _suspenseDir value it was given.
                if (suspenseOrInbox == _suspenseDir)
                {
                    GstrStage = "Moving file for suspension";
                    newFilePath = MoveFileToAnotherDirectory(_suspenseDir, FolderTypes.TransactionCode);
                    return false;
                }

                // Files that passed and are not 999 acknowledgments go to the inbox under their
                // transaction code.
                if (!Is999File)
                {
                    GstrStage = "Moving file for further processing";
                    newFilePath = MoveFileToAnotherDirectory(_inboxDir, FolderTypes.TransactionCode);
                    return true;
                }

                #region 999 Acknowledgement

                // A 999 is moved to processed only when AckFinish succeeds; otherwise it stays
                // where it is and true is still returned.
                if (_fileParser.AckFinish(_sql))
                {
                    GstrStage = "Moving file to Processed folder";
                    MoveAckFile("999", tradingPartner);
                }
                return true;

                #endregion
            }
            catch (AbortProcessingException)
            {
                // Released here because the exception skipped the ClearFrediObjects call on the
                // normal path.
                ClearFrediObjects();
                throw;
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage("Error in ProcessFile method on stage: " + GstrStage);
                LogExchange.Instance.ErrorMessage(ex);
                return false;
            }
        }

        /// <summary>
        ///  File processing when read file in MainForm (Pending Files or Main Form)
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="isOutgoingFile"></param>
        /// <param name="showProcessWindow">False if file is skipped or incomplete</param>
        /// <param name="payloadId"></param>
        /// <param name="isSoap"></param>
        /// <returns></returns>
        public bool ProcessFileFromMainForm(string filePath, bool isOutgoingFile, out bool showProcessWindow, string payloadId = "", bool isSoap = false)
        {
            // showProcessWindow is false unless preparation succeeds, or fails with parse errors
            // found.
            showProcessWindow = false;
            _isOutgoingFile = isOutgoingFile;
            try
            {
                // Directory settings are checked but the inbox is not required, since this path
                // never moves a file to the inbox.
                if (!PrepareProcessFileWithEDI(filePath, false))
                {
                    if (ParseErrorsFound)
                    {
                        showProcessWindow = true;
                    }
                    return false;
                }

                showProcessWindow = true;
                var tradingPartner = CheckTradingPartnerInFile();
                if (IsTA1_File)
                {
                    MoveAckFile("TA1", tradingPartner);
                    // Unlike the inbox path, the original type is logged as empty here.
                    WriteProcessingInTransLog(_fileParser.TradingPartnerId, _fileName, "TA1", "", 0, "", payloadId);
                    return true;
                }

                // With no SEF the message is logged and true is returned without a check or a
                // move.
                if (!FindSefFile(TransactionID, VersionID, out string messageToLog))
                {
                    LogExchange.Instance.LogEvent(messageToLog);
                    return true;
                }
                AddToMessage(messageToLog);
                GstrStage = "Checking EDI Compliance against SEF File";

                PrepareFrediObjects(tradingPartner);
                CheckEdiFile(tradingPartner);
                ClearFrediObjects();

                // A stop request here returns false, unlike the inbox path.
                if (CheckStopProcess()) return false;

                if (!_isOutgoingFile)
                {
                    // Outgoing files are checked but leave no trans log row.
                    WriteInTransLog(isSoap);
                }

                Create_Message(false, true, payloadId);

                // Incoming files whose interchange end was not reached go to suspense; outgoing
                // files are never moved here.
                if (!_isOutgoingFile && !InterChangeTailFound)
                {
                    MoveFileToAnotherDirectory(_suspenseDir, FolderTypes.TransactionCode);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // On an exception the stage and the error are logged and true is returned.
                LogExchange.Instance.ErrorMessage("Error on stage Check File on Compliance: " + GstrStage);
                LogExchange.Instance.ErrorMessage(ex);
                return true; 
            }
        }

        /// <summary>
        /// Validates the directories without requiring the inbox and records the file, then moves
        /// it under its transaction code or under the folder given. When the settings fail, the
        /// path is returned unchanged.
        /// </summary>
        public string MoveToSuspenseDir(string path, string folder = "")
        {
            if (!CheckSettings(false)) return path;
            CheckFileExistance(path);
            if (string.IsNullOrEmpty(folder))
                return MoveFileToAnotherDirectory(_suspenseDir, FolderTypes.TransactionCode);
            return MoveFileToAnotherDirectory(_suspenseDir, FolderTypes.Predefined, folder);
        }

        public bool ProcessOutgoingFile(string filePath, out bool showResults)
        {
            // Clears any stop request left over before this file is checked.
            StopProcess = false;
            Registry registry = Registry.GetRegistryWrapper();
            if (!Convert.ToBoolean(registry.RegistryValue("CheckOutgoing")))
            {
                showResults = false;
                return true;
            }
            bool HaultOutgoing = Convert.ToBoolean(registry.RegistryValue("HaultOutgoing"));
            // The file is checked as outgoing, so it is neither logged in the trans log nor moved.
            if (!ProcessFileFromMainForm(filePath, isOutgoingFile: true, out showResults))
            {
                LogExchange.Instance.LogEvent("----------");
                return false;
            }
            LogExchange.Instance.LogEvent("----------");
            // With HaultOutgoing on, the file passes only with no errors, warnings or parse errors
            // and with the interchange end reached. With it off, only parse errors fail it.
            return HaultOutgoing 
                ? !ErrorsFound && !WarningsFound && !ParseErrorsFound && InterChangeTailFound 
                : !ParseErrorsFound;
        }
        /// <summary>
        /// Depends on Initialize having loaded a SEF; until then every string passes. With
        /// CheckOutgoing off every string passes too.
        /// </summary>
        public bool ProcessOutgoingString(string strToTest, List<Offset> offsets = null)
        {
            if (!_sefFileLoaded) return true;
            Registry registry = Registry.GetRegistryWrapper();
            if (!Convert.ToBoolean(registry.RegistryValue("CheckOutgoing")))
            {
                return true;
            }
            return ProcessString(strToTest, offsets);
        }

        /// <summary>
        /// Loads a string into the document built by Initialize and walks its segments. Returns
        /// true only when nothing was found and the interchange end was reached. A string the
        /// document will not load is logged and treated as passing, while an exception fails the
        /// check.
        /// </summary>
        public bool ProcessString(string strToTest, List<Offset> offsets)
        {
            ErrorsFound = false;
            ParseErrorsFound = false;
            WarningsFound = false;
            InterChangeTailFound = false;
            try
            {
                GstrStage = "Checking EDI Compliance against SEF File";
                if (_oEdiDoc.LoadEdiString(strToTest) != 1)
                {
                    LogExchange.Instance.ErrorMessage("Can't load string for compliance check.");
                    return true;
                }

                CheckEdiString(offsets);
                // Warning was rebuilt by CheckSegments during this check, so it holds only this
                // string's lines.
                if (Warning.Length > 0)
                {
                    LogExchange.Instance.LogEvent(Warning.ToString());
                }

                if (!ErrorsFound && !WarningsFound && !ParseErrorsFound && InterChangeTailFound)
                {
                    LogExchange.Instance.LogEvent("\tNo Warnings");
                }
                return !ErrorsFound && !WarningsFound && !ParseErrorsFound && InterChangeTailFound;
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage("Error in ProcessString method on stage: " + GstrStage);
                LogExchange.Instance.ErrorMessage(ex);
                return false;
            }
        }
        /// <summary>
        /// Writes a trans log row keyed by the trimmed partner ID and file name joined with '*',
        /// e.g. "ABC*claims.edi". Fields 6 to 8 and 11 are left empty; tradingPartnerID must not be
        /// null, because it is trimmed for the key.
        /// </summary>
        public void WriteProcessingInTransLog(string tradingPartnerID, string fileName, string transType, string recordIDs, int recordCount, string origType, string payloadId = "")
        {
            GstrStage = "Writing EDI File Log";
            DynamicArray dynamicArray = new DynamicArray();
            dynamicArray.Field(1).StringValue = transType; // transaction type
            // The date text is converted with the "D" code into field 2 and the time with "MT"
            // into field 3, so the log holds internal date and time values.
            dynamicArray.Iconv(DateTime.Today.ToString("MM/dd/yyyy"), "D", new[] { 2 }); // transaction date
            dynamicArray.Iconv(DateTime.Now.ToString("HH:mm:ss"), "MT", new[] { 3 }); // transaction time
            dynamicArray.Field(4).StringValue = Environment.UserName; // transaction user id
            dynamicArray.Field(5).StringValue = recordIDs; // record ids | semi separated
            dynamicArray.Field(9).StringValue = tradingPartnerID; // trading partner
            dynamicArray.Field(10).StringValue = recordCount.ToString(); // record count | count or string
            // _ackFile holds the last acknowledgment file made on this instance, or is empty after
            // PrepareFrediObjects resets it.
            dynamicArray.Field(12).StringValue = _ackFile;
            dynamicArray.Field(13).StringValue = payloadId; // Payload ID just may be passed in method
            dynamicArray.Field(14).StringValue = origType;
            _sql.WriteInTransLog($"{tradingPartnerID.Trim()}*{fileName}", dynamicArray, null, true); // Trading Partner * File name, DynamicArray Data, no Warnings, not overwrite trans log
            dynamicArray.Dispose();
        }

        /// <summary>
        /// Writes the same row as the short overload plus fields 16 to 21: error text, start and
        /// end stamps, EDI version, a load flag and the path. This overload alone skips the write
        /// when the partner ID is null.
        /// </summary>
        public void WriteProcessingInTransLog(string tradingPartnerID, string fileName, string transType,
            string recordIDs, int recordCount, string origType, DateTime processStartDate,
            DateTime processEndDateTime, string EDIVersion, bool isLoadData, string filePath,
            string errorMsg, string payloadId = "")
        {
            GstrStage = "Writing EDI File Log";
            DynamicArray dynamicArray = new DynamicArray();
            dynamicArray.Field(1).StringValue = transType; // transaction type
            dynamicArray.Iconv(DateTime.Today.ToString("MM/dd/yyyy"), "D", new[] { 2 }); // transaction date
            dynamicArray.Iconv(DateTime.Now.ToString("HH:mm:ss"), "MT", new[] { 3 }); // transaction time
            dynamicArray.Field(4).StringValue = Environment.UserName; // transaction user id
            dynamicArray.Field(5).StringValue = recordIDs; // record ids | semi separated
            dynamicArray.Field(9).StringValue = tradingPartnerID; // trading partner
            dynamicArray.Field(10).StringValue = recordCount.ToString(); // record count | count or string
            dynamicArray.Field(12).StringValue = _ackFile;
            dynamicArray.Field(13).StringValue = payloadId; // Payload ID just may be passed in method
            dynamicArray.Field(14).StringValue = origType;
            
            #region New Fields for Azure DB
            dynamicArray.Field(16).StringValue = errorMsg;
            dynamicArray.Field(17).StringValue = processStartDate.ToString("MM/dd/yyyy HH:mm:ss");
            dynamicArray.Field(18).StringValue = processEndDateTime.ToString("MM/dd/yyyy HH:mm:ss");
            dynamicArray.Field(19).StringValue = EDIVersion;
            // The flag is written as the text "True" or "false".
            dynamicArray.Field(20).StringValue = isLoadData ? "True" : "false";
            dynamicArray.Field(21).StringValue = filePath;
            #endregion
            if (tradingPartnerID != null)
                _sql.WriteInTransLog($"{tradingPartnerID.Trim()}*{fileName}", dynamicArray, null, true); // Trading Partner * File name, DynamicArray Data, no Warnings, not overwrite trans log
            dynamicArray.Dispose();
        }

        /// <summary>
        /// Adds an error code in field 15 and an error message in field 16. The calls in this class
        /// pass an empty partner ID, which gives a key such as "*claims.edi".
        /// </summary>
        public void WriteProcessingInTransLogWithErrors(string tradingPartnerID, string fileName, string transType, string recordIDs, int recordCount, string origType, string payloadId, string errorCode, string errorMessage)
        {
            GstrStage = "Writing EDI File Log";
            DynamicArray dynamicArray = new DynamicArray();
            dynamicArray.Field(1).StringValue = transType; // transaction type
            dynamicArray.Iconv(DateTime.Today.ToString("MM/dd/yyyy"), "D", new[] { 2 }); // transaction date
            dynamicArray.Iconv(DateTime.Now.ToString("HH:mm:ss"), "MT", new[] { 3 }); // transaction time
            dynamicArray.Field(4).StringValue = Environment.UserName; // transaction user id
            dynamicArray.Field(5).StringValue = recordIDs; // record ids | semi separated
            dynamicArray.Field(9).StringValue = tradingPartnerID; // trading partner
            dynamicArray.Field(10).StringValue = recordCount.ToString(); // record count | count or string
            dynamicArray.Field(12).StringValue = _ackFile;
            dynamicArray.Field(13).StringValue = payloadId; // Payload ID just may be passed in method
            dynamicArray.Field(14).StringValue = origType;
            dynamicArray.Field(15).StringValue = errorCode;
            dynamicArray.Field(16).StringValue = errorMessage;
            _sql.WriteInTransLog($"{tradingPartnerID.Trim()}*{fileName}", dynamicArray, null, true); // Trading Partner * File name, DynamicArray Data, no Warnings, not overwrite trans log
            dynamicArray.Dispose();
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Sends nothing when the partner has no e-mail. Otherwise the body is chosen in priority
        /// order: incomplete file, too many errors, errors with the warning text, then a pass with
        /// or without warnings. VM separators between stored addresses become ';'. The method
        /// returns false in every case.
        /// </summary>
        private bool Send_Notice(TradingPartnerUtility pitemTP)
        {
            if (!string.IsNullOrEmpty(pitemTP.Email))
            {
                string strMailBody;
                if (!InterChangeTailFound)
                {
                    strMailBody = "The file was incomplete. Please resend!";
                }
                else if (TooManyErrors)
                {
                    strMailBody = "File Rejected. Too many compliance errors.";
                }
                else if (ErrorsFound)
                {
                    strMailBody = "The following are the Results from the EDI compliance Check" +
                                  Environment.NewLine + Warning + Environment.NewLine +
                                  "The processing of this file has been suspended";
                }
                else
                {
                    strMailBody = WarningsGiven
                        ? "No errors have been found. The following Warnings have been issued by the Parser" +
                          Environment.NewLine + Warning + Environment.NewLine + "The file is scheduled for processing"
                        : "No errors have been found.  The file is scheduled for processing";
                }
                
                MailExchange.SendMail("Acknowledgment of Receipt for your EDI file " + _fileName, strMailBody, new[] { pitemTP.Email.Replace(Unidata.VM, ";") });
            }
            return false;
        }

        /// <summary>
        /// Creates a new SefFileReader on every call and stores the IDs for CheckSegments. On
        /// success the message quotes only the text after the last backslash, so "dir\x837.sef"
        /// gives 'x837.sef'; on failure it quotes the full path.
        /// </summary>
        private bool FindSefFile(string transactionID, string versionID, out string message)
        {
            _sefFileReader = new SefFileReader();
            var exists = _sefFileReader.FindSefFile(transactionID, versionID, _fileParser.TransactionPurpose);
            string currentSefFilepath = _sefFileReader.SefFileName;
            message = exists ? $"\tSEF file '{currentSefFilepath.Substring(currentSefFilepath.LastIndexOf(@"\") + 1)}' loaded for transaction set: '{TransactionID}'" : $"\tNo SEF file {currentSefFilepath} exists";
            _transactionID = transactionID;
            _versionID = versionID;

            return exists;
        }

        /// <summary>
        /// Checks a file without inbox routing. The partner comes from element 8 of the parser's
        /// ISA array and must exist, and a file with no SEF is suspended. After the check
        /// CheckAndSendWorkflow may build a 999, then suspends, sends or moves the file. The
        /// screen-only log setting stays on until Dispose. Returns the check result.
        /// </summary>
        public bool JustCheckFile(string filePath, InboxManagerProgress progressManager, string payloadId = "", bool create999 = false, bool sendToTP = false)
        {
            _manager = progressManager;
            _isOutgoingFile = false;
            bool result = true;
            LogExchange.Instance.ShowOnlyOnScreen = true;
            try
            {
                // Directory settings are not validated, and checkAndSend leaves files for other
                // products where they are.
                if (!PrepareProcessFileWithEDI(filePath, false, false, payloadId, true))
                    return false;
                var tradingPartner = FindTradingPartner(_fileParser.ISA_Array[8]);

                if(tradingPartner == null)
                {
                    LogExchange.Instance.LogEvent($"No trading partner was found with ID {_fileParser.ISA_Array[8]}");
                    return false;
                }

                if (!FindSefFile(TransactionID, VersionID, out string messageToLog))
                {
                    LogExchange.Instance.LogEvent(messageToLog);
                    SuspendFile();
                    return false;
                }

                AddToMessage(messageToLog);
                GstrStage = "Checking EDI Compliance against SEF File";

                PrepareFrediObjects(tradingPartner);
                // No partner is passed, so CheckEdiFile skips the partner rejection rule and the
                // acknowledgment step; CheckAndSendWorkflow builds any 999 instead.
                result = CheckEdiFile(null);
                // Runs before ClearFrediObjects because Create999 passes _oAck and _oTA1 on to the
                // builder.
                CheckAndSendWorkflow(result, create999, sendToTP, tradingPartner, filePath);
                ClearFrediObjects();
                if (CheckStopProcess()) return result;

                Create_Message(false, false, payloadId);
            }
            catch (AbortProcessingException)
            {
                return false;
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage("Error on stage Check File on Compliance: " + GstrStage);
                LogExchange.Instance.ErrorMessage(ex);
                return false;
            }
            return result;
        }

        /// <summary>
        /// Reads and checks the suspense root itself, because these paths skip CheckSettings, then
        /// moves the file into a folder named by the partner ID.
        /// </summary>
        bool SuspendFile()
        {
            var tradingPartner = CheckTradingPartnerInFile();
            if (Registry.GetRegistryWrapper()["Suspense"] == null 
                || string.IsNullOrEmpty((string)Registry.GetRegistryWrapper()["Suspense"]))
            {
                LogExchange.Instance.ErrorMessage("Suspense Directory is not set!");
                return false;
            }
            _suspenseDir = Registry.GetRegistryWrapper()["Suspense"].ToString().TrimEnd('\\');

            if (!Directory.Exists(_suspenseDir))
            {
                LogExchange.Instance.ErrorMessage("Suspense Directory does not exist!");
                return false;
            }
            LogExchange.Instance.LogEvent("Moving file to suspended folder: " + _suspenseDir);
            MoveFileToAnotherDirectory(_suspenseDir, FolderTypes.Predefined, tradingPartner.TradingPartnerId);
            return true;
        }
        /// <summary>
        /// Follows the same steps as SuspendFile but targets the partner's OutFolder under the
        /// outbox root.
        /// </summary>
        bool MoveToOutbox()
        {
            var tradingPartner = CheckTradingPartnerInFile();
            if (Registry.GetRegistryWrapper()["Outbox"] == null
                || string.IsNullOrEmpty((string)Registry.GetRegistryWrapper()["Outbox"]))
            {
                LogExchange.Instance.ErrorMessage("Outbox Directory is not set!");
                return false;
            }
            _outboxDir = Registry.GetRegistryWrapper()["Outbox"].ToString().TrimEnd('\\');

            if (!Directory.Exists(_outboxDir))
            {
                LogExchange.Instance.ErrorMessage("Outbox Directory does not exist!");
                return false;
            }
            MoveFileToAnotherDirectory(_outboxDir, FolderTypes.Predefined, tradingPartner.Folders.OutFolder);
            return true;
        }
        /// <summary>
        /// Follows the same steps as SuspendFile but targets the partner's ProcessedFolder under
        /// the processed root.
        /// </summary>
        bool MoveToProcessed()
        {
            var tradingPartner = CheckTradingPartnerInFile();
            if (Registry.GetRegistryWrapper()["Processed"] == null
                || string.IsNullOrEmpty((string)Registry.GetRegistryWrapper()["Processed"]))
            {
                LogExchange.Instance.ErrorMessage("ProcessedFiles Directory is not set!");
                return false;
            }
            _ProcessedFilesDir = Registry.GetRegistryWrapper()["Processed"].ToString().TrimEnd('\\');

            if (!Directory.Exists(_ProcessedFilesDir))
            {
                LogExchange.Instance.ErrorMessage("ProcessedFiles Directory does not exist!");
                return false;
            }
            MoveFileToAnotherDirectory(_ProcessedFilesDir, FolderTypes.Predefined, tradingPartner.Folders.ProcessedFolder);
            return true;
        }

        /// <summary>
        /// Builds the 999 first whatever the result. A failing file is then suspended; a passing
        /// one is sent by FTP when sendToTP is set and the partner uses FTP, put in the outbox when
        /// sendToTP is set otherwise, and moved to processed when it is not set. Returns the
        /// outcome of that last step.
        /// </summary>
        private bool CheckAndSendWorkflow(bool result, bool create999, bool sendToTP, TradingPartnerUtility tradingPartner, string filePath)
        {
            if (create999)
            {
                Create999(tradingPartner, sendToTP);
            }
            if (!result)
                return SuspendFile();

            if (sendToTP)
            {
                if (tradingPartner.SendMethod == "FTP")
                {
                    return SendFileToTP(filePath, tradingPartner);
                }
                return MoveToOutbox();
            }

            return MoveToProcessed();
        }

        /// <summary>
        /// Command-line variant of JustCheckFile. The file counts as outgoing and the partner is
        /// passed to CheckEdiFile, so the partner's rejection rule applies, while the outgoing flag
        /// skips the acknowledgment step there.
        /// </summary>
        public bool JustCheckFileCMD(string filePath, bool create999 = false, bool sendToTP = false)
        {
            _isOutgoingFile = true;
            bool result = true;
            try
            {
                if (!PrepareProcessFileWithEDI(filePath, false, false, "", true))
                    return false;
                var tradingPartner = FindTradingPartner(_fileParser.ISA_Array[8]);

                if (tradingPartner == null)
                {
                    LogExchange.Instance.LogEvent($"No trading partner was found with ID {_fileParser.ISA_Array[8]}");
                    return false;
                }

                if (!FindSefFile(TransactionID, VersionID, out var message))
                {
                    LogExchange.Instance.ErrorMessage(message);
                    SuspendFile();
                    return false;
                }

                AddToMessage(message);
                // Logged directly because no progress manager is attached on this path.
                LogExchange.Instance.LogEvent("Checking EDI Compliance against SEF File");

                PrepareFrediObjects(tradingPartner);
                result = CheckEdiFile(tradingPartner);
                CheckAndSendWorkflow(result, create999, sendToTP, tradingPartner, filePath);
                ClearFrediObjects();
                if (CheckStopProcess()) return result;

                Create_Message(false, false, "");
            }
            catch (AbortProcessingException)
            {
                return false;
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage("Error on stage Check File on Compliance: " + GstrStage);
                LogExchange.Instance.ErrorMessage(ex);
                return false;
            }
            return result;
        }

        /// <summary>
        /// Sends only when the exchange is in use and the partner's send method is "FTP"; otherwise
        /// false is returned and nothing is sent. Errors are logged and give false.
        /// </summary>
        public bool SendFileToTP(string fileName, TradingPartnerUtility _itemTradingPartner)
        {
            if (!EdiExchange.EdiExchangeIsUsed || _itemTradingPartner == null || _itemTradingPartner.SendMethod != "FTP")
                return false;

            try
            {
                var warningMessage = string.Empty;
                return SendFile.SendFileResponse(_itemTradingPartner, string.Empty, fileName, ref warningMessage);
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage(ex);
                return false;            
            }
        }

        /// <summary>
        /// Try to instantiate edidev objects and interpet if it's installed on the machine
        /// </summary>
        /// <returns>true if ediDev installed</returns>
        public static bool CheckEdiDevInstalled()
        {
            // Any exception while creating the document is taken to mean the library is not
            // available.
            ediDocument obj = null;
            try
            {
                ediDocument.Set(ref obj, new ediDocument());
                obj.Dispose();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Moves a TA1 or 999 into Processed\ackType, with the partner's processed folder in
        /// between for a known partner. If the name is taken it tries a timestamped name, then both
        /// names under the matching suspense path, and if all are taken the file stays put. A file
        /// already at its target is left alone. Needs CheckSettings to have set the processed and
        /// suspense roots.
        /// </summary>
        private void MoveAckFile(string ackType, TradingPartnerUtility TradingPartner)
        {
            string ackDir;
            if (!TradingPartnerFound)
            {
                ackDir = _ProcessedFilesDir + '\\' + ackType;
            }
            else
            {
                ackDir = _ProcessedFilesDir + '\\' + TradingPartner.Folders.ProcessedFolder + '\\' + ackType;
            }
            if (!Directory.Exists(ackDir))
            {
                Directory.CreateDirectory(ackDir);
            }
            var originalAckDir = ackDir;

            ackDir += "\\" + _fileName;
            // Trimmed exact comparison, so paths differing only in case count as different.
            if (ackDir.Trim() == _fullFilePath.Trim())
            {
                LogExchange.Instance.LogEvent("\tCan not move file to " + ackDir + ". " + "Destination folder is the same as original");
                return;
            }
            if (File.Exists(ackDir))
            {
                LogExchange.Instance.LogEvent("\tCan not move file to " + ackDir + ". " + "File is already there");
                // The same timestamped name is reused for the suspense fallback below.
                string newFileName = CreateFileNameWithTimeStamp(_fileName);
                ackDir = originalAckDir + "\\" + newFileName;
                if (!File.Exists(ackDir))
                {
                    LogExchange.Instance.LogEvent("\tFile will be renamed into " + newFileName + ".");
                }
                else
                {
                    if (!TradingPartnerFound)
                    {
                        // Fallback mirrors the processed layout, with the suspense root in its
                        // place.
                        ackDir = _suspenseDir + '\\' + ackType;
                    }
                    else
                    {
                        ackDir = _suspenseDir + '\\' + TradingPartner.Folders.ProcessedFolder + '\\' + ackType;
                    }

                    if (!Directory.Exists(ackDir))
                    {
                        try {
                            Directory.CreateDirectory(ackDir);
                        }
                        catch
                        {
                            LogExchange.Instance.LogEvent("\tCan't create a folder " + ackDir + ". " + "File will be left in its place.");
                            return;
                        }
                    }
                    originalAckDir = ackDir;
                    
                    ackDir += "\\" + _fileName;
                    if (File.Exists(ackDir))
                    {
                        ackDir = originalAckDir + "\\" + newFileName;
                        if (File.Exists(ackDir))
                        {
                            LogExchange.Instance.LogEvent("\tCan not move file to " + ackDir + ". " + "File is already there");
                            return;
                        }
                        LogExchange.Instance.LogEvent("\tFile will be renamed into " + newFileName + ".");
                    }
                }
            }
            // File.Move throws if the target appears in the meantime or the source is gone; both
            // callers catch it in their own handlers.
            File.Move(_fullFilePath, ackDir);
            LogExchange.Instance.LogEvent("\t" + ackType + " file " + _fileName + " has been moved to " + ackDir);
        }


        /// <summary>
        /// Create a new __Timestamped__ file name for specified file
        /// </summary>
        /// <param name="fileName">file name to transform</param>
        /// <returns>New file name</returns>
        private static string CreateFileNameWithTimeStamp(string fileName)
        {
            // Inserts a 16-digit stamp (year down to hundredths of a second) before the last
            // extension: "claims.x12" becomes "claims.<stamp>.x12", and "README" becomes
            // "README.<stamp>". The test is pos > 0, so ".edi" becomes ".edi.<stamp>".
            int pos = fileName.LastIndexOf('.');
            return pos > 0 ?
                fileName.Substring(0, pos) + "." + DateTime.Now.ToString("yyyyMMddHHmmssff") + fileName.Substring(pos)  :
                fileName +  "." + DateTime.Now.ToString("yyyyMMddHHmmssff");
        }

        /// <summary>
        /// Needs mitemEDILog from PrepareProcessFileWithEDI. The date is formatted with the English
        /// culture and converted with "D" into field 6; the time is converted with "MT" into field
        /// 7.
        /// </summary>
        private void UpdateCheckTimeInEdiLog()
        {
            DateTime time = DateTime.Now;
            mitemEDILog.Iconv(time.Date.ToString(StringFunc.EngCulture), "D", new[] { 6 }); // file check date
            mitemEDILog.Iconv(time.ToString("HH:mm:ss"), "MT", new[] { 7 }); // file check time
        }

        private bool CheckStopProcess()
        {
            // Gives true only when a stop was requested, logging any collected warnings first so
            // they are not lost.
            if (!StopProcess) return false; // if not opt out of processing
            if (Warning.Length > 0)
            {
                LogExchange.Instance.LogEvent(Warning.ToString());
            }
            return true;
            
        }

        /// <summary>
        /// Checks in order the stop flag, exchange initialization, then the suspense, outbox and
        /// processed roots, and the inbox when asked. The first failure is logged and gives false.
        /// Each root must be set in the registry and must exist; roots checked before a failure
        /// keep their new values.
        /// </summary>
        private bool CheckSettings(bool checkInbox)
        {
            if (CheckStopProcess())
            {
                LogExchange.Instance.LogEvent("Process stop flag was set to true, processing stopped!");
                return false;
            }

            if (!EdiExchange.EdiExchangeInitialized())
            {
                LogExchange.Instance.ErrorMessage("You need to initialize EDI Exchange!");
                return false;
            }
            var registry = Registry.GetRegistryWrapper();
            if (registry["Suspense"] == null || string.IsNullOrEmpty((string)registry["Suspense"]))
            {
                LogExchange.Instance.ErrorMessage("Suspense Directory is not set!");
                return false;
            }
            _suspenseDir = registry["Suspense"].ToString().TrimEnd('\\');

            if (!Directory.Exists(_suspenseDir))
            {
                LogExchange.Instance.ErrorMessage("Suspense Directory does not exist!");
                return false;
            }
            if (registry["Outbox"] == null || string.IsNullOrEmpty((string)registry["Outbox"]))
            {
                LogExchange.Instance.ErrorMessage("Outbox Directory is not set!");
                return false;
            }
            _outboxDir = registry["Outbox"].ToString().TrimEnd('\\');

            if (!Directory.Exists(_outboxDir))
            {
                LogExchange.Instance.ErrorMessage("Outbox Directory does not exist!");
                return false;
            }
            if (registry["Processed"] == null || string.IsNullOrEmpty((string)registry["Processed"]))
            {
                LogExchange.Instance.ErrorMessage("ProcessedFiles Directory is not set!");
                return false;
            }
            _ProcessedFilesDir = registry["Processed"].ToString().TrimEnd('\\');

            if (!Directory.Exists(_ProcessedFilesDir))
            {
                LogExchange.Instance.ErrorMessage("ProcessedFiles Directory does not exist!");
                return false;
            }

            if (checkInbox)
            {
                if (registry["Inbox"] == null || string.IsNullOrEmpty((string)registry["Inbox"]))
                {
                    LogExchange.Instance.ErrorMessage("Inbox Directory is not set!");
                    return false;
                }
                _inboxDir = registry["Inbox"].ToString().TrimEnd('\\');

                if (!Directory.Exists(_inboxDir))
                {
                    LogExchange.Instance.ErrorMessage("Inbox Directory does not exist!");
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Sets _fullFilePath and _fileName for later moves and messages. The name is the text
        /// after the last backslash or platform separator, so "in\batch\claims.edi" gives
        /// "claims.edi", and a bare name is kept whole because pos is -1.
        /// </summary>
        private bool CheckFileExistance(string filePath)
        {
            if (CheckStopProcess())
            {
                LogExchange.Instance.LogEvent("process stop flag was set to true, processing will stop!");
                return false;
            }
            if (string.IsNullOrWhiteSpace(filePath))
            {
                LogExchange.Instance.ErrorMessage("No File Specified");
                return false;
            }
            _fullFilePath = filePath;
            if (!File.Exists(_fullFilePath))
            {
                LogExchange.Instance.ErrorMessage("File '" + _fullFilePath + "' doesn't exist");
                _fullFilePath = "";
                return false;
            }
            
            int pos = filePath.LastIndexOfAny(new[] { '\\', Path.DirectorySeparatorChar });
            _fileName = filePath.Substring(pos + 1);

            return true;
        }
        /// <summary>
        /// TransactionCode moves to root\&lt;transaction ID&gt;, Other to
        /// root\SuspendedFiles\Other, and Predefined to root\&lt;folder given&gt;.
        /// </summary>
        enum FolderTypes
        {
            TransactionCode,
            Other,
            Predefined
        }
        /// <summary>
        /// Moves the current file into a subfolder of rootFolder, creating the folder, and returns
        /// the new path. If the file is already there its path is returned with no move. On a name
        /// clash it tries a timestamped name and deletes an older file of that name. If the delete
        /// fails, or any error occurs, the file stays and the original path is returned.
        /// </summary>
        private string MoveFileToAnotherDirectory(string rootFolder, FolderTypes type, string folderName = "")
        {
            string fileDestination = "";

            switch (type)
            {
                case FolderTypes.TransactionCode:
                    fileDestination = rootFolder + "\\" + TransactionID;
                    break;
                case FolderTypes.Other:
                    fileDestination = rootFolder + "\\SuspendedFiles\\Other";
                    break;
                case FolderTypes.Predefined:
                    fileDestination = rootFolder + "\\" + folderName;
                    break;
            }

            string pathSuspended = "";
            try
            {
                if (!Directory.Exists(fileDestination))
                {
                    Directory.CreateDirectory(fileDestination);
                }
                pathSuspended = fileDestination + "\\" + _fileName;
                // Exact string comparison; a path spelled differently is treated as a different
                // place.
                if (pathSuspended == _fullFilePath)
                {
                    AddToMessage(("\tThe file is already in: " + pathSuspended));
                    return pathSuspended;
                }
                if (File.Exists(pathSuspended))
                {
                    AddToMessage(("\tThe file with the same name already exists in: " + pathSuspended));
                    string newFileName = CreateFileNameWithTimeStamp(_fileName);
                    AddToMessage("\tCurrent file will be renamed into " + newFileName);
                    pathSuspended = fileDestination + "\\" + newFileName;
                    if (File.Exists(pathSuspended))
                    {
                        AddToMessage(("\tThe file with the same name already exists in: " + pathSuspended));
                        try
                        {
                            File.Delete(pathSuspended);
                            AddToMessage(("\tThe old file is deleted: " + pathSuspended));
                        }
                        catch
                        {
                            AddToMessage("\tThe file will be left in " + _fullFilePath);
                            return _fullFilePath;
                        }
                    }
                }
                File.Move(_fullFilePath, pathSuspended);
                AddToMessage("\tThe file was moved to: " + pathSuspended + System.Environment.NewLine + "\ton " + DateTime.Now.Date.ToShortDateString() + " at " + DateTime.Now.ToShortTimeString());
                return pathSuspended;
            }
            catch (Exception e)
            {
                string logMsg = "Path to move: " + pathSuspended + System.Environment.NewLine + e.Message;
                LogExchange.Instance.ErrorMessage(logMsg);
            }
            return _fullFilePath;
        }

        /// <summary>
        /// Appends to the current file's message, writes the same text to the log and raises
        /// MessageUpdated. Null or empty text does nothing.
        /// </summary>
        private void AddToMessage(string messageToAdd)
        {
            if (string.IsNullOrEmpty(messageToAdd)) return;
            if (_message == null)
                _message = new StringBuilder();
            _message.AppendLine(messageToAdd);
            LogExchange.Instance.LogEvent(messageToAdd);
            InvokeMessageUpdated();
        }

        /// <summary>
        /// Raised after every AddToMessage so a window can refresh the growing message text.
        /// </summary>
        public event EventHandler MessageUpdated;

        void InvokeMessageUpdated() => MessageUpdated?.Invoke(this, EventArgs.Empty);

        #endregion

        /// <summary>
        /// Returns null when no partner matches, unlike CheckTradingPartnerInFile.
        /// TradingPartnerFound is updated either way.
        /// </summary>
        public TradingPartnerUtility FindTradingPartner(string tradingPartnerId)
        {
            GstrStage = "Check if Trading Partner is on File";
            var retTp = _sql.ReadTradingPartnerUtilitySQLObject(tradingPartnerId);
            if (retTp == null)
            {
                TradingPartnerFound = false;
            }
            else
            {
                TradingPartnerFound = true;
                _tradingPartnerName = retTp.Name;
            }
            return retTp;
        }

        public TradingPartnerUtility CheckTradingPartnerInFile()
        {
            GstrStage = "Check if Trading Partner is on File";
            TradingPartnerUtility retTp;
            // Uses the extended lookup when the parser already holds a partner object, and the
            // plain lookup by ID otherwise.
            retTp = _fileParser._objTradingPartner != null
                ? _sql.ReadTradingPartnerSQLEx(_fileParser.TradingPartnerId, _fileParser._objTradingPartner)
                : _sql.ReadTradingPartnerUtilitySQLObject(_fileParser.TradingPartnerId);

            if (retTp == null)
            {
                TradingPartnerFound = false;
                retTp = new TradingPartnerUtility();
            }
            else
            {
                TradingPartnerFound = true;
                _tradingPartnerName = retTp.Name;
            }
            return retTp;
        }
        
        /// <summary>
        /// Fills the file's log row, resolves the payload ID and picks the destination. Duplicates
        /// (an existing row for partner and file name) go to suspense and leave the log unchanged;
        /// SOAP files skip that test. Otherwise the file goes to the inbox only when the partner is
        /// known, the interchange end was reached and the error count is acceptable. Returns the
        /// chosen root.
        /// </summary>
        private string WriteInTransLog(bool isSoap = false)
        {
            string payloadId = "";
            GstrStage = "Writing EDI File Log";
            mitemEDILog.Field(1).StringValue = TransactionID; // transaction type
            mitemEDILog.Field(9).StringValue = _fileParser.TradingPartnerId.Trim(); // trading partner
            mitemEDILog.Field(12).StringValue = _ackFile; // Acknowledgment File
            if (Is999File)
            {
                // Only a 999 records the type of the transaction it acknowledges.
                mitemEDILog.Field(14).StringValue = _fileParser.ackMaster.OriginalTransactionType; // Original Type
            }

            var cmdLine = Environment.GetCommandLineArgs();
            // A single argument with three comma-separated parts carries the payload ID as its
            // third part, so "a,b, P1" gives "P1".
            if (cmdLine.Length == 2)
            {
                var args = cmdLine[1].Split(',');
                if (args.Length == 3)
                {
                    mitemEDILog.Field(13).StringValue = payloadId = args[2].Trim();
                }
            }
            else if (mitemEDILog.Field(12).StringValue.Contains("\\"))
            {
                // payload id and file name is the same for Soap
                string fullname;
                // The payload ID is the acknowledgment file's name without its last extension, so
                // "out\ack123.999" gives "ack123".
                mitemEDILog.Field(13).StringValue = payloadId = fullname = mitemEDILog.Field(12).StringValue.Substring(mitemEDILog.Field(12).StringValue.LastIndexOf(@"\") + @"\".Length);
                if (mitemEDILog.Field(12).StringValue.Contains("."))
                    mitemEDILog.Field(13).StringValue = payloadId = fullname = fullname.Substring(0, fullname.LastIndexOf('.'));
            }

            string suspenseOrInbox;

            // On a match, out _transLogRecord receives the existing row.
            if (!isSoap && _sql.ReadTransLog($"{_fileParser.TradingPartnerId.Trim()}*{_fileName}", out _transLogRecord))
            {
                IsDuplicate = true;
                suspenseOrInbox = _suspenseDir;
            }
            else
            {
                suspenseOrInbox = (TradingPartnerFound && InterChangeTailFound && !TooManyErrors) ? _inboxDir : _suspenseDir;
                if (suspenseOrInbox == _suspenseDir)
                {
                    // Marks the row so the log shows why the file did not go to the inbox.
                    mitemEDILog.Field(15).StringValue = "Suspended";
                    mitemEDILog.Field(16).StringValue = "File did not pass compliance check";
                }
                _sql.WriteInTransLog($"{_fileParser.TradingPartnerId.Trim()}*{_fileName}", mitemEDILog, _warningsArray, false);
                _transLogRecord = mitemEDILog;
            }
            return suspenseOrInbox;
        }

        /// <summary>
        /// Returns the RejectCount registry value when Reject parses as true, and -1 otherwise. For
        /// example Reject "True" with RejectCount "5" gives 5, Reject "False" gives -1, and
        /// RejectCount "abc" gives -1 because the failed TryParse would have left 0.
        /// </summary>
        private static int GetRejectCount()
        {
            Registry registry = Registry.GetRegistryWrapper();
            int rejectCount = -1;
            bool.TryParse(registry.RegistryValue("Reject"), out bool rejectionEnabled);
            if (rejectionEnabled && !int.TryParse(registry.RegistryValue("RejectCount"), out rejectCount))
            {
                rejectCount = -1;
            }
            return rejectCount;
        }

        /// <summary>
        /// Resets the per-file flags, validates the settings and the file, starts the message and
        /// has the parser read the envelope. Returns false for unreadable files (moved to
        /// SuspendedFiles\Other when incoming), for files left to another program and for a split
        /// 835. Returns true for TA1 files and for files ready for the check. mitemEDILog is
        /// created only on the split and ready paths.
        /// </summary>
        private bool PrepareProcessFileWithEDI(string filePath, bool checkInboxExistence, bool checkSettings = true, string payloadId = "", bool checkAndSend = false)
        {
            GstrStage = "Process file";
            StopProcess = false;
            ErrorsFound = false;
            ParseErrorsFound = false;
            WarningsGiven = false;
            WarningsFound = false;
            InterChangeTailFound = false;
            TooManyErrors = false;
            IsTA1_File = false;
            Is999File = false;
            listGS_02 = new List<string>();
            listGS_03 = new List<string>();

            // A parser made by Initialize is kept; otherwise a default one is created.
            if (_fileParser == null)
                _fileParser = new FileParser();

            GstrStage = "Check settings";
            if (checkSettings && !CheckSettings(checkInboxExistence)) return false;
            GstrStage = "Check the file";
            if (!CheckFileExistance(filePath)) return false;
            
            // The header is logged without its trailing new line, so the log line does not
            // end with a blank line.
            _message = new StringBuilder($"\t---> Compliance Check\n\tFilename: {_fileName}{Environment.NewLine}");
            LogExchange.Instance.LogEvent(Message.Substring(0, Message.Length - Environment.NewLine.Length)); // message excluding new line at the end

            GstrStage = "Analyzing the file with EDIware";
            // CheckStopProcess and AddToMessage are passed in so the parser can stop early and add
            // to the same message.
            if (!_fileParser.AnalyzeFile(_sql, _fullFilePath, _fileName, _isOutgoingFile, CheckStopProcess, AddToMessage))
            {
                AddToMessage("\tThe file was not recognized as a valid EDI file." + Environment.NewLine + "\t" + _fileParser.ErrorMessage);
                // Logged with an empty partner, since none could be read from the file.
                WriteProcessingInTransLogWithErrors("", _fileName, "", "", 0, "", payloadId, "Suspended", "The file was not recognized as a valid EDI file.");
                if (!_isOutgoingFile)
                {
                    AddToMessage("\tIt will not be processed");
                    // CheckSettings runs here only when it was skipped above, so the suspense root
                    // is known before the move.
                    if (checkSettings || CheckSettings(false))
                        MoveFileToAnotherDirectory(_suspenseDir, FolderTypes.Other);
                }
                return false;
            }
            IsTA1_File = _fileParser.IsTA1_File;
            Is999File = _fileParser.Is999File;
            if (IsTA1_File) return true;

            // With checkAndSend, only files whose transaction matches the licensed product code
            // are checked; the rest are reported as left for the program AppSearcher names.
            if (checkAndSend && TransactionID != ProgramLicense.CurrentLicense.Details.ProductCode)
            {
                AppSearcher.FindAppName(TransactionID, out string appName);

                AddToMessage($"\tFile will be left in Inbox for {appName}");
                return false;
            }

            // 999 and outgoing files are always checked here, whatever product they belong to.
            if (!Is999File && !_isOutgoingFile && NeedAnotherProgramForFile(filePath)) return false;

            var registry = Registry.GetRegistryWrapper();
            // When SplitFile is on and the 835 splits, the original moves to
            // Processed\<partner>\835 and the instance switches to the new file. False is still
            // returned, so the caller stops here.
            if (TransactionID == "835" && ((HIPAABase.RegistryBase)registry).BooleanValue("SplitFile"))
            {
                FileSplitter.Splitter835 split835 = new FileSplitter.Splitter835(filePath);
                if (split835.Split())
                {
                    LogExchange.Instance.LogEvent("\tFile split into " + split835.TransactionCounter + " files.");
                    var dir = _ProcessedFilesDir + "\\" + split835.TradingPartner.Trim() + "\\835";
                    if (!Directory.Exists(dir))
                        Directory.CreateDirectory(dir);
                    // Moved under FileName before _fileName is replaced below.
                    File.Move(filePath, dir + "\\" + FileName);

                    this._fileName = split835.newFileName;
                    this._fullFilePath = split835.newFilePath;

                    LogExchange.Instance.LogEvent("\tOriginal file moved to Processed Files.");
                    mitemEDILog = new DynamicArray();
                    return false;
                }

            }
            mitemEDILog = new DynamicArray();
            return true;
        }

        /// <summary>
        /// Gives false when the file's transaction is this product's. With SearchForAnotherProgram
        /// off, any other file is left in the inbox with a message and true is returned. With it
        /// on, only listed transaction codes are passed to AppSearcher.FindAnotherApp, whose answer
        /// is returned; other codes are checked here.
        /// </summary>
        private bool NeedAnotherProgramForFile(string filePath)
        {
            if (TransactionID == ProgramLicense.CurrentLicense.Details.ProductCode) return false;
            if (!_searchForAnotherProgram)
            {
                if (string.IsNullOrEmpty(TransactionID))
                {
                    AddToMessage("\tCould not identify Transaction ID in this file.");
                }
                else
                {
                    AddToMessage($"\tThis file is an {TransactionID}.");
                }

                if (AppSearcher.FindAppName(TransactionID, out string appName))
                {
                    AddToMessage($"\tFile will be left in Inbox for {appName}");
                }
                else
                {
                    AddToMessage("\tFile will be left in Inbox");
                }
                return true;
            }

            if (!"270 271 276 277 278 820 834 835 837".Contains(TransactionID)) return false;
            return AppSearcher.FindAnotherApp(TransactionID, filePath, AddToMessage);
        }

        #region Fredi
        /// <summary>
        /// Cap on collected warnings for one check. Reaching it adds a limit line and ends the
        /// segment walk.
        /// </summary>
        private const int ShownErrorsLimitInFile = 3000;
        
        private readonly bool _searchForAnotherProgram;
        /// <summary>
        /// Counts raised by document events during loading and reported by Create_Message; each
        /// check resets them.
        /// </summary>
        private long _lngMemberCount;
        private long _lngClaimCount;
        private long _lngTransactionCount;
        private int _intInterChangeCount;
        private int _intGroupCount;
        private string _ackFile;
        /// <summary>
        /// Set when the partner asks for acknowledgments (Send997). It loads the acknowledgment SEF
        /// and makes AfterCheckingEdiFile build one.
        /// </summary>
        private bool _createAckFile;

        private readonly SqlToArrayExchange _sql;

        /// <summary>
        /// Builds a fresh document in strict cursor mode and its schema set, loads the
        /// acknowledgment SEF when needed and then the transaction SEF from the reader's streams,
        /// and sets up the two acknowledgment objects from the partner's options. It then imports
        /// the schemas and subscribes to document events. Any failure is logged and returns with
        /// _sefFileLoaded false, so later checks do nothing.
        /// </summary>
        private void PrepareFrediObjects(TradingPartnerUtility tradingPartner)
        {
            _sefFileLoaded = false;
            GstrStage = "declaring the FREDI objects";
            // Cleared so a row written later does not carry an acknowledgment file from a previous
            // check.
            _ackFile = "";
            ediDocument.Set(ref _oEdiDoc, new ediDocument());

            _oEdiDoc.CursorType = DocumentCursorTypeConstants.DocumentCursorStrict;
            _oEdiDoc.set_Option(DocumentOptionIDConstants.OP_UseInterchangeNoteProcessing, 1);
            _oEdiDoc.set_Option(DocumentOptionIDConstants.OP_LoadEDIDocument, 1);
            ediSchemas.Set(ref _oSchemas,
                           _oEdiDoc.GetSchemas());
            _oSchemas.EnableStandardReference = false;
            _oSchemas.set_Option(SchemasOptionIDConstants.OP_SetAsDefaultSEF, 1);

            GstrStage = "Load schemas " + _sefFileReader.SefFileName;
            _createAckFile = false;
            if (tradingPartner != null && tradingPartner.Options.Send997)
            {
                _createAckFile = true;
                // Loaded only when the partner asks for acknowledgments; a failure ends setup
                // before the transaction SEF is read.
                if(!TryLoadSEFFileSchema(_sefFileReader.SEFFileAERR, SchemaTypeIDConstants.SEFFileSchema, _sefFileReader._sefAERR_StreamReader))
                {
                    LogExchange.Instance.LogEvent("Couldn't read SEF-file for Acknowledgment");
                    return;
                }
            }
            if(!TryLoadSEFFileSchema(_sefFileReader.SefFileName, SchemaTypeIDConstants.SEFFileSchema, _sefFileReader._sefStreamReader))
            {
                LogExchange.Instance.LogEvent("Couldn't read SEF-file");
                return;
            }

            GstrStage = "Set acknowledgment";

            ediAcknowledgment.Set(ref _oTA1,
                                  _oEdiDoc.GetAcknowledgment());
            ediAcknowledgment.Set(ref _oAck,
                                  _oEdiDoc.GetAcknowledgment());
            if (tradingPartner != null)
            {
                // TA1 is enabled only when the parser's acknowledgment-requested value is "1".
                _oTA1.EnableInterchangeAcknowledgment = _fileParser.AckRequested == "1";
                if (_createAckFile)
                {
                    // An acknowledgment SEF whose name contains "999" selects implementation
                    // acknowledgment; any other name selects functional acknowledgment.
                    if (_sefFileReader.SEFFileAERR.Contains("999"))
                    {
                        _oAck.EnableImplementationAcknowledgment = true;
                    }
                    else
                    {
                        _oAck.EnableFunctionalAcknowledgment = true;
                    }
                    // Strict mode applies when the partner rejects bad files or RejectCount is
                    // "0": the group, set and interchange are then not accepted if they contain
                    // errors.
                    if (tradingPartner.Options.RejectBadFiles || _reg.RegistryValue("RejectCount") == "0")
                    {
                        _oAck.AcceptGroupWithErrors = false;
                        _oAck.AcceptSetWithErrors = false;
                        _oTA1.AcceptTA1withErrors = false;
                    }
                    else
                    {
                        _oAck.AcceptGroupWithErrors = true;
                        _oAck.AcceptSetWithErrors = true; // this allows us to see many more error                      

                        _oTA1.AcceptTA1withErrors = true;
                    }
                }
                else
                {
                    _oAck.EnableImplementationAcknowledgment = false;
                    _oAck.EnableFunctionalAcknowledgment = false;
                }
            }
            else
            {
                _oAck.EnableFunctionalAcknowledgment = false;
                _oTA1.EnableInterchangeAcknowledgment = false;
            }

            GstrStage = "Import schemas";
            // Import returning 0 means the loaded schemas could not be taken in, so the check
            // stays switched off.
            if (_oSchemas.Import() == 0)
            {
                LogExchange.Instance.LogEvent("Couldn't load SEF-file");
                return;
            }

            // Each call subscribes a new document, so a document never holds the handlers twice.
            _oEdiDoc.EventNotify += OEdiDoc_EventNotify; // add notification to the event
            if (_manager != null)
            {
                _oEdiDoc.ProgressNotify += OEdiDoc_ProgressNotify;
            }

            _sefFileLoaded = true;
        }

        /// <summary>
        /// Loads a schema by name and feeds it the SEF text from the stream. A rejected schema
        /// string gives false at once. An exception is retried after 150 ms, with attempts 0 to 3,
        /// before it is logged and false is returned.
        /// </summary>
        private bool TryLoadSEFFileSchema(string sefFileName, SchemaTypeIDConstants schemaType,
            StreamReader sefStreamReader, int attemptCount = 0)
        {
            try
            {
                using (ediSchema schema = _oEdiDoc.LoadSchema(sefFileName, schemaType))
                {
                    if (schema.PutSchemaString(sefStreamReader.ReadToEnd()) != 1)
                        return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                if (attemptCount < 3)
                {
                    LogExchange.Instance.LogEvent($"Try to load SEF File attempt count {attemptCount}");
                    System.Threading.Thread.Sleep(150);
                    attemptCount++;
                    return TryLoadSEFFileSchema(sefFileName, schemaType, sefStreamReader, attemptCount);
                }
                LogExchange.Instance.ErrorMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// Checks edi file passed to StartProcessFile method
        /// </summary>
        /// <param name="tradingPartner">Trading partner in case of processing file from inbox</param>
        /// <returns>true if no errors found</returns>
        public bool CheckEdiFile(TradingPartnerUtility tradingPartner)
        {
            // The check time is stamped before anything else, so even an unloaded or stopped check
            // records it.
            UpdateCheckTimeInEdiLog();
            if (!_sefFileLoaded) return false;
            if (CheckStopProcess()) return false;

            // Reset before loading because the document's events increment these counters during
            // LoadEdi.
            _lngClaimCount = 0;
            _lngMemberCount = 0;
            _lngTransactionCount = 0;
            _intGroupCount = 0;
            _intInterChangeCount = 0;
            // Assumed true until an interchange header event clears it.
            InterChangeTailFound = true;

            _fileExceededWarningsLimit = false;

            #region Reject Settings

            var rejectCount = GetRejectCount();
            // A parsed partner that rejects bad files forces a reject count of 0, overriding the
            // registry value.
            if (_fileParser._objTradingPartner != null && _fileParser._objTradingPartner.Options.RejectBadFiles)
            {
                rejectCount = 0;
            }
            // With a zero reject count, the acknowledgments are switched to reject anything with
            // errors.
            if(_oAck != null && _oAck.AcceptGroupWithErrors && rejectCount == 0)
            {
                RejectFileIn999();
            }
            // Flags already set by earlier events also switch the acknowledgments to rejection.
            if(ErrorsFound || ParseErrorsFound || !InterChangeTailFound)
            {
                RejectFileIn999();
            }
            #endregion

            ediWarning oWarning = null;
            GstrStage = "LoadEDI method " + _fullFilePath;

            // LoadEdi returning 0 means the document could not be loaded. Its load warnings are
            // logged, but not counted or added to Warning, and the file is treated as incomplete
            // and failed.
            if (_oEdiDoc.LoadEdi(_fullFilePath) == 0)
            {
                ediWarnings oWarnings = null;
                oWarnings = _oEdiDoc.GetWarnings();
                // The list must hold comma-separated integers, such as "100,200", because each
                // entry goes through int.Parse.
                if (((HIPAABase.RegistryBase)_reg).BooleanValue("IgnoredCodesEnabled"))
                {
                    foreach (int code in ((HIPAABase.RegistryBase)_reg).StringValue("IgnoredCodesList")
                                             .Split(',')
                                             .Select(int.Parse)
                                             .ToList())
                        oWarnings.DisableEdiError(code);
                }
                // When errors are accepted and a reject count is in force, a load warning count at
                // or below that count switches the acknowledgments to rejection.
                if (_oAck != null && _oAck.AcceptGroupWithErrors && rejectCount >= 0)
                {
                    if (oWarnings.Count <= rejectCount)
                    {
                        RejectFileIn999();
                    }
                }
                for (int i = 1; i <= oWarnings.Count; i++)
                {
                    ediWarning.Set(ref oWarning,
                                   oWarnings.get_Warning(i));
                    LogExchange.Instance.LogEvent($"Error while load file: {oWarning.Code} {oWarning.Description}");
                }
                InterChangeTailFound = false;
                return false;
            }

            // True from CheckSegments means a stop was requested. The error count is then not
            // logged, and the reject decision and acknowledgments are skipped.
            if (CheckSegments(true, null))
            {
                return _errorsCount == 0;
            }
            if (CheckStopProcess()) return _errorsCount == 0;

            // Save errors count
            mitemEDILog.Field(8).StringValue = _errorsCount.ToString(StringFunc.EngCulture); // error count
            // Example: rejectCount 5 with 6 collected messages sets TooManyErrors, 5 messages do
            // not, and -1 (rejection off) never sets it here.
            if(rejectCount >= 0)
            {
                if(_errorsCount > rejectCount)
                {
                    TooManyErrors = true;
                }
            }

            if (tradingPartner != null)
            {
                // A partner that rejects bad files fails the file on its first collected message.
                if (tradingPartner.Options.RejectBadFiles && _errorsCount > 0)
                {
                    TooManyErrors = true;
                    LogExchange.Instance.LogEvent($"\tFile was rejected according to Trading Partner's File Rejection Settings");
                }
                // Outgoing files stop here, before acknowledgments are built.
                if (_isOutgoingFile) return _errorsCount == 0;

                AfterCheckingEdiFile(tradingPartner);
            }

            return _errorsCount == 0;
        }

        /// <summary>
        /// Turns off acceptance of errors on both acknowledgment objects, so any error rejects the
        /// group, the set and the interchange. Needs the objects made by PrepareFrediObjects.
        /// </summary>
        private void RejectFileIn999()
        {
            _oAck.AcceptGroupWithErrors = false;
            _oAck.AcceptSetWithErrors = false;
            _oTA1.AcceptTA1withErrors = false;
        }

        /// <summary>
        /// Maps a range of lines in a checked string to a shift that gives the matching line in the
        /// full document; both ends of the range are included.
        /// </summary>
        public struct Offset
        {
            public long StartLine;
            public long EndLine;
            public long LineOffset;

            public Offset(long stLine, long endLine, long offset)
            {
                StartLine = stLine;
                EndLine = endLine;
                LineOffset = offset;
            }

            public bool IsInRange(long line)
            {
                return line >= StartLine && line <= EndLine;
            }
        }

        /// <summary>
        /// String counterpart of CheckEdiFile, with no reject settings, log fields or
        /// acknowledgments. The caller loads the string into the document first.
        /// </summary>
        private void CheckEdiString(List<Offset> offsets)
        {
            if (!_sefFileLoaded) return;
            if (CheckStopProcess()) return;

            _lngClaimCount = 0;
            _lngMemberCount = 0;
            _lngTransactionCount = 0;
            _intGroupCount = 0;
            _intInterChangeCount = 0;
            InterChangeTailFound = true;

            CheckSegments(false, offsets);
        }
        /// <summary>
        /// Walks the EDI segments, checks claim and payment balances and collects the parser warnings
        /// </summary>
        /// <param name="isFile">EDI is a 'document' when <paramref name="isFile"/> is true and 'string' when false</param>
        /// <returns>true if processing was stopped.</returns>
        private bool CheckSegments(bool isFile, List<Offset> offsets)
        {
            // Counts parser warnings and balance messages together and becomes _errorsCount at the
            // end.
            int warningCount = 0;
            string lastErrorMessage = "";
            // Holds the last warning text added, so an immediate repeat is dropped.
            var descriptionBuilder = new StringBuilder(300);
            Warning = new StringBuilder();
            List<string> warningsList = new List<string>();


            _errorsCount = 0;
            // Index of the last parser warning already read, so each pass handles only new
            // entries.
            int lastWarningIndex = 0;
            string reason = isFile? "File": "String";
            // The loop advances with Next() before its checks, so the balance and address checks
            // see the segment just reached. The first segment gets only the GS test.
            ediDataSegment.Set(ref _oSegment, _oEdiDoc.FirstDataSegment);

            // When on, the library error with the listed code is disabled before the walk starts.
            bool isPatientQualifierIDAllowed = ((HIPAABase.RegistryBase)_reg).BooleanValue("AllowPatientIDAndQualifier");
            #region 837 and 835 members
            // Running totals for the 837 and 835 balance checks, reset at ST, claim and line
            // boundaries as shown below.
            decimal PaymentAmount, SumOfClaimPayments, SumOfLinePayments, ClaimPaymentAmount, LinePayment, ProviderLevelAdjustment;
            decimal LineCharge, SumOfLineCharges, LineDeductions, ClaimCharge, SumOfLineDeductions, SumOfClaimLevelDeductions;
            int LineCounter, claimCounter;
            int CAS_Count;
            PaymentAmount = default;
            SumOfClaimPayments = default;
            ClaimPaymentAmount = default;
            ClaimCharge = default;
            LinePayment = default;
            SumOfLinePayments = default;
            SumOfLineDeductions = default;
            SumOfClaimLevelDeductions = default;
            SumOfLineCharges = default;
            ProviderLevelAdjustment = default;
            LineCharge = default;
            ediDataElements elements;
            decimal amount = default;
            LineDeductions = default;
            claimCounter = 0;
            LineCounter = 0;
            string currentClaimId = "";
            int claimLineNumber = 0, serviceLineNumber = 0;
            // Set by CAS segments of the claim loop (2100) or of any other loop within the current
            // claim, and cleared at each CLP.
            bool claimLevelAdjudication = false, lineLevelAdjudication = false;
            #endregion

            ediWarnings oWarnings = null;
            if (isPatientQualifierIDAllowed)
            {
                ediWarnings.Set(ref oWarnings, _oEdiDoc.GetWarnings());
                oWarnings.DisableEdiError(13832);
            }
            while (_oSegment != null)
            {
                if (CheckStopProcess())
                    return true;

                try
                {
                    // Only file checks collect GS02 and GS03 values, which the acknowledgment
                    // needs.
                    if (isFile && _oSegment.ID == "GS")
                    {
                        listGS_02.Add(_oSegment.get_DataElement(2).Value);
                        listGS_03.Add(_oSegment.get_DataElement(3).Value);
                    }
                    ediDataSegment.Set(ref _oSegment, _oSegment.Next());
                    if (_oSegment == null)
                        break;

                    // In loop 2010AA, an N3 whose first element, lowercased and stripped of dots,
                    // commas and spaces, contains "pobox" gives a warning for these versions;
                    // "P.O. Box 12" becomes "pobox12".
                    if (_oSegment.LoopID == "2010AA" &&
                        _oSegment.ID == "N3")
                    {
                        if (_versionID.StartsWith("005010X222") || _versionID.StartsWith("005010X223") || _versionID.StartsWith("005010X224"))
                        {
                            if (_oSegment.DataElements.get_DataElement(1).Value.ToLower().Replace(".", "").Replace(",", "").Replace(" ", "").Contains("pobox"))
                            {
                                warningsList.Add(string.Format("Warning in Line {0}: The Billing Provider Address must be a street address.", _oSegment.SegmentLineCount));
                                warningCount++;
                            }
                        }
                    }

                    // For an 837, each CLM starts a claim whose charge (element 2) must equal the
                    // sum of its service line charges: SV1 or SV3 element 2, or SV2 element 3. The
                    // previous claim is checked at the next CLM and the last one at SE. Example: a
                    // charge of 150 with lines of 100 and 50 balances, while 100 and 40 gives a
                    // warning.
                    if (_oSegment != null && _transactionID == "837")
                    {
                        switch (_oSegment.ID)
                        {
                            case "ST":
                                ClaimCharge = 0;
                                LineCharge = 0;
                                SumOfLineCharges = 0;
                                claimCounter = 0;
                                break;
                            case "SE":
                                // The message is built before the comparison, so it quotes the
                                // totals as they stand when SE is reached.
                                ValidateConditionAndLogError(() => ClaimCharge != SumOfLineCharges, warningsList, ref warningCount,
                                    $"Warning in Line {claimLineNumber}. The claim with the ID '{currentClaimId}'" +
                                    $" does not balance. The Claim Charge Amount of ${ClaimCharge} does not match" +
                                    $" the sum of all Service Line Charges of ${SumOfLineCharges}.");
                                break;
                            case "CLM":
                                ValidateConditionAndLogError(() => claimCounter > 0 && ClaimCharge != SumOfLineCharges, warningsList, ref warningCount,
                                    $"Warning in Line {claimLineNumber}. The claim with the ID '{currentClaimId}'" +
                                    $" does not balance. The Claim Charge Amount of ${ClaimCharge} does not match" +
                                    $" the sum of all Service Line Charges of ${SumOfLineCharges}.");
                                elements = _oSegment.DataElements;
                                // A value that does not parse leaves amount at 0, because TryParse
                                // writes 0 on failure.
                                decimal.TryParse(elements.get_DataElement(2).Value, out amount);
                                ClaimCharge = amount;
                                claimCounter++;
                                claimLineNumber = _oSegment.SegmentLineCount;
                                ClaimPaymentAmount = amount;
                                SumOfLineCharges = 0;
                                currentClaimId = elements.get_DataElement(1).Value;
                                break;
                            case "SV1":
                            case "SV3":
                                decimal.TryParse(_oSegment?.DataElements?.get_DataElement(2)?.Value, out amount);
                                LineCharge = amount;
                                SumOfLineCharges += LineCharge;
                                break;
                            case "SV2":
                                decimal.TryParse(_oSegment?.DataElements?.get_DataElement(3)?.Value, out amount);
                                LineCharge = amount;
                                SumOfLineCharges += LineCharge;
                                break;
                        }
                    }

                    // For an 835, BPR element 2 is the total payment and must equal the sum of CLP
                    // element 4 payments minus the PLB adjustments. Each claim and service line is
                    // checked when the next CLP, SVC or SE arrives.
                    if (_oSegment != null && _transactionID == "835")
                    {
                        switch (_oSegment.ID)
                        {
                            case "ST":
                                PaymentAmount = SumOfClaimPayments = ProviderLevelAdjustment = 0;
                                claimLineNumber = claimCounter = 0;
                                currentClaimId = "";
                                break;
                            case "BPR":
                                decimal.TryParse(_oSegment?.DataElements?.get_DataElement(2)?.Value, out amount);
                                PaymentAmount = amount;
                                break;
                            case "SE":
                                // Example: BPR 100, claims paid 60 and 50, and PLB adjustments of
                                // 10 give 100 = 110 - 10, so no warning is added.
                                string transactionMessage = $"Warning in Line {_oSegment.SegmentLineCount} --> The Transaction set does not balance. The PaymentAmount of ${PaymentAmount} is not the sum of all claim payments ${SumOfClaimPayments}";
                                if (ProviderLevelAdjustment != 0)
                                {
                                    transactionMessage += $" minus a provider level adjustment of ${ProviderLevelAdjustment}";
                                }
                                transactionMessage += ".";
                                ValidateConditionAndLogError(() => PaymentAmount != SumOfClaimPayments - ProviderLevelAdjustment, warningsList, ref warningCount, transactionMessage);

                                // The line-based claim checks apply only when no claim-level CAS
                                // was seen.
                                if (!claimLevelAdjudication)
                                {
                                    ValidateConditionAndLogError(() => ClaimPaymentAmount != SumOfLinePayments, warningsList, ref warningCount, $"Warning in Line {claimLineNumber} --> The claim with the ID: {currentClaimId} starting at line {claimLineNumber} does not balance. The payment amount of ${ClaimPaymentAmount} does not equal the sum of Line Payments ${SumOfLinePayments}");
                                    ValidateConditionAndLogError(() => ClaimCharge != SumOfLinePayments + SumOfLineDeductions, warningsList, ref warningCount, $"Warning in Line {claimLineNumber}-- > The claim with the ID: {currentClaimId} starting at line {claimLineNumber} does not balance. The claim charge amount of ${ClaimCharge} does not equal the sum of Line Payments ${SumOfLinePayments} and the sum of Line Deductions of ${SumOfLineDeductions}.");
                                }

                                // Without line-level CAS, the claim charge must equal the payment
                                // plus claim-level deductions, e.g. 200 = 150 + 50.
                                ValidateConditionAndLogError(() => !lineLevelAdjudication && ClaimCharge != ClaimPaymentAmount + SumOfClaimLevelDeductions,
                                    warningsList, ref warningCount,
                                    $"Warning in Line {claimLineNumber} --> The claim with the ID: {currentClaimId} starting at line {claimLineNumber} does not balance. " +
                                    $"The payment amount of ${ClaimPaymentAmount} does not equal the Claim Charge Amount of ${ClaimCharge} minus the sum of claim level deductions of ${SumOfClaimLevelDeductions}.");

                                // With both levels present, the claim payment must equal the line
                                // payments minus the claim-level deductions, e.g. 150 = 170 - 20.
                                ValidateConditionAndLogError(() => claimLevelAdjudication && lineLevelAdjudication && ClaimPaymentAmount != SumOfLinePayments - SumOfClaimLevelDeductions, 
                                    warningsList, ref warningCount,
                                    $"Warning in Line {claimLineNumber} --> The claim with the ID: {currentClaimId} starting at line {claimLineNumber} does not balance. " +
                                    $"The payment amount of ${ClaimPaymentAmount} does not equal the sum of line payments of ${SumOfLinePayments} minus the sum of claim level deductions of ${SumOfClaimLevelDeductions}.");

                                // Closes out the last service line of the set: payment = charge -
                                // deductions, e.g. 80 = 100 - 20.
                                ValidateConditionAndLogError(() => LineCounter > 0 && !claimLevelAdjudication && LinePayment != LineCharge - LineDeductions, warningsList, ref warningCount,
                                    $"Warning in Line {serviceLineNumber} --> The claim with the ID: '{currentClaimId}' starting at line {claimLineNumber} has line {LineCounter} which does not balance. " +
                                    $"The line payment of ${LinePayment} does not equal the the line charge of ${LineCharge} minus the sum of all deductions ${LineDeductions}.");
                                // Cleared so each transaction set starts its PLB total at zero.
                                ProviderLevelAdjustment = 0;
                                break;
                            case "CLP":
                                // Closes out the previous claim before its totals are cleared;
                                // claimCounter > 0 skips this for the first claim in a set.
                                if (claimCounter > 0)
                                {
                                    ValidateConditionAndLogError(() => !claimLevelAdjudication && ClaimPaymentAmount != SumOfLinePayments, warningsList, ref warningCount, $"Warning in Line {claimLineNumber} --> The claim with the ID: {currentClaimId} starting at line {claimLineNumber} does not balance. The payment amount of ${ClaimPaymentAmount} does not equal the sum of Line Payments ${SumOfLinePayments}");
                                    ValidateConditionAndLogError(() => !claimLevelAdjudication && ClaimCharge != SumOfLinePayments + SumOfLineDeductions, warningsList, ref warningCount, $"Warning in Line {claimLineNumber}-- > The claim with the ID: {currentClaimId} starting at line {claimLineNumber} does not balance. The claim charge amount of ${ClaimCharge} does not equal the sum of Line Payments ${SumOfLinePayments} and the sum of Line Deductions of ${SumOfLineDeductions}.");
                                    ValidateConditionAndLogError(() => !lineLevelAdjudication && ClaimCharge != ClaimPaymentAmount + SumOfClaimLevelDeductions, warningsList, ref warningCount, $"Warning in Line {claimLineNumber} --> The claim with the ID: {currentClaimId} starting at line {claimLineNumber} does not balance. The payment amount of ${ClaimPaymentAmount} does not equal the Claim Charge Amount of ${ClaimCharge} minus the sum of claim level deductions of ${SumOfClaimLevelDeductions}.");
                                    ValidateConditionAndLogError(() => claimLevelAdjudication && lineLevelAdjudication && ClaimPaymentAmount != SumOfLinePayments - SumOfClaimLevelDeductions, warningsList, ref warningCount, $"Warning in Line {claimLineNumber} --> The claim with the ID: {currentClaimId} starting at line {claimLineNumber} does not balance. The payment amount of ${ClaimPaymentAmount} does not equal the sum of line payments of ${SumOfLinePayments} minus the sum of claim level deductions of ${SumOfClaimLevelDeductions}.");
                                }
                                ValidateConditionAndLogError(() => LineCounter > 0 && !claimLevelAdjudication && LinePayment != LineCharge - LineDeductions, warningsList, ref warningCount, $"Warning in Line {serviceLineNumber}The claim with the ID: {currentClaimId} starting at line {claimLineNumber} has line {LineCounter} which does not balance. The line payment of ${LinePayment} does not equal the the line charge of ${LineCharge} minus the sum of all deductions ${LineDeductions}.");
                                
                                SumOfLineDeductions = LineDeductions = SumOfLinePayments = SumOfClaimLevelDeductions = ClaimPaymentAmount = 0;
                                LineCounter = 0;
                                claimLevelAdjudication = lineLevelAdjudication = false;
                                claimCounter++;

                                elements = _oSegment.DataElements;

                                // CLP element 4 is the claim payment, element 3 the charge and
                                // element 1 the claim ID.
                                decimal.TryParse(elements.get_DataElement(4).Value, out amount);
                                SumOfClaimPayments += amount;
                                ClaimPaymentAmount = amount;
                                currentClaimId = elements.get_DataElement(1).Value;
                                decimal.TryParse(elements.get_DataElement(3).Value, out amount);
                                ClaimCharge = amount;
                                claimLineNumber = _oSegment.SegmentLineCount;
                                break;
                            case "SVC":
                                // Closes out the previous service line before reading this one:
                                // payment from element 3 and charge from element 2.
                                ValidateConditionAndLogError(() => LineCounter > 0 && LinePayment != LineCharge - LineDeductions && !claimLevelAdjudication, warningsList, ref warningCount, $"Warning in Line {serviceLineNumber} --> The claim with the ID: {currentClaimId} starting at line {claimLineNumber} has line {LineCounter} which does not balance. The line payment of ${LinePayment} does not equal the the line charge of ${LineCharge} minus the sum of all deductions ${LineDeductions}.");
                                ++LineCounter;
                                serviceLineNumber = _oSegment.SegmentLineCount;
                                elements = _oSegment.DataElements;
                                decimal.TryParse(elements.get_DataElement(3).Value, out amount);
                                SumOfLinePayments += amount;
                                LinePayment = amount;
                                decimal.TryParse(elements.get_DataElement(2).Value, out amount);
                                LineCharge = amount;
                                LineDeductions = 0;
                                break;
                            case "CAS":
                                // Amounts sit at elements 3, 6, 9 and so on, so CAS*CO*45*20**96*5
                                // adds 20 and 5. CAS in loop 2100 counts as claim-level
                                // deductions, and any other loop as line deductions.
                                if (_oSegment.LoopID == "2100")
                                {
                                    elements = _oSegment.DataElements;
                                    for (CAS_Count = 3; CAS_Count <= elements.Count; CAS_Count += 3)
                                    {
                                        decimal.TryParse(elements.get_DataElement(CAS_Count).Value, out amount);
                                        SumOfClaimLevelDeductions += amount;
                                    }
                                    claimLevelAdjudication = true;
                                }
                                else
                                {
                                    elements = _oSegment.DataElements;
                                    for (CAS_Count = 3; CAS_Count <= elements.Count; CAS_Count += 3)
                                    {
                                        decimal.TryParse(elements.get_DataElement(CAS_Count).Value, out amount);
                                        SumOfLineDeductions = SumOfLineDeductions + amount;
                                        LineDeductions = LineDeductions + amount;
                                    }
                                    lineLevelAdjudication = true;
                                }
                                break;
                            // Adds the amounts in elements 4, 6, 8, 10, 12 and 14, skipping those
                            // that are empty or not numeric.
                            case "PLB":
                                elements = _oSegment.DataElements;
                                if (decimal.TryParse(elements.get_DataElement(4).Value, out amount))
                                    ProviderLevelAdjustment += amount;
                                if (decimal.TryParse(elements.get_DataElement(6).Value, out amount))
                                    ProviderLevelAdjustment += amount;
                                if (decimal.TryParse(elements.get_DataElement(8).Value, out amount))
                                    ProviderLevelAdjustment += amount;
                                if (decimal.TryParse(elements.get_DataElement(10).Value, out amount))
                                    ProviderLevelAdjustment += amount;
                                if (decimal.TryParse(elements.get_DataElement(12).Value, out amount))
                                    ProviderLevelAdjustment += amount;
                                if (decimal.TryParse(elements.get_DataElement(14).Value, out amount))
                                    ProviderLevelAdjustment += amount;
                                break;
                        }
                    }
                    // Below the cap, the document's warning list is read again after each step.
                    // The line shown for new warnings is that of the current segment.
                    if (warningCount < ShownErrorsLimitInFile)
                    {
                        ediWarnings.Set(ref oWarnings,
                                        _oEdiDoc.GetWarnings());
                        // Ignored codes are disabled before counting; each entry must parse as an
                        // integer.
                        if (((HIPAABase.RegistryBase)_reg).BooleanValue("IgnoredCodesEnabled") &&
                            !string.IsNullOrEmpty(((HIPAABase.RegistryBase)_reg).StringValue("IgnoredCodesList")))
                        {
                            foreach (int code in ((HIPAABase.RegistryBase)_reg).StringValue("IgnoredCodesList")
                                                     .Split(',')
                                                     .Select(int.Parse)
                                                     .ToList())
                                oWarnings.DisableEdiError(code);
                        }
                        //Gets the number of warnings of the edi doc and increments the warning count in {for} loop
                        int warningsLength = oWarnings.Count;
                        // Only warnings added since the last pass are formatted, so each is
                        // reported at most once.
                        for (int i = lastWarningIndex + 1; i <= warningsLength; i++)
                        {

                            if (CheckStopProcess())
                                return true;
                            ediWarning oWarning = null;
                            ediWarning.Set(ref oWarning,
                                           oWarnings.get_Warning(i));
                            StringBuilder message = GetWarningDescription(oWarning, _oSegment.SegmentLineCount);
                            // A description equal to the last one added is skipped, which drops
                            // back-to-back repeats.
                            if (!message.Equals(descriptionBuilder))
                            {
                                if (warningCount < ShownErrorsLimitInFile)
                                {
                                    warningsList.Add(message.ToString());
                                    warningCount++;

                                    if (_manager != null)
                                    {
                                        _manager.StatusProcessFile = $"Processing Warning: {warningCount} at line {_oSegment.SegmentLineCount}";
                                        // Integer percent of this pass's warnings read, e.g. the
                                        // 3rd of 12 gives 25.
                                        _manager.ProgressProcess = (i * 100 / warningsLength);
                                        // DoEvents lets the progress window repaint during a long
                                        // walk.
                                        System.Windows.Forms.Application.DoEvents();
                                    }
                                    descriptionBuilder = message;
                                }
                                else
                                {
                                    // Reaching the cap inside this pass adds a limit line and
                                    // stops reading warnings for this step.
                                    warningsList.Add($"{reason} exceeded the limit of {ShownErrorsLimitInFile} warnings");
                                    warningCount++;
                                    _fileExceededWarningsLimit = true;
                                    break;
                                }
                            }
                        }
                        lastWarningIndex = warningsLength;
                    }
                    else
                    {
                        // Once the cap is reached, a limit line is added and the walk ends.
                        warningsList.Add($"{reason} exceeded the limit of {ShownErrorsLimitInFile} warnings");
                        warningCount++;
                        _fileExceededWarningsLimit = true;
                        break;
                    }
                }
                catch (ediException ex)
                {
                    // Library exceptions are reported once for each new message in a row, and the
                    // loop goes on from the current segment.
                    if (ex.Message != lastErrorMessage)
                    {
                        AddToMessage("\tError while check EDI " + reason + ": " + ex.Message);
                        lastErrorMessage = ex.Message;
                    }
                }
            }

            // Publishes the results: the array for the trans log, WarningsFound, the tab-indented
            // Warning text and the count used for rejection.
            _warningsArray = warningsList.ToArray();
            WarningsFound = warningsList.Any();
            warningsList.ForEach(warning => Warning.AppendLine("\t" + warning));
            _errorsCount = warningCount;

            return false;
        }

        /// <summary>
        /// Adds errorMsg and bumps the count only when the condition holds; the message text is
        /// built by the caller before the call.
        /// </summary>
        private void ValidateConditionAndLogError(Func<bool> condition, List<string> warningsList, ref int uniqueWarningsCount, string errorMsg)
        {
            if (condition())
            {
                warningsList.Add(errorMsg);
                uniqueWarningsCount++;
            }
        }
        private StringBuilder GetWarningDescription(ediWarning oWarning, long plngTemp)
        {
            StringBuilder description = new StringBuilder(300);

            //constant values of severity 1,2,3 are Note,Warning and Error
            switch (oWarning.Severity)
            {
                case 1:
                    description.Append("Note");
                    break;
                case 2:
                    description.Append("Warning");
                    WarningsGiven = true;
                    break;
                case 3:
                case 4:
                    description.Append("Error");
                    break;
            }

            description.Append(" in Line " + plngTemp + " --> " + oWarning.BadSegmentValue + "<--");

            if (oWarning.ElementPosition > 0) description.Append(" at Position: " + oWarning.ElementPosition);
            if (oWarning.SubElementPosition > 0) description.Append(" at SubElement: " + oWarning.SubElementPosition);
            if (!string.IsNullOrEmpty(oWarning.LoopId)) description.Append(" [Loop " + oWarning.LoopId + "]");

            description.Append(": " + oWarning.Description);

            return description;

        }

        /// <summary>
        /// Takes the warning's segment index, or the previous warning's line when that index is 0,
        /// and remembers it. It then adds the shift of the first range containing it, so index 12
        /// with a range 10–20 shifted by 5 gives 17.
        /// </summary>
        private static long FindLineInDocument(List<Offset>offsets, ediWarning oWarning, ref long previousWarningLine)
        {
            long line = oWarning.SegmentIndex;
            if (line == 0)
                line = previousWarningLine;
            previousWarningLine = line;
            if (offsets != null)
                foreach (Offset offset in offsets)
                {
                    if (offset.IsInRange(line))
                    {
                        line += offset.LineOffset;
                        break;
                    }
                }
            return line;
        }
        /// <summary>
        /// Subscribed only when a progress manager exists. Copies the percentage and a label for
        /// known progress types, then pumps the message loop. Errors are logged, not thrown.
        /// </summary>
        private void OEdiDoc_ProgressNotify(ediProgressNotify ProgressNotify)
        {
            try
            {
                _manager.ProgressProcess = ProgressNotify.Percent;
                switch (ProgressNotify.ProgressType)
                {
                    case ProgressTypeConstants.ProgressTypeImportSingleSEF:
                        _manager.LblProgress = "Importing single SEF implementation guideline";
                        break;
                    case ProgressTypeConstants.ProgressTypeLoadingCode:
                        _manager.LblProgress = "Reading the Codes";
                        break;
                    case ProgressTypeConstants.ProgressTypeLoadingEDI:
                        _manager.LblProgress = "Reading EDI Document";
                        break;
                    case ProgressTypeConstants.ProgressTypeSavingEDI:
                        _manager.LblProgress = "Saving EDI document";
                        break;
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage(ex);
            }
        }
        /// <summary>
        /// Runs while the document loads and validates, and turns events into the flags and
        /// counters read after the check. The switch is keyed on the notification's Severity value.
        /// </summary>
        private void OEdiDoc_EventNotify(ediEventNotify EventNotify)
        {
            try
            {
                switch ((int)EventNotify.Severity)
                {
                    case (int)EventIDConstants.EV_DocumentError:
                    case (int)EventIDConstants.EV_DocumentWarning:
                        // Document-level errors and warnings both set ErrorsFound.
                        ErrorsFound = true;
                        break;
                    case (int)EventIDConstants.EV_ACK_TA1End:
                        InterChangeTailFound = true;
                        break;
                    case (int)EventIDConstants.EV_TransactionHeader:
                        _lngTransactionCount++;
                        break;
                    case (int)EventIDConstants.EV_FunctionalHeader:
                        _intGroupCount++;
                        break;
                    case (int)EventIDConstants.EV_InterchangeHeader:
                        // Each new interchange clears the flag until its end event arrives.
                        InterChangeTailFound = false;
                        _intInterChangeCount++;
                        break;
                    case (int)EventIDConstants.EV_DataSegmentWarning:
                    case (int)EventIDConstants.EV_DataSegmentError:
                        // When an error with a non-zero code repeats the previous description, the
                        // shared cursor _oSegment moves one segment forward.
                        if (EventNotify.ErrorCode != 0)
                        {
                            if (!string.IsNullOrEmpty(_mstrLastSegmentError) &&
                                _mstrLastSegmentError == EventNotify.ErrorDescription)
                            {
                                ediDataSegment.Set(ref _oSegment, _oSegment.Next());
                            }
                            _mstrLastSegmentError = EventNotify.ErrorDescription;
                        }
                        break;
                    case (int)EventIDConstants.EV_DataElementWarning:
                        // Element warnings whose description holds these path markers are counted
                        // as claims or as members.
                        if (EventNotify.ErrorDescription.Contains("\\HL;CLM]") ||
                            EventNotify.ErrorDescription.Contains("\\LX;CLP]"))
                        {
                            _lngClaimCount++;
                        }
                        if (EventNotify.ErrorDescription.Contains("\\INS]"))
                        {
                            _lngMemberCount++;
                        }
                        break;
                    // Schema events are received but change nothing.
                    case (int)EventIDConstants.EV_SchemaError:
                    case (int)EventIDConstants.EV_SchemaWarning:
                    case (int)EventIDConstants.EV_TransactionSetSchemaError:
                    case (int)EventIDConstants.EV_TransactionSetSchemaWarning:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage(ex);
            }
        }

        /// <summary>
        /// Disposes and nulls the segment, the acknowledgments, the document and the schemas; a
        /// second call finds them null and does nothing.
        /// </summary>
        private void ClearFrediObjects()
        {
            if (_oSegment != null)
            {
                _oSegment.Dispose();
                _oSegment = null;
            }

            if (_oAck != null)
            {
                _oAck.Dispose();
                _oAck = null;
            }

            if (_oTA1 != null)
            {
                _oTA1.Dispose();
                _oTA1 = null;
            }

            if (_oEdiDoc != null)
            {
                _oEdiDoc.Dispose();
                _oEdiDoc = null;
            }
            if (_oSchemas != null)
            {
                _oSchemas.Dispose();
                _oSchemas = null;
            }
        }

        #region Acknowledgement

        public void Create999(TradingPartnerUtility tradingPartner, bool sendAck)
        {
            // Company setup is read fresh for each acknowledgment.
            CompanySetup.ReadCompany((RegistryUtil)Registry.GetRegistryWrapper(), (LogUtil)LogExchange.Instance, out CompanySetup company);
            AckCreator ackCreator = new AckCreator();
            // The acknowledgment version comes from the SEF reader set by the last FindSefFile
            // call.
            GstrStage = "Creating the " + _sefFileReader._AERRVersion;

            // Uses the GS values collected during the check, so it must follow CheckEdiFile and
            // come before ClearFrediObjects.
            ackCreator.CreateImplementationAcknowledgement(tradingPartner, company, listGS_02, listGS_03,
                FileName, VersionID, _fileName, AddToMessage, _oAck, _oTA1, _sefFileReader._AERRVersion, sendAck);
            _ackFile = ackCreator._ackFile;
        }
        /// <summary>
        /// Acknowledgements: 999 and TA1
        /// </summary>
        /// <param name="tradingPartner"></param>
        public void AfterCheckingEdiFile(TradingPartnerUtility tradingPartner)
        {
            // A stop request skips acknowledgments and mail.
            if (CheckStopProcess()) return;
            // A partner without an ID gets no acknowledgment.
            if (tradingPartner.TradingPartnerId == null) return;

            CompanySetup.ReadCompany((RegistryUtil)Registry.GetRegistryWrapper(), (LogUtil)LogExchange.Instance, out CompanySetup company);
            AckCreator ackCreator = new AckCreator();

            string ackMessage;
            // With acknowledgments wanted, the one named by the SEF reader's version is built and
            // sent. Otherwise a TA1 alone is built when the interchange asked for one.
            if (_createAckFile)
            {
                GstrStage = "Creating the " + _sefFileReader._AERRVersion;
                ackCreator.CreateImplementationAcknowledgement(tradingPartner, company, listGS_02, listGS_03,
                    FileName, VersionID, _fileName, AddToMessage, _oAck, _oTA1, _sefFileReader._AERRVersion, true);
            }

            if (_oTA1.EnableInterchangeAcknowledgment && !_createAckFile)
            {
                GstrStage = "Creating TA1";

                ackMessage = ackCreator.CreateTA1(tradingPartner, company, VersionID, _fileName, _oTA1);
                AddToMessage(ackMessage);
            }
            // The builder's file path is kept so the trans log row written next can record it.
            _ackFile = ackCreator._ackFile;

            if (tradingPartner.Options.SendResults)
            {
                GstrStage = "Second email Notification";
                // Mail goes out only when the partner wants results and functional acknowledgment
                // is off.
                if (!_oAck.EnableFunctionalAcknowledgment)
                {
                    GstrStage = "Sending email Message to Sender";

                    Send_Notice(tradingPartner);
                }
            }
        }

        #endregion

        /// <summary>
        /// Appends the summary for the current file. If the interchange end is missing (and the
        /// warning cap does not explain it), it reports the file as incomplete and stops. Otherwise
        /// it gives type and version, partner, warnings, envelope, claim and member counts, then
        /// the outcome and the per-partner state. fileSuspended decides whether a failing file is
        /// reported as suspended or released.
        /// </summary>
        private void Create_Message(bool fileSuspended = true, bool showInfoAboutTP = true, string payloadID = "")
        {
            string tradingPartnerId = _fileParser.TradingPartnerId;
            if (!InterChangeTailFound && !_fileExceededWarningsLimit)
            {
                AddToMessage($"\tThe file {_fileName} from {tradingPartnerId} is not complete. No Interchange Tail 'IEA' found");
                if (fileSuspended)
                {
                    AddToMessage("\tThe file's further processing is suspended");
                }
                return;
            }

            AddToMessage($"\tThe Transaction type is {TransactionID} , Version: {VersionID}");

            if (showInfoAboutTP)
            {
                if (TradingPartnerFound)
                {
                    AddToMessage($"\tThe Sender's ID and Name are '{tradingPartnerId}': {_tradingPartnerName}");
                }
                else
                {
                    string message = $"The Trading Partner with the ID '{tradingPartnerId}' is not set up.";
                    AddToMessage($"\t{message}");
                    if (!string.IsNullOrWhiteSpace(payloadID))
                    {
                        // With a payload ID, a missing partner is also written to the trans log as
                        // a "Sender" error.
                        WriteProcessingInTransLogWithErrors("", _fileName, "", "", 0, "", payloadID, "Sender", message);
                    }
                    if (fileSuspended)
                    {
                        AddToMessage("\tThe file's further processing is suspended");
                    }
                }
            }

            // Read back from log field 8, which CheckEdiFile fills only after a full walk that was
            // not stopped; an empty field counts as 0.
            int errorCount = string.IsNullOrEmpty(mitemEDILog.Field(8).StringValue)
                ? 0
                : int.Parse(mitemEDILog.Field(8).StringValue);
            if (errorCount > 0)
            {
                AddToMessage(errorCount == 1
                    ? $"\t{errorCount} warning message was given."
                    : $"\t{errorCount} warning messages were given.");
            }

            if (ErrorsFound)
            {
                AddToMessage(errorCount < 1
                    ? "\tThe following Errors with the X12 implementation were found:" + Environment.NewLine + Warning
                    : "\tThe following Warnings and Errors with the X12 implementation were found:" + Environment.NewLine + Warning);
            }
            else if (errorCount > 0)
            {
                AddToMessage("\tThe following Warnings with the X12 implementation were found:" + Environment.NewLine + Warning);

            }
            else
            {
                AddToMessage("\tPassed. No Errors. No Warnings");
            }

            AddToMessage($"\tThe file has {_intInterChangeCount.ToString()} Interchanges, {_intGroupCount.ToString()} Functional Groups and {_lngTransactionCount.ToString()} Transaction Sets");

            if (_lngClaimCount > 0)
            {
                string claimText = TransactionID == "835" ? "Claim Payment" : "Claim";
                // Two claims in an 835 give "2 Claim Payments", and one claim in an 837 gives "1
                // Claim".
                AddToMessage($"\tThe file contains {_lngClaimCount} {claimText}{(_lngClaimCount > 1 ? "s" : "")}");
            }
            if (_lngMemberCount > 0)
            {
                AddToMessage($"\tThe file contains {_lngMemberCount.ToString()} Member records");
            }

            // The outcome lines and the DictFiles entry need a known partner.
            if (!TradingPartnerFound) return;
            if (TooManyErrors)
            {
                AddToMessage($"\tThe file's error count of {_errorsCount} is unacceptable.");
                AddToMessage(fileSuspended ? "\tThe file's further processing is suspended" : "\tThe file is released for further processing");
            }
            else if (!IsDuplicate)
            {
                if (ErrorsFound && fileSuspended)
                {
                    AddToMessage("\tThe file's further processing is suspended");
                    SetFileStateForTP("rejected");
                }
                else
                {
                    AddToMessage("\tThe file is released for further processing");
                    SetFileStateForTP("processed");
                }
            }
            else
            {
                // A filled field 2 means the earlier row records processing, so its date and time
                // are quoted; otherwise the check date and time from fields 6 and 7 are quoted.
                if (!string.IsNullOrEmpty(_transLogRecord.Field(2).StringValue))
                {
                    AddToMessage("\tThe file " + _fileName + " from " + tradingPartnerId + " has already been processed on " +
                                 _transLogRecord.Oconv("D4/", 2) + " at " + _transLogRecord.Oconv("MT", 3));
                }
                else
                {
                    AddToMessage("\tThe file " + _fileName + " from " + tradingPartnerId + " has already been checked on " +
                                 _transLogRecord.Oconv("D4/", 6) + " at " + _transLogRecord.Oconv("MT", 7));
                }
                AddToMessage(fileSuspended ? "\tThe file's further processing is suspended" : "\tThe file is released for further processing");
                SetFileStateForTP("rejected (duplicate)");
            }
        }

        /// <summary>
        /// Two files from the same partner give a value such as "a.edi: processed; b.edi:
        /// rejected". Nothing is recorded without a known partner.
        /// </summary>
        private void SetFileStateForTP(string state)
        {
            if (TradingPartnerFound)
            {
                if (DictFiles.ContainsKey(_fileParser.TradingPartnerId))
                {
                    DictFiles[_fileParser.TradingPartnerId] += $"; {_fileName}: {state}";
                }
                else
                {
                    DictFiles.Add(_fileParser.TradingPartnerId, $"{_fileName}: {state}");
                }
            }
        }
        #endregion
    }
}
