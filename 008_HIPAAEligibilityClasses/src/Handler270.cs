/*
 * Maps each segment of a 270 eligibility inquiry into the gitemEB record as the parser reports it.
 * Parser_OnSegmentReadArray switches on the segment ID and hands the element list to a handler,
 * and most handlers pick their target fields from the current gstrLoopID. The handlers ending in
 * _270 run here; HL, NM1, N3, N4, BHT, DMG, PRV, HI, SE and the fallback DTP and REF paths go to
 * the HandlerEligibility base. EQ_Counter ties AMT, III, and DTP or REF in loops 2110C and 2110D
 * to the value position of the latest EQ, and UpdateCounters sets it back to zero. An ISA must
 * come before any EQ so RepetitionSeparator holds the file's separator.
 */
using Ediware;
using Ediware.ParserBase;
using System;
using System.Collections.Generic;

namespace HIPAAEligibility.Classes
{
    class Handler270 : HandlerEligibility
    {

        /// <summary>
        /// Value position of the most recent EQ. Each EQ adds one before writing, so the first EQ
        /// after a reset uses position 1, and the AMT, III, DTP and REF segments after it attach to
        /// that position.
        /// </summary>
        int EQ_Counter;            // track when they occur for robo-cheque 
        public Handler270() : base("270")
        {
        }

        // if file is ASCII call this method from Form
        protected override void Parser_OnSegmentReadArray(object sender, SegmentReadArrayEventArgs e)
        {
            // Once the base asks to stop, the parser is told to stop as well and this segment is
            // skipped.
            if (base.Stop)
            {
                this.parser.Configuration.Stop = true;
                return;
            }
            string segment = e.Segment;
            // An out-of-range index in any handler ends that segment's handling without an error.
            // Values written before the failure stay in gitemEB.
            try
            {
                // Segment IDs not listed here are ignored.
                switch (segment)
                {
                    case "ISA":
                        // Captured here so EQ_Handler_270 can turn repetitions into sub-values. An
                        // EQ read before any ISA uses whatever value the field already held.
                        RepetitionSeparator = base.ParserRepetitionSeparator;
                        break;
                    case "ST":
                        // The base sets up the new transaction set before version is read from
                        // X12Version.
                        StartTransactionSet();
                        version = X12Version;
                        break;
                    case "HI":
                        HI_Handler(e.Elements);
                        break;
                    case "SE":
                        SE_Handler();
                        break;
                    case "BHT":
                        BHT_Handler(e.Elements);
                        break;
                    case "HL":
                        HL_Handler(e.Elements);
                        break;
                    case "NM1":
                        NM1_Handler(e.Elements);
                        break;
                    case "N3":
                        N3_Handler(e.Elements);
                        break;
                    case "N4":
                        N4_Handler(e.Elements);
                        break;
                    case "REF":
                        REF_Handler_270(e.Elements);
                        break;
                    case "PER":
                        PER_Handler_270(e.Elements);
                        break;
                    case "PRV":
                        PRV_Handler(e.Elements);
                        break;
                    case "TRN":
                        TRN_Handler_270(e.Elements);
                        break;
                    case "DMG":
                        DMG_Handler(e.Elements);
                        break;

                    case "INS":
                        INS_Handler_270(e.Elements);
                        break;
                    case "DTP":
                        DTP_Handler_270(e.Elements);
                        break;

                    case "EQ":
                        EQ_Handler_270(e.Elements);
                        break;

                    case "AMT":
                        AMT_Handler_270(e.Elements);
                        break;

                    case "III":
                        III_Handler_270(e.Elements);
                        break;
                }
            }
            catch (ArgumentOutOfRangeException) { }
            catch (IndexOutOfRangeException)    { }
            
        }

        /// <summary>
        /// Each TRN becomes a new value in field 40. Sub-value 1 holds the loop the TRN came from,
        /// and TRN02 onward follow from sub-value 2 (TRN01 is not kept). For example, TRN*1*A*B in
        /// loop 2000C gives "2000C", "A", "B".
        /// </summary>
        void TRN_Handler_270(IList<etElement> elements)
        {
            var iElements = elements.Count;
            // A TRN with fewer than three elements adds nothing, not even the loop ID.
            if (iElements < 3)
            {
                return;
            }

            // The next value position in field 40, one past the values already there.
            var iField = gitemEB.Field(40).count + 1;
            gitemEB.SubValue(40, iField, 1).StringValue = gstrLoopID;
            for (int iele = 2; iele <= iElements; iele++)
                gitemEB.SubValue(40, iField, iele).StringValue = elements[iele - 1].DataAsString;
        }

