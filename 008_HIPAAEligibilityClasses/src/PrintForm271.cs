/*
 * Prints an eligibility benefit response, stored as a DynamicArray record, onto pages through
 * System.Drawing, either for one record or for a dictionary of records printed one after another.
 * BeginPrint resets the resume state and builds the ordered list of header section delegates. Each
 * PrintPage call runs PrintResponse, which calls those sections in order and then the benefit
 * lines, starting from the top of the page. Any section whose estimated height makes
 * CheckForNewPage report true returns false, and that false travels back up to PrintPage and
 * becomes HasMorePages. Flags and counters (_sourcePrinted, _dependentPrinted, _pos, partOfLine,
 * _lineNum, _currentServiceType, _currentAddiEntity) record what is already on paper, so that the
 * next page call skips it and continues at the point where the last page stopped.
 */
using DynamicArrayNamespace;
using HIPAAUtilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
namespace HIPAAEligibility.Classes
{
    public class PrintForm271 : PrintFormEligibility
	{
		/// <summary>
		/// Record used in single-record mode. PrintPage falls back to it only while _records is
		/// null, and SetRecordSet disposes it and clears it.
		/// </summary>
		private DynamicArray _record;

		/// <summary>
		/// Resume marker for the current benefit line. 0 means its main block is not printed yet, 1
		/// means the main block is done, and 2 to 7 name the last finished sub-part in
		/// PrintOtherParts. It is static, so every instance shares it.
		/// </summary>
		private static int partOfLine;

		/// <summary>
		/// Set once the service type label is drawn, so a list that continues on the next page does
		/// not repeat the label.
		/// </summary>
		private bool _serviceTypeLabelPrinted;

		/// <summary>
		/// Static flag that BeginPrint resets. While it is true, PrintResponse skips the benefit
		/// lines and prints only the header sections.
		/// </summary>
		private static bool foundReject;

		/// <summary>
		/// Zero-based index into the current line's service type codes. PrintServiceType continues
		/// from this index after a page break.
		/// </summary>
		private int _currentServiceType;

		/// <summary>
		/// Title used in covered-member mode in place of the standard response title.
		/// </summary>
		private string _headerText;

		/// <summary>
		/// Prefix for the index number under the header in covered-member mode, in place of
		/// "Response ".
		/// </summary>
		private string _headerText2;

		/// <summary>
		/// Changes the titles and drops the Information Source section. SetRecord and SetRecordSet
		/// both clear it, so SetCoveredMemberRecord has to be called after them and before
		/// BeginPrint.
		/// </summary>
		private bool _coveredMemberRecord;

		/// <summary>
		/// Starts as true so the first PrintPage in record-set mode moves _currentId from 0 to the
		/// first key, 1.
		/// </summary>
		private bool _recordDone = true;

		/// <summary>
		/// Stops the Information Source box from printing again when a record continues onto
		/// another page.
		/// </summary>
		private bool _sourcePrinted;

		/// <summary>
		/// Stops the Dependent box from printing again after it was completed on an earlier page.
		/// </summary>
		private bool _dependentPrinted;

		/// <summary>
		/// Header sections in print order, built by BeginPrint. Each returns false when it does not
		/// fit, and that stops the page.
		/// </summary>
		private List<PrintSegment> headerSegments;
		public override DynamicArray CurrentRecord => _record;

		/// <summary>
		/// One-based index of the next related entity to print for the current benefit line.
		/// PrintAddiEntity sets it back to 1 after finishing a line's entities.
		/// </summary>
		private int _currentAddiEntity = 1;
		/// <summary>
		/// The short file name goes to the base class. The header shows it only when it is not
		/// empty.
		/// </summary>
		public PrintForm271(string shortFileName) : base(shortFileName)
		{
		}

		/// <summary>
		/// Switches to single-record mode. Clearing _records makes PrintPage print this record
		/// directly and use currentID as the number shown under the header.
		/// </summary>
		public override void SetRecord(DynamicArray record, long currentID)
		{
			_record = record;
			_currentId = currentID;
			_records = null;
			_coveredMemberRecord = false;
		}

		/// <summary>
		/// Only sets titles and a flag. BeginPrint reads the flag when it builds headerSegments, so
		/// the call must come before printing starts.
		/// </summary>
		public void SetCoveredMemberRecord()
		{
			_headerText = "Covered Member";
			_headerText2 = "Member";
			_coveredMemberRecord = true;
		}

		/// <summary>
		/// Switches to record-set mode. PrintPage looks records up as _currentId counts up from 1,
		/// so the keys must run 1, 2, … Count; a missing key makes the Dictionary indexer throw
		/// KeyNotFoundException.
		/// </summary>
		public void SetRecordSet(Dictionary<long, string> records)
		{
			_records = records;
			_currentId = 0L;
			_coveredMemberRecord = false;
			if (_record != null)
			{
				_record.Dispose();
				_record = null;
			}
		}

		public override void BeginPrint(object sender, PrintEventArgs e)
		{
			BeginPrint();
		}

		public override void EndPrint(object sender, PrintEventArgs e)
		{
			EndPrint();
		}

		/// <summary>
		/// Must run before the first PrintPage, because headerSegments exists only after this call.
		/// It clears every page-resume marker, so each print job starts at the first section of the
		/// first record.
		/// </summary>
		public override void BeginPrint()
		{
			foundReject = false;
			_pos = 0;
			_currentAddiEntity = 1;
			partOfLine = 0;
			_recordDone = true;
			_sourcePrinted = false;
			_dependentPrinted = false;
			// Order here is print order: header, source (skipped for covered members), receiver,
			// subscriber, dependent, then the request segment. The benefit lines follow in
			// PrintResponse.
			headerSegments = new List<PrintSegment>
			{
				new PrintSegment(PrintHeaderResponse)
			};
			if (!_coveredMemberRecord)
			{
				headerSegments.Add(new PrintSegment(PrintSourceResponse));
			}
			headerSegments.Add(new PrintSegment(PrintReceiver));
			headerSegments.Add(new PrintSegment(PrintSubscriber));
			headerSegments.Add(new PrintSegment(PrintDependent));
			headerSegments.Add(new PrintSegment(PrintRequestSegmentInResponse));
		}

		private bool PrintRequestSegmentInResponse(DynamicArray currentItem)
		{
			return PrintRequestSegment(currentItem, showResponse: true);
		}

		/// <summary>
		/// PrintPage() returns true once everything is printed, so its negation tells the print
		/// system whether another page follows.
		/// </summary>
		public override void PrintPage(object sender, PrintPageEventArgs e)
		{
			SetGraphics(e.Graphics);
			e.HasMorePages = !PrintPage();
		}

		/// <summary>
		/// In record-set mode each call prints at most one record, so every record starts on a new
		/// page. Example with three records: the first call moves _currentId to 1 and returns false
		/// because 3 &gt; 1. When record 3 finishes, 3 &gt; 3 is false, so the call returns true
		/// and _currentId goes back to 0 for the next print job.
		/// </summary>
		public override bool PrintPage()
		{
			if (_records != null)
			{
				// The next record is taken only when the previous one finished. A record that
				// broke in a header section or mid-line resumes from where it stopped.
				if (_recordDone)
				{
					_currentId++;
					_pos = 0;
					_sourcePrinted = false;
					_dependentPrinted = false;
				}
				// The record is rebuilt from its stored string on every page. All progress
				// therefore lives in fields of this class, not in the item.
				DynamicArray currentItem = new DynamicArray(_records[_currentId]);
				bool flag = PrintResponse(currentItem);
				// Saved so the next call knows whether to advance to the next record or continue
				// this one.
				_recordDone = flag;
				if (_records.Count > _currentId)
				{
					return false;
				}
				if (flag)
				{
					_currentId = 0L;
				}
				return flag;
			}
			// Single-record mode: the record is finished when PrintResponse reports completion.
			return PrintResponse(_record);
		}

