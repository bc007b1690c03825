/*
 * Abstract base for drawing eligibility records onto a page through the inherited oPrinter.
 * Section helpers draw captions in label fonts and values in the data font at fixed x positions,
 * using the shared vertical cursor _segmentHeight as y. Each row advances the cursor by 5, and
 * most sections are framed by a rectangle from their starting y to the cursor. The bool section
 * methods first estimate their height with CheckForNewPage. They return false without drawing when
 * the section would pass 270, and true when drawn or skipped. The static _pos records which
 * response sections are already printed, so later calls with showResponse skip them.
 */
using HIPAAUtilities;
using DynamicArrayNamespace;
using System;
using System.Drawing;
using System.Drawing.Printing;

using HIPAAUtilities.Print;

namespace HIPAAEligibility.Classes
{
    /// <summary>
    /// Records are read by position through DynamicArray: Field(n) is a whole field, Value(n, i)
    /// its i-th value, and SubValue(n, i, j) a part of that value. The count property gives how
    /// many entries a field or value holds.
    /// </summary>
    public abstract class PrintFormEligibility : PrintForms, IPrintForm
    {
        protected readonly string _shortFileName;
        /// <summary>
        /// Vertical drawing cursor shared by every helper here. It is read as the y of each
        /// DrawString and moved forward after each row, usually by 5. CheckForNewPage compares it
        /// against 270.
        /// </summary>
        public float _segmentHeight;

        /// <summary>
        /// Declared with new, so it hides the inherited member of the same name. Being static, it
        /// is shared by every instance.
        /// </summary>
        protected static new int _lineNum = 1;
        /// <summary>
        /// Static progress marker shared by all instances. PrintReceiver sets it to 1 and
        /// PrintRequestSegment sets it to 6. With showResponse, PrintReceiver skips when it is
        /// above 0 and PrintRequestSegment skips when it is 6 or more.
        /// </summary>
        protected static int _pos = 0;

        /// <summary>
        /// Left text margin. Section boxes start at x 8 and are 200 wide, so text sits 2 units
        /// inside the left edge of the frame.
        /// </summary>
        protected const int StartPosX = 10;

        /// <summary>
        /// Captions use the 8-point regular or 9-point bold label fonts, values use _dataFont, and
        /// section titles use the 10-point bold header font.
        /// </summary>
        protected System.Drawing.Font _labelFont = new System.Drawing.Font("Times New Roman", 8);
        protected System.Drawing.Font _labelFont2 = new System.Drawing.Font("Times New Roman", 9, System.Drawing.FontStyle.Bold);
        protected System.Drawing.Font _dataFont = new System.Drawing.Font("Times New Roman", 8);
        protected System.Drawing.Font _headerFont2 = new System.Drawing.Font("Times New Roman", 10, System.Drawing.FontStyle.Bold);
        protected System.Drawing.Brush _blackBrush = Brushes.Black;

        protected long _currentId;
        protected System.Collections.Generic.Dictionary<long, string> _records = new System.Collections.Generic.Dictionary<long, string>();

        /// <summary>
        /// Hands the base class the registry wrapper and the eligibility log instance.
        /// GetRegistryWrapper returns a static instance cast to RegistryEligibility, so that
        /// instance must exist before any form is built.
        /// </summary>
        protected PrintFormEligibility(string shortFileName)
            : base(RegistryEligibility.GetRegistryWrapper(), LogEligibility.Instance)
        {
            _shortFileName = shortFileName;
        }

        /// <summary>
        /// Returns null here; derived forms supply the record they print.
        /// </summary>
        public virtual DynamicArray CurrentRecord
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// With first, middle and suffix all empty, only the last name is returned, e.g. "Doe".
        /// Otherwise all four are joined with a comma and single spaces, even if some parts are
        /// empty. For example, ("Doe", "Jan", "", "") gives "Doe, Jan" followed by two spaces.
        /// </summary>
        protected string GetName(string last, string first, string middle, string suffix)
        {
            string name;
            if ((first + middle + suffix).Length == 0)
            {
                name = last;
                return name;
            }
            else
            {
                name = last + ", " + first + " " + middle + " " + suffix;
                return name;
            }
        }

