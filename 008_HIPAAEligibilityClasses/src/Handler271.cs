/*
 * Maps each segment of a 271 eligibility response into gitemEB and tracks the current loop in
 * gstrLoopID. EB, III, LS and LE segments move that loop between 2100, 2110, 2115 and 2120 for the
 * subscriber (C) and the dependent (D). EB_Counter gives each EB its own value position, and the
 * HSD, MSG, DTP, REF and III segments after it attach to that position. Inside an LS/LE block, NM1
 * sets _counter2120 to a new entity slot under the current EB, and the N3, N4, PER and PRV that
 * follow write into that slot, so NM1 must come first. Segments outside these loops fall back to
 * the HandlerEligibility handlers.
 */
using Ediware;
using Ediware.ParserBase;
using System;
using System.Collections.Generic;

namespace HIPAAEligibility.Classes
{
    class Handler271 : HandlerEligibility
    {

        /// <summary>
        /// Value position of the latest EB. EB_Handler_271 adds one before writing, and
        /// UpdateCounters returns it to zero.
        /// </summary>
        int EB_Counter;            // track when they occur for robo-cheque 
        /// <summary>
        /// Entity slot set by the last NM1 in a 2120 loop. UpdateCounters does not reset it.
        /// </summary>
        int _counter2120;

        public Handler271() : base("271")
        {
        }

        // if file is ASCII call this method from Form
        protected override void Parser_OnSegmentReadArray(object sender, SegmentReadArrayEventArgs e)
        {
            // Once the base asks to stop, the parser is told to stop and this segment is skipped.
            if (base.Stop)
            {
                this.parser.Configuration.Stop = true;
                return;
            }
            string segment = e.Segment;
            // An out-of-range index in any handler ends that segment quietly, and values already
            // written are kept. Segment IDs not listed below are ignored.
            try
            {
                switch (segment)
                {
                    case "ISA":
                        // Captured so EB_Handler_271 can split EB03 repetitions. An EB read before
                        // any ISA uses whatever value the field already held.
                        RepetitionSeparator = base.ParserRepetitionSeparator;
                        break;
                    case "ST":
                        StartTransactionSet();
                        version = X12Version;
                        break;
                    case "BHT":
                        BHT_Handler(e.Elements);
                        break;
                    case "HL":
                        HL_Handler(e.Elements);
                        break;                    
                    case "AAA":
                        AAA_Handler_271(e.Elements);
                        break;
                    case "NM1":
                        NM1_Handler_271(e.Elements);
                        break;
                    case "N3":
                        N3_Handler_271(e.Elements);
                        break;
                    case "N4":
                        N4_Handler_271(e.Elements);
                        break;
                    case "PER":
                        PER_Handler_271(e.Elements);
                        break;
                    case "PRV":
                        PRV_Handler_271(e.Elements);
                        break;
                    case "MPI":
                        MPI_Handler_271(e.Elements);
                        break;
                    case "HSD":
                        HSD_Handler_271(e.Elements);
                        break;
                    case "MSG":
                        MSG_Handler_271(e.Elements);
                        break;
                    case "LS":
                        LS_Handler_271(e.Elements);
                        break;
                    case "LE":
                        LE_Handler_271(e.Elements);
                        break;
                    case "HI":
                        HI_Handler(e.Elements);
                        break;
                    case "SE":
                        SE_Handler();
                        break;
                    case "REF":
                        REF_Handler_271(e.Elements);
                        break; 
                    case "TRN":
                        TRN_Handler_271(e.Elements);
                        break;               
                    case "DMG":
                        DMG_Handler(e.Elements);
                        break;

                    case "INS":
                        INS_Handler_271(e.Elements);
                        break;
                    case "DTP":
                        DTP_Handler_271(e.Elements);
                        break;

                    case "EB":
                        EB_Handler_271(e.Elements);
                        break;

                    case "III":
                        III_Handler_271(e.Elements);
                        break;
                }
            }
            catch (ArgumentOutOfRangeException) { }
            catch (IndexOutOfRangeException) { }
        }

