/*
 * Builds an outgoing X12 270 eligibility inquiry as text from DynamicArray request records. A
 * caller runs Initialize, then CreateTransaction once per record, then Finish, which runs WrapUp
 * to put ISA and GS in front and SE, GE and IEA after the body. CreateEdi is the single-record
 * path. For each record, segments are first collected in MainLoop buffers: loop 1000 (ST, BHT and
 * the 2000A source), 2000B (receiver), 2000C (subscriber) and 2000D (dependent). The buffers are
 * appended to the shared output only after the optional compliance check passes. A change of
 * source closes the current ST/SE transaction set and starts a new one. A change of receiver
 * starts a new 2000B. _lngSegmentCounter and _lastGoodSegment track the SE count and are rolled
 * back when a record is dropped.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using HIPAAUtilities;
using DynamicArrayNamespace;
using HIPAAUtilities.CreateFiles;
using HIPAAEligibility;
using Ediware;

namespace HIPAAEligibility.Classes
{
    /// <summary>
    /// Segment builders and state such as ES, ST, HL, REF, _lngSegmentCounter and _currentItem are
    /// used here without being declared in this class.
    /// </summary>
    internal class Create270String : Create271String, EDI_Exchange.Classes.FileNames.ICreateString
    {
        /// <summary>
        /// Written by ST_Segment and read by SE_270 and RunComplianceCheck, so SE always repeats
        /// the control number of the ST it closes.
        /// </summary>
        public string ST02;     //Transaction set control number.
        private StringBuilder _ediString;
        private List<Transaction> _transactionSets;

        private EDI_Exchange.Classes.ComplianceCheck _complianceCheck;

        private SQLExport270 sqlDA;

        /// <summary>
        /// Counts ST segments in the current functional group; GE_270 reports it and resets it to
        /// zero.
        /// </summary>
        private int _stCounter;

        public StringBuilder SbResultString
        {
            get
            {
                return _ediString;
            }
        }

        /// <summary>
        /// Raised by Loop_1000 each time a new ST transaction set starts.
        /// </summary>
        public event EventHandler NewTransactionSet;
        protected void InvokeNewTransactionSet(EventArgs e)
        {
            if (NewTransactionSet != null)
            {
                NewTransactionSet(this, e);
            }
        }

        public HIPAAUtilities.TradingPartnerUtility TradingPartnerItem;
        private string _isaSegment;
        /// <summary>
        /// The setter parses the segment: it trims the first terminator character and splits on the
        /// first element-separator character, so index n holds element ISAn. Index 6 becomes ISA06,
        /// index 8 becomes TradingPartnerID and index 13 becomes the interchange control number
        /// that IEA_270 repeats.
        /// </summary>
        public string ISA_segment
        {
            get
            {
                return _isaSegment;
            }
            set
            {
                _isaSegment = value;
                var name = ISA_segment.Trim(ST[0]).Split(ES[0]);
                if (name.Length > 6)
                {
                    ISA06 = name[6].Trim();
                }
                if (name.Length > 8)
                {
                    TradingPartnerID = name[8].Trim();
                }
                if (name.Length > 13)
                {
                    // This value is only updated when the segment has at least 14 elements;
                    // otherwise the previous value stays.
                    _interchargeID_ISA13 = name[13];
                }
            }
        }
        public string ISA06 { get; private set; }

        private string _gsSegment;
        private string _version_GS08;

        public string InterchangeID
        {
            get
            {
                return _interchargeID_ISA13;
            }
        }

        private string _strLastReceiver;
        private string _strLastSource;

        public int RejectedRecords;

        /// <summary>
        /// Parsed the same way as ISA_segment. GS06 has its leading zeros removed before GE_270
        /// echoes it, and GS08 replaces the version.
        /// </summary>
        public string GS_segment
        {
            get
            {
                return _gsSegment;
            }
            set
            {
                _gsSegment = value;
                var name = _gsSegment.Trim(ST[0]).Split(ES[0]);
                if (name.Length > 6)
                {
                    _groupControlNo_GS06 = name[6]?.TrimStart('0');
                }
                if (name.Length > 8)
                {
                    _version_GS08 = name[8];
                }
            }
        }

        //if false the strings will be saved in the DB to be reused when receive the return value
        private bool _updateTRNinDB;
        /// <summary>
        /// When true, TRN segments are rebuilt from the traces already stored in field 40 instead
        /// of new ones being generated.
        /// </summary>
        private bool _useSavedValues;

        public string ResultString
        {
            get
            {
                if (_ediString == null)
                {
                    return "";
                }

                return _ediString.ToString();
            }
        }

        public DateTime DateToUse { get; set; }

        public EDIVersion FileVersion
        {
            get
            {
                return EDIVersion.Version5010;
            }
        }

        public string TradingPartnerID { get; private set; }
        /// <summary>
        /// Must run before CreateTransaction or CreateEdi, because it sets the delimiters, creates
        /// the output buffer and resets the counters. Any exception is logged and reported as
        /// false.
        /// </summary>
        public bool Initialize(bool updateTRNinDB, bool useSavedValues = false, bool complianceCheck = true)
        {
            RegistryEligibility reg;
            try
            {

                _updateTRNinDB = updateTRNinDB;
                _useSavedValues = useSavedValues;
                reg = RegistryEligibility.GetRegistryWrapper();
                bool boolean;
                // A registry KeepOriginalTRN value that parses as true forces saved TRNs on,
                // whatever the caller passed.
                if (reg.Exists("KeepOriginalTRN") && bool.TryParse(reg["KeepOriginalTRN"].ToString(), out boolean) && boolean)
                {
                    _useSavedValues = true;
                }
                // Delimiters are set before any segment text is built, because every builder
                // concatenates ES and ST.
                UpdateDelimiters();
           
                _ediString = new StringBuilder();
                _strLastSource = "";

                ResetVariablesForNewTS();

                _transactionSets = new List<Transaction>();
                _version_GS08 = "005010X279A1";

                // The checker exists only when the caller asked for it and both exchange settings
                // are on; RunComplianceCheck relies on the same two settings.
                if (complianceCheck && EDI_Exchange.Classes.EdiExchange.EdiExchangeIsUsed &&
                    EDI_Exchange.Classes.EdiExchange.CheckOnComplianceOutgoingFiles)
                {
                    _complianceCheck = new EDI_Exchange.Classes.ComplianceCheck();
                    LogEligibility.Instance.LogEvent("\tHIPAA Compliance Check");
                    _complianceCheck.Initialize("270", _version_GS08);
                }

                CompanySetup.ReadCompany(reg, LogEligibility.Instance, out _itemCompany);

            }
            catch (Exception exc)
            {
                LogEligibility.Instance.ErrorMessage(exc.Message, exc.GetType().ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Always returns 1; the wrap-up, connection close and checker disposal happen in this
        /// order.
        /// </summary>
        public int Finish()
        {
            WrapUp();
            if (sqlDA != null)
            {
                sqlDA.CloseConnection();
                sqlDA = null;
            }

            if (_complianceCheck != null)
            {
                LogEligibility.Instance.LogEvent("End Compliance check");
                _complianceCheck.Dispose();
                _complianceCheck = null;
            }

            if (_transactionSets.Count > 0)
            {
                _transactionSets.Clear();
            }

            return 1;
        }
        /// <summary>
        /// Create 270 Edi Data.
        /// </summary>
        /// <param name="recordItem"></param>
        /// <param name="tradingPartnerItem"></param>
        /// <returns></returns>
        public StringBuilder CreateEdi(DynamicArray recordItem, TradingPartnerUtility tradingPartnerItem = null)
        {
            if (tradingPartnerItem?.TradingPartnerId != null)
            {
                TradingPartnerItem = tradingPartnerItem;
            }
            // A placeholder ISA and GS are assigned through their setters so the interchange and
            // group control numbers needed by GE and IEA are parsed out of them. The placeholder
            // GS gives GS06 "1".
            ISA_segment = EDIEnvelopeCreator.FakeISA();
            GS_segment = "GS" + ES + "HS" + ES + "SENDER CODE" + ES + "RECEIVER CODE" + ES + "19991231" + ES +
                "0802" + ES + "1" + ES + "X" + ES + "005010X279A1" + ST;
            RegistryEligibility reg = RegistryEligibility.GetRegistryWrapper();

            CompanySetup.ReadCompany(reg, LogEligibility.Instance, out _itemCompany);

            CreateTransaction(recordItem);

            WrapUp();

            return _ediString;
        }
        /// <summary>
        /// These loops persist between records. loop1000 and loop2000B are reused until the source
        /// or receiver changes, and 2000C and 2000D are replaced by each record.
        /// </summary>
        private MainLoop loop1000, loop2000B, loop2000C, loop2000D;


        /// <summary>
        /// Checks one record as a complete stand-alone interchange. Without both exchange settings
        /// it always passes, and a failure only rejects the record when HaltOutgoingFiles is set.
        /// </summary>
        private bool RunComplianceCheck()
        {
            if (!EDI_Exchange.Classes.EdiExchange.EdiExchangeIsUsed) return true;
            if (!EDI_Exchange.Classes.EdiExchange.CheckOnComplianceOutgoingFiles) return true;

            // Holds all four current loops, even those already written for earlier records, so the
            // test interchange has a full ST to SE body.
            StringBuilder ediLastTransaction = new StringBuilder(ISA_segment + GS_segment
                 + loop1000.StringValue + loop2000B.StringValue + loop2000C.StringValue + loop2000D.StringValue);
            long segmentCount = loop1000.SegmentCount + loop2000B.SegmentCount + loop2000C.SegmentCount + loop2000D.SegmentCount;
            long startPos = 0;
            List<EDI_Exchange.Classes.ComplianceCheck.Offset> offsets = new List<EDI_Exchange.Classes.ComplianceCheck.Offset>();
            // When output already exists, each loop that was written earlier gets its own offset
            // range mapped from its StartLine. startPos 2 covers ISA and GS. For example, a loop
            // 1000 of 3 segments gets the range 3 to 5, and startPos moves to 5.
            if (_ediString.Length > 0)
            {
                startPos = 2;
                if (loop1000.IsInResult)
                {
                    offsets.Add(new EDI_Exchange.Classes.ComplianceCheck.Offset(startPos + 1, startPos + loop1000.SegmentCount,
                        loop1000.StartLine - startPos + 2));
                    startPos += loop1000.SegmentCount;
                }
                if (loop2000B.IsInResult)
                {
                    offsets.Add(new EDI_Exchange.Classes.ComplianceCheck.Offset(startPos + 1, startPos + loop2000B.SegmentCount,
                        loop2000B.StartLine - startPos + 2));
                    startPos += loop2000B.SegmentCount;
                }
                if (loop2000C.IsInResult)
                {
                    offsets.Add(new EDI_Exchange.Classes.ComplianceCheck.Offset(startPos + 1, startPos + loop2000C.SegmentCount,
                        loop2000C.StartLine - startPos + 2));
                    startPos += loop2000C.SegmentCount;
                }
            }
            // The remaining segments, up to SE, map relative to _lastGoodSegment, where this
            // record's new segments continue.
            offsets.Add(new EDI_Exchange.Classes.ComplianceCheck.Offset(startPos + 1, segmentCount + 2, this._lastGoodSegment - startPos + 2));
            // SE01 is the loop segment total plus one for SE itself.
            ediLastTransaction.Append("SE" + ES + (segmentCount + 1) + ES + ST02 + ST);
            ediLastTransaction.Append(GE_270(false) + IEA_270());
            bool result = _complianceCheck.ProcessOutgoingString(ediLastTransaction.ToString(), offsets);
            // GE_270(false) above leaves _stCounter untouched, so the dry run does not disturb the
            // real group trailer.
            return EDI_Exchange.Classes.EdiExchange.HaltOutgoingFiles ? result : true;
        }

        /// <summary>
        /// Returns false when the record was rejected by the compliance check or when building it
        /// threw. In both cases the segment counter is rolled back and nothing is appended.
        /// </summary>
        public bool CreateTransaction(DynamicArray currentRecord)
        {
            bool skipRecord = false;
            try
            {
                _currentItem = currentRecord;

                //First Do 2000A Loop - Check For/Create Request Source
                var strTestSource = DefineSourceID();

                // A different source ID starts a new transaction set. The previous set is closed
                // with SE only when one was already open.
                if (string.IsNullOrEmpty(_strLastSource) || strTestSource != _strLastSource)
                {
                    if (_strLastSource != "")
                    {
                        _ediString.Append(SE_270());
                    }

                    //Create New Transactions Set - Reset for TS level Counters
                    ResetVariablesForNewTS();
                    Loop_1000();

                    //Create 2000 Source Loop (A) 
                    Loop_2000A();
                    _strLastSource = strTestSource;
                }


                // _strLastReceiver is "" after each reset, so every new transaction set gets a
                // 2000B loop.
                if (_strLastReceiver == "" || _currentItem.Value(28, 6).StringValue != _strLastReceiver)
                {
                    //Create 2000 Receiver Loop (B)
                    Loop_2000B();
                    _strLastReceiver = _currentItem.Value(28, 6).StringValue;
                }
                // The subscriber NM1 is built before its loop's StartLine is taken. An empty
                // result means no 2000C or 2000D is built, and AddRecord skips the previous
                // record's loops because they are already marked as written.
                var subscriberNM1 = NM1_2100C();
                if (subscriberNM1 != "")
                {
                    // A dependent request that yields an empty dependent NM1 is sent as a
                    // subscriber-only inquiry.
                    string dependentNM1 = _currentItem.Field(60).StringValue == "Y" ? "" : NM1_2100D();
                    if (_currentItem.Field(60).StringValue == "Y" || dependentNM1 == "")    //subscriber
                    {

                        Loop_2000C_NoDependent();
                        Loop_2100C(false, subscriberNM1);
                        Loop_2110C();
                    }

                    else          //Dependent
                    {

                        //Loop 2000C with dependent - no loop counts
                        Loop_2000C_WithDependent();

                        //Loop 2100C with dependent
                        Loop_2100C(true, subscriberNM1);


                        //Loop 2000D
                        Loop_2000D();

                        //loop 2100D
                        Loop_2100D(dependentNM1);

                        //loop2110D
                        Loop_2110D();
                    }
                }
                // Counted before the compliance check, so rejected records are included in this
                // total.
                TransactionsCount++;
                if (EDI_Exchange.Classes.EdiExchange.EdiExchangeIsUsed && EDI_Exchange.Classes.EdiExchange.CheckOnComplianceOutgoingFiles)
                {
                    LogEligibility.Instance.LogEvent("\tRecord #" + currentRecord.ItemID + ": check on compliance");
                    skipRecord = !RunComplianceCheck();
                    if (skipRecord)
                    {
                        LogEligibility.Instance.LogEvent("\tRecord is not included in outgoing file.");
                        RollBackSegmentCounter();
                        LogEligibility.Instance.LogEvent("----------");
                        RejectedRecords++;
                    }
                    else
                    {
                        LogEligibility.Instance.LogEvent("----------");
                    }
                }
                if (!skipRecord)
                {
                    AddRecord();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and the record is dropped instead of being passed on, so
                // one bad record does not stop the file.
                LogEligibility.Instance.ErrorMessage(ex);
                skipRecord = true;
                RollBackSegmentCounter();
            }
            // Returns false when the compliance check rejected the record or building it failed.
            _currentItem = null;
            return !skipRecord; // all loops have basic EDI requirements and were created properly.
        }

        /// <summary>
        /// Appends in hierarchy order. AddLoop skips loop1000 and loop2000B when an earlier record
        /// of the same source or receiver already wrote them.
        /// </summary>
        private void AddRecord()
        {
            AddLoop(loop1000);
            AddLoop(loop2000B);
            if (loop2000C != null)
            {
                AddLoop(loop2000C);
            }
            if (loop2000D != null)
            {
                AddLoop(loop2000D);
            }
            // The counter now includes this record, so later rollbacks return to this point.
            this._lastGoodSegment = _lngSegmentCounter;
        }

        /// <summary>
        /// Loop 1000 stays pending for the next record of the same source, so its segments stay
        /// counted.
        /// </summary>
        private void RollBackSegmentCounter()
        {
            // Example: with _lastGoodSegment 10 and an unwritten loop 1000 of 4 segments, the
            // counter returns to 14.
            _lngSegmentCounter = _lastGoodSegment +
                (loop1000 != null && !loop1000.IsInResult ? loop1000.SegmentCount : 0);
        }

        /// <summary>
        /// Writes a loop at most once, which lets records share the same 1000 and 2000B loops.
        /// </summary>
        private void AddLoop(MainLoop loop)
        {
            if (!loop.IsInResult)
            {
                _ediString.Append(loop.StringValue);
                loop.IsInResult = true;
            }
        }

        /// <summary>
        /// Called for each new transaction set: segment counts restart at 0, HL numbering restarts
        /// at 1, and the hierarchy parent levels and last receiver are cleared.
        /// </summary>
        private void ResetVariablesForNewTS()
        {
            _lngSegmentCounter = 0;
            _lastGoodSegment = 0;
            _lngHLCounter = 1;
            _strSubscriberLevel = "";
            _strLastReceiver = "";
            _strInfoSourceLevel = "";
            _strInfoReceiverLevel = "";
        }

        /// <summary>
        /// Wraps up file by adding missing GS, GE, and IEA
        /// </summary>
        public void WrapUp()
        {
            //Stop if string is emtpy
            if (_ediString == null || _ediString.Length == 0)
            {
                return;
            }

            //Add GS and ISA
            _ediString.Insert(0, GS_270());
            // GS is inserted at position 0 first, so inserting ISA afterwards leaves it in front
            // of GS.
            _ediString.Insert(0, ISA_270());

            // Closes the last open transaction set. GE then reports _stCounter and resets it, and
            // IEA closes the single group.
            _ediString.Append(SE_270());
            _ediString.Append(GE_270());
            _ediString.Append(IEA_270());
        }
		
        /// <summary>
        /// StartLine is taken before ST increments the counter, so the loop's count includes ST.
        /// </summary>
        private void Loop_1000()
        {
            loop1000 = new MainLoop();
            loop1000.StartLine = _lngSegmentCounter;
            loop1000.StringValue.Append(ST_Segment());
            loop1000.StringValue.Append(BHT());
            InvokeNewTransactionSet(EventArgs.Empty);
        }

        private void Loop_2000A()
        {
            // The source HL has no parent level. Its level code is "20" and its child code is "1".
            loop1000.StringValue.Append(HL("", "20", "1"));
            loop1000.StringValue.Append(NM1_2100A_270());
            // Covers every segment from ST through the source NM1.
            loop1000.SegmentCount = _lngSegmentCounter - loop1000.StartLine;
        }

        /// <summary>
        /// A partner that is set and not of type VAN supplies the source ID. Otherwise value 6 of
        /// field 20 is used, and this value decides whether a new transaction set starts.
        /// </summary>
        private string DefineSourceID()
        {
            if (TradingPartnerItem?.TradingPartnerId != null && TradingPartnerItem.Type != "VAN")
            {
                return TradingPartnerItem.EdiIdentification.SourceID;
            }
            else
            {
                return _currentItem.Value(20, 6).StringValue;
            }
        }

        /// <summary>
        /// This segment must make unique ID since it is referenced by HL
        /// </summary>
        /// <returns></returns>
        private string NM1_2100A_270()
        {
            string sourceEntityID, sourceName, sourceIdQualifier, sourceID;
            //NM1_2100A - Information Source Name  (PR)
            if (TradingPartnerItem?.TradingPartnerId != null && TradingPartnerItem.Type != "VAN")
            {
                sourceEntityID = TradingPartnerItem.EdiIdentification.SourceEntityID;
                sourceName = TradingPartnerItem.EdiIdentification.SourceName;
                sourceIdQualifier = TradingPartnerItem.EdiIdentification.SourceIDQualifier;
                sourceID = TradingPartnerItem.EdiIdentification.SourceID;

            }
            else
            {
                sourceEntityID = _currentItem.Field(19).StringValue;
                sourceName = _currentItem.Value(20, 1).StringValue;
                sourceIdQualifier = _currentItem.Value(20, 5).StringValue;
                sourceID = _currentItem.Value(20, 6).StringValue;
            }
            // Entity type "2", followed by the qualifier and ID of whichever source was chosen
            // above.
            string seg = "NM1" + ES + sourceEntityID + ES + "2" + ES + sourceName + MES(5) +
                   sourceIdQualifier + ES + sourceID;
            // CreateTransaction overwrites this with the value from DefineSourceID once loop 2000A
            // is built.
            _strLastSource = sourceID;
            return TrimSegment(seg, 3);
        }

        /// <summary>
        /// Loop2000B create and make entries. Has REF, N3, N4, and PRV segments in it also
        /// </summary>
        private void Loop_2000B()
        {
            // The receiver HL is placed under the current source level, with data from fields 29,
            // 31 and 32.
            loop2000B = new MainLoop();
            loop2000B.StartLine = _lngSegmentCounter;
            loop2000B.StringValue.Append(HL(_strInfoSourceLevel, "21", "1"));
            loop2000B.StringValue.Append(NM1_2100B());
            loop2000B.StringValue.Append(REF(29));
            loop2000B.StringValue.Append(N3(31));
            loop2000B.StringValue.Append(N4(32));
            loop2000B.StringValue.Append(PRV_2100B());
            loop2000B.SegmentCount = this._lngSegmentCounter - loop2000B.StartLine;
        }

        /// <summary>
        /// Both loops are replaced for every record. A subscriber-only record therefore carries an
        /// empty, unwritten 2000D instead of the previous record's dependent text.
        /// </summary>
        private void Create2000C_D_Loops()
        {
            loop2000C = new MainLoop();
            loop2000C.StartLine = _lngSegmentCounter;
            loop2000D = new MainLoop();
            loop2000D.StringValue = new StringBuilder();
        }

        /// <summary>
        /// Loop2000C create without Dependent and make entries. Created Seg HL and TRN
        /// </summary>
        private void Loop_2000C_NoDependent()
        {
            Create2000C_D_Loops();
            // A child code of "0" means no dependent level follows, so the subscriber's TRN goes
            // here.
            loop2000C.StringValue.Append(this.HL(this._strInfoReceiverLevel, "22", "0"));
            loop2000C.StringValue.Append(TRN("loop2000C"));
        }

        /// <summary>
        /// Loop2000C create with Dependent. Created Seg HL only
        /// </summary>
        private void Loop_2000C_WithDependent()
        {
            Create2000C_D_Loops();
            // A child code of "1" means a dependent HL follows; the TRN is written in 2000D
            // instead.
            loop2000C.StringValue.Append(this.HL(this._strInfoReceiverLevel, "22", "1"));
        }

        /// <summary>
        /// Loop2100C create and make entries. Has REF, N3, N4, and PRV segments in it also
        /// </summary>
        private void Loop_2100C(bool hasDependent, string subscriberNM1)
        {
            if (subscriberNM1 != "")
            {
                // Moves StartLine back one so the NM1, already counted before the loop began,
                // falls inside this loop's count.
                loop2000C.StartLine--;
            }

            //2100C - subscriber name
            loop2000C.StringValue.Append(subscriberNM1);
            //2100C - REF - Subscriber Additional Identification
            loop2000C.StringValue.Append(REF(49));

            //2100C - N3 Subscriber Address
            loop2000C.StringValue.Append(N3(51));
            //2100C - N4 Subscriber City, State, Zip Code
            loop2000C.StringValue.Append(N4(52));
            //2100C - PRV - Subscriber Provider Information
            loop2000C.StringValue.Append(PRV(55));

            //2100C - DMG - Subscriber Demographic Information - Can be in both
            if (!hasDependent)
            {
                // Demographics, relationship, condition and policy dates go at subscriber level
                // only when there is no dependent; otherwise Loop_2100D writes them from the
                // dependent fields.
                Loop_2100C_NoDependent();
            }
            // In the subscriber-only path Loop_2110C recounts after the benefit lines are added.
            loop2000C.SegmentCount = _lngSegmentCounter - loop2000C.StartLine;
        }

        private void Loop_2100C_NoDependent()
        {
            loop2000C.StringValue.Append(DMG(58));
            //2100C - INS - Subscriber Relationship
            loop2000C.StringValue.Append(INS("2100C"));
            //2100C - HI - Subscriber Condition Information
            loop2000C.StringValue.Append(HI());
            //2100C - DTP - Subscriber Policy Dates
            loop2000C.StringValue.Append(DTP(62));
        }

        private void Loop_2110C()
        {
            // Subscriber benefit lines include the AMT segments.
            Loop_2110(loop2000C.StringValue, true);
            SegmentCountForLoop(loop2000C);
        }

        /// <summary>
        /// Loop2000D create and make entries. Has HL and TRN segments in it
        /// </summary>
        private void Loop_2000D()
        {
            //2000D - HL - Dependent Hierarchy Level
            loop2000D.StartLine = _lngSegmentCounter;
            // The dependent HL is placed under the subscriber level, with child code "0".
            loop2000D.StringValue.Append(HL(_strSubscriberLevel, "23", "0"));

            //2100? - TRN - Dependent Trace
            loop2000D.StringValue.Append(TRN("loop2000D"));
        }

        /// <summary>
        /// Loop2100D create and make entries. Has REF, N3, N4, and PRV segments in it also
        /// </summary>
        private void Loop_2100D(string dependentNM1)
        {
            if (dependentNM1 != "")
            {
                // Same adjustment as in Loop_2100C: the dependent NM1 was built before this loop's
                // StartLine.
                loop2000D.StartLine--;
            }
            //2100D - NM1_2100D - Moved down here for SE counting
            loop2000D.StringValue.Append(dependentNM1);
            //2100D - REF - Dependent Additional Identification
            loop2000D.StringValue.Append(REF(81));
            //2100D - N3 Dependent Address
            loop2000D.StringValue.Append(N3(83));
            //2100D - N4 Dependent City, State, Zip Code
            loop2000D.StringValue.Append(N4(84));
            //2100D - PRV - Dependent Provider Information
            loop2000D.StringValue.Append(PRV(87));

            //2100D - DMG - Dependent Demographic Information
            loop2000D.StringValue.Append(DMG(90));

            //2100D - INS - Dependent Relationship
            loop2000D.StringValue.Append(INS("2100D"));
            //2100D - HI - Dependent Condition Information
            loop2000D.StringValue.Append(HI());
            //2100D - DTP - Dependent Policy Dates
            loop2000D.StringValue.Append(DTP(94));

        }
        private void Loop_2110D()
        {
            // Dependent benefit lines leave out AMT.
            Loop_2110(loop2000D.StringValue, false);
            SegmentCountForLoop(loop2000D);
        }

        private void SegmentCountForLoop(MainLoop loop)
        {
            loop.SegmentCount = this._lngSegmentCounter - loop.StartLine;
        }

        /// <summary>
        /// Builds the 2110 segments for one benefit line outside the normal flow. It initializes
        /// delimiters on first use and leaves _currentItem set to the given item.
        /// </summary>
        public string GetEdiBenefit(DynamicArray item, int line, bool isSubscriber)
        {
            if (string.IsNullOrEmpty(this.ES))
            {
                UpdateDelimiters();
            }
            _currentItem = item;
            StringBuilder seg = new StringBuilder();
            Line2110(seg, isSubscriber, line);
            return seg.ToString();
        }

        private void Loop_2110(StringBuilder loop, bool isSubscriber)
        {
            // The number of benefit lines is the larger value count of fields 65 and 66. For
            // example, 2 and 3 values give 3 lines, and line numbers start at 1.
            var lineCount = _currentItem.Field(65).count;
            var lineCount1 = _currentItem.Field(66).count;
            var lineCount2 = lineCount1 > lineCount ? lineCount1 : lineCount;

            //2110 Benefit Segments
            for (var mR2LineNo = 1; mR2LineNo <= lineCount2; mR2LineNo++)
            {
                Line2110(loop, isSubscriber, mR2LineNo);
            }
        }

        private void Line2110(StringBuilder loop, bool isSubscriber, int lineNum)
        {
            // Each line emits EQ, the AMT segments for a subscriber, III, REF and DTP in that
            // order. Empty ones are left to TrimSegment or return "".
            loop.Append(EQ_2110(lineNum));
            if (isSubscriber)
            {
                loop.Append(AMT_2110(lineNum));
            }
            loop.Append(III_2110(lineNum));
            loop.Append(REF_2110(lineNum));
            loop.Append(DTP_2110(lineNum));
        }

        #region "Substitution Methods"

        private string ST_Segment()
        {
            _lngSegmentCounter++;
            _stCounter++;
            // A four-digit, zero-padded count within the group; the third ST gives "0003".
            ST02 = _stCounter.ToString("0000");
            return "ST" + ES + "270" + ES + ST02 + ES + "005010X279A1" + ST;
        }

        private string BHT()
        {
            // BHT03 comes from field 12, followed by today's date and the current hour and minute.
            string tmp = "BHT" + ES + "0022" + ES + "13";
            tmp = tmp + ES + _currentItem.Field(12).StringValue;
            tmp = tmp + ES + DateTime.Today.ToString("yyyyMMdd");
            tmp = tmp + ES + DateTime.Now.ToString("HHmm");

            return TrimSegment(tmp, 3);
        }

        /// <summary>
        /// Creates a new TRN or uses a previous TRN from the input record
        /// </summary>
        /// <returns></returns>
        protected string TRN(string loop)
        {
            // Either reuses up to three traces stored in field 40 or generates a new one.
            if (_useSavedValues)
            {
                return TRN_Existing();
            }
            else
            {
                return TRN_New(loop);
            }
        }

        protected string TRN_Existing()
        {
            var seg = "";

            // An empty field 40 yields no TRN at all.
            if (_currentItem.Field(40).StringValue == "")
            {
                return "";
            }

            for (int i = 1; i <= _currentItem.Field(40).count; i++)
            {
                // At most the first three trace entries are written.
                if (i > 3)
                {
                    break;
                }

                //which trace type are you 1 = current, 2 = referenced
                string refTraceType = "1";

                // Subvalues 2, 3 and 4 of each field 40 entry become TRN02, TRN03 and TRN04; TRN03
                // is passed through the ten-character format pattern.
                string tmpSeg = "TRN" + ES + refTraceType +
                    ES + _currentItem.SubValue(40, i, 2).StringValue +
                    ES + StringFunc.Format(_currentItem.SubValue(40, i, 3).StringValue, "@@@@@@@@@@") +
                    ES + _currentItem.SubValue(40, i, 4).StringValue;

                //always need to check for missing fields on this end
                seg += TrimSegment(tmpSeg, 5);
            }

            return seg;
        }

        protected string TRN_New(string loop)
        {
            // A record with no ItemID turns DB updates off for the rest of this instance's use,
            // not only for this record.
            if (string.IsNullOrEmpty(_currentItem.ItemID))
            {
                _updateTRNinDB = false;
            }

            //which trace type are you 1 = current, 2 = referenced
            string refTraceType = "1";

            string seg = "TRN" + ES + refTraceType + ES;

            //(TRN02) Reference Identification	Max 50 char
            string Reference = Guid.NewGuid().ToString().ToUpper();
            // An upper-cased new GUID is used as TRN02.
            seg += Reference;

            //(TRN03) Originating Company Identifier	1/10
            if (_itemCompany == null)
            {
                LogEligibility.Instance.LogEvent("Company Info is missing. Please configure Company settings before proceeding.");
                // Without company settings TRN03 becomes ten spaces; otherwise it is "1" followed
                // by the formatted EIN.
                seg += ES + "          ";
            }
            else
            {
                seg += ES + "1" + StringFunc.Format(_itemCompany.EIN, "!@@@@@@@@@");
            }
            //need to save the TRN No with the request so it can be returned with the 271 so we can detect we if got a good EDI File

            _currentItem.SubValue(40, 1, 2).StringValue = Reference;

            // The reference has already been written into field 40, so the record itself carries
            // the trace used in this segment.
            string retSeg = TrimSegment(seg, 5);

            if (_updateTRNinDB)
            {
                // The exporter is created on first use. If loading its collections fails, it is
                // dropped and creation is retried on the next TRN.
                if (sqlDA == null)
                {
                    sqlDA = new SQLExport270();
                    if (!sqlDA.LoadCollectionsAndTableNames())
                    {
                        sqlDA = null;
                        return retSeg;
                    }
                }
                string itemID = _currentItem.ItemID;
                sqlDA.Update_Eligibility_with_TRN(Reference, itemID, loop);
            }

            return retSeg;
        }

        /// <summary>
        /// INS is used to identify the insured as the eligible person within the context of the transaction set
        /// </summary>
        /// <returns></returns>
        private string INS(string loopId)
        {
            string seg = "";
            // Any loop ID other than these two leaves seg empty.
            if (loopId == "2100C")
            {
                seg = "INS" + ES + //Length 1
                    "Y" + //INS01-Yes/No Condition Response Code 1 Required  Length 1
                    ES +
                    _currentItem.Value(61, 1).StringValue; //INS02-Individual Relationship Code 2/2 Required  Length 2
                // The separator padding skips the unused elements before INS06 so the birth
                // sequence number lands in its position.
                seg += MES(15) +    // Account for INS05
                _currentItem.Value(61, 2).StringValue; //INS06-Birth Sequence Number 1/3 Not Used  Birth Sequence Number total length.
            }
            else if (loopId == "2100D")
            {
                seg = "INS" + ES + //Length 1
                    "N" + //INS01-Yes/No Condition Response Code 1 Required  Length 1
                    ES +
                    _currentItem.Value(92, 1).StringValue; //INS02-Individual Relationship Code 2/2 Required  Length 2
                seg += MES(15) +    //to account for INS05
                _currentItem.Field(93).StringValue; //INS06-Birth Sequence Number 1/3 Not Used  Birth Sequence Number total length.
            }
            return TrimSegment(seg, 5);
        }

        private string EQ_2110(int lineNum)
        {
            // Subvalue marks in fields 65 and 66 are turned into the repetition and sub-element
            // separators. The empty element before the field 120 value skips one position.
            string seg = "EQ" + ES + _currentItem.Value(65, lineNum).StringValue.Trim().Replace(Unidata.SVM, RS) + ES + _currentItem.Value(66, lineNum).StringValue.Trim().Replace(Unidata.SVM, SS) + ES + _currentItem.Value(67, lineNum).StringValue + ES + ES + _currentItem.Value(120, lineNum).StringValue.Replace(Unidata.SVM, SS);
            return TrimSegment(seg, 3);//Benefit Inquiry Information
        }

        private string AMT_2110(int lineNum)
        {
            string seg = string.Empty;
            //String for A2R
            string s = _currentItem.Oconv("MR2-EDI", new[] { 69, lineNum });
            // Each AMT is added only when its converted amount is non-empty: "R" from field 69 and
            // "PB" from field 122.
            if (s != "")
            {
                s = "AMT" + ES + "R" + ES + s;
                seg = TrimSegment(s, 3);
            }

            //String for P&B
            s = _currentItem.Oconv("MR2-EDI", new[] { 122, lineNum });
            if (s != "")
            {
                s = "AMT" + ES + "PB" + ES + s;
                seg += TrimSegment(s, 3);
            }

            return seg;      //Predis Stuff
        }

        private string III_2110(int lineNum)
        {
            // III is written only when subvalue 1 of field 71 for this line has a value.
            string s = _currentItem.SubValue(71, lineNum, 1).StringValue;
            if (s == "")
            {
                return "";
            }

            s = "III" + ES + "ZZ" + ES + s;
            return TrimSegment(s, 5);  //HCPCS
        }

        private string REF_2110(int lineNum)
        {
            string seg = "REF" + ES + _currentItem.SubValue(123, lineNum, 1).StringValue + ES + _currentItem.SubValue(124, lineNum, 1).StringValue;
            return TrimSegment(seg, 3);  //Eligible Category
        }

        private string DTP_2110(int lineNum)
        {
            string seg = "DTP" + ES + _currentItem.SubValue(72, lineNum, 1).StringValue + ES + _currentItem.SubValue(73, lineNum, 1).StringValue + ES + _currentItem.SubValue(74, lineNum, 1).StringValue;
            return TrimSegment(seg, 3);      //ISA or Service Dates
        }

        #endregion

        #region "ISA & GS"
        public void ISAandGS(RegistryUtil reg, DateTime dtToUse, CompanySetup itemCompany, out string ISAsegm, out string GS)
        {
            // Builds a real ISA/GS pair with a new GS06 taken from CreateTickId, leading zeros
            // removed. The envelope state is kept through the eligibility registry wrapper.
            GSSettings gsSettings = new GSSettings("HS", "005010X279A1");
            //Generate a new random GroupControlNo_GS06 
            gsSettings.GS06 = CreateUtil.CreateTickId()?.TrimStart('0');

            var savedForReg = new SavedEnvelopeInReg(RegistryEligibility.GetRegistryWrapper());

            EDIEnvelopeCreator.CreateEnvelope(LogEligibility.Instance, savedForReg, TradingPartnerItem, itemCompany, dtToUse, gsSettings, out EDIEnvelope strings);
            ISAsegm = strings.ISA;
            GS = strings.GS;
        }
        /// <summary>
        /// Returns the current ISA segment
        /// </summary>
        /// <returns>ISA Segment</returns>
        private string ISA_270()
        {
            // Returns whatever was last assigned, so ISA_segment must be set before WrapUp.
            return ISA_segment;
        }

        private string GS_270()
        {
            return GS_segment;
        }
        /// <summary>
        /// Creates the SE Segment based on the Number of Lines in the TS
        /// </summary>
        /// <returns></returns>
        private string SE_270()
        {
            // The increment comes first so the count includes SE. With 10 segments from ST on,
            // SE01 is 11.
            _lngSegmentCounter++;       // Account for SE
            return "SE" + ES + _lngSegmentCounter.ToString() + ES + ST02 + ST;
        }
        private string GE_270(bool realSegment = true)
        {
            // The dry run for compliance reports one transaction set; the real trailer reports
            // _stCounter.
            var unique = realSegment ? _stCounter : 1;
            string tmp = "GE" + ES + unique + ES + _groupControlNo_GS06?.TrimStart('0') + ST;
            if (realSegment)
            {
                _stCounter = 0;
            }
            return tmp;
        }

        private string IEA_270()
        {
            // The interchange always closes exactly one functional group.
            return "IEA" + ES + "1" + ES + _interchargeID_ISA13 + ST;
        }

        private string _groupControlNo_GS06;

        private string _interchargeID_ISA13;
        #endregion
        /// <summary>
        /// Segment count after the last record that was accepted and written;
        /// RollBackSegmentCounter returns to it.
        /// </summary>
        private long _lastGoodSegment;
    }

    /// <summary>
    /// A buffer for one loop's segment text, with its position and size in the transaction-set
    /// segment count.
    /// </summary>
    internal class MainLoop
    {
        /// <summary>
        /// StartLine is the segment counter value when the loop began, and SegmentCount is how far
        /// the counter moved while the loop was built.
        /// </summary>
        public long SegmentCount = 0;
        public long StartLine = 0;
        /// <summary>
        /// Becomes true once AddLoop has copied the buffer into the output, which prevents writing
        /// it twice.
        /// </summary>
        public bool IsInResult = false;
        public StringBuilder StringValue = new StringBuilder();
    }
}