        /// <summary>
        /// AMT01 - subscribe pay amt (paid after deductable)
        /// </summary>
        /// <param name="elements"></param>
        protected void AMT_Handler_270(IList<etElement> elements)
        {
            if (elements.Count < 2)
                return;

            // Both codes pass the amount to Iconv with conversion code MR2 and the current EQ's
            // value position: R goes to field 69 and PB to field 122.
            switch (elements[0].DataAsString)
            {
                case "R":
                    gitemEB.Iconv(elements[1].DataAsString, "MR2", new int[] { 69, EQ_Counter});
                    break;
                case "PB":
                    gitemEB.Iconv(elements[1].DataAsString, "MR2", new int[] { 122, EQ_Counter});
                    break;
                default: return;    //  not of interest to us
            }
        }
       
        private void DTP_Handler_270(IList<etElement> elements)
        {
            if (elements.Count < 3)
                return;

            // Only EQ_Handler_270 moves the loop to 2110C or 2110D, so these dates belong to the
            // EQ just read.
            if (gstrLoopID == "2110C" || gstrLoopID == "2110D")  // cob rx
            {
                // The sub-value position comes from field 72 alone and is reused for fields 73 and
                // 74, which keeps DTP01, DTP02 and DTP03 aligned. A second DTP under the same EQ
                // goes to position 2.
                int ifd = gitemEB.Value(72, EQ_Counter).count + 1;
                gitemEB.SubValue(72, EQ_Counter, ifd).StringValue = elements[0].DataAsString;
                gitemEB.SubValue(73, EQ_Counter, ifd).StringValue = elements[1].DataAsString;
                gitemEB.SubValue(74, EQ_Counter, ifd).StringValue = elements[2].DataAsString;
            }
            else
                DTP_Handler(elements);    // the base class
        }

        private void REF_Handler_270(IList<etElement> elements)
        {
            if (elements.Count < 2)
                return;

            if (gstrLoopID == "2110C" || gstrLoopID == "2110D")  // cob rx
            {
                // REF01 and REF02 go to fields 123 and 124 at the same next sub-value under the
                // current EQ.
                int ifd = gitemEB.Value(123, EQ_Counter).count + 1;
                gitemEB.SubValue(123, EQ_Counter, ifd).StringValue = elements[0].DataAsString;
                gitemEB.SubValue(124, EQ_Counter, ifd).StringValue = elements[1].DataAsString;
            }
            else if (gstrLoopID == "2100C")  // payor
            {
                // Payor references append a new value pair to fields 49 and 50, positioned by the
                // count in field 49.
                int ifd = gitemEB.Field(49).count + 1;
                gitemEB.Value(49, ifd).StringValue = elements[0].DataAsString;  // unlimited length
                gitemEB.Value(50, ifd).StringValue = elements[1].DataAsString;
            }
            else
                REF_Handler(elements);    // the base class
        }

        void PER_Handler_270(IList<etElement> elements)
        {
            var iElements = elements.Count;
            if (iElements < 2)
            {
                return;
            }

            // Contacts are kept only for loop 2100B; PER segments in other loops are ignored.
            if (gstrLoopID == "2100B")
            {
                // PER02 becomes a new value of field 35, and up to three qualifier/number pairs
                // fill sub-values 1 to 3 of fields 36 and 37. For example, PER*IC*X*TE*N has four
                // elements, so 36.1 gets TE and 37.1 gets N, and the two later checks fail.
                int ifd = gitemEB.Field(35).count + 1;
                gitemEB.Value(35, ifd).StringValue = elements[1].DataAsString;
                if (iElements > 3)
                {
                    gitemEB.SubValue(36, ifd, 1).StringValue = elements[2].DataAsString;
                    gitemEB.SubValue(37, ifd, 1).StringValue = elements[3].DataAsString;
                }
                if (elements.Count > 5)
                {
                    gitemEB.SubValue(36, ifd, 2).StringValue = elements[4].DataAsString;
                    gitemEB.SubValue(37, ifd, 2).StringValue = elements[5].DataAsString;
                }
                if (elements.Count > 7)
                {
                    gitemEB.SubValue(36, ifd, 3).StringValue = elements[6].DataAsString;
                    gitemEB.SubValue(37, ifd, 3).StringValue = elements[7].DataAsString;
                }
            }
        }