        void AAA_Handler_271(IList<etElement> elements)
        {
            // Rejection codes are kept only in loops 2000A and 2100A to 2100D. Each one becomes a
            // new value across fields 99 to 102, positioned by the count in field 99: the loop ID,
            // then AAA01, AAA03 and AAA04. AAA02 is not stored.
            if (gstrLoopID == "2000A" || gstrLoopID == "2100A" || gstrLoopID == "2100B" || gstrLoopID == "2100C" || gstrLoopID == "2100D")
            {
                if(elements.Count < 3)
                {
                    return;
                }
                var iField = gitemEB.Field(99).count + 1;
                gitemEB.Value(99, iField).StringValue =   gstrLoopID;   
                gitemEB.Value(100, iField).StringValue = elements[0].DataAsString;
                gitemEB.Value(101, iField).StringValue = elements[2].DataAsString;
                gitemEB.Value(102, iField).StringValue = elements[3].DataAsString;
            }
        }

        void HSD_Handler_271(IList<etElement> elements)
        {
            // Service delivery data is stored only inside an EB's 2110 loop. After an III moves
            // the loop to 2115, HSD is skipped until the next EB.
            if (gstrLoopID == "2110C" || gstrLoopID == "2110D")
            {   
                // One is added to the count, so each HSD writes into its own position under the
                // current EB.
                int iField = gitemEB.Value(105, EB_Counter).count + 1;    
                // Element i goes to text position i, so each element keeps its element number.
                for (int ielement = 1; ielement <= elements.Count; ielement++)
                    gitemEB.TextValue(105, EB_Counter, iField, ielement).StringValue = elements[ielement - 1].DataAsString;
            }
        }

        void LS_Handler_271(IList<etElement> elements)
        {
            // An LS from 2110 or 2115 opens the 2120 entity loop; in any other loop it changes
            // nothing.
            switch(gstrLoopID)
            {
                case "2110C":
                case "2115C":
                    gstrLoopID = "2120C";
                    break;

                case "2110D":
                case "2115D":
                    gstrLoopID = "2120D";
                    break;
            }
        }

        void LE_Handler_271(IList<etElement> elements)
        {
            // LE returns the loop to 2110, so the segments after it attach to the same EB again.
            switch (gstrLoopID)
            {
                case "2120C":
                    gstrLoopID = "2110C";
                    break;

                case "2120D":
                    gstrLoopID = "2110D";
                    break;
            }
        }

        void MPI_Handler_271(IList<etElement> elements)
        {
            // MPI needs at least three elements. Each element i replaces value i of field 115, so
            // a second MPI overwrites the first instead of adding to it.
            if (gstrLoopID == "2100C" || gstrLoopID == "2100D")  // payor
            {
                if(elements.Count < 3)
                    return;
                for (int i = 1; i <= elements.Count; i++)
                    gitemEB.Value(115, i).StringValue = elements[i - 1].DataAsString;
            }
        }

        void MSG_Handler_271(IList<etElement> elements)
        {
            if(gstrLoopID == "2110C" || gstrLoopID == "2110D") // inside value loop of EB
            {
                if (elements.Count < 1) return;
                // MSG01 is written at sub-value position -1 under the current EB; the other MSG
                // elements are not stored.
                gitemEB.SubValue(103, EB_Counter, -1).StringValue = elements[0].DataAsString;
            }
        }

        void NM1_Handler_271(IList<etElement> elements)
        {
            // Inside a 2120 loop, each NM1 opens a new entity slot under the current EB. The slot
            // is kept in _counter2120 for the N3, N4, PER and PRV that follow.
            if (gstrLoopID == "2120C" || gstrLoopID == "2120D")
            {
                if (elements.Count < 2)
                    return;
                // For example, if field 110 already holds two entities under this EB, the new NM1
                // uses slot 3.
                _counter2120 = gitemEB.Value(110, EB_Counter).count + 1;
                for (int i=1; i <= elements.Count; i++)
                    gitemEB.TextValue(110, EB_Counter , _counter2120, i).StringValue = elements[i - 1].DataAsString;
            }
            else
                NM1_Handler(elements);  // we can do this now because 271 and 270 are flattened
        }

