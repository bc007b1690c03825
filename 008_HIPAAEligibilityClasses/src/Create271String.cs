/*
 * Assembles an X12 271 eligibility response as text in one StringBuilder, working through one
 * inquiry record at a time; each record is a DynamicArray read by field, value and sub-value
 * position. Callers run Start271 first, which resets all state and writes the ISA and GS envelope,
 * then call CreateTransaction or AutoresponseTransaction for each record, then call WrapUp to
 * close the set, the group and the interchange. Each transaction call writes ST and BHT when no
 * set is open. It opens a new 2000A or 2000B HL loop only when the record's payer or receiver ID
 * differs from the previous record's, and then writes the subscriber loops and any dependent
 * loops. Segment builders return text and raise the shared segment counter that SE reports.
 * AutoresponseTransaction also checks the sender against the company and trading-partner setup,
 * and after a rejection it writes nothing more for that payer's records.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DynamicArrayNamespace;
using EDI_Exchange.Classes;
using HIPAABase;
using HIPAAUtilities;
using HIPAAUtilities.CreateFiles;

namespace HIPAAEligibility.Classes
{
    /// <summary>
    /// Gets the separators ES, SS and ST, the trim character ChES, MES and UpdateDelimiters from
    /// the CreateEDI base.
    /// </summary>
    public class Create271String : CreateEDI
    {
        /// <summary>
        /// Registry wrapper read for the VerifySourceAgainstCompanySetuptable setting, both in
        /// AutoresponseTransaction and in Loop_2100B.
        /// </summary>
        private readonly RegistryEligibility _reg;

        #region Class Variables

        /// <summary>
        /// Company setup used for the envelope, the payer NM1 and the PER segment;
        /// AutoresponseTransaction can replace it with the company that matches the file's ISA08.
        /// </summary>
        protected CompanySetup _itemCompany;
        /// <summary>
        /// Record being turned into segments, read by every segment helper; both transaction
        /// methods set it to null when they finish, so the helpers are meant to run only inside
        /// Start271 or a transaction call.
        /// </summary>
        protected DynamicArray _currentItem;
        /// <summary>
        /// Number of segments in the open transaction set, written as SE01. It is set to 0 when a
        /// set opens, then raised by ST, HL, DTP, AddSegment, the hand-written EB lines, every
        /// non-empty TrimSegment result, and GetBenefits through ref. A segment appended any other
        /// way is not counted.
        /// </summary>
        protected long _lngSegmentCounter;
        /// <summary>
        /// Number placed in the next HL01; it is set to 1 whenever a set opens, so HL numbering
        /// restarts within each ST.
        /// </summary>
        protected int _lngHLCounter;
        int _intGroupCounter;
        /// <summary>
        /// Records fully processed since Start271; in AutoresponseTransaction every thousandth one
        /// closes the current set.
        /// </summary>
        public long TransactionsCount;
        /// <summary>
        /// Interchange control number from CreateUtil.CreateTickId, used as is in ISA and IEA and
        /// without leading zeros in GS06 and GE02.
        /// </summary>
        string _strLogID;
        StringBuilder _str271;

        /// <summary>
        /// Member lookup handed to AutoresponseTransaction; its result decides between the benefit
        /// loops, a bare EB with code 6, or no EB at all.
        /// </summary>
        public delegate CoveredMembersSearchResults FindMemberDelegate(DynamicArray currentRecord, CoveredMemberSearchParams coveredMember, bool logEvents);

        /// <summary>
        /// ReceiverAppCode of the trading partner given to Start271, compared with the inbound
        /// GS02; it is empty when no partner was given.
        /// </summary>
        string _tpSenderID;
        /// <summary>
        /// True when Start271 received a trading partner; when it is false and verification is on,
        /// every new payer gets a rejection AAA.
        /// </summary>
        bool _tpIsFound;
        /// <summary>
        /// Set by the sender checks of the current payer's 2000A; while it is true and verification
        /// is on, the rest of that payer's records add nothing to the response.
        /// </summary>
        bool _rejectionOn2000ALevel;
        /// <summary>
        /// Whether Loop_2100B wrote 2100B rejection AAA segments for the current receiver.
        /// </summary>
        bool _rejectionOn2000BLevel;

        /// <summary>
        /// HL01 of the latest 2000C (level 22), used as the HL02 parent of the 2000D loop.
        /// </summary>
        protected string _strSubscriberLevel;
        /// <summary>
        /// HL01 of the latest 2000A (level 20), used as the parent of 2000B.
        /// </summary>
        protected string _strInfoSourceLevel;
        /// <summary>
        /// HL01 of the latest 2000B (level 21), used as the parent of 2000C.
        /// </summary>
        protected string _strInfoReceiverLevel;
        /// <summary>
        /// Payer ID (field 20, value 6) of the last 2000A. An empty value means no set is open, so
        /// the next record writes ST and BHT first.
        /// </summary>
        private string _strLastSource;
        /// <summary>
        /// Receiver ID (field 28, value 6) of the last 2000B; a different ID on the next record
        /// opens a new 2000B.
        /// </summary>
        private string _strLastReceiver;

        /// <summary>
        /// Version text of the inbound record. Only Contains checks for 5010 and 4010 are made on
        /// it, so this one string switches ST03, GS08, the PRV, HI and MPI segments and the NM1 of
        /// 2100D.
        /// </summary>
        private string _strVersion;
        /// <summary>
        /// ST02 and SE02 of the open set: the set count padded to four digits, for example 0001.
        /// </summary>
        private string _st02;
        /// <summary>
        /// Number of sets opened since ResetVariables; it is also written as GE01.
        /// </summary>
        private int _stCounter;
        /// <summary>
        /// True between ST and SE, so WrapUp writes SE only when a set is still open.
        /// </summary>
        private bool _setIsOpen;
        /// <summary>
        /// Trading partner status; only the exact text Inactive causes a rejection, and only when
        /// verification is on.
        /// </summary>
        private string _tpStatus;

        #endregion Class Variables

        #region Properties

        public string InterchangeID => _strLogID;

        /// <summary>
        /// Empty before the first Start271; after it, the text written so far, which can be a
        /// partial interchange if WrapUp has not run.
        /// </summary>
        public string ResultString => _str271 == null ? "" : _str271.ToString();

        /// <summary>
        /// The live builder, not a copy, so appending to it changes the response.
        /// </summary>
        public StringBuilder SbResultString => _str271;

        public bool ConnectionIsFailed { get; set; }
        /// <summary>
        /// Whether the sender checks add AAA rejections; AutoresponseTransaction reads it again
        /// from the registry on every call.
        /// </summary>
        private bool _verifySender = true;

        #endregion Properties

        #region Constructors

        public Create271String()
        {
            // The version defaults to 5010 until Start271 replaces it with the record's version.
            _reg = RegistryEligibility.GetRegistryWrapper();
            _strVersion = "5010";
        }

        #endregion Constructors

        #region Start of output file

        /// <summary>
        /// Called first in Start271. Replacing the builder discards any earlier response, and the
        /// zeroed counters restart ST numbering and GE01. The segment counter and the 2000B flag
        /// are not touched here; the segment counter is zeroed when the first record opens a set.
        /// </summary>
        private void ResetVariables()
        {
            _strSubscriberLevel = "";
            _strInfoSourceLevel = "";
            _strInfoReceiverLevel = "";
            _strLastSource = "";
            _strLastReceiver = "";
            _rejectionOn2000ALevel = false;
            _str271 = new StringBuilder();
            UpdateDelimiters();
            _lngHLCounter = 0;
            _intGroupCounter = 0;
            _stCounter = 0;
            _setIsOpen = false;
            TransactionsCount = 0;
        }

        /// <summary>
        /// Creates header and control information
        /// </summary>
        /// <param name="itemCompany">Information about the company</param>
        /// <param name="tradingPartner">Trading partner</param>
        /// <returns></returns>
        public bool Start271(CompanySetup itemCompany, TradingPartnerUtility tradingPartner, DynamicArray currentRecord, string currentRecordVersion)
        {
            // The reset runs before validation, so a failed Start271 still leaves an empty
            // response.
            ResetVariables();
            // A null company or an empty company name, or a null or empty record, logs an error
            // and returns false before any envelope is written.
            if (itemCompany == null || itemCompany.Name == "")
            {
                LogEligibility.Instance.ErrorMessage("Company data is not set up!");
                return false;
            }

            if (currentRecord == null || currentRecord.StringValue == "")
            {
                LogEligibility.Instance.ErrorMessage("No meaningful information given to create Response!");
                return false;
            }

            // The record, version and company are stored before ISA_271 and GS_271 run because
            // both read them; the control number is created first for the same reason.
            _currentItem = currentRecord;
            _strVersion = currentRecordVersion;
            _itemCompany = itemCompany;
            _strLogID = CreateUtil.CreateTickId();
            // ISA and GS come before any ST and are in no set's segment count, because the count
            // is zeroed when the first set opens.
            _str271.Append(ISA_271(tradingPartner));

            _str271.Append(GS_271());

            // The partner details are kept for AutoresponseTransaction's checks; a null partner
            // gives an empty sender ID and status and leaves the found flag false.
            _tpIsFound = tradingPartner != null;
            _tpStatus = _tpIsFound ? tradingPartner.Status : "";
            _tpSenderID = _tpIsFound ? tradingPartner.EdiIdentification.ReceiverAppCode : "";
            return true;
        }

        #endregion Start of output file

        #region Transactions

        /// <summary>
        /// Builds transaction in ANSI X-12 271 format
        /// </summary>
        /// <param name="currentRecord"></param>
        public void CreateTransaction(DynamicArray currentRecord)
        {
            try
            {
                // Builds the response without sender checks or a member lookup; only the record's
                // contents decide which loops are written.
                _currentItem = currentRecord;
                // Make sure we have a name to proceed with
                if (_currentItem.Field(104).StringValue == "" && _currentItem.Field(100).StringValue == "")
                {
                    // A skipped record returns before TransactionsCount is raised and leaves
                    // _currentItem set.
                    return;
                }
                // When no set is open, restarts segment and HL numbering, forgets the last
                // receiver and the HL parents, then writes ST and BHT.
                if (_strLastSource == "")
                {
                    _lngSegmentCounter = 0;
                    _lngHLCounter = 1;
                    _strSubscriberLevel = "";
                    _strLastReceiver = "";
                    _strInfoSourceLevel = "";
                    _strInfoReceiverLevel = "";
                    Loop_1000();
                }
                // PRV and III values are cleared before any loop is built, so the PRV calls in
                // 2100C and 2100D find empty fields and write nothing.
                ClearIncomingPRVAndIIISegments();
                // Consecutive records with the same payer ID share one 2000A. For payers A, A, B,
                // the first A writes the level-20 HL, the second A reuses it, and B opens a new
                // one. A later return to A opens another 2000A, because only the previous record
                // is compared.
                if (_strLastSource == "" || _currentItem.Value(20, 6).StringValue != _strLastSource)
                {
                    Loop_2000A();
                    Loop_2100A();
                    _strLastSource = _currentItem.Value(20, 6).StringValue;
                }
                // The same rule applies to the receiver (field 28, value 6); a new payer with the
                // same receiver does not open a new 2000B.
                if (_strLastReceiver == "" || _currentItem.Value(28, 6).StringValue != _strLastReceiver)
                {
                    Loop_2000B();
                    Loop_2100B();
                    _strLastReceiver = _currentItem.Value(28, 6).StringValue;
                }

                // NM1_2100C is empty when field 43 has no values: the bare NM1, IL and 1 elements
                // do not pass the eight-character threshold of TrimSegment. In that case no member
                // loop is written, but the record is still counted.
                var nm1_2100C = NM1_2100C();

                if (nm1_2100C != "")
                {
                    // A Y in field 60 skips the dependent NM1. The subscriber-only branch runs for
                    // Y or when NM1_2100D is empty. Otherwise the subscriber HL gets child code 1,
                    // and 2000D, 2100D and 2110D follow for the dependent.
                    var nm1_2100D = _currentItem.Field(60).StringValue == "Y" ? "" : NM1_2100D();
                    if (_currentItem.Field(60).StringValue == "Y" || nm1_2100D == "")
                    {
                        Loop_2000C();
                        Loop_2100C(false, nm1_2100C);
                        Loop_2110C();
                    }
                    else
                    {
                        Loop_2000C_Dependent();
                        Loop_2100C(true, nm1_2100C);
                        Loop_2000D();
                        Loop_2100D(nm1_2100D);
                        Loop_2110D();
                    }
                }

                // Counted only when all loops were built without an exception.
                TransactionsCount++;
            }

            catch (Exception exception)
            {
                // Errors are logged and not rethrown; segments appended before the exception stay
                // in the response.
                LogEligibility.Instance.ErrorMessage(exception);
            }
            // Releases the record so that the next call works only from the record it is given.
            _currentItem = null;
        }

        /// <summary>
        /// This method adds an entry to TransLog based on error which occured during automatic processing of the batch.
        /// </summary>
        /// <param name="payloadId">PAYLOADID value for filename and pointer for TransLog entries</param>
        /// <param name="errorCode">ERRORCODE column value. Error classification code should be more generic than the error message.</param>
        /// <param name="errorMessage">ERRORMESSAGE column value. Only 1st 1024 characters are stored.</param>
        /// <param name="tradingPartnerID">TRADINGPARTNERID column value that should be set.</param>
        /// <param name="fileName">Value appended to the trading partner ID to form the TransLog key.</param>
        /// <param name="transType">Type of EDI transaction.</param>
        /// <param name="recordIDs">Value that points to record(s) used to produce the EDI transaction.</param>
        /// <param name="recordCount">Record count value that will go to RECORDCOUNT column of TransLog.</param>
        /// <param name="origType">ORIGTYPE column value that indicates internal structure of file.</param>
        public static void WriteProcessingInTransLogWithErrors(string payloadId, string errorCode, string errorMessage, string tradingPartnerID = "",
          string fileName = "", string transType = "", string recordIDs = "", int recordCount = 0, string origType = "")
        {
            // The whole write is inside a try with an empty catch, so a logging failure never
            // reaches the caller; this includes a null tradingPartnerID, whose Trim throws.
            try
            {
                var sqlToArrayExchange = new SqlToArrayExchange();
                var translog = new DynamicArray();
                translog.Field(1).StringValue = transType;
                // Fields 2 and 3 take today's date and the current time, converted by Iconv with
                // the D and MT codes from MM/dd/yyyy and HH:mm:ss text.
                translog.Iconv(DateTime.Today.ToString("MM/dd/yyyy"), "D", new[] { 2 });
                translog.Iconv(DateTime.Now.ToString("HH:mm:ss"), "MT", new[] { 3 });
                translog.Field(4).StringValue = Environment.UserName; // User name under which log was produced.
                translog.Field(5).StringValue = recordIDs;
                translog.Field(9).StringValue = tradingPartnerID;
                translog.Field(10).StringValue = recordCount.ToString();
                translog.Field(13).StringValue = payloadId;
                translog.Field(14).StringValue = origType;
                translog.Field(15).StringValue = errorCode;  // Record processing error
                // A message over 1024 characters keeps its first 1024; a null message is stored as
                // null.
                translog.Field(16).StringValue = errorMessage?.Length > 1024 ? errorMessage.Substring(0, 1024) : errorMessage; // Comment describing the processing error
                // The TransLog key is the trimmed partner ID, an asterisk and fileName; for
                // example, P01 and payload1 give P01*payload1.
                sqlToArrayExchange.WriteInTransLog(tradingPartnerID.Trim() + '*' + fileName, translog, null, true);
                translog.Dispose();
            }
            catch
            {
                // unused
            }
        }

        /// <summary>
        /// Builds the 271 response for one inquiry record. On a new source the sender, trading partner and payer
        /// are verified and rejection codes are placed on the 2000A level when the verification fails.
        /// Then the subscriber or dependent loops are built depending on the member search result.
        /// </summary>
        /// <param name="currentRecord">Tag containing the current data record that is being processed.</param>
        public void AutoresponseTransaction(DynamicArray currentRecord, FindMemberDelegate FindMember, string payloadId="")
        {
            _currentItem = currentRecord;
            // The setting is read again on every record. A missing entry turns verification off. A
            // value that bool.Parse cannot read throws here, before the try, so the exception
            // reaches the caller.
            _verifySender = _reg["VerifySourceAgainstCompanySetuptable"]!=null && bool.Parse(_reg["VerifySourceAgainstCompanySetuptable"].ToString());
            try
            {
                // Opens a set the same way CreateTransaction does.
                if (_strLastSource == "")
                {
                    _lngSegmentCounter = 0;
                    _lngHLCounter = 1;
                    _strSubscriberLevel = "";
                    _strLastReceiver = "";
                    _strInfoSourceLevel = "";
                    _strInfoReceiverLevel = "";
                    Loop_1000();
                }

                // Sender checks run only when a new 2000A loop is opened, i.e. once per payer ID
                // within a transaction set; each payer starts without the last one's rejection.
                if (_strLastSource == "" || _strLastSource != _currentItem.Value(20, 6).StringValue)
                {
                    // Each failed check appends to errorMessage, logs an event, adds an AAA
                    // through AddSegment and sets the 2000A flag. Every rejection is gated by
                    // _verifySender, so with verification off no AAA is written and errorMessage
                    // stays empty.
                    string errorMessage = "";
                    _rejectionOn2000ALevel = false;
                    // The HL and the record's own 2000A AAA entries come first. The AAA segments
                    // from the ISA08, partner, GS02, GS03 and status checks follow them, before
                    // the NM1 of 2100A.
                    Loop_2000A();
                    var isaReceiverID = _itemCompany.SenderID;
                    var isaReceiverIDFromFile = currentRecord.Field(4).StringValue.Trim();

                    // The ISA08 check runs only when the file has a value that differs from the
                    // company's SenderID. A company found by that ID replaces _itemCompany for the
                    // remaining checks and for the payer NM1 and PER. When none is found, the old
                    // company stays and, with verification on, the payer is rejected.
                    if (!string.IsNullOrWhiteSpace(isaReceiverIDFromFile) && isaReceiverID != isaReceiverIDFromFile)
                    {
                        var foundSenderId = FindCompanyIdOnDatabase(isaReceiverIDFromFile);
                        if (foundSenderId != null)
                        {
                            LogEligibility.Instance.LogEvent("\t\tReceiver Verified. Set default company with ID " + foundSenderId);
                            using (var compSetup = new CompanySetup())
                            {
                                compSetup.ReadCompanyFromSQL(foundSenderId.ToString());
                                _itemCompany = compSetup;
                                isaReceiverID = _itemCompany.SenderID;                                
                            }
                        }
                        else
                        {
                            if (_verifySender)
                            {
                                errorMessage += $"ISA08 '{isaReceiverIDFromFile}' in file doesn't match any in company setup. Company remains '{_itemCompany.SenderID}'";
                                LogEligibility.Instance.LogEvent($"\t\tISA08 '{isaReceiverIDFromFile}' in file doesn't match any in company setup. Company remains '{_itemCompany.SenderID}'");
                                AddSegment("AAA" + ES + "N" + ES + ES + "41" + ES + "R" + ST);
                                _rejectionOn2000ALevel = true;
                            }
                            
                        }
                        
                    }

                    if (!_tpIsFound && _verifySender)
                    {
                        errorMessage += $"Trading Partner with ID '{currentRecord.Field(2).StringValue}' not found in database.";
                        LogEligibility.Instance.LogEvent($"\t\tTrading Partner with ID '{currentRecord.Field(2).StringValue}' not found in database");
                        AddSegment("AAA" + ES + "N" + ES + ES + "41" + ES + "R" + ST);
                        _rejectionOn2000ALevel = true;
                    }

                    var verificationSegment = "AAA" + ES + "N" + ES + ES + "79" + ES + "C" + ST;
                    string gs02Inbound = currentRecord.Field(5).StringValue;
                    string gs03Inbound = _currentItem.Field(6).StringValue;

                    // GS02 is compared only when the file has one and the partner was found with a
                    // non-empty ReceiverAppCode.
                    if (!string.IsNullOrWhiteSpace(gs02Inbound))
                    {
                        if (_tpIsFound && _tpSenderID != "" && _tpSenderID != gs02Inbound && _verifySender)
                        {
                            errorMessage += $"GS02 '{gs02Inbound}' in file doesn't match specified for Trading Partner '{_tpSenderID}'.  ";
                            LogEligibility.Instance.LogEvent($"\t\tGS02 '{gs02Inbound}' in file doesn't match specified for Trading Partner '{_tpSenderID}'");
                            AddSegment(verificationSegment);
                            _rejectionOn2000ALevel = true;
                        }
                    }

                    // Unlike GS02, GS03 is compared even when it is blank, so an empty GS03 fails
                    // unless EDINO is empty too.
                    if (gs03Inbound != _itemCompany.EDINO && _verifySender)
                    {
                        errorMessage += $"GS03 '{gs03Inbound}' in file doesn't match specified in company setup '{_itemCompany.EDINO}'.  ";
                        LogEligibility.Instance.LogEvent($"\t\tGS03 '{gs03Inbound}' in file doesn't match specified in company setup '{_itemCompany.EDINO}'");
                        AddSegment(verificationSegment);
                        _rejectionOn2000ALevel = true;
                    }

                    if (_tpStatus == "Inactive" && _verifySender)
                    {
                        errorMessage += $"Trading Partner with ID {_tpSenderID} is inactive.  ";
                        LogEligibility.Instance.LogEvent($"\t\tTrading Partner with ID {_tpSenderID} is inactive");
                        AddSegment("AAA" + ES + "N" + ES + ES + "41" + ES + "C" + ST);
                        _rejectionOn2000ALevel = true;
                    }

                    // The payer name and ID checks below run after the 2100A NM1 and PER, so their
                    // AAA segments follow those segments. NM1_2100A prefers company values, so the
                    // payer written can differ from the one being rejected.
                    Loop_2100A();

                    var sourceIDinInbound = currentRecord.Value(20, 6).StringValue;

                    if (currentRecord.Value(20, 1).StringValue == "" || sourceIDinInbound == "")
                    {
                        if (_verifySender) {
                            errorMessage += "Payer name or/and ID are empty.  ";
                            LogEligibility.Instance.LogEvent("\t\tPayer name or/and ID are empty");
                            AddSegment("AAA" + ES + "N" + ES + ES + "T4" + ES + "C" + ST);
                            _rejectionOn2000ALevel = true;
                        }
                    }

                    // The ID and the name are compared with the company setup without regard to
                    // case, and each mismatch adds its own AAA, so one payer can get several.
                    if (sourceIDinInbound != "" && _verifySender)
                    {
                        if (!string.Equals(sourceIDinInbound, _itemCompany.SourceID, StringComparison.OrdinalIgnoreCase))
                        {
                            errorMessage += $"Invalid Source ID: {sourceIDinInbound}. {_itemCompany.SourceID} expected.  ";
                            LogEligibility.Instance.LogEvent($"\t\tInvalid Source ID: {sourceIDinInbound}. {_itemCompany.SourceID} expected.");
                            AddSegment(verificationSegment);
                            _rejectionOn2000ALevel = true;
                        }

                        if (!string.Equals(currentRecord.Value(20, 1).StringValue, _itemCompany.SourceName, StringComparison.OrdinalIgnoreCase))
                        {
                            errorMessage += $"Invalid Source Name: {currentRecord.Value(20, 1).StringValue}. {_itemCompany.SourceName} expected.  ";
                            LogEligibility.Instance.LogEvent($"\t\tInvalid Source Name: {currentRecord.Value(20, 1).StringValue}. {_itemCompany.SourceName} expected.");
                            AddSegment(verificationSegment);
                            _rejectionOn2000ALevel = true;
                        }
                    }
                    // Stored only after the checks, so this payer's later records skip them and
                    // reuse the outcome kept in _rejectionOn2000ALevel.
                    _strLastSource = _currentItem.Value(20, 6).StringValue;
                    
                    // Writes one TransLog entry per rejected payer, with error code Sender and
                    // payloadId used as both the payload ID and the file name.
                    if (!string.IsNullOrWhiteSpace(errorMessage))
                    {
                        LogUtil.ErrorsHappened = true;
                        WriteProcessingInTransLogWithErrors(payloadId, "Sender", errorMessage, _tpSenderID, payloadId);
                        if (!_verifySender)
                        {
                            // We need this flag to be false only for the case when _verifySender is false to produce a valid response
                            _rejectionOn2000ALevel = false;
                        }
                    }
                }

                // Once a 2000A rejection was placed, this and every later record of the same payer
                // with verification on stops here with no receiver or member loops. The next payer's
                // 2000A, or ResetVariables when the next 271 is started, clears _rejectionOn2000ALevel.
                if (_rejectionOn2000ALevel && _verifySender)
                {
                    return;
                }

                // Cleared only after the rejection return, so a rejected record keeps its PRV and
                // III fields.
                ClearIncomingPRVAndIIISegments();

                if (_strLastReceiver == "" || _strLastReceiver != _currentItem.Value(28, 6).StringValue)
                {
                    Loop_2000B();
                    Loop_2100B();
                    _strLastReceiver = _currentItem.Value(28, 6).StringValue;
                }

                // The delegate receives the record and search parameters built from it, with event
                // logging on.
                var coveredMember = new CoveredMemberSearchParams(currentRecord);
                CoveredMembersSearchResults searchResult = FindMember(_currentItem, coveredMember, true);

                // Unlike CreateTransaction, field 60 alone picks the branch; any other value
                // builds the dependent loops even when NM1_2100D is empty.
                bool isPatientSubscriber = _currentItem.Field(60).StringValue == "Y";
                string nm1_2100C = NM1_2100C();

                if (isPatientSubscriber)
                {
                    Loop_2000C();
                    Loop_2100C(false, nm1_2100C);
                    // Any result other than Success or PatientnotEligible leaves the member
                    // loop without an EB segment.
                    if (searchResult == CoveredMembersSearchResults.Success)
                    {
                        Loop_2110C();
                    }
                    else if (searchResult == CoveredMembersSearchResults.PatientnotEligible)
                    {
                        // Written directly with the terminator, so the counter is raised by hand
                        // to keep SE01 right.
                        _str271.Append("EB" + ES + "6" + ES + ES + "30" + ST);
                        _lngSegmentCounter += 1;
                    }
                }
                else
                {
                    Loop_2000C_Dependent();
                    Loop_2100C(true, nm1_2100C);
                    Loop_2000D();
                    Loop_2100D(NM1_2100D());
                    if (searchResult == CoveredMembersSearchResults.Success)
                    {
                        Loop_2110D();
                    }
                    else if (searchResult == CoveredMembersSearchResults.PatientnotEligible)
                    {
                        _str271.Append("EB" + ES + "6" + ES + ES + "30" + ST);
                        _lngSegmentCounter += 1;
                    }
                }
                if (searchResult == CoveredMembersSearchResults.Success)
                {
                    if (!_rejectionOn2000ALevel)
                    {
                        LogEligibility.Instance.LogEvent($"\t\tEligibility records provided for {(coveredMember.IsDependent ? "Dependent" : "Subscriber")} with {coveredMember.GeCoveredMemberSearchString()}");
                    }
                    LogEligibility.Instance.LogSummaryMessage($"\t\tBenefits found for {coveredMember.GeCoveredMemberSearchString()}");
                }
                else
                {
                    LogEligibility.Instance.LogEvent($"\t\tNo benefits found for {(coveredMember.IsDependent ? "Dependent" : "Subscriber")} with {coveredMember.GeCoveredMemberSearchString()}");
                    string errorMessage = string.Empty;
                    // Joins each pair of loop ID (field 99) and code (field 101) at the same value
                    // index into one summary line.
                    for (int errorIndex = 1; errorIndex <= _currentItem.Field(99).count; errorIndex++)
                    {
                        errorMessage += $"Code {this._currentItem.Value(101, errorIndex)} in loop {this._currentItem.Value(99, errorIndex)} ";
                    }
                    if (!string.IsNullOrWhiteSpace(errorMessage))
                    {
                        LogEligibility.Instance.LogSummaryMessage($"\t\tErrors {errorMessage} encountered");
                    }
                    LogEligibility.Instance.LogSummaryMessage($"\t\t No benefits found for {coveredMember.GeCoveredMemberSearchString()}");
                }

                // Records stopped by a 2000A rejection return earlier and are not counted, so they
                // do not bring the 1000-record split any closer.
                TransactionsCount += 1;
                // After every 1000 transactions the current set is closed with SE and
                // _strLastSource is cleared, so the next record opens a new ST/BHT and fresh
                // 2000A/2000B loops. Start271 resets TransactionsCount for each interchange.
                if (TransactionsCount % 1000 == 0)
                {
                    _str271.Append(SE_271());
                    _strLastSource = "";
                }
            }

            catch (Exception exception)
            {
                LogEligibility.Instance.ErrorMessage(exception);
            }
            _currentItem = null;
        }

        /// <summary>
        /// Returns the ID of the company whose setup matches the given ISA08; the caller treats
        /// null as no match.
        /// </summary>
        private int? FindCompanyIdOnDatabase(string ISA08)
        {
            var sql = new SqlToArrayExchange();
            return sql.FindCompanyIdOnDatabase(ISA08);
        }

        /// <summary>
        /// Places EB, AAA and MSG segments when no benefits were found for the member.
        /// </summary>
        private void RejectOnBenefitsLevel()
        {
            // Three fixed segments: EB with code 6, AAA with N and code 15, and a MSG text. Each
            // exceeds its TrimSegment length, so all three are written and counted.
            var str270Reject = new StringBuilder();
            var eBsegment = "EB" + ES + "6";
            str270Reject.Append(TrimSegment(eBsegment, 2));
            var aAAsegment = "AAA" + ES + "N" + ES + ES + "15" + ES + "C";
            str270Reject.Append(TrimSegment(aAAsegment, 3));
            var msgSegment = "MSG" + ES + "No benefits found for this member";
            str270Reject.Append(TrimSegment(msgSegment, 3));
            _str271.Append(str270Reject);
        }

        /// <summary>
        /// Appends a finished segment, terminator included, and counts it; the sender rejection AAA
        /// segments use this.
        /// </summary>
        private void AddSegment(string segmentToAdd)
        {
            _str271.Append(segmentToAdd);
            _lngSegmentCounter++;
        }

        #region Loops

        /// <summary>
        /// Assembles 271 header loop 1000
        /// </summary>
        private void Loop_1000()
        {
            // ST_271 opens the set and raises the counters; BHT follows as the set's header.
            _str271.Append(ST_271());
            _str271.Append(BHT_271());
        }

        /// <summary>
        /// Writes an HL with no parent, level 20 and child code 1, followed by the record's own AAA
        /// entries tagged 2000A.
        /// </summary>
        private void Loop_2000A()
        {
            // HL
            _str271.Append(HL("", "20", "1"));
            // Rejections
            _str271.Append(Check_for_Rejection("2000A"));
        }
        private void Loop_2100A()
        {
            // Writes the payer NM1, the company contact PER, then the AAA entries tagged 2100A.
            _str271.Append(NM1_2100A());
            // PER_2100A
            _str271.Append(PER_2100A_271());
            // Rejections
            _str271.Append(Check_for_Rejection("2100A"));
        }
        private void Loop_2000B()
        {
            // The parent is the HL number of the latest 2000A.
            _str271.Append(HL(_strInfoSourceLevel, "21", "1"));
        }


        private void Loop_2100B()
        {
            // REF reads its qualifiers from field 29 and its IDs from field 30.
            _str271.Append(NM1_2100B());
            _str271.Append(REF(29));

            //draws in the rejection codes on the Header level (2100B)
            string rejection = Check_for_Rejection("2100B");
            // The 2100B AAA entries are written only when the record has some and the verification
            // setting is not present as false. A missing setting keeps them; a false one drops
            // them for this receiver.
            _rejectionOn2000BLevel = !string.IsNullOrEmpty(rejection);
            if (_reg["VerifySourceAgainstCompanySetuptable"] != null && !bool.Parse(_reg["VerifySourceAgainstCompanySetuptable"].ToString()))
            {
                _rejectionOn2000BLevel = false;
            }
            //if there are reject codes append the AAA segments
            if (_rejectionOn2000BLevel && !string.IsNullOrEmpty(rejection))
            {
                _str271.Append(rejection);
                LogEligibility.Instance.LogEvent("\tFile Rejected. Unknown sender (You can override this setting from Application setup)");
            }
            // PRV_2100B
            if (_strVersion.Contains("5010"))
            {
                // Only version strings containing 5010 get the provider PRV built from fields 38
                // and 39.
                _str271.Append(PRV_2100B());

            }
        }
        private void Loop_2000C()
        {
            // Child code 0 marks a subscriber with no dependent level below it; TRN entries tagged
            // 2000C follow.
            _str271.Append(HL(_strInfoReceiverLevel, "22", "0"));
            _str271.Append(TRN_271("2000C"));
        }

        private void Loop_2000C_Dependent()
        {
            // Child code 1, because a 2000D will be nested under this HL.
            _str271.Append(HL(_strInfoReceiverLevel, "22", "1"));
            _str271.Append(TRN_271("2000C"));
        }
        /// <summary>
        /// Assembles loop 2100C
        /// </summary>
        private void Loop_2100C(bool hasDependent, string subscriberNM11)
        {
            // With a dependent, the subscriber loop stops after NM1, REF, N3, N4 and AAA; PRV,
            // DMG, INS, HI, DTP and MPI go in 2100D instead.
            Loop_2100C_SegmentsBeforeAAA(subscriberNM11);
            // Rejections
            _str271.Append(Check_for_Rejection("2100C"));
            if (!hasDependent)
            {
                Loop_2100C_NoDependent();
            }
        }
        /// <summary>
        /// Refactored for simplicity
        /// </summary>
        /// <param name="nm1_2100C"></param>
        private void Loop_2100C_SegmentsBeforeAAA(string nm1_2100C)
        {
            // Field 43 has already produced the NM1; REF uses fields 49 and 50, N3 uses field 51
            // and N4 uses field 52.
            _str271.Append(nm1_2100C);
            // REF
            _str271.Append(REF(49));
            // N3
            _str271.Append(N3(51));
            // N4
            _str271.Append(N4(52));
        }

        /// <summary>
        /// Reads PRV from fields 55 to 57, DMG from 58 and 59, INS from 61, DTP from 62 to 64, HI
        /// from 97 and 98, and MPI from 115. PRV, HI and MPI are written only for 5010.
        /// </summary>
        private void Loop_2100C_NoDependent()
        {
            var version5010 = _strVersion.Contains("5010");
            // PRV
            if (version5010)
            {
                _str271.Append(PRV(55));
            }
            // DMG
            _str271.Append(DMG(58));
            // INS_271
            _str271.Append(INS_271("2100C"));
            // HI
            if (version5010)
            {
                _str271.Append(HI());
            }
            // DTP
            _str271.Append(DTP(62));
            if (version5010)
            {
                _str271.Append(MPI_271());
            }
        }

        private void Loop_2110C()
        {
            // An empty field 101 means the record has no AAA reason codes, so benefits are looked
            // up. Otherwise the AAA entries tagged 2110C are written instead of benefits.
            if (_currentItem.Field(101).StringValue == "")
            {
                Loop_2110();
            }
            else
            {
                _str271.Append(Check_for_Rejection("2110C"));
            }
        }

        private void Loop_2000D()
        {
            // The parent is the latest 2000C HL; child code 0 because nothing nests under a
            // dependent.
            _str271.Append(HL(_strSubscriberLevel, "23", "0"));
            _str271.Append(TRN_271("2000D"));
        }

        private void Loop_2100D(string dependentNM1)
        {
            // Repeats the subscriber segments at the dependent positions: NM1 from field 75, REF
            // from 81 and 82, N3 from 83, N4 from 84, PRV from 87 to 89, DMG from 90 and 91, INS
            // from 92 and 93, and DTP from 94 to 96.
            var version5010 = _strVersion.Contains("5010");
            // NM1/PER 
            _str271.Append(dependentNM1);
            // REF
            _str271.Append(REF(81));
            // N3
            _str271.Append(N3(83));
            // N4
            _str271.Append(N4(84));
            // Rejections
            _str271.Append(Check_for_Rejection("2100D"));
            // PRV
            if (version5010)
            {
                _str271.Append(PRV(87));
            }
            // DMG
            _str271.Append(DMG(90));
            // INS_271
            _str271.Append(INS_271("2100D"));
            // HI
            if (version5010)
            {
                _str271.Append(HI());
            }
            // DTP
            _str271.Append(DTP(94));
            if (version5010)
            {
                _str271.Append(MPI_271());
            }
        }

        private void Loop_2110D()
        {
            // Makes the same choice as Loop_2110C, with AAA entries tagged 2110D.
            if (_currentItem.Field(101).StringValue == "")
            {
                Loop_2110();
            }
            else
            {
                _str271.Append(Check_for_Rejection("2110D"));
            }
        }

        private void Loop_2110()
        {
            // EB/AAA/MSG/LS/III/DMG/LE
            var getBenefits = new GetBenefits();
            var search = new GetBenefitsSearchParams(_currentItem);
            // The segment counter is passed by ref, so GetBenefits adds its own segments to the SE
            // count.
            var benefitOutput = getBenefits.MemberBenefits(search, ref _lngSegmentCounter).ToString();
            if (benefitOutput != string.Empty)
            {
                _str271.Append(benefitOutput);
                LogEligibility.Instance.LogEvent(LogEligibility.Instance.ItemLogStringValue());
            }
            else
            {
                // Even with no benefit text at all, the member still gets an EB, an AAA and a MSG.
                RejectOnBenefitsLevel();
            }
        }
        /// <summary>
        /// Clears incoming PRV and III values so that they are not echoed back in the response.
        /// </summary>
        private void ClearIncomingPRVAndIIISegments()
        {
            // Clears fields 70 and 71, then the PRV fields of the subscriber (55 to 57) and the
            // dependent (87 to 89). These positions must match the PRV calls in the 2100C and
            // 2100D loops.
            _currentItem.Field(70).StringValue = string.Empty;
            _currentItem.Field(71).StringValue = string.Empty;
            // Clear incoming PRV
            _currentItem.Field(55).StringValue = string.Empty;
            _currentItem.Field(56).StringValue = string.Empty;
            _currentItem.Field(57).StringValue = string.Empty;
            _currentItem.Field(87).StringValue = string.Empty;
            _currentItem.Field(88).StringValue = string.Empty;
            _currentItem.Field(89).StringValue = string.Empty;
        }

        /// <summary>
        /// Places up to 8 HI segment elements: Health Care Condition Diagnosis Type Code and Diagnosis Code
        /// </summary>
        /// <returns></returns>
        protected string HI()
        {
            // Pairs the type in field 97 with the code in field 98 at the same value index. A pair
            // missing either side is skipped, and indices past 8 are ignored. For type T1 and code
            // C1 the result is HI, ES, T1, SS, C1. With no pairs only HI remains, two characters,
            // and TrimSegment drops it.
            var HIstr = "HI";
            for (var index = 1; index <= _currentItem.Field(97).count; index++)
            {
                if (index > 8)
                {
                    break;
                }
                if (_currentItem.Value(97, index).StringValue != "" && _currentItem.Value(98, index).StringValue != "")
                {
                    HIstr += ES + _currentItem.Value(97, index).StringValue + SS + _currentItem.Value(98, index).StringValue;
                }
            }
            return TrimSegment(HIstr, 2);
        }

        /// <summary>
        /// Builds MPI segment
        /// </summary>
        /// <returns></returns>
        private string MPI_271()
        {
            // No values in field 115 means no MPI. Otherwise values 1 to 7 become the seven
            // elements, trailing empty elements are trimmed, and the segment is kept only if
            // something follows MPI.
            if (_currentItem.Field(115).count == 0)
            {
                return "";
            }
            var str271MPI = "MPI" + ES + _currentItem.Value(115, 1).StringValue + ES + _currentItem.Value(115, 2).StringValue + ES + _currentItem.Value(115, 3).StringValue + ES + _currentItem.Value(115, 4).StringValue + ES + _currentItem.Value(115, 5).StringValue + ES + _currentItem.Value(115, 6).StringValue + ES + _currentItem.Value(115, 7).StringValue;
            return TrimSegment(str271MPI, 3);
        }
        #endregion
        #region Segments

        /// <summary>
        /// Writes one REF per value of field Position. The value is the qualifier, and sub-values 1
        /// and 2 of the next field at the same index are the following elements. Entries whose
        /// elements are all empty trim to REF and are dropped.
        /// </summary>
        protected string REF(int Position)
        {
            var ref271 = "";
            var isEJForSubscriberRefFound = false;
            for (var index = 1; index <= _currentItem.Field(Position).count; index++)
            {
                if (_currentItem.Value(Position, index).StringValue == "EJ")
                {
                    isEJForSubscriberRefFound = true;
                }
                var str271Ref = "REF" + ES + _currentItem.Value(Position, index).StringValue + ES + _currentItem.SubValue(Position + 1, index, 1).StringValue + ES + _currentItem.SubValue(Position + 1, index, 2).StringValue;
                ref271 += TrimSegment(str271Ref, 3);
            }

            // At the dependent REF position 81, a REF with qualifier EJ is added from field 75,
            // value 6, unless one of the record's REF qualifiers is already EJ.
            if (!isEJForSubscriberRefFound && Position == 81)
            {
                // Only Subscriber
                ref271 += REF_EJ_2100D();
            }
            return ref271;
        }

        private string REF_EJ_2100D()
        {
            // In 5010, NM1_2100D stops after field 75 value 4, so value 6 reaches the response
            // only through this REF.
            if (!string.IsNullOrWhiteSpace(_currentItem.Value(75, 6).StringValue))
            {
                var str271Ref = "REF" + ES + "EJ" + ES + _currentItem.Value(75, 6).StringValue;
                return TrimSegment(str271Ref, 3);
            }
            return string.Empty;
        }
        /// <summary>
        /// APP 4.4.00 The trace segment is used in this 271 transaction for tracing related requests and responses
        ///            between information sources and/or information receivers. 
        /// 
        ///            Applications that intend to be implemented in real-time or interactively via a TCP/IP 
        ///            communications link MUST send and receive the trace numbers exactly as they are received
        ///            without any change regardless of format or content.
        ///
        /// TRN*2*12345745645745*9999077760
        /// </summary>
        /// <param name="currentLoop"></param>
        /// <returns></returns>
        private string TRN_271(string currentLoop)
        {
            // Field 40 holds trace entries, and only the first four are looked at; sub-value 1
            // names the loop. Only entries for currentLoop are written, with TRN01 fixed to 2,
            // sub-value 2 as is, sub-value 3 passed through StringFunc.Format, and sub-value 4
            // last.
            var TRNstr = "";
            if (_currentItem.Field(40).StringValue == "")
            {
                return "";
            }
            for (int index = 1; index <= _currentItem.Field(40).count; index++)
            {
                if (index > 4)
                {
                    break;
                }
                if (_currentItem.SubValue(40, index, 1).StringValue == currentLoop)
                {
                    var str271Reference = "TRN" + ES + "2" + ES + _currentItem.SubValue(40, index, 2).StringValue + ES + StringFunc.Format(_currentItem.SubValue(40, index, 3).StringValue, "@@@@@@@@@@") + ES + _currentItem.SubValue(40, index, 4).StringValue;
                    TRNstr += TrimSegment(str271Reference, 5);
                }

            }
            return TRNstr;
        }

        #region NM1

        /// <summary>
        /// Following the convention receiver = Client (sending requests for eligibility information)
        /// and sender = PlanResponder (responding to 270 inquiries) we need to output receiver AND sender
        /// segments first. Fields from the company setup are put into the segment when they are set,
        /// otherwise the values from the file positions are used.
        /// </summary>
        /// <returns>NM1 segment of loop 2100A</returns>
        protected string NM1_2100A()
        {
            // Each element prefers the company setup and falls back to the record: the entity code
            // to field 19, the name to 20.1, the qualifier to 20.5 and the ID to 20.6. NM102 is
            // fixed to 2.
            var payerIdentification = string.IsNullOrEmpty(_itemCompany.SourceEntityID) ? _currentItem.Field(19).StringValue : _itemCompany.SourceEntityID;
            var payerName = string.IsNullOrEmpty(_itemCompany.SourceName) ? _currentItem.Value(20, 1).StringValue : _itemCompany.SourceName;
            var idQualifier = string.IsNullOrEmpty(_itemCompany.SourceIDQual) ? _currentItem.Value(20, 5).StringValue : _itemCompany.SourceIDQual;
            var payerId = string.IsNullOrEmpty(_itemCompany.SourceID) ? _currentItem.Value(20, 6).StringValue : _itemCompany.SourceID;
            var str271NM1 = "NM1" + ES + payerIdentification + ES + "2" + ES + payerName + MES(5) + idQualifier + ES + payerId;
            return TrimSegment(str271NM1, 3);
        }

        protected string NM1_2100B()
        {
            //Following the convention receiver = Client (sending requests for eligibility information)
            //and sender = PlanResponder (responding to 270 inquiries) we need to output receiver AND sender
            //segments first. This segment is built from the file positions.
            var str271NM1 = "NM1" + ES + _currentItem.Field(27).StringValue + ES;
            // With no first name in 28.2, a non-person entity (2) is written with only the name.
            // Otherwise a person (1) is written with last, first and middle names and the suffix
            // from 28.4. Both forms end with qualifier 28.5 and ID 28.6.
            if (_currentItem.Value(28, 2).StringValue == "")
            {
                str271NM1 += "2" + ES + _currentItem.Value(28, 1).StringValue + MES(5);
            }
            else
            {
                str271NM1 += "1" + ES + _currentItem.Value(28, 1).StringValue + ES + _currentItem.Value(28, 2).StringValue + ES + _currentItem.Value(28, 3).StringValue + ES + ES + _currentItem.Value(28, 4).StringValue + ES;
            }
            str271NM1 = str271NM1 + _currentItem.Value(28, 5).StringValue + ES + _currentItem.Value(28, 6).StringValue;
            var thisThing = str271NM1;
            return TrimSegment(thisThing, 3);
        }

        protected string NM1_2100C()
        {
            // Name parts are trimmed and the other values are not. With no values, the trailing
            // separators trim away to NM1, IL and 1, eight characters with one-character
            // separators, so the segment is dropped.
            var nm1_2100C = "NM1" + ES + "IL" + ES + "1" + ES
                          + _currentItem.Value(43, 1).StringValue.Trim() + ES
                          + _currentItem.Value(43, 2).StringValue.Trim() + ES
                          + _currentItem.Value(43, 3).StringValue + ES + ES
                          + _currentItem.Value(43, 4).StringValue + ES
                          + _currentItem.Value(43, 5).StringValue + ES
                          + _currentItem.Value(43, 6).StringValue;
            return TrimSegment(nm1_2100C, 8);
        }

        protected string NM1_2100D()
        {
            // NM101 is 03 and NM102 is 1; only 4010 adds the qualifier and ID from values 5 and 6.
            var nm1_2100D = "NM1" + ES + "03" + ES + "1" + ES + _currentItem.Value(75, 1).StringValue + ES + _currentItem.Value(75, 2).StringValue + ES
                          + _currentItem.Value(75, 3).StringValue + ES + ES + _currentItem.Value(75, 4).StringValue;
            if (_strVersion.Contains("4010"))
            {
                nm1_2100D += ES + _currentItem.Value(75, 5).StringValue + ES
                           + _currentItem.Value(75, 6).StringValue;
            }
            return TrimSegment(nm1_2100D, 8);
        }

        private string AAA_271(int Position)
        {
            // Position is the value index shared by fields 100, 101 and 102; an empty value in
            // field 100 means no AAA for that index.
            if (_currentItem.Value(100, Position).StringValue == "")
            {
                return "";
            }
            var str271AAA = "AAA" + ES + _currentItem.Value(100, Position).StringValue + ES + ES;
            str271AAA = str271AAA + _currentItem.Value(101, Position).StringValue + ES;
            str271AAA += _currentItem.Value(102, Position).StringValue;
            return TrimSegment(str271AAA, 3);
        }

        #endregion NM1

        #endregion
        #region Check_for_Rejections

        private string Check_for_Rejection(string Level)
        {
            var result = new StringBuilder();
            // Field 99 holds the loop ID of each AAA entry; every index whose loop ID equals Level
            // exactly gets its AAA, in record order.
            for (int index = 1; index <= _currentItem.Field(99).count; index++)
            {
                // 	Check if this is the right level, if so
                if (_currentItem.Value(99, index).StringValue == Level)
                {
                    result.Append(AAA_271(index));
                }
            }
            return result.ToString();
        }

        private string EB_271_Reject()
        {
            var EB_271_Reject_271 = new StringBuilder();
            for (var EBcounter = 1; EBcounter <= _currentItem.Field(101).count; EBcounter++)
            {
                if (_currentItem.Value(104, EBcounter).StringValue != "")
                {
                    string str271EB = "EB" + ES + _currentItem.Value(104, EBcounter).StringValue.Replace(Unidata.SVM, ES);
                    EB_271_Reject_271.Append(TrimSegment(str271EB, 2));

                    for (var counterLoop = 1; counterLoop <= _currentItem.Value(99, EBcounter).count; counterLoop++)
                    {
                        if (_currentItem.SubValue(99, EBcounter, counterLoop).StringValue.Substring(0, 4) == "2110")
                        {
                            //Build an AAA line
                            string str271AAA = "AAA" + ES + _currentItem.SubValue(100, EBcounter, counterLoop).StringValue + ES + ES;
                            str271AAA = str271AAA + _currentItem.SubValue(101, EBcounter, counterLoop).StringValue + ES + _currentItem.SubValue(102, EBcounter, counterLoop).StringValue;
                            EB_271_Reject_271.Append(TrimSegment(str271AAA, 3));
                        }
                    }
                }
            }
            return EB_271_Reject_271.ToString();
        }

        #endregion Check_for_Rejections -End
        #region Additional segment forming methods

        /// <summary>
        /// Builds the PER segment from the company contact. Contact and phone are required;
        /// fax is added only when fewer than three other communication numbers were placed.
        /// </summary>
        /// <returns>One "PER" segment of the 2100A loop</returns>
        private string PER_2100A_271()
        {
            // Required elements for the segment to be produced.
            if (_itemCompany.Contact == "" || _itemCompany.Tel == "")
            {
                return "";
            }
            // Contact and phone are both required; the contact name is upper-cased.
            var perSegment = "PER" + ES + "IC" + ES + _itemCompany.Contact.ToUpper();

            // Number of communication numbers placed
            var numberOfSearchInfo = 0;
            if (_itemCompany.Tel != "")
            {
                // Parentheses, spaces and hyphens are removed, so (555) 123-4567 becomes
                // 5551234567.
                perSegment = perSegment + ES + "TE" + ES + Regex.Replace(_itemCompany.Tel, @"[() -]+", "");
                ++numberOfSearchInfo;
            }
            if (_itemCompany.Ext != "")
            {
                perSegment = perSegment + ES + "EX" + ES + _itemCompany.Ext;
                ++numberOfSearchInfo;
            }
            if (_itemCompany.Email != "")
            {
                perSegment = perSegment + ES + "EM" + ES + _itemCompany.Email;
                ++numberOfSearchInfo;
            }
            // The phone always counts, so the fax is left out only when both the extension and the
            // e-mail are present; phone, extension and e-mail make the count 3.
            if (_itemCompany.Fax != "" && numberOfSearchInfo < 3)
            {
                perSegment = perSegment + ES + "FX" + ES + Regex.Replace(_itemCompany.Fax, @"[() -]+", "");
            }
            return TrimSegment(perSegment, 6);
        }

        /// <summary>
        /// Provider code from field 38; the taxonomy from field 39 is added with qualifier PXC only
        /// when it is present.
        /// </summary>
        protected string PRV_2100B()
        {
            if (_currentItem.Field(38).StringValue == "")
            {
                return "";
            }
            var prvResult = "PRV" + ES + _currentItem.Field(38).StringValue;
            if (_currentItem.Field(39).StringValue != "")
            {
                prvResult = prvResult + ES + "PXC" + ES + _currentItem.Field(39).StringValue;
            }
            return TrimSegment(prvResult, 5);
        }

        /// <summary>
        /// PRV - Provider and Taxonomy Codes from the record
        /// </summary>
        /// <param name="field"></param>
        protected string PRV(int field)
        {
            if (_currentItem.Field(field).StringValue == "")
            {
                return "";
            }
            var prvResult = "PRV" + ES + _currentItem.Field(field).StringValue;
            // The second and third elements are added only as a pair; if field+1 or field+2 is
            // empty, only the first element is written.
            if (_currentItem.Field(field + 1).StringValue != "" && _currentItem.Field(field + 2).StringValue != "")
            {
                prvResult = prvResult + ES + _currentItem.Field(field + 1).StringValue + ES + _currentItem.Field(field + 2).StringValue;
            }
            return TrimSegment(prvResult, 5);
        }

        /// <summary>
        /// ISA – Functional envelope segment for the EDI message
        /// </summary>
        private string ISA_271(TradingPartnerUtility tradingPartner)
        {
            // Passes the company, the partner, a 5010 flag, the current time, the control number
            // and fields 1 and 2 of the record.
            return EDIEnvelopeCreator.ISA(_itemCompany, tradingPartner, _strVersion.Contains("5010"), DateTime.Now,
                _strLogID, _currentItem.Field(1).StringValue, _currentItem.Field(2).StringValue);
        }

        /// <summary>
        /// GS - Functional identifier and control verification segment
        /// </summary>
        private string GS_271()
        {
            // GS05 is the 24-hour time, HHMMSS.
            var GS = "GS" + ES + "HB" + ES + _itemCompany.EDINO + ES + _currentItem.Field(2).StringValue + ES + $"{DateTime.Today:yyyyMMdd}" + ES + $"{DateTime.Now:HHmmss}" + ES;
            // GS01 is HB, GS02 is the company EDINO and GS03 is field 2 of the record. GS06 is the
            // control number without leading zeros, so 000123 gives 123, and GS08 depends on the
            // version string.
            if (_strVersion.Contains("5010"))
            {
                return GS + _strLogID?.TrimStart('0') + ES + "X" + ES + "005010X279A1" + ST;
            }
            else
            {
                return GS + _strLogID?.TrimStart('0') + ES + "X" + ES + "004010X092A1" + ST;
            }
        }

        private string ST_271()
        {
            // ST is the first counted segment of a set. Each call also raises the set number, so
            // the third set is 0003, and marks the set as open.
            _lngSegmentCounter += 1;
            _stCounter += 1;
            _st02 = _stCounter.ToString("0000");
            _setIsOpen = true;
            return _strVersion.Contains("5010") ? "ST" + ES + "271" + ES + _st02 + ES + "005010X279A1" + ST : "ST" + ES + "271" + ES + _st02 + ST;
        }

        /// <summary>
        /// BHT segment: BHT04 contains the reference number of the record.
        /// </summary>
        /// <returns></returns>
        private string BHT_271()
        {
            // The elements are 0022, 11, the reference from field 12, today's date and the current
            // time, so the date lands in BHT04.
            var bht = "BHT" + ES + "0022" + ES + "11" + ES + _currentItem.Field(12).StringValue;
            bht += ES + DateTime.Today.ToString("yyyyMMdd") + ES + DateTime.Now.ToString("HHmmss");
            return TrimSegment(bht, 3);
        }

        protected string HL(string Parent, string Levelcode, string Childcode)
        {
            // HL02 is Parent, which is empty for the top level. The number written is remembered
            // by level so the next child level can point to it, then the counter moves on. For a
            // subscriber with a dependent in a new set: HL 1 at level 20, HL 2 parent 1 at level
            // 21, HL 3 parent 2 at level 22 with child 1, HL 4 parent 3 at level 23.
            var hlSegment = "HL" + ES + _lngHLCounter.ToString() + ES + Parent + ES + Levelcode + ES + Childcode + ST;
            switch (Levelcode)
            {
                case "20":
                    _strInfoSourceLevel = _lngHLCounter.ToString();
                    break;
                case "21":
                    _strInfoReceiverLevel = _lngHLCounter.ToString();
                    break;
                case "22":
                    _strSubscriberLevel = _lngHLCounter.ToString();
                    break;
            }
            _lngSegmentCounter += 1;
            _lngHLCounter += 1;
            return hlSegment;
        }

        /// <summary>
        /// Builds various N3 segments
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        protected string N3(int field)
        {
            // Each multi-value of the field becomes a separate element, because the value mark is
            // replaced by ES.
            if (_currentItem.Field(field).StringValue == "")
            {
                return "";
            }
            var n3 = "N3" + ES + _currentItem.Field(field).StringValue.Replace(Unidata.VM, ES);
            return TrimSegment(n3, 2);
        }

        protected string N4(int field)
        {
            if (_currentItem.Field(field).StringValue == "")
            {
                return "";
            }
            // Written only when the field is non-empty; values 1 to 4 fill the first elements and
            // value 5 follows after MES(3).
            var n4 = "N4" + ES + _currentItem.Value(field, 1).StringValue + ES + _currentItem.Value(field, 2).StringValue + ES + _currentItem.Value(field, 3).StringValue + ES + _currentItem.Value(field, 4).StringValue + MES(3) + _currentItem.Value(field, 5).StringValue;
            return TrimSegment(n4, 2);
        }

        protected string DMG(int field)
        {
            if (_currentItem.Field(field).StringValue == "")
            {
                return "";
            }
            // The date in the field is converted by Oconv with YYYYMMDD and given the D8
            // qualifier; the next field follows as the last element.
            var strDMG = "DMG" + ES + "D8" + ES + _currentItem.Oconv("YYYYMMDD", field) + ES + _currentItem.Field(field + 1).StringValue;
            return TrimSegment(strDMG, 3);
        }

        private string INS_271(string loopId)
        {
            // For 2100C, INS Y 18 with value 61.2 is written only when that value exists. For
            // 2100D, INS N with 92.1 is written, plus field 93 when it is set. With an empty 92.1
            // and no field 93, the text trims to INS, ES, N, five characters, and is dropped. Any
            // other loopId gives an empty segment.
            string strRelation = "";
            if (loopId == "2100C")
            {
                if (!string.IsNullOrEmpty(_currentItem.Value(61, 2).StringValue))
                {
                    strRelation = "INS" + ES + "Y" + ES + "18" + MES(15) + _currentItem.Value(61, 2).StringValue;
                }
            }
            else if (loopId == "2100D")
            {
                strRelation = "INS" + ES + "N" + ES + _currentItem.Value(92, 1).StringValue;
                if (!string.IsNullOrEmpty(_currentItem.Field(93).StringValue))
                {
                    strRelation = strRelation + MES(15) + _currentItem.Field(93).StringValue;
                }
            }
            return TrimSegment(strRelation, 5);
        }

        /// <summary>
        /// Builds DTP segments, skipping entries with missing elements.
        /// </summary>
        /// <param name="posDtp01"></param>
        /// <returns></returns>
        protected string DTP(int posDtp01)
        {
            // Each value index of posDtp01 pairs with the same index of the next two fields, and
            // an entry missing any of the three is skipped. Each DTP written is counted here,
            // because it does not pass through TrimSegment.
            var posDtp02 = posDtp01 + 1;
            var posDtp03 = posDtp01 + 2;
            var dtpBuilder = "";
            for (var index = 1; index <= _currentItem.Field(posDtp01).count; index++)
            {
                if (_currentItem.Value(posDtp01, index).StringValue == "" || _currentItem.Value(posDtp02, index).StringValue == "" || _currentItem.Value(posDtp03, index).StringValue == "")
                {
                    continue;
                }
                dtpBuilder = dtpBuilder + "DTP" + ES + _currentItem.Value(posDtp01, index).StringValue + ES + _currentItem.Value(posDtp02, index).StringValue + ES + _currentItem.Value(posDtp03, index).StringValue + ST;
                _lngSegmentCounter += 1;
            }
            return dtpBuilder;
        }
        #endregion Additional segment forming methods
        #region File wrap methods
        /// <summary>
        /// The segment counter must be upped here. Otherwise its value becomes unpredictable.
        /// </summary>
        /// <returns>String to be placed after EB segments</returns>
        private string SE_271()
        {
            // Counts SE itself, so a set holding ST, BHT and one HL gets SE01 of 4. SE02 repeats
            // the open set's ST02.
            _lngSegmentCounter += 1;
            _setIsOpen = false;
            return "SE" + ES + _lngSegmentCounter.ToString() + ES + _st02 + ST;
        }
        private string GE_271()
        {
            _intGroupCounter += 1;
            // GE01 is the number of transaction sets in the group, one per ST written since
            // ResetVariables.
            return "GE" + ES + _stCounter.ToString() + ES + _strLogID?.TrimStart('0') + ST;
        }
        /// <summary>
        /// Builds the IEA segment with the interchange control number.
        /// </summary>
        /// <returns></returns>
        private string IEA_271() { return "IEA" + ES + "1" + ES + _strLogID + ST; }

        /// <summary>
        /// This sub routine places SE, GE, IEA for us. It finalizes an Interchange
        /// </summary>
        public void WrapUp()
        {
            // WrapUp must be called once after the last transaction; it closes the open set (none
            // is open when the last one was closed after its thousandth transaction), the group
            // and the interchange in this order.
            if (_setIsOpen)
                _str271.Append(SE_271());
            _str271.Append(GE_271());
            // IEA01 is fixed to 1, matching the single GS group per interchange; IEA02 is the
            // control number with its leading zeros.
            _str271.Append(IEA_271());
        }
        #endregion
        #region Additional methods
        /// <summary>
        /// APP
        /// </summary>
        /// <param name="Instring"></param>
        /// <param name="Length"></param>
        /// <returns></returns>
        protected string TrimSegment(string Instring, int Length)
        {
            // Trims the ChES characters from both ends and keeps the segment only when it is
            // longer than Length. Callers mostly pass the length of the tag, or of the tag plus
            // its fixed elements, so a segment carrying no data is dropped. A kept segment gets
            // the terminator and is counted. For example, REF followed by two empty elements trims
            // to REF, three characters, which is not over 3, so nothing is returned.
            string result = Instring.Trim(ChES);
            if (result.Length > Length)
            {
                result = result + ST;
                _lngSegmentCounter += 1;
            }
            else
            {
                result = "";
            }
            return result;
        }
        #endregion
        #endregion
    }
}
