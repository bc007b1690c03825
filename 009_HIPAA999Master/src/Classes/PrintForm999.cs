/*
 * Draws one Ack999, given through SetRecord, onto printer or PdfSharp pages. First comes a header
 * box with the group data. Then, for each transaction set, comes a box with its status and errors,
 * followed by one box per segment error listing its element errors. BeginPrint creates the fonts
 * and resets paging, PrintPage draws one page and returns false while more remain, and EndPrint
 * disposes the fonts. Between pages, firstError, _tsPrinted and currentSegment record where to
 * resume, and _segmentHeight is the vertical position of the next row.
 */
using System.Drawing.Printing;
using HIPAAUtilities;
using PdfSharp.Drawing;
using System;
using System.Drawing;
using DynamicArrayNamespace;
using HIPAAUtilities.Print;

// ReSharper disable once InconsistentNaming
namespace HIPAA999Master.Classes
{
  internal class PrintForm999 : PrintForms, IPrintForm
    {
    private readonly string _shortFileName;
    private Font _labelFont;
    private Font _labelFont2;
    private Font _dataFont;
    private Font _headerFont11pt;
    private Font _headerFont10pt;
    private Brush _blackBrush;
    /// <summary>
    /// Y position of the next row, advanced as rows are drawn and reset to 18 at the start of each
    /// page.
    /// </summary>
    public float _segmentHeight;
    private Ack999 _record;
    private bool _headerPrinted;
    /// <summary>
    /// Index in TS_List at which the next page resumes.
    /// </summary>
    private int firstError;
    /// <summary>
    /// True once the current set's own box is drawn, so a continued page goes straight to its
    /// remaining segments.
    /// </summary>
    private bool _tsPrinted;
    /// <summary>
    /// Index of the segment error to resume at within the current set; PrintTS resets it to 0 when
    /// a set finishes.
    /// </summary>
    private int currentSegment;

    public PrintForm999(string shortFileName)
      : base(Registry999.GetRegistryWrapper(), Log999.GetLog())
      {
      _shortFileName = shortFileName;
      }

    /// <summary>
    /// This form works on the Ack999 given through SetRecord, and reading this property always
    /// throws.
    /// </summary>
    public DynamicArray CurrentRecord
      {
      get { throw new NotSupportedException("Dynamic Array in 999 is not used"); }
      }

    public void BeginPrint(object sender, PrintEventArgs e)
      {
      BeginPrint();
      }

    public void EndPrint(object sender, PrintEventArgs e)
      {
      EndPrint();
      }

    public void PrintPage(object sender, PrintPageEventArgs e)
      {
      SetGraphics(e.Graphics);
      // PrintPage returns true when the record is finished, so more pages are requested while it
      // returns false.
      e.HasMorePages = !PrintPage();
      }

    /// <summary>
    /// Must run before PrintPage because the drawing helpers use the fonts created here. Resetting
    /// firstError and _headerPrinted lets the same record be drawn again from the top.
    /// </summary>
    public void BeginPrint()
      {
      SetFonts();
      firstError = 0;
      _headerPrinted = false;
      }

    protected void DrawLabel(string text, float posX)
      {
      oPrinter.DrawString(text, _labelFont, PaintBrush, posX, _segmentHeight);
      }

    protected void DrawText(string text, float posX)
      {
      oPrinter.DrawString(text, _dataFont, _blackBrush, posX, _segmentHeight);
      }

    /// <summary>
    /// Each page starts at 18, and the header appears only on the first page. When a set does not
    /// fit, its index is saved and false is returned, so the next call resumes there. Once all sets
    /// are drawn, RecordIsPrinted is raised with null data and true is returned.
    /// </summary>
    public bool PrintPage()
      {
      _segmentHeight = 18;
      if (!_headerPrinted)
        PrintHeader();
      for (var i = firstError; i < _record.TS_List.Count; i++)
        if (!PrintTS(_record.TS_List[i]))
          {
          firstError = i;
          return false;
          }
      OnRecordIsPrinted(new RecordPrintedEventArgs(null));
      return true;
      }

    public void EndPrint()
      {
      DisposeFonts();
      }

    public event EventHandler<RecordPrintedEventArgs> RecordIsPrinted;

    private void OnRecordIsPrinted(RecordPrintedEventArgs e)
      {
      RecordIsPrinted?.Invoke(this, e);
      }

    public void SetRecord(Ack999 ack)
      {
      _record = ack;
      }