        /// <summary>
        /// Draws one framed block for each entry of field 99 whose value equals loopId, reading
        /// fields 100, 101 and 102 at the same index. A block takes 1 + 5 + 5 = 11 units, or 16
        /// when loopId contains "2110" because of the extra Service Type row. These are the same
        /// amounts CheckForAAA reserves.
        /// </summary>
        protected void PrintRequestValidation(DynamicArray currentItem, string loopId)
        {
            for (int i = 1; i <= currentItem.Field(99).count; i++)
            {
                if (currentItem.Value(99, i).StringValue == loopId)
                {
                    // Top of this block's frame, taken before the 1-unit padding is added.
                    float segmentStart = _segmentHeight;
                    _segmentHeight += 1.0f;

                    if (loopId.Contains("2110"))
                    {
                        oPrinter.DrawString("Service Type:", _labelFont, PaintBrush, 14, _segmentHeight);
                        oPrinter.DrawString(HIPAAUtilities.DictionariesMethods.RefLookUpInDict(DictionariesEligibility.ServiceType, currentItem.SubValue(104, i, 3).StringValue), _dataFont, _blackBrush, 40, _segmentHeight);
                        _segmentHeight += 5.0f;
                    }

                    oPrinter.DrawString("Request Valid:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
                    oPrinter.DrawString(currentItem.Value(100, i).StringValue == "Y" ? "Yes" : "No", _dataFont, _blackBrush, 35, _segmentHeight);

                    oPrinter.DrawString("Reject Reason:", _labelFont, PaintBrush, 50, _segmentHeight);
                    // The dictionary text is split on tabs, and only its first piece is shown
                    // after the reject code.
                    string[] dictValue = HIPAAUtilities.DictionariesMethods.RefLookUpInDict(DictionariesEligibility.RejectCode, currentItem.Value(101, i).StringValue).Split('\t');
                    oPrinter.DrawString(currentItem.Value(101, i).StringValue + " - " + dictValue[0], _dataFont, _blackBrush, 75, _segmentHeight);

                    oPrinter.DrawString("Reject Loop:", _labelFont, PaintBrush, 175, _segmentHeight);
                    // The array slot is reused to hold the loop identifier drawn under "Reject
                    // Loop".
                    dictValue[0] = currentItem.Value(99, i).StringValue;
                    oPrinter.DrawString(dictValue[0], _dataFont, _blackBrush, 194, _segmentHeight);

                    _segmentHeight += 5.0f;

                    oPrinter.DrawString("Follow-Up Action:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
                    oPrinter.DrawString(HIPAAUtilities.DictionariesMethods.RefLookUpInDict(DictionariesEligibility.FollowUpCode, currentItem.Value(102, i).StringValue), _dataFont, _blackBrush, 40, _segmentHeight);

                    _segmentHeight += 5.0f;
                    oPrinter.DrawRectangle(DrawPen, 8f, segmentStart, 200f, _segmentHeight - segmentStart);
                }
            }
        }

        /// <summary>
        /// Prints qualifier/value pairs from field posIdQual and the field after it, two per row.
        /// The left item is at offset 0 and the right at offset 100. c is (i-1) % 2, and the row
        /// advances after each right-hand item. With 3 entries: i=1 goes left, i=2 goes right and
        /// advances, i=3 goes left, and the final check advances again, giving 2 rows (10 units).
        /// </summary>
        protected void PrintRef(DynamicArray currentItem, int posIdQual)
        {
            int posIdValue = posIdQual + 1;

            if (currentItem.Field(posIdQual).StringValue != "" || currentItem.Field(posIdValue).StringValue != "")
            {
                // Starts at 2 so that, if the loop runs zero times, the check after it still
                // advances one row.
                int c = 2;
                for (int i = 1; i <= currentItem.Field(posIdQual).count; i++)
                {
                    c = (i - 1) % 2;
                    string text = DictionariesMethods.RefLookUpInDict(DictionariesEligibility.IDCode, currentItem.Value(posIdQual, i).StringValue) + ":";
                    PrintLabel(text, StartPosX+ 100 * c);
                    // The value's x is derived from the label text's position at StartPosX, then
                    // shifted by the same column offset as its label.
                    float pos = PrintForms.DefineRefPosition(text, StartPosX);
                    // Sub-value marks inside the value are shown as spaces.
                    PrintText(currentItem.Value(posIdValue, i).StringValue.Replace(Unidata.SVM, " "), pos + 100 * c);

                    if (c == 1)
                    {
                        _segmentHeight += 5.0f;
                    }
                }

                if (c != 1)
                    _segmentHeight += 5.0f;
            }
        }

        /// <summary>
        /// Skips entirely when both fields are empty. Otherwise it prints one address row (value
        /// marks in posN3 become spaces) and one city/state/zip row from values 1–3 of posN4.
        /// Country and subdivision (values 4 and 5) are added to that row only when either is
        /// non-empty.
        /// </summary>
        protected void PrintN3andN4(DynamicArray currentItem, int posN3, int posN4)
        {
            if (currentItem.Field(posN3).StringValue == "" && currentItem.Field(posN4).StringValue == "")
                return;

            if (currentItem.Field(posN3).StringValue != "")
            {
                PrintLabel("Address:", StartPosX);
                PrintText(currentItem.Field(posN3).StringValue.Replace(Unidata.VM, " "), 32);
                _segmentHeight += 5.0f;
            }

            if (currentItem.Field(posN4).StringValue != "")
            {
                PrintLabel("City:", StartPosX);
                PrintText(currentItem.Value(posN4, 1).StringValue, 17f);
                PrintLabel("State:", 62);
                PrintText(currentItem.Value(posN4, 2).StringValue, 73);
                PrintLabel("Zip:", 85);
                PrintText(currentItem.Value(posN4, 3).StringValue, 92);
                if (currentItem.Value(posN4, 4).StringValue != "" || currentItem.Value(posN4, 5).StringValue != "")
                {
                    PrintLabel("Country:", 125);
                    PrintText(currentItem.Value(posN4, 4).StringValue, 139);
                    PrintLabel("Subdivision:", 150);
                    PrintText(currentItem.Value(posN4, 5).StringValue, 170);
                }
                _segmentHeight += 5.0f;
            }
        }

        /// <summary>
        /// Reserves height for PrintRequestValidation blocks: 16 units per matching field-99 entry
        /// for a 2110 loop and 11 otherwise. For example, two "2100B" entries give 22.
        /// </summary>
        protected int CheckForAAA(DynamicArray currentItem, string loopID)
        {
            int aaaLength = 0;
            int noOfRows = loopID.Contains("2110") ? 16 : 11;
            for (int i = 1; i <= currentItem.Field(99).count; i++)
            {
                if (currentItem.SubValue(99, i, 1).StringValue == loopID)
                    aaaLength += noOfRows;
            }
            return aaaLength;
        }

        /// <summary>
        /// Prints the requesting-provider section from fields 27–39 and returns false without
        /// drawing if its estimate does not fit. With showResponse it skips address and contacts,
        /// adds the validation blocks, and sets _pos to 1. A second response call then returns true
        /// at once.
        /// </summary>
        protected bool PrintReceiver(DynamicArray currentItem, bool showResponse = false)
        {
            // Returning true for an already printed or empty section lets the caller carry on as
            // if it had been drawn.
            if (showResponse && _pos > 0)
                return true;
            if (currentItem.Field(27).StringValue == "")
                return true;

            // The provider-taxonomy description is cut into pieces by StringFunc.Split with 60.
            // Each piece is later drawn on its own 5-unit row.
            string[] taxonomy = StringFunc.Split(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.ProviderTaxonomy, currentItem.Field(39).StringValue), 60);
            
            if(showResponse)
            {
                // Response estimate: 11, plus 5 per taxonomy piece, plus 5 per pair of field-29
                // entries (rounded up), plus the validation height and 10 per field-35 contact. A
                // further 5 per piece is added when fields 38 or 39 are set. Example: 1 piece, 3
                // refs, no validation, no contacts, type set gives 11+5+10+5 = 31.
                int segmentLength = 11 + taxonomy.Length * 5;
                segmentLength += (currentItem.Field(29).count / 2 + (currentItem.Field(29).count % 2)) * 5;
                segmentLength += CheckForAAA(currentItem, "2100B");
                segmentLength += currentItem.Field(35).count * 10;
                if (currentItem.Field(38).StringValue != "" || currentItem.Field(39).StringValue != "")
                {
                    segmentLength += taxonomy.Length * 5;
                }
                if (CheckForNewPage(segmentLength)) return false;
            }

            // Second estimate, checked in both modes. It adds a flat 29 instead of the repeated
            // taxonomy term. With the same example it gives 11+5+10+29 = 55, so drawing starts
            // only when the cursor is at most 215.
            int segmentLength2 = 11 + taxonomy.Length * 5;
            segmentLength2 += (currentItem.Field(29).count / 2 + (currentItem.Field(29).count % 2)) * 5;
            segmentLength2 += CheckForAAA(currentItem, "2100B");
            segmentLength2 += currentItem.Field(35).count * 10;
            segmentLength2 += 29;
            if (CheckForNewPage(segmentLength2)) return false;

            // continue printing if segment length less than the page left
            float num3;
            string text;
            string name;
            oPrinter.DrawString("Requesting Provider", _headerFont2, PaintBrush, StartPosX, _segmentHeight);
            _segmentHeight += 5.0f;

            // Top of the provider frame, drawn at the end from here to the cursor.
            num3 = _segmentHeight;
            _segmentHeight += 1.0f;

            oPrinter.DrawString("Entity Type:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
            oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.EntityCode, currentItem.Field(27).StringValue), _dataFont, _blackBrush, 32, _segmentHeight);

            // Value 5 of field 28 is the ID qualifier, turned into a label. Value 6 is the ID,
            // placed just after that label.
            text = DictionariesMethods.RefLookUpInDict(DictionariesEligibility.IDCode, currentItem.Value(28, 5).StringValue) + ":";
            oPrinter.DrawString(text, _labelFont, PaintBrush, 85f, _segmentHeight);
            oPrinter.DrawString(currentItem.Value(28, 6).StringValue, _dataFont, _blackBrush, PrintForms.DefineRefPosition(text, 85f), _segmentHeight);
            _segmentHeight += 5.0f;

            name = GetName(currentItem.Value(28, 1).StringValue, currentItem.Value(28, 2).StringValue, currentItem.Value(28, 3).StringValue, currentItem.Value(28, 4).StringValue);
            oPrinter.DrawString("Name:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
            oPrinter.DrawString(name, _dataFont, _blackBrush, 32, _segmentHeight);
            _segmentHeight += 5.0f;

            // Each taxonomy piece advances the cursor, so Specialty text stacks downward starting
            // on the Provider Type row.
            if (currentItem.Field(38).StringValue != "" || currentItem.Field(39).StringValue != "")
            {
                oPrinter.DrawString("Provider Type:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
                oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.ProviderType, currentItem.Field(38).StringValue), _dataFont, _blackBrush, 32f, _segmentHeight);

                oPrinter.DrawString("Specialty:", _labelFont, PaintBrush, 85, _segmentHeight);
                foreach (string line in taxonomy)
                {
                    oPrinter.DrawString(line, _dataFont, _blackBrush, 100f, _segmentHeight);
                    _segmentHeight += 5.0f;
                }
            }

            // Identifiers come in pairs from fields 29 and 30.
            PrintRef(currentItem, 29);

            if (showResponse == false)
            {
                PrintN3andN4(currentItem, 31, 32);

                if (currentItem.Field(35).StringValue != "" || currentItem.Field(36).StringValue != "")
                {
                    for (int j = 1; j <= currentItem.Field(35).count; j++)
                    {
                        oPrinter.DrawString("Contact:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
                        oPrinter.DrawString(currentItem.Value(35, j).StringValue, _dataFont, _blackBrush, 32, _segmentHeight);
                        _segmentHeight += 5.0f;
                        string phoneValue = "";
                        int posAL;

                        // Locate finds the position of the code within entry j of field 36, with
                        // "AL" as its third argument. The same position in entry j of field 37
                        // holds the matching number. "TE" fills Tel, "EX" adds the extension, "FX"
                        // fills Fax, and "EM" fills Email.
                        if (currentItem.Value(36, j).Locate("TE", out posAL, "AL"))
                        {
                            phoneValue = StringFunc.Phone(currentItem.SubValue(37, j, posAL).StringValue);
                        }
                        if (currentItem.Value(36, j).Locate("EX", out posAL, "AL"))
                        {
                            // If only an extension is found, the text starts with " Ext. " and has
                            // no number before it.
                            phoneValue = phoneValue + " Ext. " + currentItem.SubValue(37, j, posAL).StringValue;
                        }
                        oPrinter.DrawString("Tel:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
                        if (phoneValue != "")
                        {
                            oPrinter.DrawString(phoneValue, _dataFont, _blackBrush, 17, _segmentHeight);
                        }

                        // Cleared so the phone text cannot appear under Fax.
                        phoneValue = "";
                        if (currentItem.Value(36, j).Locate("FX", out posAL, "AL"))
                        {
                            phoneValue = StringFunc.Phone(currentItem.SubValue(37, j, posAL).StringValue);
                        }
                        oPrinter.DrawString("Fax:", _labelFont, PaintBrush, 60, _segmentHeight);
                        if (phoneValue != "")
                        {
                            oPrinter.DrawString(phoneValue, _dataFont, _blackBrush, 70, _segmentHeight);
                        }

                        oPrinter.DrawString("Email:", _labelFont, PaintBrush, 100, _segmentHeight);
                        if (currentItem.Value(36, j).Locate("EM", out posAL, "AL"))
                        {
                            // Unlike the other values, the email is drawn in the label font.
                            oPrinter.DrawString(currentItem.SubValue(37, j, posAL).StringValue, _labelFont, PaintBrush, 132, _segmentHeight);
                        }
                        _segmentHeight += 5.0f;
                    }
                }
            }
            if (showResponse)
            {
                PrintRequestValidation(currentItem, "2100B");
                _pos = 1;
            }
            // Frames everything from the section title row to the cursor, then leaves a 3-unit gap
            // before the next section.
            oPrinter.DrawRectangle(DrawPen, 8f, num3, 200f, _segmentHeight - num3);
            _segmentHeight += 3.0f;
            return true;
        }

        /// <summary>
        /// Draws at the current cursor row and leaves the cursor unchanged; PrintText below behaves
        /// the same.
        /// </summary>
        protected void PrintLabel(string text, float posX)
        {
            oPrinter.DrawString(text, _labelFont, PaintBrush, posX, _segmentHeight);
        }

        protected void PrintText(string text, float posX)
        {
            oPrinter.DrawString(text, _dataFont, _blackBrush, posX, _segmentHeight);
        }

        /// <summary>
        /// Draws military personnel details from field 115 below a full-width rule, or returns at
        /// once when that field is empty. It does no page-fit check. The Period date is built from
        /// values 7 and 6 of HandlerEligibility.CurrentItem. The Description row is added only when
        /// value 4 is non-empty.
        /// </summary>
        protected void PrintMPI(DynamicArray currentItem)
        {
            if (currentItem.Field(115).StringValue == "")
                return;

            oPrinter.DrawLine(DrawPen, 8f, _segmentHeight, 208f, _segmentHeight);
            _segmentHeight += 1.0f;

            oPrinter.DrawString("Military Personnel Information:", _dataFont, PaintBrush, StartPosX, _segmentHeight);
            oPrinter.DrawString("Period:", _labelFont, PaintBrush, 100, _segmentHeight);
            string text = StringFunc.DateFormat(HandlerEligibility.CurrentItem.Value(115, 7).StringValue, HandlerEligibility.CurrentItem.Value(115, 6).StringValue);
            oPrinter.DrawString(text, _dataFont, _blackBrush, 135, _segmentHeight);
            _segmentHeight += 5.0f;

            oPrinter.DrawString("Information Status:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
            oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.InformationStatusCode, currentItem.Value(115, 1).StringValue), _dataFont, _blackBrush, 45, _segmentHeight);
            oPrinter.DrawString("Employment Status:", _labelFont, PaintBrush, 100, _segmentHeight);
            oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.EmploymentStatusCode, currentItem.Value(115, 2).StringValue), _dataFont, _blackBrush, 135, _segmentHeight);
            _segmentHeight += 5.0f;