		public override void EndPrint()
		{
		}

		/// <summary>
		/// Runs once per page, always from the top. Sections already finished skip themselves
		/// through their flags, and the first section that does not fit ends the page with false.
		/// The four fonts are created here and disposed by EndPrintRepsonse on both exit paths, so
		/// each page has its own set.
		/// </summary>
		private bool PrintResponse(DynamicArray currentItem)
		{
			// _segmentHeight is the running y position used for drawing. Every row below moves it
			// down, mostly by 5.
			_segmentHeight = 10f;
			_labelFont = new Font("Arial", 8.7f, FontStyle.Regular);
			_labelFont2 = new Font("Arial", 8f, FontStyle.Regular);
			_dataFont = new Font("Arial", 8.7f, FontStyle.Bold);
			_headerFont2 = new Font("Arial", 11f, FontStyle.Bold);
			_blackBrush = Brushes.Black;
			foreach (PrintSegment headerSegment in headerSegments)
			{
				if (!headerSegment.Print(currentItem))
				{
					EndPrintRepsonse();
					return false;
				}
			}
			// When foundReject is set, the record counts as complete once the header sections are
			// printed.
			bool result = true;
			if (!foundReject)
			{
				result = PrintBenefits(currentItem);
			}
			EndPrintRepsonse();
			return result;
		}

		private bool PrintReceiver(DynamicArray currentItem)
		{
			return PrintReceiver(currentItem, showResponse: true);
		}

		/// <summary>
		/// Carries no done flag, so the title box and index repeat at the top of every page of a
		/// record.
		/// </summary>
		private bool PrintHeaderResponse(DynamicArray currentItem)
		{
			PrintHeaderSegmentResponse(currentItem);
			PrintIndex();
			return true;
		}

		/// <summary>
		/// Draws two short bars on either side of the label, e.g. "Response 3", where the number is
		/// _currentId. In covered-member mode the label is _headerText2 followed by the number.
		/// </summary>
		private void PrintIndex()
		{
			oPrinter.FillRectangle(_blackBrush, 20f, _segmentHeight + 1f, 60f, 1.5f);
			oPrinter.FillRectangle(_blackBrush, 125f, _segmentHeight + 1f, 65f, 1.5f);
			string s = (_coveredMemberRecord ? _headerText2 : "Response ") + _currentId;
			oPrinter.DrawString(s, new Font("Arial", 12f, FontStyle.Bold), _blackBrush, 85f, _segmentHeight);
			_segmentHeight += 7f;
		}

		/// <summary>
		/// Draws the framed title block. Exceptions are logged and swallowed, so a failure leaves a
		/// partial block and _segmentHeight where it stopped. Example with a file name: 18 + 5 + 5
		/// + 5 = 33, so the frame runs from y 5 with height 28, and the next section starts at 36.
		/// </summary>
		private void PrintHeaderSegmentResponse(DynamicArray currentItem)
		{
			try
			{
				StringFormat stringFormat = new StringFormat
				{
					Alignment = StringAlignment.Center
				};
				string s = (_coveredMemberRecord ? _headerText : "Health Care Eligibility Benefit Response");
				oPrinter.DrawString(s, new Font("Arial", 16f, FontStyle.Bold), PaintBrush, new RectangleF(8f, 6f, 200f, 9f), stringFormat);
				oPrinter.DrawLine(new Pen(PaintBrush), 8f, 15f, 208f, 15f);
				_segmentHeight = 18f;
				PrintLabel("Trading Partner ID:", 10f);
				// Field 2 holds the trading partner ID and field 12 the transaction ID. The
				// document date is today's date, not a value from the record.
				PrintText(currentItem.Field(2).StringValue, 40f);
				PrintLabel("Document Date:", 110f);
				PrintText(DateTime.Today.ToShortDateString(), 142f);
				_segmentHeight += 5f;
				PrintLabel("Transaction ID:", 10f);
				PrintText(currentItem.Field(12).StringValue, 40f);
				_segmentHeight += 5f;
				if (_shortFileName != "")
				{
					oPrinter.DrawString("Filename:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
					oPrinter.DrawString(_shortFileName, _dataFont, _blackBrush, 40f, _segmentHeight);
					_segmentHeight += 5f;
				}
				oPrinter.DrawRectangle(DrawPen, 8f, 5f, 200f, _segmentHeight - 5f);
				_segmentHeight += 3f;
			}
			catch (Exception ex)
			{
				log.ErrorMessage(ex);
			}
		}

		/// <summary>
		/// Pairs with the font creation at the start of PrintResponse. The black brush comes from
		/// Brushes and is not disposed.
		/// </summary>
		private void EndPrintRepsonse()
		{
			_labelFont.Dispose();
			_labelFont2.Dispose();
			_dataFont.Dispose();
			_headerFont2.Dispose();
		}

		/// <summary>
		/// Prints the Information Source box once per record. When the estimated height does not
		/// fit, it returns false before drawing anything, so the whole box moves to the next page.
		/// </summary>
		private bool PrintSourceResponse(DynamicArray currentItem)
		{
			if (_sourcePrinted)
			{
				return true;
			}
			int num = 11;
			// REF entries print two per row at 5 units each. For example, 3 entries give ceil(1.5
			// × 5) = 8, so the estimate is 11 + 8 plus whatever CheckForAAA adds for the two
			// loops.
			num += (int)Math.Ceiling((double)currentItem.Field(21).count / 2.0 * 5.0);
			num += CheckForAAA(currentItem, "2000A");
			num += CheckForAAA(currentItem, "2100A");
			if (CheckForNewPage(num))
			{
				return false;
			}
			// Set before drawing, so the box is marked done even though the rest of the method
			// draws without further fit checks.
			_sourcePrinted = true;
			oPrinter.DrawString("Information Source", _headerFont2, PaintBrush, StartPosX, _segmentHeight);
			_segmentHeight += 5f;
			PrintRequestValidation(currentItem, "2000A");
			float powY = _segmentHeight;
			_segmentHeight++;
			PrintLabel("Entity Type:", 10f);
			PrintText(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.EntityCode, currentItem.Field(19).StringValue), 32f);
			string text = DictionariesMethods.RefLookUpInDict(DictionariesEligibility.IDCode, currentItem.Value(20, 5).StringValue) + ":";
			PrintLabel(text, 85f);
			// The ID value starts just after its looked-up qualifier label.
			// PrintForms.DefineRefPosition works out that x from the label text and its start of
			// 85.
			oPrinter.DrawString(currentItem.Value(20, 6).StringValue, _dataFont, _blackBrush, PrintForms.DefineRefPosition(text, 85f), _segmentHeight);
			_segmentHeight += 5f;
			string name = GetName(currentItem.Value(20, 1).StringValue, currentItem.Value(20, 2).StringValue, currentItem.Value(20, 3).StringValue, currentItem.Value(20, 4).StringValue);
			PrintLabel("Name:", 10f);
			PrintText(name, 32f);
			_segmentHeight += 5f;
			PrintRef(currentItem, 21);
			// Field 23 holds one contact name per value. Field 24 holds that contact's qualifier
			// codes as subvalues, and field 25 holds the numbers at the same subvalue positions.
			// Locate finds where a qualifier sits, and that position then reads the matching
			// number.
			if (currentItem.Field(23).StringValue != "" || currentItem.Field(24).StringValue != "")
			{
				for (int i = 1; i <= currentItem.Field(23).count; i++)
				{
					PrintLabel("Contact:", 10f);
					PrintText(currentItem.Value(23, i).StringValue, 32f);
					_segmentHeight += 5f;
					string text2 = "";
					if (currentItem.Value(24, i).Locate("TE", out var pos, "AL"))
					{
						text2 = StringFunc.Phone(currentItem.SubValue(25, i, pos).StringValue);
					}
					if (currentItem.Value(24, i).Locate("EX", out pos, "AL"))
					{
						// An extension found under "EX" is appended to the phone text. If there is
						// no "TE" entry, the text starts with " Ext.".
						text2 = text2 + " Ext. " + currentItem.SubValue(25, i, pos).StringValue;
					}
					PrintLabel("Tel:", 10f);
					if (text2 != "")
					{
						PrintText(text2, 17f);
					}
					text2 = "";
					if (currentItem.Value(24, i).Locate("FX", out pos, "AL"))
					{
						text2 = StringFunc.Phone(currentItem.SubValue(25, i, pos).StringValue);
					}
					PrintLabel("Fax:", 60f);
					if (text2 != "")
					{
						PrintText(text2, 70f);
					}
					PrintLabel("Email:", 100f);
					if (currentItem.Value(24, i).Locate("EM", out pos, "AL"))
					{
						PrintText(currentItem.SubValue(25, i, pos).StringValue, 132f);
					}
					_segmentHeight += 5f;
				}
			}
			PrintRequestValidation(currentItem, "2100A");
			// The frame starts at powY, just below the section title, and closes at the current y.
			oPrinter.DrawRectangle(DrawPen, 8f, powY, 200f, _segmentHeight - powY);
			_segmentHeight += 3f;
			return true;
		}