        void N3_Handler_271(IList<etElement> elements)
        {
            if (gstrLoopID == "2120C" || gstrLoopID == "2120D")
            {
                if (elements.Count < 1)
                    return;
                // N3 elements go to field 111 in the slot of the last NM1, with element i at text
                // position i.
                for(int i=1; i <= elements.Count; i++)
                    gitemEB.TextValue(111, EB_Counter, _counter2120, i).StringValue = elements[i - 1].DataAsString;
            }
            else
                N3_Handler(elements);  // we can do this now because 271 and 270 are flattened
        }

        void N4_Handler_271(IList<etElement> elements)
        {
            if (gstrLoopID == "2120C" || gstrLoopID == "2120D")
            {
                if (elements.Count < 1)
                    return;
                // N4 elements go to field 112 in the slot of the last NM1, with element i at text
                // position i.
                for (int i = 1; i <= elements.Count; i++)
                    gitemEB.TextValue(112, EB_Counter, _counter2120, i).StringValue = elements[i - 1].DataAsString;
            }
            else
                N4_Handler(elements);  // we can do this now because 271 and 270 are flattened
        }
        
        void TRN_Handler_271(IList<etElement> elements)
        {
            if (elements.Count < 3)
            {
                return;
            }

            // Unlike the 270 handler, TRN01 is kept at sub-value 1 and the loop ID is not stored.
            // TRN*1*A*B gives 1, A and B as a new value of field 40.
            var iField = gitemEB.Field(40).count + 1;
            for (int iele = 1; iele <= elements.Count; iele++)
                gitemEB.SubValue(40, iField, iele).StringValue = elements[iele - 1].DataAsString;
        }

        void DTP_Handler_271(IList<etElement> elements)
        {
            if (elements.Count < 3)
                return;

            if (gstrLoopID == "2110C" || gstrLoopID == "2110D")  // cob rx
            {
                // Positioned by the count in field 107 under the current EB. Field 107 gets DTP01,
                // 108 gets DTP03 and 109 gets DTP02.
                var ifd = gitemEB.Value(107, EB_Counter).count + 1;
                gitemEB.SubValue(107, EB_Counter, ifd).StringValue = elements[0].DataAsString;
                gitemEB.SubValue(108 , EB_Counter, ifd).StringValue = elements[2].DataAsString;   // !! different !!
                gitemEB.SubValue(109 , EB_Counter, ifd).StringValue = elements[1].DataAsString;   // !!! different !! 
            }
            else
                DTP_Handler(elements);    // the base class
        }

        void REF_Handler_271(IList<etElement> elements)
        {
            if (elements.Count < 2 )
                return;
            int ifd;
            // Payor references append to fields 49 and 50. For qualifiers 18, 6P and N6 that carry
            // a REF03, it is kept as sub-value 2 of field 50 next to REF02.
            if (gstrLoopID == "2100C")  // payor
            {
                ifd = gitemEB.Field(49).count + 1;
                gitemEB.Value(49, ifd).StringValue = elements[0].DataAsString;   
                gitemEB.Value(50, ifd).StringValue = elements[1].DataAsString;
                if((elements[0].DataAsString == "18" || elements[0].DataAsString == "6P" || elements[0].DataAsString == "N6") && elements.Count > 2)
                {
                    gitemEB.SubValue(50, ifd, 2).StringValue = elements[2].DataAsString;
                }
            }
            else if (gstrLoopID == "2100D")
            {
                // The dependent loop uses fields 81 and 82 in the same way, including the REF03
                // rule.
                ifd = gitemEB.Field(81).count + 1;
                gitemEB.Value(81, ifd).StringValue = elements[0].DataAsString;
                gitemEB.Value(82, ifd).StringValue = elements[1].DataAsString;
                if ((elements[0].DataAsString == "18" || elements[0].DataAsString == "6P" || elements[0].DataAsString == "N6") && elements.Count > 2)
                {
                    gitemEB.SubValue(82, ifd, 2).StringValue = elements[2].DataAsString;
                }
            }
            else if (gstrLoopID == "2110C" || gstrLoopID == "2110D")  // cob rx
            {
                // Under an EB, the qualifier sits at sub-value position ifd of field 106 and REF02
                // at text position 2. For 18, 6P and N6, REF03 goes to text position 3 of that
                // same sub-value.
                ifd = gitemEB.Value(106, EB_Counter).count + 1;
                gitemEB.SubValue(106, EB_Counter, ifd).StringValue = elements[0].DataAsString;
                gitemEB.TextValue(106, EB_Counter, ifd, 2).StringValue = elements[1].DataAsString;
                if ((elements[0].DataAsString == "18" || elements[0].DataAsString == "6P" || elements[0].DataAsString == "N6") && elements.Count > 2)
                {
                    gitemEB.TextValue(106, EB_Counter, ifd, 3).StringValue = elements[2].DataAsString;
                }
            }
            else
                REF_Handler(elements);    // the base class
        }