            oPrinter.DrawString("Government Service:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
            oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.GovernmentServiceAffiliationCode, currentItem.Value(115, 3).StringValue), _dataFont, _blackBrush, 45, _segmentHeight);
            oPrinter.DrawString("Military Service Rank:", _labelFont, PaintBrush, 100, _segmentHeight);
            oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.MilitaryServiceRankCode, currentItem.Value(115, 5).StringValue), _dataFont, _blackBrush, 135, _segmentHeight);
            _segmentHeight += 5.0f;

            if (currentItem.Value(115, 4).StringValue != "")
            {
                oPrinter.DrawString("Description:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
                oPrinter.DrawString(currentItem.Value(115, 4).StringValue, _dataFont, _blackBrush, 30, _segmentHeight);
                _segmentHeight += 5.0f;
            }
        }

        /// <summary>
        /// Prints trace rows from field 40 (flag) and diagnosis codes from field 98 when field 97
        /// is set (flag2). It returns true with nothing drawn when neither is present.
        /// </summary>
        protected bool PrintRequestSegment(DynamicArray currentItem, bool showResponse = false)
        {
            bool flag = currentItem.Field(40).StringValue != "";
            bool flag2 = currentItem.Field(97).StringValue != "";

            if (!flag && !flag2)
                return true;

            float startPos;

            if (showResponse)
            {
                if (_pos >= 6)
                    return true;

                // Estimate: 8, plus 5 for diagnoses, plus 5 for the table heading and 5 per trace
                // row. Two traces with diagnoses give 8+5+5+10 = 28. Setting _pos to 6 afterwards
                // also makes later response calls of PrintReceiver skip.
                int segmentHeight = 8 + (flag2 ? 5 : 0) + (flag ? 5 + currentItem.Field(40).count * 5 : 0);
                if (CheckForNewPage(segmentHeight)) return false;
                _pos = 6;
            }

            oPrinter.DrawString("Request", _headerFont2, PaintBrush, StartPosX, _segmentHeight);
            _segmentHeight += 5.0f;
            startPos = _segmentHeight;

            // Three bordered columns at x 8, 88 and 128, with widths 80, 40 and 80, end at 208 to
            // match the section frame. Parts 2–4 of each trace entry fill them.
            if (flag)
            {
                oPrinter.DrawRectangle(DrawPen, 8f, _segmentHeight, 80f, 5f);
                oPrinter.DrawString("Trace Number", _labelFont2, PaintBrush, StartPosX, _segmentHeight + 0.5f);
                oPrinter.DrawRectangle(DrawPen, 88f, _segmentHeight, 40f, 5f);
                oPrinter.DrawString("Entity ID", _labelFont2, PaintBrush, 90, _segmentHeight + 0.5f);
                oPrinter.DrawRectangle(DrawPen, 128f, _segmentHeight, 80f, 5f);
                oPrinter.DrawString("Additional ID", _labelFont2, PaintBrush, 130, _segmentHeight + 0.5f);
                _segmentHeight += 5.0f;

                for (int i = 1; i <= currentItem.Field(40).count; i++)
                {
                    oPrinter.DrawRectangle(DrawPen, 8f, _segmentHeight, 80f, 5f);
                    oPrinter.DrawString(currentItem.SubValue(40, i, 2).StringValue, _dataFont, _blackBrush, StartPosX, _segmentHeight + 0.5f);
                    oPrinter.DrawRectangle(DrawPen, 88f, _segmentHeight, 40f, 5f);
                    oPrinter.DrawString(currentItem.SubValue(40, i, 3).StringValue, _dataFont, _blackBrush, 90, _segmentHeight + 0.5f);
                    oPrinter.DrawRectangle(DrawPen, 128f, _segmentHeight, 80f, 5f);
                    oPrinter.DrawString(currentItem.SubValue(40, i, 4).StringValue, _dataFont, _blackBrush, 130, _segmentHeight + 0.5f);
                    _segmentHeight += 5.0f;
                }
            }

            if (flag2)
            {
                // The gap before the diagnosis row is 2 after a trace table and 1 otherwise.
                _segmentHeight += flag ? 2 : 1;
                oPrinter.DrawString("Diagnosis:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
                oPrinter.DrawRectangle(DrawPen, 8f, _segmentHeight - 1f, 40f, 6f);
                // Eight 20-wide cells are always drawn from x 48 to 208. Value i of field 98 is
                // written at 49 + 20·(i-1), whatever the field's count.
                for (int i = 0; i < 8; i++)
                {
                    oPrinter.DrawRectangle(DrawPen, 48 + 20 * i, _segmentHeight - 1f, 20f, 6f);
                }

                for (int i = 1; i <= currentItem.Field(98).count; i++)
                {
                    oPrinter.DrawString(currentItem.Value(98, i).StringValue, _dataFont, _blackBrush, 49 + (i - 1) * 20, _segmentHeight);
                }
                _segmentHeight += 5.0f;
            }

            oPrinter.DrawRectangle(DrawPen, 8f, startPos, 200f, _segmentHeight - startPos);
            _segmentHeight += 3.0f;
            
            return true;
        }

        /// <summary>
        /// Prints the items of value X of field 70, two per row. Part 1 of each item is a code that
        /// picks the caption, and part 2 is its text. The estimate is RowsCount(count, 2) rows of
        /// 5; for example, 3 items make 2 rows, so 10 units.
        /// </summary>
        protected bool PrintIII(DynamicArray currentItem, int X)
        {
            if (currentItem.Value(70, X).StringValue == "")
                return true;

            if (CheckForNewPage(PrintForms.RowsCount(currentItem.Value(70, X).count, 2) * 5))
                return false;

            for (int num = 1; num <= currentItem.Value(70, X).count; num++)
            {
                int posY = (num - 1) % 2;
                // A left item draws a box across the full 196 width. A right item draws a 98-wide
                // box over the right half starting at x 110.
                if (posY == 0)
                {
                    oPrinter.DrawRectangle(DrawPen, StartPosX + 2, _segmentHeight, 196, 5f);
                }
                else
                {
                    oPrinter.DrawRectangle(DrawPen, 12 + 98 * posY, _segmentHeight, 98f, 5f);
                }

                string modText;
                string text = currentItem.TextValue(70, X, num, 2).StringValue;

                // "BF", "BK" and "ZZ" map to fixed captions, and "ZZ" also looks up its text as a
                // facility type. Any other code is shown as-is followed by a colon.
                switch (currentItem.TextValue(70, X, num, 1).StringValue)
                {
                    case "BF":
                        modText = "Diagnosis:";
                        break;
                    case "BK":
                        modText = "Prim. Diagnosis:";
                        break;
                    case "ZZ":
                        modText = "Facility Type:";
                        text = DictionariesMethods.RefLookUpInDict(DictionariesEligibility.FacilityType, text);
                        break;
                    default:
                        modText = currentItem.TextValue(70, X, num, 1).StringValue + ":";
                        break;
                }
                oPrinter.DrawString(modText, _labelFont, PaintBrush, 14 + 98 * posY, _segmentHeight);
                oPrinter.DrawString(text, _dataFont, _blackBrush, 40 + 98 * posY, _segmentHeight);
                
                // The cursor advances after each right-hand item, and after the last item when it
                // was on the left.
                if (posY == 1 || num == currentItem.Value(70, X).count)
                {
                    _segmentHeight += 5.0f;
                }
            }
            return true;
        }

        /// <summary>
        /// Only reports whether the section fits and changes no state; the limit is 270. For
        /// example, cursor 250 with length 26 gives 276, so it returns true.
        /// </summary>
        protected bool CheckForNewPage(int segmentLength)
        {
            if (_segmentHeight + segmentLength > 270.0f)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Empty or default implementations of the print workflow, to be overridden by concrete
        /// forms.
        /// </summary>
        public virtual void SetRecord(DynamicArray record, long currentID) { }

        public virtual void BeginPrint() { }

        public virtual void BeginPrint(object sender, PrintEventArgs e) { }

        public virtual void EndPrint() { }

        public virtual void EndPrint(object sender, PrintEventArgs e) { }

        public virtual bool PrintPage()
        {
            return false;
        }

        public virtual void PrintPage(object sender, PrintPageEventArgs e) { }

        public virtual event EventHandler<HIPAAUtilities.Print.RecordPrintedEventArgs> RecordIsPrinted;

        /// <summary>
        /// Both explicit interface members pass the surface to the base class's matching
        /// SetGraphics overload. One takes a GDI+ Graphics, the other a PdfSharp XGraphics.
        /// </summary>
        void IPrintForm.SetGraphics(Graphics gr)
        {
            base.SetGraphics(gr);
        }

        void IPrintForm.SetGraphics(PdfSharp.Drawing.XGraphics gr)
        {
            base.SetGraphics(gr);
        }
    }
}