        void III_Handler_270(IList<etElement> elements)
        {
            if (elements.Count < 2)
            {
                return;
            }
            // III01 and III02 go to fields 70 and 71 at the next sub-value of the current EQ,
            // positioned by the count in field 70.
            int iField = gitemEB.Value(70, EQ_Counter).count + 1;
            gitemEB.SubValue(70, EQ_Counter, iField).StringValue = elements[0].DataAsString;
            gitemEB.SubValue(71, EQ_Counter, iField).StringValue = elements[1].DataAsString;
        }
       
        void EQ_Handler_270(IList<etElement> elements)
        {
            // The counter moves before the length check, so even an EQ with no elements takes a
            // position.
            EQ_Counter++;
            // The first EQ after 2100C or 2100D enters the matching 2110 loop. Later EQs find 2110
            // already set and leave it as it is.
            switch (gstrLoopID)
            {
                case "2100C":  
                    gstrLoopID = "2110C";
                    break;

                case "2100D":   //  cob 
                    gstrLoopID = "2110D";
                    break;
            }

            var iElements = elements.Count;
            if (iElements == 0)
            {
                return;
            }
            // EQ01 repetitions become sub-value marks, and the component separators in EQ02 and
            // EQ05 become sub-value marks too. EQ03 and EQ04 are stored as read.
            gitemEB.Value(65, EQ_Counter).StringValue = elements[0].DataAsString.Replace(RepetitionSeparator, Convert.ToChar(HIPAAUtilities.Unidata.SVM));
            if (iElements > 1)
                gitemEB.Value(66, EQ_Counter).StringValue = elements[1].DataAsString.Replace(ChParserSubElementSeparator, Convert.ToChar(HIPAAUtilities.Unidata.SVM));
            if (iElements > 2)
                gitemEB.Value(67, EQ_Counter).StringValue = elements[2].DataAsString;
            if (iElements > 3)
                gitemEB.Value(68, EQ_Counter).StringValue = elements[3].DataAsString;
            if (iElements > 4)
                gitemEB.Value(120, EQ_Counter).StringValue = elements[4].DataAsString.Replace(ChParserSubElementSeparator, Convert.ToChar(HIPAAUtilities.Unidata.SVM));
        }

        void INS_Handler_270(IList<etElement> elements)
        {
            var iElements = elements.Count;
            if (elements.Count == 0)
            {
                return;
            }
            // Only the subscriber and dependent loops keep INS data; an INS in any other loop is
            // dropped.
            switch (gstrLoopID)
            {
                case "2100C":           // SUBSCIBER - 16th element is location
                    // INS01 fills field 60 as a whole, INS02 goes to value 1 of field 61, and the
                    // element at index 16, when present, goes to value 2.
                    gitemEB.Field(60).StringValue = elements[0].DataAsString;       // ysno
                    if (iElements > 1)
                        gitemEB.Value(61, 1).StringValue = elements[1].DataAsString;    // has to be 1

                    if (iElements > 16)
                        gitemEB.Value(61, 2).StringValue = elements[16].DataAsString; ;    // account number
                    break;

                case "2100D":           // COB 
                    // The dependent case writes the same field 60 as the subscriber case, but puts
                    // INS02 in field 92 and the element at index 16 in field 93.
                    gitemEB.Field(60).StringValue = elements[0].DataAsString;       // ysno
                    if (iElements > 1)
                        gitemEB.Field(92).StringValue = elements[1].DataAsString;    // has to be 1

                    if (elements.Count > 16)
                        gitemEB.Field(93).StringValue = elements[16].DataAsString;    // account number
                    break;
            }
        }

        protected override void UpdateCounters()
        {
            // Resetting to zero makes the next EQ use position 1 again. When this runs is decided
            // by the base class.
            EQ_Counter = 0;
        }
    }
}