		/// <summary>
		/// Draws a section title in the bold 11-point font and moves down one row.
		/// </summary>
		private void PrintHeader(string text)
		{
			oPrinter.DrawString(text, _headerFont2, PaintBrush, StartPosX, _segmentHeight);
			_segmentHeight += 5f;
		}

		/// <summary>
		/// _pos &gt;= 2 means the Subscriber box is already on paper. The box is skipped entirely
		/// when the name is blank and field 43 value 6, the ID, is empty.
		/// </summary>
		private bool PrintSubscriber(DynamicArray currentItem)
		{
			if (_pos >= 2)
			{
				return true;
			}
			string name = GetName(currentItem.Value(43, 1).StringValue, currentItem.Value(43, 2).StringValue, currentItem.Value(43, 3).StringValue, currentItem.Value(43, 4).StringValue);
			if (name.Trim() == "" && currentItem.Value(43, 6).StringValue == "")
			{
				return true;
			}
			// Height estimate: 19 base, REF entries at two per row, 5 each for the address lines
			// (51, 52) and the provider line (55), dates at three per row, and the validation
			// rows. For example, 1 REF and 2 dates give 19 + 3 + 4 = 26 before the other
			// additions.
			int num = 19;
			num += (int)Math.Ceiling((double)currentItem.Field(49).count / 2.0 * 5.0);
			num += ((currentItem.Field(51).StringValue == "") ? 0 : 5);
			num += ((currentItem.Field(52).StringValue == "") ? 0 : 5);
			num += ((currentItem.Field(55).StringValue == "") ? 0 : 5);
			num += (int)Math.Ceiling((double)currentItem.Field(62).count / 3.0 * 5.0);
			num += CheckForAAA(currentItem, "2100C");
			// When field 60 is "Y", the block printed by PrintMPI belongs to the subscriber box,
			// so its 21 units count here. Otherwise PrintDependent handles it.
			if (currentItem.Field(60).StringValue == "Y")
			{
				num += ((currentItem.Field(115).StringValue == "") ? 0 : 21);
			}
			if (CheckForNewPage(num))
			{
				return false;
			}
			// Marks the subscriber as done for this record. BeginPrint resets _pos to 0, and
			// PrintBenefits later raises it to 7.
			_pos = 2;
			string text = "Subscriber";
			PrintHeader(text);
			float powY = _segmentHeight;
			_segmentHeight++;
			PrintNameAndId(name, currentItem.Value(43, 5).StringValue, currentItem.Value(43, 6).StringValue);
			PrintRef(currentItem, 49);
			PrintN3andN4(currentItem, 51, 52);
			PrintPRV(text, currentItem.Field(55).StringValue, currentItem.Field(56).StringValue, currentItem.Field(57).StringValue);
			if (currentItem.Field(58).StringValue != "" || currentItem.Field(59).StringValue != "")
			{
				PrintLabel("Subscriber DOB:", 10f);
				// Oconv with "D4/" converts field 58 into a displayed date before printing.
				PrintText(currentItem.Oconv("D4/", 58), 35f);
				PrintLabel("Subscriber Sex:", 60f);
				PrintText(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.GenderCode, currentItem.Field(59).StringValue), 83f);
				_segmentHeight += 5f;
			}
			DTP(currentItem, 62, 63, 64);
			PrintRequestValidation(currentItem, "2100C");
			if (currentItem.Field(60).StringValue == "Y")
			{
				PrintMPI(currentItem);
			}
			oPrinter.DrawRectangle(DrawPen, 8f, powY, 200f, _segmentHeight - powY);
			_segmentHeight += 3f;
			return true;
		}

		/// <summary>
		/// Prints dates three per row. The value in dtpPos is formatted according to the qualifier
		/// in dtpQualPos, and the label comes from the DateCode dictionary. PrintRepeatableData
		/// returns each next x position, and the last date forces the row to end.
		/// </summary>
		private void DTP(DynamicArray currentItem, int dtpIDpos, int dtpQualPos, int dtpPos)
		{
			float width = 200f / 3f;
			float pos = 10f;
			int count = currentItem.Field(dtpIDpos).count;
			for (int i = 1; i <= count; i++)
			{
				string strLabel = DictionariesMethods.RefLookUpInDict(DictionariesEligibility.DateCode, currentItem.Value(dtpIDpos, i).StringValue) + ":";
				pos = PrintRepeatableData(strLabel, StringFunc.DateFormat(currentItem.Value(dtpPos, i).StringValue, currentItem.Value(dtpQualPos, i).StringValue), pos, width, i == count);
			}
		}

		/// <summary>
		/// Returns the x position for the next item. With width 66.67 the positions run 10, 76.67,
		/// 143.33, and the next would be 210, which reaches 210 and wraps back to 10 on a new row.
		/// The last item also ends the row, so a partly filled row still moves y down.
		/// </summary>
		private float PrintRepeatableData(string strLabel, string strText, float startPos, float width, bool last)
		{
			PrintLabel(strLabel, startPos);
			PrintText(strText, PrintForms.CountTextPos(strLabel, startPos));
			float num = startPos + width;
			if (num >= 210f || last)
			{
				num = 10f;
				_segmentHeight += 5f;
			}
			return num;
		}