    private void SetFonts()
      {
      _labelFont = new Font("Arial", (float) 8.7, FontStyle.Regular);
      _labelFont2 = new Font("Arial", (float) 8, FontStyle.Regular);
      _dataFont = new Font("Arial", (float) 8.7, FontStyle.Bold);
      _headerFont11pt = new Font("Arial", (float) 11, FontStyle.Bold);
      _headerFont10pt = new Font("Arial", 10, FontStyle.Bold);
      _blackBrush = Brushes.Black;
      }

    private void DisposeFonts()
      {
      _labelFont.Dispose();
      _labelFont2.Dispose();
      _dataFont.Dispose();
      _headerFont11pt.Dispose();
      _headerFont10pt.Dispose();
      }

    /// <summary>
    /// True when a block of the given height would pass 269. Example: at 260, a block of 16 ends at
    /// 276, so it needs a new page.
    /// </summary>
    private bool CheckForNewPage(int height)
      {
      return _segmentHeight + height > 269;
      }

    private void PrintHeader()
      {
      StringFormat stringFormat = new StringFormat {Alignment = StringAlignment.Center};
      // The header is drawn only on a record's first page; BeginPrint clears _headerPrinted for
      // each output of the record (printer and image both draw it).
      oPrinter.DrawString("Implementation Acknowledgment", new Font("Arial", 16, FontStyle.Bold), PaintBrush,
                          new RectangleF(8, 6, 200, 9), stringFormat);
      oPrinter.DrawLine(new Pen(PaintBrush), 8, 15, 208, 15);

      // Rows then advance by 5, with a larger gap after the transaction row; the filename row is
      // skipped when the name is empty.
      _segmentHeight = 18;
      if (_shortFileName != "")
        {
        DrawLabel("Filename:", 10);
        DrawText(_shortFileName, 40);
        _segmentHeight += 5;
        }
      DrawLabel("Trading Partner ID:", 10);
      DrawText(_record.SenderID, 40);
      DrawLabel("Document Date:", 110);
      DrawText(_record.SendTime.ToString("G"), 142);
      _segmentHeight += 5;
      DrawLabel("Transaction ID:", 10);
      DrawText(_record.TransactionControlNo, 40);
      DrawLabel("For Original Group Control No.:", 110);
      DrawText(_record.OriginalGroupControlNo, 155);
      _segmentHeight += 7;
      DrawLabel("Status:", 10);
      DrawText(DictionariesMethods.RefLookUpInDict(Dictionaries999.Status, _record.AckCode), 40);
      _segmentHeight += 5;
      DrawLabel("Included Transactions:", 10);
      DrawText(_record.IncludedTS.ToString(StringFunc.EngCulture), 45);
      DrawLabel("Received Transactions:", 73);
      DrawText(_record.ReceivedTS.ToString(StringFunc.EngCulture), 108);
      DrawLabel("Accepted Transactions:", 136);
      DrawText(_record.AcceptedTS.ToString(StringFunc.EngCulture), 171);
      _segmentHeight += 5;
      if (_record.ErrorCodes != null && _record.ErrorCodes.Count > 0)
        {
        oPrinter.DrawString("Functional Group Syntax Errors:", _headerFont10pt, PaintBrush, 10, _segmentHeight);
        _segmentHeight += 5;
        foreach (string currentCode in _record.ErrorCodes)
          {
          DrawText(
            DictionariesMethods.RefLookUpInDict(Dictionaries999.SyntaxErrorsFuncGroup, currentCode),
            15);
          _segmentHeight += 5;
          }
        }
      // The box runs from y 5 down to the current row position, enclosing every header row; 5 more
      // leaves a gap before the first set.
      oPrinter.DrawRectangle(DrawPen, 8, 5, 200, _segmentHeight - 5);
      _segmentHeight += 5;
      _headerPrinted = true;
      }