        void PER_Handler_271(IList<etElement> elements)
        {
            if (elements.Count < 2)
            {
                return;
            }

            int ifd;
            // Contacts in 2100A go to fields 35 to 37 as in the 270 handler's 2100B case. A PER in
            // any loop other than 2100A, 2120C and 2120D is ignored.
            if (gstrLoopID == "2100A")
            {
                ifd = gitemEB.Field(35).count + 1;
                gitemEB.Value(35, ifd).StringValue = elements[1].DataAsString;
                if (elements.Count > 3)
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
            else if (gstrLoopID == "2120C" || gstrLoopID == "2120D")
            {
                // In a 2120 entity, each PER takes a new position in field 113 under the current
                // EB and NM1 slot. It holds PER02 at position 1 and up to three qualifier/number
                // pairs at positions 2 to 7.
                ifd = gitemEB.SubValue(113, EB_Counter, _counter2120).count + 1;
                gitemEB.SubTextValue(113, EB_Counter, _counter2120, ifd, 1).StringValue = elements[1].DataAsString;
                // Four or more elements add PER03 and PER04 at positions 2 and 3; six or more add
                // positions 4 and 5.
                if (elements.Count > 3)
                {
                    gitemEB.SubTextValue(113, EB_Counter, _counter2120, ifd, 2).StringValue = elements[2].DataAsString;
                    gitemEB.SubTextValue(113, EB_Counter, _counter2120, ifd, 3).StringValue = elements[3].DataAsString;
                }
                if (elements.Count > 5)
                {
                    gitemEB.SubTextValue(113, EB_Counter, _counter2120, ifd, 4).StringValue = elements[4].DataAsString;
                    gitemEB.SubTextValue(113, EB_Counter, _counter2120, ifd, 5).StringValue = elements[5].DataAsString;
                }
                if (elements.Count > 7)
                {
                    gitemEB.SubTextValue(113, EB_Counter, _counter2120, ifd, 6).StringValue = elements[6].DataAsString;
                    gitemEB.SubTextValue(113, EB_Counter, _counter2120, ifd, 7).StringValue = elements[7].DataAsString;
                }
            }

        }
        void PRV_Handler_271(IList<etElement> elements)
        {
            // Provider data inside a 2120 entity goes to field 114 in the last NM1's slot, with
            // element i at text position i.
            if(gstrLoopID == "2120C" || gstrLoopID == "2120D")
            {
                if (elements.Count < 1)
                    return;
                for (int i = 1; i <= elements.Count; i++)
                    gitemEB.TextValue(114, EB_Counter, _counter2120, i).StringValue = elements[i - 1].DataAsString;
            }
            else
                PRV_Handler(elements);  // we can do this now because 271 and 270 are flattened
        }
        void III_Handler_271(IList<etElement> elements)
        {
            // An III inside an EB's 2110 loop moves it to 2115, so the next EB goes back to 2110
            // and starts a new benefit.
            switch(gstrLoopID)
            {
                case "2110C":
                    gstrLoopID = "2115C";
                    break;
                case "2110D":
                    gstrLoopID = "2115D";
                    break;
            }

            if (elements.Count < 2)
            {
                return;
            }
            // The position comes from the count in field 71. III01 goes to field 70 and III02 to
            // field 71, with III03 and III04 at text positions 2 and 3 of that entry in field 71.
            // This write happens in every loop.
            int iField = gitemEB.Value(71, EB_Counter).count + 1;
            gitemEB.SubValue(70, EB_Counter, iField).StringValue = elements[0].DataAsString;
            gitemEB.SubValue(71, EB_Counter, iField).StringValue = elements[1].DataAsString;
            if (elements.Count > 2)
            {
                gitemEB.TextValue(71, EB_Counter, iField, 2).StringValue = elements[2].DataAsString;
                if (elements.Count > 3)
                {
                    gitemEB.TextValue(71, EB_Counter, iField, 3).StringValue = elements[3].DataAsString;
                }
            }
        }

        void EB_Handler_271(IList<etElement> elements)
        {
            EB_Counter++;       // tracks EB loops in case there are repeats
            // An EB from 2100, or from 2115 after an III, enters 2110. An EB already in 2110 keeps
            // the loop and only moves the counter.
            switch (gstrLoopID)
            {
                case "2100C":  
                case "2115C":   
                    gstrLoopID = "2110C";
                    break;

                case "2100D":
                case "2115D":
                    gstrLoopID = "2110D";       // cob
                    break;
            }

            // The counter has already moved, so an empty EB still takes a position.
            if (elements.Count == 0)
            {
                return;
            }

            // Any exception here is swallowed, and the values written before the failing index are
            // kept. For example, an EB whose elements are 1 and IND stores sub-values 1 and 2 and
            // stops at EB03.
            try
            {
                gitemEB.SubValue(104, EB_Counter, 1).StringValue = elements[0].DataAsString;
                gitemEB.SubValue(104, EB_Counter, 2).StringValue = elements[1].DataAsString;
                // EB03 repetitions become text marks, so each repeated value stays separate inside
                // sub-value 3.
                gitemEB.SubValue(104, EB_Counter, 3).StringValue =
                    elements[2].DataAsString.Replace(RepetitionSeparator, Convert.ToChar(HIPAAUtilities.Unidata.TM));

                // EB04 onward use their element number as the sub-value position.
                for (int ielement = 4; ielement <= elements.Count; ielement++)
                    gitemEB.SubValue(104, EB_Counter, ielement).StringValue = elements[ielement - 1].DataAsString;
            }
            catch  {      }
        }

        void INS_Handler_271(IList<etElement> elements)
        {
 
            var iElements = elements.Count;
            if (elements.Count == 0)
            {
                return;
            }
            // INS data is kept only for 2100C and 2100D.
            switch (gstrLoopID)
            {
                case "2100C":           // SUBSCIBER - 16th element is location
                    // INS01 fills field 60, and INS02, INS03 and INS04 take values 1 to 3 of field
                    // 61.
                    gitemEB.Field(60).StringValue = elements[0].DataAsString;       // ysno
                    if (iElements > 1)
                        gitemEB.Value(61, 1).StringValue = elements[1].DataAsString;    // has to be 1

                    if(iElements > 3)
                    {
                        gitemEB.Value(61, 2).StringValue = elements[2].DataAsString;   
                        gitemEB.Value(61, 3).StringValue = elements[3].DataAsString;  // 23-00-00
                    }

                    // With more than 16 elements, the element at index 16 replaces the INS03 value
                    // written to position 2 above.
                    if (iElements > 16)
                        gitemEB.Value(61, 2).StringValue = elements[16].DataAsString; ;    // account number
                    break;

                case "2100D":           // COB 
                    // The dependent case writes INS02 to INS04 into field 92 instead of 61, and
                    // the element at index 16 into field 93.
                    gitemEB.Field(60).StringValue = elements[0].DataAsString;       // ysno
                    if (iElements > 1)
                        gitemEB.Value(92, 1).StringValue = elements[1].DataAsString;    // has to be 1

                    if (iElements > 3)
                    {
                        gitemEB.Value(92, 2).StringValue = elements[2].DataAsString;
                        gitemEB.Value(92, 3).StringValue = elements[3].DataAsString;  // 23-00-00
                    }

                    if (elements.Count > 16)
                        gitemEB.Field(93).StringValue = elements[16].DataAsString;    // account number
                    break;
            }
        }
        protected override void UpdateCounters()
        {
            // Only EB_Counter is reset. _counter2120 keeps its last slot until the next NM1 in a
            // 2120 loop.
            EB_Counter = 0;
        }
    }
}