		/// <summary>
		/// Nothing prints when the provider type code is empty. Otherwise the type and its ID share
		/// one row.
		/// </summary>
		private void PrintPRV(string providerName, string providerType, string idQual, string id)
		{
			if (!(providerType == ""))
			{
				PrintLabel(providerName + " Provider Type:", 10f);
				PrintText(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.ProviderType, providerType), 55f);
				string text = DictionariesMethods.RefLookUpInDict(DictionariesEligibility.IDCode, idQual) + ":";
				PrintLabel(text, 110f);
				PrintText(id, PrintForms.DefineRefPosition(text, 110f));
				_segmentHeight += 5f;
			}
		}

		/// <summary>
		/// The name row always advances y. The ID part appears only when there is an ID qualifier.
		/// </summary>
		private void PrintNameAndId(string name, string idQual, string id)
		{
			PrintLabel("Name:", 10f);
			PrintText(name, 32f);
			if (idQual != "")
			{
				string text = DictionariesMethods.RefLookUpInDict(DictionariesEligibility.IDCode, idQual) + ":";
				PrintLabel(text, 110f);
				PrintText(id, PrintForms.DefineRefPosition(text, 110f));
			}
			_segmentHeight += 5f;
		}

		/// <summary>
		/// A Dependent box appears only when field 60 is not "Y" and the dependent name in field 75
		/// is not blank. In every other case the method reports success without drawing.
		/// _dependentPrinted keeps a finished box from printing again on a resumed page.
		/// </summary>
		private bool PrintDependent(DynamicArray currentItem)
		{
			if (_dependentPrinted)
			{
				return true;
			}
			if (currentItem.Field(60).StringValue != "Y")
			{
				string name = GetName(currentItem.Value(75, 1).StringValue, currentItem.Value(75, 2).StringValue, currentItem.Value(75, 3).StringValue, currentItem.Value(75, 4).StringValue);
				if (name.Trim() == "")
				{
					return true;
				}
				int num = 19;
				num += (int)Math.Ceiling((double)currentItem.Field(81).count / 2.0 * 5.0);
				num += ((currentItem.Field(83).StringValue == "") ? 0 : 5);
				num += ((currentItem.Field(84).StringValue == "") ? 0 : 5);
				num += ((currentItem.Field(87).StringValue == "") ? 0 : 5);
				num += (int)Math.Ceiling((double)currentItem.Field(94).count / 3.0 * 5.0);
				num += CheckForAAA(currentItem, "2100D");
				// Unlike the subscriber estimate, the 21 units for PrintMPI are added whenever
				// field 115 has data, because this branch already requires field 60 not to be "Y".
				num += ((currentItem.Field(115).StringValue == "") ? 0 : 21);
				if (CheckForNewPage(num))
				{
					return false;
				}
				_dependentPrinted = true;
				string text = "Dependent";
				PrintHeader(text);
				float powY = _segmentHeight;
				_segmentHeight++;
				PrintNameAndId(name, currentItem.Value(75, 5).StringValue, currentItem.Value(75, 6).StringValue);
				PrintRef(currentItem, 81);
				PrintN3andN4(currentItem, 83, 84);
				PrintPRV(text, currentItem.Field(87).StringValue, currentItem.Field(88).StringValue, currentItem.Field(89).StringValue);
				// One row carries DOB, sex, relationship and birth order. It prints when any of
				// fields 90 to 93 has data, and empty parts show blank.
				if (currentItem.Field(90).StringValue != "" || currentItem.Field(91).StringValue != "" || currentItem.Field(92).StringValue != "" || currentItem.Field(93).StringValue != "")
				{
					oPrinter.DrawString("Dependent DOB:", _labelFont, PaintBrush, StartPosX, _segmentHeight);
					oPrinter.DrawString(currentItem.Oconv("D4/", 90), _dataFont, _blackBrush, 35f, _segmentHeight);
					oPrinter.DrawString("Dependent Sex:", _labelFont, PaintBrush, 60f, _segmentHeight);
					oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.GenderCode, currentItem.Field(91).StringValue), _dataFont, _blackBrush, 83f, _segmentHeight);
					oPrinter.DrawString("Relationship:", _labelFont, PaintBrush, 110f, _segmentHeight);
					oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.RelationshipCode, currentItem.Value(92, 1).StringValue), _dataFont, _blackBrush, 135f, _segmentHeight);
					oPrinter.DrawString("Birth Order:", _labelFont, PaintBrush, 160f, _segmentHeight);
					oPrinter.DrawString(currentItem.Field(93).StringValue, _dataFont, _blackBrush, 193f, _segmentHeight);
					_segmentHeight += 5f;
				}
				if (currentItem.Field(94).StringValue != "")
				{
					DTP(currentItem, 94, 95, 96);
				}
				PrintRequestValidation(currentItem, "2100D");
				PrintMPI(currentItem);
				oPrinter.DrawRectangle(DrawPen, 8f, powY, 200f, _segmentHeight - powY);
				_segmentHeight += 3f;
			}
			return true;
		}

		/// <summary>
		/// Each subvalue of field 101 at this benefit line is one validation entry, split into text
		/// parts: 1 is the valid flag, 2 the reject code, 3 the follow-up code and 4 the loop ID.
		/// Each entry uses two rows, which matches the 10 per entry that CheckSizeBenefits adds.
		/// </summary>
		protected void PrintRequestLineValidation(DynamicArray currentItem, int currentEB)
		{
			if (currentItem.Value(101, currentEB).count != 0)
			{
				float powY = _segmentHeight;
				_segmentHeight++;
				oPrinter.DrawString("Request Validation:", _dataFont, PaintBrush, 14f, _segmentHeight);
				_segmentHeight += 5f;
				for (int i = 1; i <= currentItem.Value(101, currentEB).count; i++)
				{
					oPrinter.DrawString("Request Valid:", _labelFont, PaintBrush, 14f, _segmentHeight);
					oPrinter.DrawString((currentItem.TextValue(101, currentEB, i, 1).StringValue == "Y") ? "Yes" : "No", _dataFont, _blackBrush, 38f, _segmentHeight);
					oPrinter.DrawString("Reject Reason:", _labelFont, PaintBrush, 50f, _segmentHeight);
					// The reject dictionary text is split on tabs, and only its first piece is
					// shown.
					string[] array = DictionariesMethods.RefLookUpInDict(DictionariesEligibility.RejectCode, currentItem.TextValue(101, currentEB, i, 2).StringValue).Split('\t');
					oPrinter.DrawString(array[0], _dataFont, _blackBrush, 75f, _segmentHeight);
					oPrinter.DrawString("Reject Loop:", _labelFont, PaintBrush, 175f, _segmentHeight);
					// The array slot is reused to hold the loop ID from text part 4.
					array[0] = currentItem.TextValue(101, currentEB, i, 4).StringValue;
					oPrinter.DrawString(array[0], _dataFont, _blackBrush, 194f, _segmentHeight);
					_segmentHeight += 5f;
					oPrinter.DrawString("Follow-Up Action:", _labelFont, PaintBrush, 14f, _segmentHeight);
					oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.FollowUpCode, currentItem.TextValue(101, currentEB, i, 3).StringValue), _dataFont, _blackBrush, 43f, _segmentHeight);
					_segmentHeight += 5f;
				}
				oPrinter.DrawRectangle(DrawPen, 12f, powY, 196f, _segmentHeight - powY);
			}
		}

		/// <summary>
		/// Prints the benefit lines in field 104, starting at _lineNum so a page break continues at
		/// the interrupted line. When partOfLine is 0, the main block is checked for fit and drawn;
		/// the sub-parts then go through PrintOtherParts. After all lines are printed, _lineNum
		/// goes back to 1 for the next record.
		/// </summary>
		private bool PrintBenefits(DynamicArray currentItem)
		{
			if (currentItem.Field(104).count == 0)
			{
				return true;
			}
			for (int i = _lineNum; i <= currentItem.Field(104).count; i++)
			{
				float powY = _segmentHeight;
				if (partOfLine == 0)
				{
					// The insurance type description is split with a limit of 100, and the
					// messages in field 103 are split with a limit of 90. Each piece takes one
					// 5-unit row, and CheckSizeBenefits uses the same pieces to estimate height.
					string[] array = StringFunc.Split(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.InsuranceType, currentItem.SubValue(104, i, 4).StringValue), 100);
					List<string> list = new List<string>();
					for (int j = 1; j <= currentItem.Value(103, i).count; j++)
					{
						list.AddRange(StringFunc.Split(currentItem.SubValue(103, i, j).StringValue, 90));
					}
					if (!CheckSizeBenefits(currentItem, array, list.ToArray(), i))
					{
						return false;
					}
					if (i == 1 && _pos < 7)
					{
						oPrinter.DrawString("Eligibility or Benefit Information", _headerFont2, PaintBrush, StartPosX, _segmentHeight);
						_segmentHeight += 5f;
						powY = _segmentHeight;
						_pos = 7;
					}
					_segmentHeight++;
					// The line number sits at x 8, in the margin outside the inner frame.
					oPrinter.DrawString(i.ToString(), _dataFont, PaintBrush, 8f, _segmentHeight);
					PrintLabel("Eligibility Status:", 14f);
					PrintText(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.EligibilityCode, currentItem.SubValue(104, i, 1).StringValue), 40f);
					PrintLabel("Coverage Level:", 140f);
					PrintText(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.CoverageLevel, currentItem.SubValue(104, i, 2).StringValue), 165f);
					_segmentHeight += 5f;
					PrintLabel("Insurance Type:", 14f);
					string[] array2 = array;
					foreach (string text in array2)
					{
						oPrinter.DrawString(text, _dataFont, _blackBrush, 40f, _segmentHeight);
						_segmentHeight += 5f;
					}
					if (currentItem.SubValue(104, i, 5).StringValue != "")
					{
						PrintLabel("Plan Coverage Description:", 14f);
						PrintText(currentItem.SubValue(104, i, 5).StringValue, 60f);
						_segmentHeight += 5f;
					}
					if (currentItem.SubValue(104, i, 11).StringValue != "" || currentItem.SubValue(104, i, 12).StringValue != "")
					{
						PrintLabel("Authorization or Certification Indicator:", 14f);
						PrintText(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.InPlanNetworkIndicator, currentItem.SubValue(104, i, 11).StringValue), 75f);
						PrintLabel("In Plan Network Indicator:", 110f);
						PrintText(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.InPlanNetworkIndicator, currentItem.SubValue(104, i, 12).StringValue), 165f);
						_segmentHeight += 5f;
					}
					if (currentItem.SubValue(104, i, 6).StringValue != "")
					{
						PrintLabel("Benefit Availability Time Period:", 14f);
						PrintText(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.TimeCode, currentItem.SubValue(104, i, 6).StringValue), 60f);
						_segmentHeight += 5f;
					}
					// When subvalue 8 has a value, a percent is shown; otherwise the amount in
					// subvalue 7 is shown. A value of 0.8 prints as 80 percent with "P", and an
					// amount prints as currency with two decimals in StringFunc.EngCulture. A
					// value that does not parse leaves only the label.
					if (currentItem.SubValue(104, i, 7).StringValue != "" || currentItem.SubValue(104, i, 8).StringValue != "" || currentItem.SubValue(104, i, 9).StringValue != "")
					{
						double result2;
						if (currentItem.SubValue(104, i, 8).StringValue != "")
						{
							PrintLabel("Benefit Percent:", 14f);
							if (float.TryParse(currentItem.SubValue(104, i, 8).StringValue, out var result))
							{
								PrintText(result.ToString("P"), 40f);
							}
						}
						else
						{
							PrintLabel("Benefit Amount:", 14f);
							if (double.TryParse(currentItem.SubValue(104, i, 7).StringValue, out result2))
							{
								PrintText(result2.ToString("C2", StringFunc.EngCulture), 40f);
							}
						}
						// The quantity follows "Per", e.g. "10 " followed by the looked-up
						// description of the qualifier in subvalue 9.
						if (currentItem.SubValue(104, i, 9).StringValue != "" || currentItem.SubValue(104, i, 10).StringValue != "")
						{
							PrintLabel("Per", 67f);
							PrintText(currentItem.SubValue(104, i, 10).StringValue + " " + DictionariesMethods.RefLookUpInDict(DictionariesEligibility.BenefitQuantityQualifier, currentItem.SubValue(104, i, 9).StringValue), 75f);
						}
						_segmentHeight += 5f;
					}
					// The message list holds every subvalue of field 103 for this line, but it
					// prints only when the first subvalue is not empty.
					if (currentItem.SubValue(103, i, 1).StringValue != "")
					{
						PrintLabel("Free-form Message:", 14f);
						foreach (string item in list)
						{
							PrintText(item, 45f);
							_segmentHeight += 5f;
						}
					}
					PrintRequestLineValidation(currentItem, i);
					// Marks the main block as done, so a resumed line goes straight to the
					// sub-parts.
					partOfLine = 1;
				}
				// Both frames are drawn even when the sub-parts stopped partway, so each page
				// closes the part of the line it printed. The inner frame starts at x 12 and the
				// outer one at 8, leaving room for the line number.
				bool result3 = PrintOtherParts(currentItem, i);
				oPrinter.DrawRectangle(DrawPen, 12f, powY, 196f, _segmentHeight - powY);
				oPrinter.DrawRectangle(DrawPen, 8f, powY, 200f, _segmentHeight - powY);
				_segmentHeight += 0.5f;
				if (!result3)
				{
					return false;
				}
			}
			_lineNum = 1;
			_segmentHeight += 3f;
			return true;
		}

		/// <summary>
		/// Runs the sub-parts of one benefit line in a fixed order, numbered 2 to 7: service types,
		/// delivery, REF, dates, III and related entities. A part whose number is at or below
		/// partOfLine was finished on an earlier page and is skipped. Finishing all of them resets
		/// partOfLine to 0 for the next line.
		/// </summary>
		private bool PrintOtherParts(DynamicArray currentItem, int X)
		{
			int num = 2;
			if (!PrintBenefitsPart(PrintServiceType, currentItem, X, num++))
			{
				return false;
			}
			if (!PrintBenefitsPart(PrintHsd, currentItem, X, num++))
			{
				return false;
			}
			if (!PrintBenefitsPart(PrintRefLine, currentItem, X, num++))
			{
				return false;
			}
			if (!PrintBenefitsPart(PrintDtp, currentItem, X, num++))
			{
				return false;
			}
			if (!PrintBenefitsPart(PrintIII_271, currentItem, X, num++))
			{
				return false;
			}
			if (!PrintBenefitsPart(PrintAddiEntity, currentItem, X, num))
			{
				return false;
			}
			partOfLine = 0;
			return true;
		}

		/// <summary>
		/// On failure, _lineNum keeps line X so the next page comes back to it, and partOfLine
		/// stays at the last finished part so this part runs again. Parts that track their own
		/// index, such as service types and related entities, continue from that index.
		/// </summary>
		private bool PrintBenefitsPart(Func<DynamicArray, int, bool> whatToPrint, DynamicArray currentItem, int X, int numOfPart)
		{
			if (partOfLine >= numOfPart)
			{
				return true;
			}
			if (!whatToPrint(currentItem, X))
			{
				_lineNum = X;
				return false;
			}
			partOfLine = numOfPart;
			return true;
		}

		private bool CheckSizeBenefits(DynamicArray currentItem, string[] insuranceTypeArr, string[] messageArr, int X)
		{
			int num = 5 + insuranceTypeArr.Length * 5 + messageArr.Length * 5;
			if (currentItem.SubValue(104, X, 5).StringValue != "")
			{
				num += 5;
			}
			if (currentItem.SubValue(104, X, 11).StringValue != "" || currentItem.SubValue(104, X, 12).StringValue != "")
			{
				num += 5;
			}
			if (currentItem.SubValue(104, X, 6).StringValue != "")
			{
				num += 5;
			}
			if (currentItem.SubValue(104, X, 7).StringValue != "" || currentItem.SubValue(104, X, 8).StringValue != "" || currentItem.SubValue(104, X, 9).StringValue != "")
			{
				num += 5;
			}
			if (X == 1 && _pos < 7)
			{
				num += 5;
			}
			num += currentItem.Value(101, X).count * 10;
			if (CheckForNewPage(num))
			{
				_lineNum = X;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Subvalue 3 of field 104 holds service type codes separated by Unidata.TM. Each code
		/// prints on its own row as "code - description". The label needs 10 units and each code 5,
		/// and every code gets its own fit check, so the list can break between codes.
		/// </summary>
		private bool PrintServiceType(DynamicArray currentItem, int X)
		{
			string stringValue = currentItem.SubValue(104, X, 3).StringValue;
			if (stringValue == "")
			{
				return true;
			}
			string[] array = stringValue.Split(Convert.ToChar(Unidata.TM));
			// A y of 10 is where PrintResponse starts every page. A list that continues at the
			// very top gets the same 1-unit offset as other rows.
			if (Math.Abs(_segmentHeight - 10f) < 0.01f)
			{
				_segmentHeight++;
			}
			if (!_serviceTypeLabelPrinted)
			{
				if (CheckForNewPage(10))
				{
					return false;
				}
				string strLabel = ((array.Length <= 1) ? "Service Type:" : "Service Types:");
				PrintLabel(strLabel, 14f);
				_serviceTypeLabelPrinted = true;
			}
			for (int i = _currentServiceType; i < array.Length; i++)
			{
				if (CheckForNewPage(5))
				{
					return false;
				}
				PrintText(array[i] + " - " + DictionariesMethods.RefLookUpInDict(DictionariesEligibility.ServiceType, array[i]), 40f);
				_currentServiceType++;
				_segmentHeight += 5f;
			}
			// Both resume markers are reset only after the full list prints, so the next line
			// starts with a fresh label.
			_currentServiceType = 0;
			_serviceTypeLabelPrinted = false;
			return true;
		}

		/// <summary>
		/// Uses field 71 at line X and takes labels from field 70. The first pass counts boxes: one
		/// for each entry with part 1 filled, plus one when part 2 is "44". Boxes print two per
		/// row, so the fit check is RowsCount(num, 2) × 5. During printing, num2 == num marks the
		/// last box so its row ends.
		/// </summary>
		private bool PrintIII_271(DynamicArray currentItem, int X)
		{
			if (currentItem.Value(71, X).StringValue == "")
			{
				return true;
			}
			int num = 0;
			for (int i = 1; i <= currentItem.Value(71, X).count; i++)
			{
				if (currentItem.TextValue(71, X, i, 1).StringValue != "")
				{
					num++;
				}
				if (currentItem.TextValue(71, X, i, 2).StringValue == "44")
				{
					num++;
				}
			}
			if (CheckForNewPage(PrintForms.RowsCount(num, 2) * 5))
			{
				return false;
			}
			int num2 = 1;
			float num3 = 12f;
			for (int j = 1; j <= currentItem.Value(71, X).count; j++)
			{
				if (currentItem.TextValue(70, X, j, 1).StringValue != "")
				{
					string text;
					string dataText = currentItem.TextValue(71, X, j, 1).StringValue;
					// "ZZ" codes show a facility type looked up from the value. Known codes get
					// fixed labels, and any other code is shown as itself followed by a colon.
					switch (currentItem.TextValue(70, X, j, 1).StringValue)
					{
					case "ZZ":
                            text = "Facility Type:";
                            dataText = DictionariesMethods.RefLookUpInDict(DictionariesEligibility.FacilityType, dataText);
                            break;
					case "NI":
                            text = "Nature of Injury:";
                            break;
					case "GR":
                            text = "NCCI Nature of Injury:";
                            break;
					case "BK":
                            text = "Prim. Diagnosis:";
                            break;
					case "BF":
                            text = "Diagnosis:";
                            break;
					default:
                            text = currentItem.TextValue(70, X, j, 1).StringValue + ":";
                            break;
					}
					num3 = PrintRepeatableLineBox(text, dataText, num3, num2 == num);
					num2++;
				}
				if (currentItem.TextValue(71, X, j, 2).StringValue == "44")
				{
					num3 = PrintRepeatableLineBox("Nature of Injury:", currentItem.TextValue(71, X, j, 3).StringValue, num3, num2 == num);
					num2++;
				}
			}
			return true;
		}

		/// <summary>
		/// Draws one framed box 98 wide and returns the next x. Starting at 12, the next box goes
		/// to 110; after that, 208 reaches the limit, so y moves down a row and x returns to 12.
		/// The y shift of +1 for the text is undone after drawing so the frame and row stay
		/// aligned.
		/// </summary>
		private float PrintRepeatableLineBox(string labelText, string dataText, float startPos, bool lastSegment)
		{
			float num = 98f;
			oPrinter.DrawRectangle(DrawPen, startPos, _segmentHeight, num, 5f);
			_segmentHeight++;
			PrintLabel(labelText, startPos + 2f);
			PrintText(dataText, PrintForms.CountTextPos(labelText, startPos));
			_segmentHeight--;
			startPos += num;
			if (startPos >= 208f || lastSegment)
			{
				_segmentHeight += 5f;
				return 12f;
			}
			return startPos;
		}

		/// <summary>
		/// Each subvalue of field 105 at line X is one delivery entry on one row, built from its
		/// text parts. For example: "2 " with the quantity qualifier, then ", 5 " with the
		/// qualifier and "per" unit, then " for 3 " with a time code, then the frequency, then the
		/// pattern time in parentheses. Parts whose code is empty are left out.
		/// </summary>
		private bool PrintHsd(DynamicArray currentItem, int X)
		{
			if (currentItem.Value(105, X).count == 0)
			{
				return true;
			}
			if (CheckForNewPage(currentItem.Value(105, X).count * 5))
			{
				return false;
			}
			float powY = _segmentHeight;
			oPrinter.DrawString("Services Delivery:", _labelFont, PaintBrush, 14f, _segmentHeight + 1f);
			for (int i = 1; i <= currentItem.Value(105, X).count; i++)
			{
				string text = "";
				if (currentItem.TextValue(105, X, i, 1).StringValue != "")
				{
					text = currentItem.TextValue(105, X, i, 2).StringValue + " " + DictionariesMethods.RefLookUpInDict(DictionariesEligibility.BenefitQuantityQualifier, currentItem.TextValue(105, X, i, 1).StringValue);
				}
				if (currentItem.TextValue(105, X, i, 3).StringValue != "")
				{
					// The per-unit wording depends on part 1. With a quantity qualifier, it adds
					// the qualifier and "per"; without one, it shows only the count and the unit
					// description.
					text = ((currentItem.TextValue(105, X, i, 1).StringValue != "") ? (text + ", " + currentItem.TextValue(105, X, i, 4).StringValue + " " + DictionariesMethods.RefLookUpInDict(DictionariesEligibility.BenefitQuantityQualifier, currentItem.TextValue(105, X, i, 1).StringValue) + " per " + DictionariesMethods.RefLookUpInDict(DictionariesEligibility.UnitorBasisforMeasurementCode, currentItem.TextValue(105, X, i, 3).StringValue)) : (currentItem.TextValue(105, X, i, 4).StringValue + " " + DictionariesMethods.RefLookUpInDict(DictionariesEligibility.UnitorBasisforMeasurementCode, currentItem.TextValue(105, X, i, 3).StringValue)));
				}
				if (currentItem.TextValue(105, X, i, 5).StringValue != "")
				{
					text = text + " for " + currentItem.TextValue(105, X, i, 6).StringValue + " " + DictionariesMethods.RefLookUpInDict(DictionariesEligibility.TimeCode, currentItem.TextValue(105, X, i, 5).StringValue);
				}
				if (currentItem.TextValue(105, X, i, 7).StringValue != "")
				{
					if (text != "")
					{
						text += ", ";
					}
					text += DictionariesMethods.RefLookUpInDict(DictionariesEligibility.DeliveryFrequency, currentItem.TextValue(105, X, i, 7).StringValue);
				}
				if (currentItem.TextValue(105, X, i, 8).StringValue != "")
				{
					text = text + " (" + DictionariesMethods.RefLookUpInDict(DictionariesEligibility.DeliveryPatternTime, currentItem.TextValue(105, X, i, 8).StringValue) + ")";
				}
				oPrinter.DrawString(text, _dataFont, _blackBrush, 45f, _segmentHeight + 1f);
				_segmentHeight += 5f;
			}
			oPrinter.DrawRectangle(DrawPen, 12f, powY, 196f, _segmentHeight - powY);
			return true;
		}

		/// <summary>
		/// Prints the REF entries of field 106 two per row, with the second entry offset by 98. An
		/// odd last entry takes the full width, 196, and its description wraps at 100 instead of
		/// 40. num holds the tallest description in the current pair, so the pair's row height is 5
		/// + num.
		/// </summary>
		private bool PrintRefLine(DynamicArray currentItem, int X)
		{
			if (currentItem.Value(106, X).StringValue == "")
			{
				return true;
			}
			// Fit check: one row of 5 per entry, plus 10 more when the count is odd.
			if (CheckForNewPage(currentItem.Value(106, X).count * 5 + currentItem.Value(106, X).count % 2 * 10))
			{
				return false;
			}
			int num = 0;
			for (int i = 1; i <= currentItem.Value(106, X).count; i++)
			{
				int num2 = (i - 1) % 2;
				int num3 = 0;
				int num4 = 40;
				int num5 = 98;
				if (num2 == 0 && i == currentItem.Value(106, X).count)
				{
					num4 = 100;
					num5 = 196;
				}
				float num6 = _segmentHeight + 1f;
				string text = DictionariesMethods.RefLookUpInDict(DictionariesEligibility.IDCode, currentItem.TextValue(106, X, i, 1).StringValue) + ":";
				oPrinter.DrawString(text, _labelFont, PaintBrush, 14 + 98 * num2, num6);
				float num7 = PrintForms.DefineRefPosition(text, 14f);
				oPrinter.DrawString(currentItem.TextValue(106, X, i, 2).StringValue, _dataFont, _blackBrush, num7 + (float)(98 * num2), num6);
				if (currentItem.TextValue(106, X, i, 3).StringValue != "")
				{
					oPrinter.DrawString("Description:", _labelFont, PaintBrush, 14 + 98 * num2, num6 + 5f);
					string[] array = StringFunc.Split(currentItem.TextValue(106, X, i, 3).StringValue, num4);
					foreach (string text2 in array)
					{
						num3 += 5;
						oPrinter.DrawString(text2, _dataFont, _blackBrush, 32 + 98 * num2, num6 + (float)num3);
					}
				}
				if (num3 > num)
				{
					num = num3;
				}
				// Example with 3 entries: entries 1 and 2 share a row, with one box at x 110 and
				// one at x 12. Entry 3 then gets a single full-width box.
				if (num2 == 1 || i == currentItem.Value(106, X).count)
				{
					oPrinter.DrawRectangle(DrawPen, 12 + 98 * num2, _segmentHeight, num5, 5 + num);
					if (num5 == 98)
					{
						oPrinter.DrawRectangle(DrawPen, 12f, _segmentHeight, num5, 5 + num);
					}
					_segmentHeight += 5 + num;
					num = 0;
				}
			}
			return true;
		}

		/// <summary>
		/// Prints the dates in field 107 at line X two per row. The qualifiers are in 108 and the
		/// values in 109 at the same subvalue position. The estimate is ceil(count / 2) × 5; for
		/// example, 3 dates give 1 × 5 + 1 × 5 = 10. The left entry draws a full-width frame and
		/// the right entry draws a half frame over it, which forms the divider.
		/// </summary>
		private bool PrintDtp(DynamicArray currentItem, int X)
		{
			if (currentItem.Value(107, X).StringValue == "")
			{
				return true;
			}
			if (CheckForNewPage(currentItem.Value(107, X).count / 2 * 5 + currentItem.Value(107, X).count % 2 * 5))
			{
				return false;
			}
			for (int i = 1; i <= currentItem.Value(107, X).count; i++)
			{
				int num = (i - 1) % 2;
				if (num == 0)
				{
					oPrinter.DrawRectangle(DrawPen, 12f, _segmentHeight, 196f, 5f);
				}
				else
				{
					oPrinter.DrawRectangle(DrawPen, 12 + 98 * num, _segmentHeight, 98f, 5f);
				}
				float num2 = _segmentHeight + 1f;
				oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.DateCode, currentItem.SubValue(107, X, i).StringValue) + ":", _labelFont, PaintBrush, 14 + 98 * num, num2);
				oPrinter.DrawString(StringFunc.DateFormat(currentItem.SubValue(108, X, i).StringValue, currentItem.SubValue(109, X, i).StringValue), _dataFont, _blackBrush, 60 + 98 * num, num2);
				if (num == 1 || i == currentItem.Value(107, X).count)
				{
					_segmentHeight += 5f;
				}
			}
			return true;
		}

		/// <summary>
		/// Prints each related entity of field 110 at line X in its own frame, checking fit for
		/// each one. _currentAddiEntity moves past each printed entity, so a page break continues
		/// at the next unprinted entity. The estimate is 15 base plus 10 for a provider block
		/// (field 114), 5 for each address line (111, 112) and the contact rows.
		/// </summary>
		private bool PrintAddiEntity(DynamicArray currentItem, int X)
		{
			int count = currentItem.Value(110, X).count;
			if (count == 0)
			{
				return true;
			}
			for (int i = _currentAddiEntity; i <= count; i++)
			{
				int num = 15;
				num += ((currentItem.SubValue(114, X, i).StringValue == "") ? 0 : 10);
				num += ((currentItem.SubValue(111, X, i).StringValue == "") ? 0 : 5);
				num += ((currentItem.SubValue(112, X, i).StringValue == "") ? 0 : 5);
				if (currentItem.TextValue(113, X, i, 1).StringValue != "" || currentItem.TextValue(113, X, i, 2).count != 0)
				{
					num += 5 + PrintForms.RowsCount(currentItem.TextValue(113, X, i, 2).count, 3);
				}
				if (CheckForNewPage(num))
				{
					return false;
				}
				float powY = _segmentHeight;
				_segmentHeight++;
				oPrinter.DrawString("Related Entity " + i, _dataFont, PaintBrush, 14f, _segmentHeight);
				// Text part 10 is the relationship code, part 1 the entity code, parts 8 and 9 the
				// ID qualifier and ID, and parts 3, 4, 5 and 7 the name parts passed to GetName.
				string stringValue = currentItem.TextValue(110, X, i, 10).StringValue;
				if (stringValue != "")
				{
					PrintLabel("Entity Relationship:", 112f);
					PrintText(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.EntityRelationship, stringValue), 142f);
				}
				_segmentHeight += 5f;
				PrintLabel("Entity Type:", 14f);
				PrintText(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.EntityCode, currentItem.TextValue(110, X, i, 1).StringValue), 32f);
				string text = DictionariesMethods.RefLookUpInDict(DictionariesEligibility.IDCode, currentItem.TextValue(110, X, i, 8).StringValue) + ":";
				PrintLabel(text, 112f);
				PrintText(currentItem.TextValue(110, X, i, 9).StringValue, PrintForms.DefineRefPosition(text, 112f));
				_segmentHeight += 5f;
				string name = GetName(currentItem.TextValue(110, X, i, 3).StringValue, currentItem.TextValue(110, X, i, 4).StringValue, currentItem.TextValue(110, X, i, 5).StringValue, currentItem.TextValue(110, X, i, 7).StringValue);
				PrintLabel("Name:", 14f);
				PrintText(name, 32f);
				_segmentHeight += 5f;
				PrintPrvEntity(currentItem, X, i);
				PrintN3andN4Entity(currentItem, X, i);
				PrintPerEntity(currentItem, X, i);
				oPrinter.DrawRectangle(DrawPen, 12f, powY, 196f, _segmentHeight - powY);
				_currentAddiEntity++;
			}
			_currentAddiEntity = 1;
			return true;
		}

		/// <summary>
		/// With the "PXC" qualifier, the code is looked up in the provider taxonomy, split at 50,
		/// and one row printed per piece. Any other qualifier prints as a label-and-ID pair on one
		/// row.
		/// </summary>
		private void PrintPrvEntity(DynamicArray currentItem, int X, int Y)
		{
			if (!(currentItem.TextValue(114, X, Y, 1).StringValue == ""))
			{
				PrintLabel("Provider Type:", 14f);
				PrintText(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.ProviderType, currentItem.TextValue(114, X, Y, 1).StringValue), 36f);
				if (currentItem.TextValue(114, X, Y, 2).StringValue == "PXC")
				{
					PrintLabel(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.IDCode, currentItem.TextValue(114, X, Y, 2).StringValue), 90f);
					string[] array = StringFunc.Split(DictionariesMethods.RefLookUpInDict(DictionariesEligibility.ProviderTaxonomy, currentItem.TextValue(114, X, Y, 3).StringValue), 50);
					foreach (string text in array)
					{
						PrintText(text, 120f);
						_segmentHeight += 5f;
					}
				}
				else
				{
					string text2 = DictionariesMethods.RefLookUpInDict(DictionariesEligibility.IDCode, currentItem.TextValue(114, X, Y, 2).StringValue) + ":";
					PrintLabel(text2, 112f);
					PrintText(currentItem.TextValue(114, X, Y, 3).StringValue, PrintForms.DefineRefPosition(text2, 112f));
					_segmentHeight += 5f;
				}
			}
		}

		/// <summary>
		/// Each contact in field 113 prints its name on one row. Its text parts after that come in
		/// pairs from part 2 on: a communication qualifier followed by a number. Pairs go into
		/// columns at x = 14 + 62 × num, and a row ends when the third column is used or the last
		/// pair is printed.
		/// </summary>
		private void PrintPerEntity(DynamicArray currentItem, int X, int Y)
		{
			int count = currentItem.SubValue(113, X, Y).count;
			if (count != 0)
			{
				for (int i = 1; i <= count; i++)
				{
					PrintLabel("Contact:", 14f);
					PrintText(currentItem.SubTextValue(113, X, Y, i, 1).StringValue, 32f);
					_segmentHeight += 5f;
					int num = 0;
					int num2 = currentItem.TextValue(113, X, Y, i).count;
					for (int j = 2; j <= num2; j += 2)
					{
						string stringValue = currentItem.SubTextValue(113, X, Y, i, j).StringValue;
						string text = DictionariesMethods.RefLookUpInDict(DictionariesEligibility.CommCode, stringValue) + ":";
						int num3 = 14 + 62 * num;
						PrintLabel(text, num3);
						string stringValue2 = currentItem.SubTextValue(113, X, Y, i, j + 1).StringValue;
						// Contains is a substring test on "TE FX WP", so codes that appear in that
						// text get phone formatting.
						if ("TE FX WP".Contains(stringValue))
						{
							stringValue2 = StringFunc.Phone(stringValue2);
						}
						PrintText(stringValue2, PrintForms.CountTextPos(text, num3));
						if (num == 2 || j >= num2 - 1)
						{
							_segmentHeight += 5f;
							num = 0;
						}
						num++;
					}
				}
			}
		}

		/// <summary>
		/// Prints nothing when both address parts are empty. The street line joins its
		/// Unidata.TM-separated parts with spaces. Country and subdivision go on the city row only
		/// when one of them has a value.
		/// </summary>
		private void PrintN3andN4Entity(DynamicArray currentItem, int X, int Y)
		{
			if (currentItem.TextValue(111, X, Y, 1).StringValue == "" && currentItem.TextValue(112, X, Y, 1).StringValue == "")
			{
				return;
			}
			if (currentItem.TextValue(111, X, Y, 1).StringValue != "")
			{
				oPrinter.DrawString("Address:", _labelFont, PaintBrush, 14f, _segmentHeight);
				oPrinter.DrawString(currentItem.SubValue(111, X, Y).StringValue.Replace(Unidata.TM, " "), _dataFont, _blackBrush, 32f, _segmentHeight);
				_segmentHeight += 5f;
			}
			if (!(currentItem.TextValue(112, X, Y, 1).StringValue == ""))
			{
				oPrinter.DrawString("City:", _labelFont, PaintBrush, 14f, _segmentHeight);
				oPrinter.DrawString(currentItem.TextValue(112, X, Y, 1).StringValue, _dataFont, _blackBrush, 25f, _segmentHeight);
				oPrinter.DrawString("State:", _labelFont, PaintBrush, 70f, _segmentHeight);
				oPrinter.DrawString(currentItem.TextValue(112, X, Y, 2).StringValue, _dataFont, _blackBrush, 80f, _segmentHeight);
				oPrinter.DrawString("Zip:", _labelFont, PaintBrush, 95f, _segmentHeight);
				oPrinter.DrawString(currentItem.TextValue(112, X, Y, 3).StringValue, _dataFont, _blackBrush, 102f, _segmentHeight);
				if (currentItem.TextValue(112, X, Y, 4).StringValue != "" || currentItem.TextValue(112, X, Y, 5).StringValue != "")
				{
					oPrinter.DrawString("Country:", _labelFont, PaintBrush, 125f, _segmentHeight);
					oPrinter.DrawString(currentItem.TextValue(112, X, Y, 4).StringValue, _dataFont, _blackBrush, 139f, _segmentHeight);
					oPrinter.DrawString("Subdivision:", _labelFont, PaintBrush, 150f, _segmentHeight);
					oPrinter.DrawString(currentItem.TextValue(112, X, Y, 5).StringValue, _dataFont, _blackBrush, 170f, _segmentHeight);
				}
				_segmentHeight += 5f;
			}
		}
	}
}
