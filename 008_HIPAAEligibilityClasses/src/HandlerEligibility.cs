/*
 * Builds flat eligibility records from X12 eligibility transaction segments. A subclass calls
 * StartTransactionSet once ISA, GS and ST have been read, then routes each segment to the matching
 * handler, and each handler writes into the shared static record gitemEB at fixed field numbers.
 * HL_Handler tracks the current loop in gstrLoopID, which the NM1, N3, N4, REF, PRV, DMG and DTP
 * handlers use to pick target fields, and snapshots header and subscriber data so each subscriber
 * or dependent record starts from a copy. Each finished record passes through
 * WrapupEligibilityRecord, which counts it, may store it in colEBI and raises RecordIsReady, while
 * SE_Handler emits the last record and resets the buffers. CondenseEBSegments is a separate static
 * pass that merges repeated benefit rows of a built record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ediware.ParserBase;
using HIPAABase.Messages;
using HIPAAUtilities;
using DynamicArrayNamespace;

namespace HIPAAEligibility.Classes
{
    /// <summary>
    /// Per-run values such as the loop ID, the counter and the BHT values live on the instance,
    /// while the record buffers and colEBI are static and shared by every instance.
    /// </summary>
    public abstract class HandlerEligibility : EDIProcessor
    {
        #region Fields
        /// <summary>
        /// Finished records keyed by their running number from _eligCounter, each stored as the
        /// record's StringValue; the constructor and Initialize clear it so keys restart together
        /// with the counter.
        /// </summary>
        public static Dictionary<long, string> colEBI = new Dictionary<long, string>();
        public static long CurrentID = 0;
        public static DynamicArray CurrentItem = new DynamicArray();
        public static int CurrentBenefit = 0;
        /// <summary>
        /// The record being built; handlers write into it by field number, and HL_Handler replaces
        /// it with a copy of a snapshot when a new subscriber or dependent starts.
        /// </summary>
        public static DynamicArray gitemEB = new DynamicArray();
        /// <summary>
        /// Snapshot of gitemEB taken at the first subscriber HL, holding the interchange, BHT,
        /// source and receiver data that every later subscriber record of the transaction starts
        /// from.
        /// </summary>
        protected static DynamicArray gitemEB_Header = new DynamicArray();
        /// <summary>
        /// Snapshot of gitemEB taken at the first dependent HL under a subscriber, so each further
        /// dependent starts again from the subscriber's data.
        /// </summary>
        protected static DynamicArray gitemEB_Subscriber = new DynamicArray();
        /// <summary>
        /// Current loop label set by HL_Handler and NM1_Handler; the segment handlers write only
        /// when it matches one of their cases, so a segment in any other loop is ignored.
        /// </summary>
        protected string gstrLoopID;
        /// <summary>
        /// BHT elements are stored from index 1, so BHT_Array[n] is BHT element n; index 0 stays
        /// unused and at most six elements fit.
        /// </summary>
        public readonly string[] BHT_Array = new string[7];
        /// <summary>
        /// Count of records actually emitted; it is incremented in WrapupEligibilityRecord only
        /// after CheckLimits lets the record through, and is read through RecordCounter.
        /// </summary>
        protected int _eligCounter = 0;
        /// <summary>
        /// Static, so it is shared across instances. Only the dependent branch of HL_Handler
        /// increments it.
        /// </summary>
        private static int mintChildLevelCounter;
        private DateTime _startTime;
        public static string version = "";
        /// <summary>
        /// When false, WrapupEligibilityRecord still numbers the record and raises RecordIsReady
        /// but does not add it to colEBI.
        /// </summary>
        public bool SaveToDictionary = true;
        #endregion

        /// <summary>
        /// Because colEBI is static, constructing another handler discards records collected by any
        /// earlier one.
        /// </summary>
        protected HandlerEligibility(string type)
            : base(type, LogEligibility.Instance)
        {
            gstrLoopID = "";
            colEBI.Clear();
        }

        #region Methods
        public int RecordCounter
        {
            get { return _eligCounter; }
        }

        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        public string ShortFileName { get; set; }

        public bool ClaimIsNotValid { get; set; } = false;

        public static char RepetitionSeparator
        { get; protected set; }

        /// <summary>
        /// Resets the record count and the shared colEBI together, so keys stay in step with the
        /// counter and the next stored record gets key 1.
        /// </summary>
        public bool Initialize()
        {
            _eligCounter = 0;
            colEBI.Clear();
            return true;
        }


        /// <summary>
        /// Needs ISA_Array, GS_Array and ST_Array filled and a fresh gitemEB; ISA_Array entries 5
        /// to 8 go to fields 1 to 4, the remaining ISA entries to values of field 151, GS entries
        /// to fields 5 to 8 and 152, ST02 to 153, and the processing date and time to fields 9 and
        /// 10.
        /// </summary>
        protected void StartTransactionSet()
        {
            // StartTransactionSet is called by the sub-class
            _startTime = DateTime.Now;

            // initialize the EB header with the ISA, GS, and ST segment values
            gitemEB.Field(1).StringValue = ISA_Array[5];
            gitemEB.Field(2).StringValue = ISA_Array[6].Trim();
            gitemEB.Field(3).StringValue = ISA_Array[7].Trim();
            gitemEB.Field(4).StringValue = ISA_Array[8].Trim();

            // The Segment position of fields for the ISA level is not the same as the index
            gitemEB.Value(151, 1).StringValue = ISA_Array[1];
            gitemEB.Value(151, 2).StringValue = ISA_Array[2];
            gitemEB.Value(151, 3).StringValue = ISA_Array[3];
            gitemEB.Value(151, 4).StringValue = ISA_Array[4];
            gitemEB.Value(151, 5).StringValue = StringFunc.DateFormat(ISA_Array[9], "D6");
            gitemEB.Value(151, 6).StringValue = StringFunc.DateFormat(ISA_Array[10], "TM");
            gitemEB.Value(151, 7).StringValue = ISA_Array[11];
            gitemEB.Value(151, 8).StringValue = ISA_Array[12];
            gitemEB.Value(151, 9).StringValue = ISA_Array[13];
            gitemEB.Value(151, 10).StringValue = ISA_Array[14];
            gitemEB.Value(151, 11).StringValue = ISA_Array[15];

            gitemEB.Field(5).StringValue = GS_Array[2];
            gitemEB.Field(6).StringValue = GS_Array[3];
            gitemEB.Field(7).StringValue = StringFunc.DateFormat(GS_Array[4], "D8");
            gitemEB.Field(8).StringValue = StringFunc.DateFormat(GS_Array[5], "TM");
            // Leading zeros are stripped, so "000123" becomes "123"; a null entry leaves the field
            // null instead of throwing.
            gitemEB.Field(152).StringValue = GS_Array[6]?.TrimStart(new char[] { '0' });
            gitemEB.Field(153).StringValue = ST_Array[2];
            // The current date and time are passed through Iconv with the "D" and "MT" codes into
            // fields 9 and 10; the date text is formatted with StringFunc.EngCulture.
            gitemEB.Iconv(DateTime.Now.Date.ToString(StringFunc.EngCulture), "D", new int[] { 9 });
            gitemEB.Iconv(DateTime.Now.TimeOfDay.ToString(), "MT", new int[] { 10 });

            // Only 5010 versions are checked: when X12Version contains "5010", ST03 must equal it
            // exactly or an exception rejects the transaction set; other versions skip the check.
            if (X12Version.Contains("5010") && ST_Array[3] != X12Version)
            {
                throw new ApplicationException("Transaction Type in GS_08 (" + X12Version

                    + ") is different from Transaction Type in ST_03 ("
                    + ST_Array[3] + "). Please check EDI file.");
            }

        }

        /// <summary>
        /// At SE the last subscriber or dependent record is still open, because earlier ones are
        /// emitted only when the next HL starts, so it is wrapped up here before the buffers are
        /// reset.
        /// </summary>
        protected void SE_Handler()
        {
            WrapupEligibilityRecord();
            Initialize_gitem();
        }

        /// <summary>
        /// Resets the working record and the header snapshot; gitemEB_Subscriber is left as is and
        /// is next overwritten at the first dependent HL.
        /// </summary>
        protected void Initialize_gitem()
        {
            gitemEB = new DynamicArray();
            gitemEB_Header = new DynamicArray();
        }

        #region Handlers
        /// <summary>
        /// More than six elements throw IndexOutOfRangeException at index 7; with fewer elements,
        /// the higher slots keep whatever an earlier BHT stored.
        /// </summary>
        protected void BHT_Handler(IList<etElement> elements)
        {
            int i = 1;
            foreach (etElement e in elements)
            {
                BHT_Array[i] = e.DataAsString;
                i++;
            }
            // BHT_Array
            // 1 - Hierarchical structure code
            // 2 - Transaction Set Purpose Code
            // 3 - Reference Identification
            // 4 - Date: Transaction Set Creation
            // 5 - Time: Transaction Set Creation
            // 6 - Transaction Type Code

            // D 11 - Beginning Hierarchical Transaction Segment - index 2
            gitemEB.Field(11).StringValue = BHT_Array[2];

            // D 12 - Beginning Hierarchical Transaction Segment - index 3
            gitemEB.Field(12).StringValue = BHT_Array[3];

            // D 13 and MT 14 - Beginning Hierarchical Transaction Segment - index 4 and 5
            gitemEB.Iconv(StringFunc.DateFormat(BHT_Array[4],"D8"), "D", new int[] { 13 });
            gitemEB.Iconv(StringFunc.DateFormat(BHT_Array[5],"TM"), "MT", new int[] { 14 });
        }

        /// <summary>
        /// Reads HL03 at index 2 to choose the 2000 loop; for subscriber and dependent levels it
        /// also decides when the previous record is complete, emitting it when the next such HL
        /// begins rather than when its own begins.
        /// </summary>
        protected void HL_Handler(IList<etElement> elements)
        {
            var hierCode = elements[2].DataAsString;
            switch (hierCode)
            {
                case "20":
                    gstrLoopID = "2000A";
                    break;

                case "21":
                    gstrLoopID = "2000B";
                    break;

                case "22":
                    gstrLoopID = "2000C";

                    mintChildLevelCounter = 0;
                    // HL01 of "3" marks the first subscriber, after the source and receiver HLs,
                    // and the record so far becomes the header snapshot. Example: HL IDs 1 (20), 2
                    // (21), 3 (22), 4 (22) give a snapshot at 3, then at 4 subscriber 3's record
                    // is emitted and the record restarts from the header.
                    if (elements[0].DataAsString == "3")
                        gitemEB_Header = new DynamicArray(gitemEB.StringValue);
                    else
                    {
                        WrapupEligibilityRecord();
                        gitemEB = new DynamicArray(gitemEB_Header.StringValue);
                    }

                    // HL04 at index 3 of "0" means the subscriber has no child HLs and field 60
                    // gets "Y"; nothing is written otherwise, so a record restarted from the
                    // header leaves it empty.
                    if (elements[3].DataAsString == "0")
                        gitemEB.Field(60).StringValue = "Y";
                    break;

                case "23":
                    gstrLoopID = "2000D";

                    // The first dependent under a subscriber does not emit the subscriber record;
                    // it snapshots it and keeps building, so the dependent's data lands on top of
                    // the subscriber's. Example: dependents A and B give record A at B's HL and
                    // record B at SE or the next subscriber. The counter is reset at each
                    // subscriber HL.
                    if (mintChildLevelCounter == 0)
                        gitemEB_Subscriber = new DynamicArray(gitemEB.StringValue);
                    else
                    {
                        WrapupEligibilityRecord();
                        gitemEB = new DynamicArray(gitemEB_Subscriber.StringValue);
                    }
                    mintChildLevelCounter += 1;
                    break;
            }
        }

        /// <summary>
        /// Splits each composite element on the sub-element separator and stores its first two
        /// components as value i of fields 97 and 98, one value per element; for "AB:123" with ':'
        /// these are "AB" and "123". Any further components are dropped.
        /// </summary>
        protected void HI_Handler(IList<etElement> elements)
        {
            int i = 1;
            foreach (etElement element in elements)
            {
                gitemEB.Value(97, i).StringValue = Unidata.Field(element.DataAsString, ChParserSubElementSeparator.ToString(), 1);
                gitemEB.Value(98, i).StringValue = Unidata.Field(element.DataAsString, ChParserSubElementSeparator.ToString(), 2);
                i++;
            }
        }

        /// <summary>
        /// Routes on NM101 at index 0. Elements at indexes 2, 3, 4, 6, 7 and 8 go to values 1 to 6
        /// of the name field, skipping index 5, and each is guarded by the count so a short segment
        /// fills only the values it has.
        /// </summary>
        protected void NM1_Handler(IList<etElement> elements)
        {
            int count = elements.Count;

            if (count == 0)
                return;

            switch (elements[0].DataAsString)
            {
                case "2B":
                case "36":
                case "GP":
                case "P5":
                case "PR":
                case "1P":
                case "80":
                case "FA":

                    // These entity codes are recorded only right after a 2000A or 2000B HL;
                    // because the loop then moves to 2100A or 2100B, a second such NM1 in the same
                    // loop is ignored.
                    if (gstrLoopID == "2000A")
                    {
                        gstrLoopID = "2100A";

                        gitemEB.Field(19).StringValue = elements[0].DataAsString;
                        if (count > 2)
                            gitemEB.Value(20, 1).StringValue = elements[2].DataAsString;
                        if (count > 3)
                            gitemEB.Value(20, 2).StringValue = elements[3].DataAsString;
                        if (count > 4)
                            gitemEB.Value(20, 3).StringValue = elements[4].DataAsString;
                        if (count > 6)
                            gitemEB.Value(20, 4).StringValue = elements[6].DataAsString;
                        if (count > 7)
                            gitemEB.Value(20, 5).StringValue = elements[7].DataAsString;
                        if (count > 8)
                            gitemEB.Value(20, 6).StringValue = elements[8].DataAsString;
                    }
                    else if (gstrLoopID == "2000B")
                    {
                        gstrLoopID = "2100B";
                        gitemEB.Field(27).StringValue = elements[0].DataAsString;
                        if (count > 2)
                            gitemEB.Value(28, 1).StringValue = elements[2].DataAsString;
                        if (count > 3)
                            gitemEB.Value(28, 2).StringValue = elements[3].DataAsString;
                        if (count > 4)
                            gitemEB.Value(28, 3).StringValue = elements[4].DataAsString;
                        if (count > 6)
                            gitemEB.Value(28, 4).StringValue = elements[6].DataAsString;
                        if (count > 7)
                            gitemEB.Value(28, 5).StringValue = elements[7].DataAsString;
                        if (count > 8)
                            gitemEB.Value(28, 6).StringValue = elements[8].DataAsString;
                    }
                    break;

                // IL and 03 switch the loop whatever the current one is, so the following N3, N4,
                // REF, PRV, DMG and DTP segments go to the 2100C or 2100D fields.
                case "IL":
                    gstrLoopID = "2100C";

                    if (count > 2)
                        gitemEB.Value(43, 1).StringValue = elements[2].DataAsString;
                    if (count > 3)
                        gitemEB.Value(43, 2).StringValue = elements[3].DataAsString;
                    if (count > 4)
                        gitemEB.Value(43, 3).StringValue = elements[4].DataAsString;
                    if (count > 6)
                        gitemEB.Value(43, 4).StringValue = elements[6].DataAsString;
                    if (count > 7)
                        gitemEB.Value(43, 5).StringValue = elements[7].DataAsString;
                    if (count > 8)
                        gitemEB.Value(43, 6).StringValue = elements[8].DataAsString;
                    break;

                case "03":
                    gstrLoopID = "2100D";

                    if (count > 2)
                        gitemEB.Value(75, 1).StringValue = elements[2].DataAsString;
                    if (count > 3)
                        gitemEB.Value(75, 2).StringValue = elements[3].DataAsString;
                    if (count > 4)
                        gitemEB.Value(75, 3).StringValue = elements[4].DataAsString;
                    if (count > 6)
                        gitemEB.Value(75, 4).StringValue = elements[6].DataAsString;
                    if (count > 7)
                        gitemEB.Value(75, 5).StringValue = elements[7].DataAsString;
                    if (count > 8)
                        gitemEB.Value(75, 6).StringValue = elements[8].DataAsString;
                    break;
            }
        }

        // N3 is 2100B for NM1*PR, 2100C for NM1*IL and 2100D for NM1*03
        protected void N3_Handler(IList<etElement> elements)
        {
            // Only 2100B, 2100C and 2100D are mapped, so an N3 in 2100A is dropped; index 0 is
            // read without a count check, and index 1 goes to value 2 when present.
            switch (gstrLoopID)
            {
                case "2100B":
                    gitemEB.Value(31, 1).StringValue = elements[0].DataAsString;
                    if (elements.Count > 1)
                        gitemEB.Value(31, 2).StringValue = elements[1].DataAsString;
                    break;

                case "2100C":
                    gitemEB.Value(51, 1).StringValue = elements[0].DataAsString;
                    if (elements.Count > 1)
                        gitemEB.Value(51, 2).StringValue = elements[1].DataAsString;
                    break;

                case "2100D":
                    gitemEB.Value(83, 1).StringValue = elements[0].DataAsString;
                    if (elements.Count > 1)
                        gitemEB.Value(83, 2).StringValue = elements[1].DataAsString;
                    break;
            }
        }

        /// <summary>
        /// Indexes 0 to 3 and 6 map to values 1 to 5, skipping indexes 4 and 5; index 0 is read
        /// without a count check.
        /// </summary>
        protected void N4_Handler(IList<etElement> elements)
        {
            int count = elements.Count;
            switch (gstrLoopID)
            {
                case "2100B":
                    gitemEB.Value(32, 1).StringValue = elements[0].DataAsString;
                    if (count > 1)
                        gitemEB.Value(32, 2).StringValue = elements[1].DataAsString;
                    if (count > 2)
                        gitemEB.Value(32, 3).StringValue = elements[2].DataAsString;
                    if (count > 3)
                        gitemEB.Value(32, 4).StringValue = elements[3].DataAsString;
                    if (count > 6)
                        gitemEB.Value(32, 5).StringValue = elements[6].DataAsString;
                    break;

                case "2100C":
                    gitemEB.Value(52, 1).StringValue = elements[0].DataAsString;
                    if (count > 1)
                        gitemEB.Value(52, 2).StringValue = elements[1].DataAsString;
                    if (count > 2)
                        gitemEB.Value(52, 3).StringValue = elements[2].DataAsString;
                    if (count > 3)
                        gitemEB.Value(52, 4).StringValue = elements[3].DataAsString;
                    if (count > 6)
                        gitemEB.Value(52, 5).StringValue = elements[6].DataAsString;
                    break;

                case "2100D":
                    gitemEB.Value(84, 1).StringValue = elements[0].DataAsString;
                    if (count > 1)
                        gitemEB.Value(84, 2).StringValue = elements[1].DataAsString;
                    if (count > 2)
                        gitemEB.Value(84, 3).StringValue = elements[2].DataAsString;
                    if (count > 3)
                        gitemEB.Value(84, 4).StringValue = elements[3].DataAsString;
                    if (count > 6)
                        gitemEB.Value(84, 5).StringValue = elements[6].DataAsString;
                    break;
            }
        }

        /// <summary>
        /// Each REF takes position x, one past the number of values already in the qualifier field,
        /// and writes the qualifier and ID at that same x so the two fields stay parallel; for
        /// example, the second REF in 2100C lands at value 2 of both 49 and 50. Segments with fewer
        /// than two elements are skipped.
        /// </summary>
        protected void REF_Handler(IList<etElement> elements)
        {
            if (elements.Count < 2)
                return;

            int x;
            switch (gstrLoopID)
            {
                case "2100B":
                    x = gitemEB.Field(29).count + 1;
                    gitemEB.Value(29, x).StringValue = elements[0].DataAsString;
                    gitemEB.Value(30, x).StringValue = elements[1].DataAsString;
                    // For qualifier "0B", a third element is kept as subvalue 2 of the same ID
                    // value.
                    if (elements[0].DataAsString == "0B" && elements.Count > 2)
                        gitemEB.SubValue(30, x, 2).StringValue = elements[2].DataAsString;
                    break;

                case "2100C":
                    x = gitemEB.Field(49).count + 1; 
                    gitemEB.Value(49, x).StringValue = elements[0].DataAsString;
                    gitemEB.Value(50, x).StringValue = elements[1].DataAsString;
                    break;

                case "2100D":
                    x = gitemEB.Field(81).count + 1; 
                    gitemEB.Value(81, x).StringValue = elements[0].DataAsString;
                    gitemEB.Value(82, x).StringValue = elements[1].DataAsString;
                    break;
            }
        }

        /// <summary>
        /// In 2100B only indexes 0 and 2 are kept, while 2100C and 2100D keep indexes 0 to 2;
        /// unlike REF these are single fields, so a later PRV in the same loop overwrites the
        /// earlier one.
        /// </summary>
        protected void PRV_Handler(IList<etElement> elements)
        {
            int count = elements.Count;
            switch (gstrLoopID)
            {
                case "2100B":
                    gitemEB.Field(38).StringValue = elements[0].DataAsString;
                    if (count > 2)
                        gitemEB.Field(39).StringValue = elements[2].DataAsString;
                    break;

                case "2100C":
                    gitemEB.Field(55).StringValue = elements[0].DataAsString;
                    if (count > 1)
                        gitemEB.Field(56).StringValue = elements[1].DataAsString;
                    if (count > 2)
                        gitemEB.Field(57).StringValue = elements[2].DataAsString;
                    break;

                case "2100D":
                    gitemEB.Field(87).StringValue = elements[0].DataAsString;
                    if (count > 1)
                        gitemEB.Field(88).StringValue = elements[1].DataAsString;
                    if (count > 2)
                        gitemEB.Field(89).StringValue = elements[2].DataAsString;
                    break;
            }
        }

        /// <summary>
        /// DMG01 at index 0 is passed to StringFunc.DateFormat as the format of DMG02, and the
        /// result goes through Iconv "D"; the third element goes to field 59 or 91. Needs at least
        /// two elements and writes only in 2100C or 2100D.
        /// </summary>
        protected void DMG_Handler(IList<etElement> elements)
        {
            int count = elements.Count;
            if (count < 2)
                return;

            if (gstrLoopID == "2100C")
            {
                gitemEB.Iconv(StringFunc.DateFormat(elements[1].DataAsString, elements[0].DataAsString), "D", new int[] { 58 });
                if (count > 2)
                    gitemEB.Field(59).StringValue = elements[2].DataAsString;
            }
            else if (gstrLoopID == "2100D")
            {
                gitemEB.Iconv(StringFunc.DateFormat(elements[1].DataAsString, elements[0].DataAsString), "D", new int[] { 90 });
                if (count > 2)
                    gitemEB.Field(91).StringValue = elements[2].DataAsString;
            }
        }

        /// <summary>
        /// Appends each DTP as a new value across three parallel fields holding the first three
        /// elements unconverted, using the same count-plus-one position as REF_Handler; segments
        /// with fewer than three elements are skipped.
        /// </summary>
        protected void DTP_Handler(IList<etElement> elements)
        {
            if (elements.Count < 3)
                return;
            int x;
            switch (gstrLoopID)
            {
                case "2100C":
                    x = gitemEB.Field(62).count + 1;
                    gitemEB.Value(62, x).StringValue = elements[0].DataAsString;
                    gitemEB.Value(63, x).StringValue = elements[1].DataAsString;
                    gitemEB.Value(64, x).StringValue = elements[2].DataAsString;
                    break;

                case "2100D":
                    x = gitemEB.Field(94).count + 1;
                    gitemEB.Value(94, x).StringValue = elements[0].DataAsString;
                    gitemEB.Value(95, x).StringValue = elements[1].DataAsString;
                    gitemEB.Value(96, x).StringValue = elements[2].DataAsString;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Called at the start of each WrapupEligibilityRecord, before the limit check, so it runs
        /// even for records that are then not counted.
        /// </summary>
        protected abstract void UpdateCounters();

        /// <summary>
        /// Emits the record in gitemEB: it is numbered by the incremented _eligCounter, stored in
        /// colEBI when SaveToDictionary is set, and announced through RecordIsReady. It does not
        /// reset gitemEB; HL_Handler and SE_Handler replace it afterwards.
        /// </summary>
        public void WrapupEligibilityRecord()
        {
            if (Stop) return;

            try
            {
                UpdateCounters();

                // When CheckLimits returns true for the current count the record is dropped
                // silently, with no number, no storage and no event.
                if (CheckLimits(_eligCounter)) return;

                _eligCounter++;
                gitemEB.ItemID = _eligCounter.ToString();

                if (SaveToDictionary)
                {
                    // Dictionary.Add throws on a key already present; that exception goes to the
                    // catch below, is logged, and the event is then not raised.
                    colEBI.Add(_eligCounter, gitemEB.StringValue);
                }

                // raise the RecordIsReady event
                InvokeRecordIsReady(EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller does not see them.
                LogEligibility.Instance.ErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Merges EB rows in place. Fields 104 to 114 are parallel value lists with one value per
        /// row, and rows whose eleven values match apart from subvalue 3 of the field 104 value are
        /// folded into the first such row, which receives their codes. Rows with an empty code
        /// there are copied through one by one and never merged.
        /// </summary>
        public static void CondenseEBSegments(DynamicArray Eligibility)
        {
            var mAppendedCodes = new DynamicArray();
            var mCondensed = new DynamicArray();
            var mTempKey = new HashSet<string>();

            mAppendedCodes.Field(1).StringValue = Eligibility.Field(104).StringValue;    //104 - Service Type Codes
            mAppendedCodes.Field(2).StringValue = Eligibility.Field(105).StringValue;    //105 - Service Insurance Type Codes
            mAppendedCodes.Field(3).StringValue = Eligibility.Field(106).StringValue;    //106 - Service Insurance Type Code Values
            mAppendedCodes.Field(4).StringValue = Eligibility.Field(107).StringValue;    //107 - Service In-Plan Network Status Codes
            mAppendedCodes.Field(5).StringValue = Eligibility.Field(108).StringValue;    //108 - Service Authorization Exception Codes
            mAppendedCodes.Field(6).StringValue = Eligibility.Field(109).StringValue;    //109 - Service Amounts
            mAppendedCodes.Field(7).StringValue = Eligibility.Field(110).StringValue;    //110 - Service Coverage Level Codes
            mAppendedCodes.Field(8).StringValue = Eligibility.Field(111).StringValue;    //111 - Service Procedure Codes
            mAppendedCodes.Field(9).StringValue = Eligibility.Field(112).StringValue;    //112 - Service Time Frame Qualifiers
            mAppendedCodes.Field(10).StringValue = Eligibility.Field(113).StringValue;   //113 - Service Start Date
            mAppendedCodes.Field(11).StringValue = Eligibility.Field(114).StringValue;   //114 - Service End Date

            var mCondensedCount = 0;
            var mKeyPositions = new List<int>();

            // The row count comes from field 104 alone; the other ten fields are read at the same
            // positions.
            int mNumKeys = Eligibility.Field(104 /*EB_SERVICE_TYPES*/).count;
            var mKeyStrings = new string[mNumKeys];

            // MAKE UNIQUE KEYS OF ALL EB SEGMENTS
            for (var mIndex = 1; mIndex <= mNumKeys; mIndex++)
            {
                // This is the Service Type Code (EB01)
                var mFirst = mAppendedCodes.SubValue(1, mIndex, 3).StringValue;

                // Set the Service Type Code (EB01) to empty for the combined key string
                mAppendedCodes.SubValue(1, mIndex, 3).StringValue = "";

                // The key is the plain concatenation of the row's eleven values with the code
                // already blanked, so rows that differ only in their code share a key.
                for (var i = 1; i <= 11; i++)
                    mKeyStrings[mIndex - 1] += mAppendedCodes.Value(i, mIndex).StringValue;

                // if EB01 is empty for this segment
                if (mFirst == "")
                {
                    // Rows without a service type code are written at the next condensed position,
                    // keeping their original order.
                    mCondensedCount++;
                    for (var i = 1; i <= 11; i++)
                        mCondensed.Value(i, mCondensedCount).StringValue = mAppendedCodes.Value(i, mIndex).StringValue;
                    continue;
                }

                // Example: rows 1 and 2 share a key with codes "30" and "1", and row 3 has no
                // code; row 1 opens condensed row 1, row 2 adds "1" to it, and row 3 becomes
                // condensed row 2.
                if (mTempKey.Contains(mKeyStrings[mIndex - 1]))
                {
                    // mKeyPositions is filled in the order keys are added, so the key's position
                    // in mTempKey is used to find its condensed row, and the code is written there
                    // at TextValue position -1.
                    var mIndexOfKey = mTempKey.ToList().IndexOf(mKeyStrings[mIndex - 1]);
                    mCondensed.TextValue(1, mKeyPositions[mIndexOfKey], 3, -1).StringValue = mFirst;
                    continue;
                }

                // add key
                mTempKey.Add(mKeyStrings[mIndex - 1]);
                // A new key takes the next condensed row, and the code blanked for key building is
                // put back before the row is copied.
                mKeyPositions.Add(++mCondensedCount);

                // set the first field to the EB01 code
                mAppendedCodes.SubValue(1, mIndex, 3).StringValue = mFirst;

                for (var i = 1; i <= 11; i++)
                    mCondensed.Value(i, mCondensedCount).StringValue = mAppendedCodes.Value(i, mIndex).StringValue;
            }

            // The condensed lists replace the originals, so rows appear in order of first
            // appearance and fewer remain whenever a merge happened.
            Eligibility.Field(104).StringValue = mCondensed.Field(1).StringValue;
            Eligibility.Field(105).StringValue = mCondensed.Field(2).StringValue;
            Eligibility.Field(106).StringValue = mCondensed.Field(3).StringValue;
            Eligibility.Field(107).StringValue = mCondensed.Field(4).StringValue;
            Eligibility.Field(108).StringValue = mCondensed.Field(5).StringValue;
            Eligibility.Field(109).StringValue = mCondensed.Field(6).StringValue;
            Eligibility.Field(110).StringValue = mCondensed.Field(7).StringValue;
            Eligibility.Field(111).StringValue = mCondensed.Field(8).StringValue;
            Eligibility.Field(112).StringValue = mCondensed.Field(9).StringValue;
            Eligibility.Field(113).StringValue = mCondensed.Field(10).StringValue;
            Eligibility.Field(114).StringValue = mCondensed.Field(11).StringValue;
        }

        /// <summary>
        /// Same merge as the overload above, except that rows whose code is in
        /// ebServiceTypeCodesNotRequested are left out of the result; the list must be non-null
        /// when field 104 has rows, and including "" in it also drops the rows without a code.
        /// </summary>
        public static void CondenseEBSegments(DynamicArray Eligibility, List<string> ebServiceTypeCodesNotRequested)
        {
            var mAppendedCodes = new DynamicArray();
            var mCondensed = new DynamicArray();
            var mTempKey = new HashSet<string>();

            mAppendedCodes.Field(1).StringValue = Eligibility.Field(104).StringValue;    //104 - Service Type Codes
            mAppendedCodes.Field(2).StringValue = Eligibility.Field(105).StringValue;    //105 - Service Insurance Type Codes
            mAppendedCodes.Field(3).StringValue = Eligibility.Field(106).StringValue;    //106 - Service Insurance Type Code Values
            mAppendedCodes.Field(4).StringValue = Eligibility.Field(107).StringValue;    //107 - Service In-Plan Network Status Codes
            mAppendedCodes.Field(5).StringValue = Eligibility.Field(108).StringValue;    //108 - Service Authorization Exception Codes
            mAppendedCodes.Field(6).StringValue = Eligibility.Field(109).StringValue;    //109 - Service Amounts
            mAppendedCodes.Field(7).StringValue = Eligibility.Field(110).StringValue;    //110 - Service Coverage Level Codes
            mAppendedCodes.Field(8).StringValue = Eligibility.Field(111).StringValue;    //111 - Service Procedure Codes
            mAppendedCodes.Field(9).StringValue = Eligibility.Field(112).StringValue;    //112 - Service Time Frame Qualifiers
            mAppendedCodes.Field(10).StringValue = Eligibility.Field(113).StringValue;   //113 - Service Start Date
            mAppendedCodes.Field(11).StringValue = Eligibility.Field(114).StringValue;   //114 - Service End Date

            var mCondensedCount = 0;
            var mKeyPositions = new List<int>();

            int mNumKeys = Eligibility.Field(104 /*EB_SERVICE_TYPES*/).count;
            var mKeyStrings = new string[mNumKeys];

            // MAKE UNIQUE KEYS OF ALL EB SEGMENTS
            for (var mIndex = 1; mIndex <= mNumKeys; mIndex++)
            {
                // This is the Service Type Code (EB01)
                var mFirst = mAppendedCodes.SubValue(1, mIndex, 3).StringValue;

                // Set the Service Type Code (EB01) to empty for the combined key string
                mAppendedCodes.SubValue(1, mIndex, 3).StringValue = "";

                // A dropped row gets no key and no condensed position, so it disappears from
                // fields 104 to 114 after the write-back.
                if (!ebServiceTypeCodesNotRequested.Contains(mFirst))
                {
                    for (var i = 1; i <= 11; i++)
                        mKeyStrings[mIndex - 1] += mAppendedCodes.Value(i, mIndex).StringValue;

                    // if EB01 is empty for this segment
                    if (mFirst == "")
                    {
                        mCondensedCount++;
                        for (var i = 1; i <= 11; i++)
                            mCondensed.Value(i, mCondensedCount).StringValue = mAppendedCodes.Value(i, mIndex).StringValue;
                        continue;
                    }

                    if (mTempKey.Contains(mKeyStrings[mIndex - 1]))
                    {
                        var mIndexOfKey = mTempKey.ToList().IndexOf(mKeyStrings[mIndex - 1]);
                        mCondensed.TextValue(1, mKeyPositions[mIndexOfKey], 3, -1).StringValue = mFirst;
                        continue;
                    }

                    // add key
                    mTempKey.Add(mKeyStrings[mIndex - 1]);
                    mKeyPositions.Add(++mCondensedCount);

                    // set the first field to the EB01 code
                    mAppendedCodes.SubValue(1, mIndex, 3).StringValue = mFirst;

                    for (var i = 1; i <= 11; i++)
                        mCondensed.Value(i, mCondensedCount).StringValue = mAppendedCodes.Value(i, mIndex).StringValue;
                }
            }

            Eligibility.Field(104).StringValue = mCondensed.Field(1).StringValue;
            Eligibility.Field(105).StringValue = mCondensed.Field(2).StringValue;
            Eligibility.Field(106).StringValue = mCondensed.Field(3).StringValue;
            Eligibility.Field(107).StringValue = mCondensed.Field(4).StringValue;
            Eligibility.Field(108).StringValue = mCondensed.Field(5).StringValue;
            Eligibility.Field(109).StringValue = mCondensed.Field(6).StringValue;
            Eligibility.Field(110).StringValue = mCondensed.Field(7).StringValue;
            Eligibility.Field(111).StringValue = mCondensed.Field(8).StringValue;
            Eligibility.Field(112).StringValue = mCondensed.Field(9).StringValue;
            Eligibility.Field(113).StringValue = mCondensed.Field(10).StringValue;
            Eligibility.Field(114).StringValue = mCondensed.Field(11).StringValue;
        }

        /// <summary>
        /// Raised once per counted record, after it is numbered and optionally stored in colEBI;
        /// gitemEB still holds that record while handlers run.
        /// </summary>
        public event EventHandler RecordIsReady;

        private void InvokeRecordIsReady(EventArgs e)
        {
            // With no subscribers the null-conditional call does nothing.
            RecordIsReady?.Invoke(this, e);
        }

        #endregion
    }
}
