/*
 * Prints one eligibility inquiry record as a form that may span several pages, driven by the
 * BeginPrint, PrintPage and EndPrint print events. Each PrintPage call runs PrintInquiry, which
 * moves a section counter through the header, source, receiver, subscriber, dependent, request and
 * services blocks. Each block first asks CheckForNewPage for room and returns false when it does
 * not fit, which leaves the counter where it is so the next page resumes there. The services block
 * can also break partway through its list by saving its loop index in _lineNum. The vertical
 * position is kept in _segmentHeight, which is shared with the base class helpers and reset to the
 * top margin on every page.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using DynamicArrayNamespace;
using HIPAAUtilities;

namespace HIPAAEligibility.Classes
{
    public class PrintForm270 : PrintFormEligibility
    {
        /// <summary>
        /// Index of the next section to draw: 0 header, 1 source, 2 receiver, 3 subscriber, 4
        /// dependent, 5 request, 6 services, and 7 finished, which is at once reset to 0. It keeps
        /// its value between pages so that a page break resumes at the section that did not fit.
        /// </summary>
        private int currentSection;
        private DynamicArray _currentItem;
        public override DynamicArray CurrentRecord => _currentItem;


        /// <summary>
        /// A new form starts at the header section.
        /// </summary>
        public PrintForm270(string shortFileName) : base(shortFileName)
        {
            currentSection = 0;
        }

        /// <summary>
        /// Selects the record to print and its id; PrintIndex shows the id plus one as the inquiry
        /// number.
        /// </summary>
        public override void SetRecord(DynamicArray record, long currentID)
        {
            _currentItem = record;
            _currentId = currentID;
            _records = null;
        }

        /// <summary>
        /// The event handler forms defer to the parameterless overloads, which have no setup or
        /// teardown here.
        /// </summary>
        public override void BeginPrint(object sender, PrintEventArgs e)
        {
            BeginPrint();
        }

        public override void BeginPrint()
        {
        }

        public override void EndPrint(object sender, PrintEventArgs e)
        {
            EndPrint();
        }

        public override void EndPrint()
        {
        }

        /// <summary>
        /// Hands the page's Graphics to the base class, then asks for another page whenever
        /// PrintPage reports that the record is not finished yet.
        /// </summary>
        public override void PrintPage(object sender, PrintPageEventArgs e)
        {
            SetGraphics(e.Graphics);
            e.HasMorePages = !PrintPage();
        }

        public override bool PrintPage()
        {
            return PrintInquiry();
        }

        /// <summary>
        /// Draws as much of the record as fits on the current page. Returns true only when the
        /// services block has completed, or when there is no record at all. The fonts are created
        /// for each page and disposed before returning.
        /// </summary>
        private bool PrintInquiry()
        {
            // Each page starts at the top margin, and the section methods move _segmentHeight down
            // as they draw.
            _segmentHeight = 10;
            // A record given by SetRecord is kept; otherwise the handler's current item is used.
            _currentItem ??= HandlerEligibility.CurrentItem;
            // With no record, report done so that no more pages are requested.
            if (_currentItem == null)
                return true;

            _labelFont = new Font("Arial", 8.7f, FontStyle.Regular);
            _labelFont2 = new Font("Arial", 8, FontStyle.Regular);
            _dataFont = new Font("Arial", 8.7f, FontStyle.Bold);
            _headerFont2 = new Font("Arial", 11, FontStyle.Bold);
            _blackBrush = Brushes.Black;
            _pos = 0;

            // _lineNum is 1 unless the services list broke partway through on the previous page.
            // In that case the earlier sections are already printed and this block is skipped.
            if (_lineNum == 1)
            {
                // Sections chain within one page: each success advances currentSection, so the
                // next if also runs. A section that returns false leaves the counter unchanged, so
                // every later if fails and the page ends; the next page restarts at that section.
                if (currentSection == 0)
                {
                    if (PrintHeaderInquiry(_currentItem,_shortFileName))
                        currentSection = 1;
                }
                if (currentSection == 1)
                {
                    if (PrintSource(_currentItem))
                        currentSection = 2;
                }
                if (currentSection == 2)
                {
                    if (PrintReceiver(_currentItem,false))
                        currentSection = 3;
                }
                if (currentSection == 3)
                {
                    if (PrintSubscriber(_currentItem))
                        currentSection = 4;
                }
                if (currentSection == 4)
                {
                    if (PrintDependent(_currentItem))
                        currentSection = 5;
                }
                if (currentSection == 5)
                {
                    if (PrintRequestSegment(_currentItem, false))
                        currentSection = 6;
                }
            }
            // printMore stays false when a section before services did not fit, which makes
            // PrintPage request another page.
            var printMore = false;
            if (currentSection == 6) 
            {
                printMore = PrintServices(_currentItem);
                if (printMore)
                    currentSection = 7;
            }
            // Disposed on every path that reaches here; the next page creates them again.
            _labelFont.Dispose();
            _labelFont2.Dispose();
            _dataFont.Dispose();
            _headerFont2.Dispose();
            // Reset after completion so the same instance can print again starting from the
            // header.
            if (currentSection == 7)
                currentSection = 0;
            return printMore;
        }

        /// <summary>
        /// Draws the header and then the inquiry banner. Only the header's result decides whether
        /// the section counter advances.
        /// </summary>
        bool PrintHeaderInquiry(DynamicArray currentItem, string shortFileName)
        {
            var result = PrintHeader(currentItem,shortFileName);
            PrintIndex();
            return result;
        }

        /// <summary>
        /// Draws the title, a rule under it and a boxed block with the filename, trading partner,
        /// document date and time, transaction ID and purpose. Returns false only when 36 units of
        /// room are not available. Any exception is logged and reported as success, so printing
        /// moves on to the next section.
        /// </summary>
        bool PrintHeader(DynamicArray currentItem, string shortFileName)
        {
            try
            {
                var strCenter = new StringFormat {Alignment = StringAlignment.Center};

                if (CheckForNewPage(36)) return false;

                oPrinter.DrawString("Health Care Eligibility Benefit Inquiry", new Font("Arial", 16, FontStyle.Bold),
                    PaintBrush, new RectangleF(8f, 6f, 200f, 9f), strCenter);
                oPrinter.DrawLine(new Pen(PaintBrush, 1f), 8f, 15, 208f, 15);
                // Rows start at 18, just below the title rule at 15, and each row adds 5.
                _segmentHeight = 18;
               

                // The filename row is drawn only for a non-empty name, and it shifts the later
                // rows down by 5.
                if (shortFileName!="")
                {
                    oPrinter.DrawString("Filename:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
                    oPrinter.DrawString(shortFileName, _dataFont, _blackBrush, 40f, _segmentHeight);
                    _segmentHeight += 5;
                }

                //Tradding Partner ID
                oPrinter.DrawString("Trading Partner ID:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
                oPrinter.DrawString(currentItem.Field(2).StringValue, _dataFont, _blackBrush, 40f, _segmentHeight);
                //Document Date
                oPrinter.DrawString("Document Date:", _labelFont, PaintBrush, 110f, _segmentHeight);
                // Field 7 goes through the D4/ date conversion and field 8 through the MT time
                // conversion, joined by a space.
                oPrinter.DrawString(currentItem.Oconv("D4/", 7) + " " + currentItem.Oconv("MT", 8), _dataFont,
                    _blackBrush, 142f, _segmentHeight);
                _segmentHeight += 5;
                //Transaction ID
                oPrinter.DrawString("Transaction ID:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
                oPrinter.DrawString(currentItem.Field(12).StringValue, _dataFont, _blackBrush, 40f, _segmentHeight);

                //---------------------------------------------------------------------------
                oPrinter.DrawString("Transaction Purpose:", _labelFont, PaintBrush, 110f, _segmentHeight);
                string data;
                // Purpose code in field 11: "01" prints Cancellation, "13" prints Request, and any
                // other value prints nothing.
                switch (currentItem.Field(11).StringValue)
                {
                    case "01":
                        data = "Cancellation";
                        break;
                    case "13":
                        data = "Request";
                        break;
                    default:
                        data = "";
                        break;
                }

                oPrinter.DrawString(data, _dataFont, _blackBrush, 142f, _segmentHeight);
                _segmentHeight += 5;
                // The box starts at y 5, above the title. Worked example with a filename: rows at
                // 18, 23 and 28 leave _segmentHeight at 33, so the box is 28 high and ends exactly
                // at 33, and the +3 leaves a gap before the banner.
                oPrinter.DrawRectangle(DrawPen, 8f, 5f, 200f, _segmentHeight - 5);
                _segmentHeight += 3;
                return true;
            }
            catch (Exception exception)
            {
                log.ErrorMessage(exception);
                return true;
            }
        }

        /// <summary>
        /// Draws a centred "Inquiry N" label, where N is _currentId + 1, between two black bars,
        /// then moves down 7. It makes no room check of its own.
        /// </summary>
        void PrintIndex()
        {
            oPrinter.FillRectangle(_blackBrush, 20, _segmentHeight + 1, 70, 1.5f);
            oPrinter.FillRectangle(_blackBrush, 124, _segmentHeight + 1, 64, 1.5f);
            oPrinter.DrawString($"Inquiry {_currentId + 1}", new Font("Arial", 12, FontStyle.Bold), _blackBrush, 95,
                _segmentHeight);

            _segmentHeight += 7;
        }

        /// <summary>
        /// Boxed block for the information source. It holds the entity code from field 19 looked up
        /// in the EntityCode dictionary, the ID qualifier and ID from values 5 and 6 of field 20,
        /// and a name built from values 1 to 4. Returns false without drawing when 13 units are not
        /// available.
        /// </summary>
        bool PrintSource(DynamicArray currentItem)
        {
            // hStart marks the top of the box that is drawn around the block at the end.
            var hStart = _segmentHeight;
            _segmentHeight = _segmentHeight + 1;
            if (CheckForNewPage(13)) return false;

            oPrinter.DrawString("Information Source:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
            oPrinter.DrawString(DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.EntityCode, currentItem.Field(19).StringValue), _dataFont, _blackBrush,
                40f, _segmentHeight);
            // The qualifier's dictionary text plus a colon becomes the label. DefineRefPosition
            // picks the x for the ID from that label and its start at 110.
            var identCode = DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.IDCode, currentItem.Value(20, 5).StringValue) + ":";

            oPrinter.DrawString(identCode, _labelFont, PaintBrush, 110f, _segmentHeight);

            oPrinter.DrawString(currentItem.Value(20, 6).StringValue, _dataFont, _blackBrush,
                PrintForms.DefineRefPosition(identCode, 110), _segmentHeight);

            //------------------------------------------------------------------------------------------------
            _segmentHeight = _segmentHeight + 5;

            var name = GetName(currentItem.Value(20, 1).StringValue, currentItem.Value(20, 2).StringValue,
                currentItem.Value(20, 3).StringValue, currentItem.Value(20, 4).StringValue);
            oPrinter.DrawString("Information Source Name:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
            oPrinter.DrawString(name, _dataFont, _blackBrush, 50f, _segmentHeight);

            _segmentHeight = _segmentHeight + 5;

            oPrinter.DrawRectangle(DrawPen, 8f, hStart, 200f, _segmentHeight - hStart);
            _segmentHeight += 3;

            return true;
        }

        /// <summary>
        /// Prints each service line of the request, taking the line count from whichever of fields
        /// 65 and 66 has more values. Returns true after the last line. Returns false with _lineNum
        /// set to the line that did not fit, so the next page resumes there.
        /// </summary>
        bool PrintServices(DynamicArray currentItem)
        {
            // The heading is drawn only at the start of the list. If the first line does not fit,
            // _lineNum stays 1 and the next page draws the heading again; earlier sections are
            // still skipped because currentSection is already 6.
            if (_lineNum == 1)
            {
                oPrinter.DrawString("Eligibility Verification requested for the following Services", _headerFont2, PaintBrush, StartPosX, _segmentHeight);
                _segmentHeight += 5;
            }

            int count1 = currentItem.Field(65).count;
            int count2 = currentItem.Field(66).count;
            // Example: field 65 with 3 values and field 66 with 2 values gives 3 service lines.
            int numLoops = count1 > count2 ? count1 : count2;

            for (int i = _lineNum; i <= numLoops; i++)
            {
                var hStart = _segmentHeight;
                // Value i of field 65 may hold several service types joined by the repetition
                // separator, and each type gets its own row.
                string[] serviceTypes = currentItem.Value(65, i).StringValue.Split(HandlerEligibility.RepetitionSeparator);
                // Room estimate: 5 for each service type row, 16 for the fixed rows, plus half the
                // value count of field 70 using integer division. Example: 2 service types and 4
                // values in field 70 need 10 + 16 + 2 = 28.
                if (CheckForNewPage(serviceTypes.Length *5 + 16 + currentItem.Value(70,i).count/2)) 
                {
                    _lineNum = i;
                    return false;
                }

                // The line number sits at x 8, in the strip between the outer box at 8 and the
                // inner boxes that start at 12.
                oPrinter.DrawString(i.ToString(), _dataFont, PaintBrush, 8f, _segmentHeight);
                oPrinter.DrawString("Service Type:", _labelFont, PaintBrush, 14f, _segmentHeight);
                foreach (string Item in serviceTypes)
                {
                    oPrinter.DrawString(Item + " - " + DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.ServiceType, Item), _dataFont, _blackBrush,
                        40f, _segmentHeight);
                    _segmentHeight = _segmentHeight + 5;
                }
                oPrinter.DrawRectangle(DrawPen, 12f, hStart, 196f, _segmentHeight - hStart);

                oPrinter.DrawRectangle(DrawPen, 12f, _segmentHeight, 98f, 5f);
                oPrinter.DrawString("Procedure Identifier:", _labelFont, PaintBrush, 14f, _segmentHeight);
                // Sub-value marks are shown as colons, both here and for the diagnosis pointers
                // from field 120.
                oPrinter.DrawString(currentItem.Value(66, i).StringValue.Replace(Unidata.SVM, ":"), _dataFont, _blackBrush, 45f, _segmentHeight);
                oPrinter.DrawRectangle(DrawPen, 110f, _segmentHeight, 98f, 5f);
                oPrinter.DrawString("Diagnosis Pointers:", _labelFont, PaintBrush, 112f, _segmentHeight);
                oPrinter.DrawString(currentItem.Value(120, i).StringValue.Replace(Unidata.SVM,":"),_dataFont,_blackBrush, 140f, _segmentHeight);
                _segmentHeight = _segmentHeight + 5;
                            
                oPrinter.DrawRectangle(DrawPen,12,_segmentHeight,65,5);
                oPrinter.DrawString("Coverage Level:", _labelFont, PaintBrush, 14f, _segmentHeight);
                oPrinter.DrawString(DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.CoverageLevel,currentItem.Value(67,i).StringValue), _dataFont, _blackBrush, 40f, _segmentHeight);
                oPrinter.DrawRectangle(DrawPen,77,_segmentHeight,131,5);
                oPrinter.DrawString("Insurance Type:", _labelFont, PaintBrush, 79f, _segmentHeight);
                oPrinter.DrawString(DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.InsuranceType, currentItem.Value(68,i).StringValue), _dataFont, _blackBrush, 107f, _segmentHeight);
                _segmentHeight = _segmentHeight + 5;

                oPrinter.DrawRectangle(DrawPen,12,_segmentHeight,65,5);
                // The date cell stays empty when sub-value 1 of field 72 is empty. Otherwise that
                // qualifier's text labels the date from field 74, which is formatted using field
                // 73.
                if (currentItem.SubValue(72,i,1).StringValue != "")
                {
                    oPrinter.DrawString(DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.DateCode, currentItem.SubValue(72,i,1).StringValue) + ":", _labelFont, PaintBrush,
                        14f, _segmentHeight);
                    oPrinter.DrawString(StringFunc.DateFormat(currentItem.SubValue(74,i,1).StringValue, currentItem.SubValue(73,i,1).StringValue), _dataFont, _blackBrush, 40f, _segmentHeight);
                }
                oPrinter.DrawRectangle(DrawPen,77,_segmentHeight,65,5);
                oPrinter.DrawString("Spent Down Amount:", _labelFont, PaintBrush, 79f, _segmentHeight);
                // Value i of fields 69 and 122 goes through the MR2 output conversion.
                oPrinter.DrawString(currentItem.Oconv("MR2",69,i), _dataFont, _blackBrush, 117f, _segmentHeight);
                oPrinter.DrawRectangle(DrawPen,142,_segmentHeight,66,5);
                oPrinter.DrawString("Billed Amount:", _labelFont, PaintBrush, 144f, _segmentHeight);
                oPrinter.DrawString(currentItem.Oconv("MR2",122,i), _dataFont, _blackBrush, 184f, _segmentHeight);
                _segmentHeight = _segmentHeight + 5;

                // Called after the fixed rows and before the outer box is drawn, so whatever it
                // adds to _segmentHeight falls inside the box.
                PrintIII(currentItem,i);

                // The outer box spans from the top of the line to the current position and
                // includes the number column.
                oPrinter.DrawRectangle(DrawPen,8,hStart,200,_segmentHeight-hStart);
                _segmentHeight += (float) 0.5;
                
            }

            // Reset so that the next record starts the section chain from the top.
            _lineNum = 1;
            _segmentHeight += 3;
           
            return true;
        }
        
        /// <summary>
        /// Boxed subscriber block. It holds the name and optional ID from field 43, then references
        /// from field 49 and the address from fields 51 and 52, then optional provider-type and DOB
        /// rows. It checks for a fixed 24 units of room before drawing.
        /// </summary>
        bool PrintSubscriber(DynamicArray currentItem)
        {

            int size = 0;
            size += currentItem.Field(29).count / 2 * 5 + currentItem.Field(29).count % 2 * 5;
            if (currentItem.Field(55).StringValue != "")
                size +=5;
            if (currentItem.Field(58).StringValue != "" || currentItem.Field(59).StringValue != "" || currentItem.Field(62).StringValue !="")
                size+=5;

            if (CheckForNewPage(24)) 
                return false;

            oPrinter.DrawString("Subscriber", _headerFont2, PaintBrush, StartPosX, _segmentHeight);
            _segmentHeight = _segmentHeight + 5;
            // The box starts below the heading, so the heading sits outside it.
            var hStart = _segmentHeight;
            _segmentHeight += 1;

            var name = GetName(currentItem.Value(43, 1).StringValue, currentItem.Value(43, 2).StringValue,
                currentItem.Value(43, 3).StringValue, currentItem.Value(43, 4).StringValue);
            oPrinter.DrawString("Name:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
            oPrinter.DrawString(name, _dataFont, _blackBrush, 32f, _segmentHeight);
            // The ID qualifier is in value 5. When it is empty, neither the label nor the ID in
            // value 6 is drawn.
            if (currentItem.Value(43,5).StringValue != "")
            {
                var identCode = DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.IDCode, currentItem.Value(43, 5).StringValue) + ":";

                oPrinter.DrawString(identCode, _labelFont, PaintBrush, 110f, _segmentHeight);
                oPrinter.DrawString(currentItem.Value(43,6).StringValue,_dataFont,_blackBrush,PrintForms.DefineRefPosition(identCode,110), _segmentHeight);
            }

            _segmentHeight = _segmentHeight + 5;

            PrintRef(currentItem, 49);

            PrintN3andN4(currentItem, 51, 52);
            // The provider type row appears only when field 55 is set. Its ID qualifier and ID
            // come from fields 56 and 57.
            if(currentItem.Field(55).StringValue != "")
            {
                oPrinter.DrawString("Subscriber Provider Type:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
                oPrinter.DrawString(DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.ProviderType, currentItem.Field(55).StringValue), _dataFont, _blackBrush, 55f, _segmentHeight);

                var identCode = DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.IDCode, currentItem.Field(56).StringValue) + ":";

                oPrinter.DrawString(identCode, _labelFont, PaintBrush, 110f, _segmentHeight);
                oPrinter.DrawString(currentItem.Field(57).StringValue, _dataFont, _blackBrush, PrintForms.DefineRefPosition(identCode, 110), _segmentHeight);
                _segmentHeight = _segmentHeight + 5;
            }

            // The DOB row appears when any of the DOB (58), sex (59) or date qualifier (62) fields
            // is present.
            if (currentItem.Field(58).StringValue != "" || currentItem.Field(59).StringValue != "" || currentItem.Field(62).StringValue != "")
            {
                oPrinter.DrawString("Subscriber DOB:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
                oPrinter.DrawString(currentItem.Oconv("D4/",58), _dataFont, _blackBrush, 35f, _segmentHeight);

                oPrinter.DrawString("Subscriber Sex:", _labelFont, PaintBrush, 60f, _segmentHeight);
                oPrinter.DrawString(DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.GenderCode, currentItem.Field(59).StringValue), _dataFont, _blackBrush, 83f, _segmentHeight);

              
                // At most two date entries fit on the row, 55 apart: the first label at x 100 with
                // its date at 115, and the second at 155 and 170. Any further values in field 62
                // are ignored.
                for (int i = 1; i <= currentItem.Field(62).count; i++)
                {
                    if (i>2)
                        break;
                    oPrinter.DrawString("" + DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.DateCode, currentItem.Value(62, i).StringValue) + ":", _labelFont, PaintBrush, 100f+((i-1)*55), _segmentHeight);
                    oPrinter.DrawString(StringFunc.DateFormat(currentItem.Value(64, i).StringValue, currentItem.Value(63, i).StringValue), _dataFont, _blackBrush, 115f + ((i - 1) * 55), _segmentHeight);

                }
                _segmentHeight = _segmentHeight + 5;
            }

            oPrinter.DrawRectangle(DrawPen, 8f, hStart, 200f, _segmentHeight - hStart);
            _segmentHeight += 3;
            return true;
        }

        /// <summary>
        /// Boxed dependent block, laid out like the subscriber block but using fields 75 to 96. It
        /// adds up an estimated height and draws only if that much room is free.
        /// </summary>
        bool PrintDependent(DynamicArray currentItem)
        {

            // Field 60 equal to "Y" skips the block entirely and reports it as printed, so the
            // section chain moves on.
            if (currentItem.Field(60).StringValue == "Y")
                return true;

            int size = 0;
            size += currentItem.Field(81).count * 5;
            if (currentItem.Field(83).StringValue != "")
                size +=5;
            if (currentItem.Field(84).StringValue != "")
                size +=5;
            // This term is half the field 81 value count rounded up, times 5, so 3 values give 1*5
            // + 1*5 = 10. Worked total for 3 values in field 81, with fields 83 and 84 set and the
            // rest empty: 15 + 5 + 5 + 10 + 14 = 49.
            size += currentItem.Field(81).count/2 * 5 + currentItem.Field(81).count % 2 * 5;
            if (currentItem.Field(87).StringValue != "")
                size +=5;
            if (currentItem.Field(90).StringValue != "" || currentItem.Field(91).StringValue != "" || currentItem.Field(92).StringValue != "" || currentItem.Field(93).StringValue != "")
                size +=5;
            if (currentItem.Field(94).StringValue != "")
                size +=5;

            // 14 covers the heading row (5), the padding (1), the name row (5) and the trailing
            // gap (3).
            size += 3*5 - 1;

            if (CheckForNewPage(size)) 
                return false;

            oPrinter.DrawString("Dependent", _headerFont2, PaintBrush, StartPosX, _segmentHeight);
            _segmentHeight = _segmentHeight + 5;
            var hStart = _segmentHeight;
            _segmentHeight += 1;

            var name = GetName(currentItem.Value(75, 1).StringValue, currentItem.Value(75, 2).StringValue,
                currentItem.Value(75, 3).StringValue, currentItem.Value(75, 4).StringValue);
            oPrinter.DrawString("Name:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
            oPrinter.DrawString(name, _dataFont, _blackBrush, 32f, _segmentHeight);
            if (currentItem.Value(75, 5).StringValue != "")
            {
                var identCode = DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.IDCode, currentItem.Value(75, 5).StringValue) + ":";

                oPrinter.DrawString(identCode, _labelFont, PaintBrush, 110f, _segmentHeight);
                oPrinter.DrawString(currentItem.Value(75, 6).StringValue, _dataFont, _blackBrush, PrintForms.DefineRefPosition(identCode, 110), _segmentHeight);
            }

            _segmentHeight = _segmentHeight + 5;

            PrintRef(currentItem, 81);

            PrintN3andN4(currentItem, 83, 84);
            if(currentItem.Field(87).StringValue != "")
            {
                oPrinter.DrawString("Dependent Provider Type:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
                oPrinter.DrawString(DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.ProviderType, currentItem.Field(87).StringValue), _dataFont, _blackBrush, 55f, _segmentHeight);
                var identCode = DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.IDCode, currentItem.Field(88).StringValue) + ":";

                oPrinter.DrawString(identCode, _labelFont, PaintBrush, 110f, _segmentHeight);
                oPrinter.DrawString(currentItem.Field(89).StringValue, _dataFont, _blackBrush, PrintForms.DefineRefPosition(identCode, 110), _segmentHeight);
                _segmentHeight = _segmentHeight + 5;
            }
            if(currentItem.Field(90).StringValue != "" || currentItem.Field(91).StringValue != "" || currentItem.Field(92).StringValue !="" || currentItem.Field(93).StringValue !="")
            {
                oPrinter.DrawString("Dependent DOB:", _labelFont, PaintBrush, StartPosX, _segmentHeight);

                oPrinter.DrawString(currentItem.Oconv("D4/",90), _dataFont, _blackBrush, 35f, _segmentHeight);


                oPrinter.DrawString("Dependent Sex:", _labelFont, PaintBrush, 60f, _segmentHeight);
                oPrinter.DrawString(DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.GenderCode, currentItem.Field(91).StringValue), _dataFont, _blackBrush, 83f, _segmentHeight);

                oPrinter.DrawString("Relationship:", _labelFont, PaintBrush, 110f, _segmentHeight);
                oPrinter.DrawString(DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.RelationshipCode, currentItem.Field(92).StringValue), _dataFont, _blackBrush, 135f, _segmentHeight);

                oPrinter.DrawString("Birth Order:", _labelFont, PaintBrush, 160f, _segmentHeight);
                oPrinter.DrawString(currentItem.Field(93).StringValue, _dataFont, _blackBrush, 193f, _segmentHeight);

                _segmentHeight = _segmentHeight + 5;
            }
            // Up to two dates come from fields 94 to 96: the first label at x 10 with its date at
            // 25, and the second at 65 and 80.
            if (currentItem.Field(94).StringValue != "")
            {
                for (int i = 1; i <= currentItem.Field(94).count; i++)
                {
                    if (i > 2)
                        break;
                    oPrinter.DrawString("" + DictionariesEligibility.RefLookUpInDict(DictionariesEligibility.DateCode, currentItem.Value(94, i).StringValue) + ":", _labelFont, PaintBrush, 10f + ((i - 1) * 55), _segmentHeight);
                    oPrinter.DrawString(StringFunc.DateFormat(currentItem.Value(96, i).StringValue, currentItem.Value(95,i).StringValue), _dataFont, _blackBrush, 25f + ((i - 1) * 55), _segmentHeight);

                }
                _segmentHeight = _segmentHeight + 5;
            }
            oPrinter.DrawRectangle(DrawPen, 8f, hStart, 200f, _segmentHeight - hStart);
            _segmentHeight += 3;
            return true;
        }
        
    }
}