    /// <summary>
    /// Returns false when the page is full, leaving _tsPrinted and currentSegment set so the next
    /// page continues the same set. Returns true after the set's last segment and resets both for
    /// the next set.
    /// </summary>
    private bool PrintTS(AK2 currentTS)
      {
      if (!_tsPrinted)
        {
        // Estimated height of the set's own box: 6, plus 5 per error code and 5 for the heading.
        // Example: two codes give 6 + 15 = 21. If that does not fit, nothing is drawn and the
        // whole box moves to the next page.
        int errorsCount = currentTS.ErrorCodes == null ? 0 : currentTS.ErrorCodes.Count*5 + 5;
        int additionalHeigth = 6 + errorsCount;
        if (CheckForNewPage(additionalHeigth))
          return false;
        float posY = _segmentHeight;
        _segmentHeight++;
        DrawLabel("Response for Transaction Set with Control No.", 10);
        DrawText(currentTS.OriginalTransactionControlNo, 78);
        DrawLabel("Status:", 130);
        DrawText(
          DictionariesMethods.RefLookUpInDict(Dictionaries999.Status, currentTS.AckCode), 140);
        _segmentHeight += 5;
        if (currentTS.ErrorCodes != null && currentTS.ErrorCodes.Count > 0)
          {
          oPrinter.DrawString("Transaction Set Syntax Errors:", _headerFont10pt, PaintBrush, 10,
                              _segmentHeight);
          _segmentHeight += 5;
          foreach (string currentError in currentTS.ErrorCodes)
            {
            DrawText(
              DictionariesMethods.RefLookUpInDict(Dictionaries999.SyntaxErrorsTS, currentError),
              15);
            _segmentHeight += 5;
            }
          }
        _tsPrinted = true;
        oPrinter.DrawRectangle(DrawPen, 8, posY, 200, _segmentHeight - posY);
        }

      // A segment box is never split across pages. It moves whole to the next page when it does
      // not fit; one taller than a whole page is drawn from the top of a fresh page.
      for (int i = currentSegment; i < currentTS.SegmentErrors.Count; i++)
        {
        IK3 currentSegment = currentTS.SegmentErrors[i];
        // Each element error is budgeted 10, covering its main row and an optional position row.
        int additionalHeight = 6 + currentSegment.ElementErrors.Count*10;
        if (CheckForNewPage(additionalHeight) && _segmentHeight > 18)
          {
          this.currentSegment = i;
          return false;
          }
        float posY = _segmentHeight;
        _segmentHeight++;
        DrawLabel("Line:", 10);
        DrawText(currentSegment.SegmentPosition.ToString(StringFunc.EngCulture), 18);
        DrawLabel("Segment:", 35);
        DrawText(currentSegment.SegmentID, 50);
        if (currentSegment.ErrorCode != "")
          {
          DrawLabel("Error:", 80);
          DrawText(
            DictionariesMethods.RefLookUpInDict(Dictionaries999.SyntaxErrorsSegment, currentSegment.ErrorCode), 90);
          }
        _segmentHeight += 5;
        foreach (IK4 currentElement in currentSegment.ElementErrors)
          {
          DrawLabel("Error in element:", 25);
          DrawText(currentElement.ElementPosition.ToString(StringFunc.EngCulture), 50);
          if (currentElement.CopyOfElement != "")
            {
            DrawLabel("Value:", 60);
            DrawText(currentElement.CopyOfElement, 70);
            }
          DrawLabel("Error:", 100);
          DrawText(
            DictionariesMethods.RefLookUpInDict(Dictionaries999.SyntaxErrorsElement, currentElement.ErrorCode), 110);
          _segmentHeight += 5;
          // Component and repetition positions share one extra row, so it is added only once when
          // either is present.
          int addHeight = 0;
          if (currentElement.ComponentDataElementPosition > 0)
            {
            DrawLabel("Position in composite element:", 73);
            DrawText(currentElement.ComponentDataElementPosition.ToString(StringFunc.EngCulture), 120);
            addHeight = 5;
            }
          if (currentElement.RepeatingDataElementPosition > 0)
            {
            DrawLabel("Position in repeating:", 136);
            DrawText(currentElement.RepeatingDataElementPosition.ToString(StringFunc.EngCulture), 170);
            addHeight = 5;
            }
          _segmentHeight += addHeight;
          }
        oPrinter.DrawRectangle(DrawPen, 8, posY, 200, _segmentHeight - posY);
        }
      // After the set is finished, a gap of one unit and the reset state let the next set start
      // with its own box.
      _segmentHeight++;
      _tsPrinted = false;
      currentSegment = 0;
      return true;
      }

    /// <summary>
    /// These forward to the base class overloads so the form can draw on either GDI+ or PdfSharp
    /// graphics.
    /// </summary>
    void IPrintForm.SetGraphics(Graphics gr)
      {
      SetGraphics(gr);
      }

    void IPrintForm.SetGraphics(XGraphics gr)
      {
      SetGraphics(gr);
      }
    }
  }
