/*
 * Renders an array of text lines into a Letter-size PDF and saves it to a file. Long lines are
 * wrapped into pieces of at most 125 characters, preferring to break at spaces or punctuation. The
 * text is bold 9-point, 12 points apart, at most 62 lines per page, and a new page begins when the
 * count is reached. Print returns false when an exception reaches it; errors during saving are
 * logged inside SavePDFDocument and are not passed back.
 */
using HIPAAUtilities;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.IO;

namespace EDI_Exchange.Classes
{
  internal class PrintReportInPdf
  {
    public bool Print(string fileName, string[] lines)
    {
      try
      {
        PdfDocument pdfDocument = new PdfDocument();

        XGraphics gfx = null;
        int linesCount;
        int yPoint;
        PdfPage page = AddPage(pdfDocument, ref gfx, out linesCount, out yPoint);
        // With a 12-point step from y = 20, the 62nd line starts at y = 20 + 61 × 12 = 752.
        int maxLinesPerPage = 62;

        // A font resolver is installed only when none is set, so a resolver already registered for
        // the process is kept.
        PdfSharp.Fonts.GlobalFontSettings.FontResolver = PdfSharp.Fonts.GlobalFontSettings.FontResolver ?? new HIPAAUtilities.Print.FontConfigFontResolver();
        XFont font = new XFont("Microsoft Sans Serif", 9, XFontStyleEx.Bold);

        foreach (string line in lines)
        {
          string[] parts = Split(line, 125);
          foreach (string part in parts)
          {
            // Empty pieces are skipped, so blank input lines take no vertical space in the PDF.
            if (part.Length == 0)
              continue;

            if (linesCount == maxLinesPerPage)
              page = AddPage(pdfDocument, ref gfx, out linesCount, out yPoint);

            gfx.DrawString(part, font, XBrushes.Black,
              new XRect(40, yPoint, page.Width.Point, page.Height.Point),
              XStringFormats.TopLeft);
            yPoint = yPoint + 12;
            linesCount++;
          }
        }
        SavePDFDocument(pdfDocument, fileName);
      }
      catch (Exception exception)
      {
        LogExchange.Instance.ErrorMessage(exception);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Example with length 10 and "hello world, foo": the first chunk "hello worl" breaks at the
    /// last space (index 5), giving "hello"; the rest, trimmed, is "world, foo", which breaks at
    /// index 6, giving "world,"; "foo" fits and ends the loop. The result is ["hello", "world,",
    /// "foo"].
    /// </summary>
    public static string[] Split(string strToSplit, int length)
    {
      if (length >= strToSplit.Length)
      {
        return new string[] { strToSplit };
      }

      List<string> strs = new List<string>();
      while (!string.IsNullOrEmpty(strToSplit))
      {
        if (length <= strToSplit.Length)
        {
          string str = strToSplit.Substring(0, length);
          // True when the chunk ends in whitespace. Such a chunk is kept whole, and the remainder
          // after it is trimmed.
          bool isWhiteSpace = length > str.TrimEnd().Length;
          if (isWhiteSpace)
          {
            strs.Add(str);
            if (strToSplit.Length > str.Length)
            {
              strToSplit = strToSplit.Substring(str.Length).Trim();
            }
          }
          else
          {
            int prevBreakChar = length;
            // splitted at the point if we has some break characters
            int lastIndexWhiteSpace = str.LastIndexOfAny(new[] { ' ', ':', ',', '.', ']' });
            // A break at index 0 is ignored, so the piece is never empty. The break character is
            // cut off the current piece, so ':', ',', '.' and ']' start the next piece before the
            // trim.
            if (lastIndexWhiteSpace > 0)
              prevBreakChar = lastIndexWhiteSpace;
            strs.Add(str.Substring(0, prevBreakChar).Trim());
            if (strToSplit.Length > prevBreakChar)
            {
              strToSplit = strToSplit.Substring(prevBreakChar).Trim();
            }
            else
            {
              break;
            }
          }
        }
        else
        {
          strs.Add(strToSplit.Trim());
          break;
        }
      }
      string[] resStr = new string[strs.Count];
      strs.CopyTo(resStr);
      return resStr;
    }

    /// <summary>
    /// Disposes the previous page's graphics before creating one for the new page. It resets the
    /// line count to 0 and the drawing position to y = 20 through the out parameters.
    /// </summary>
    static PdfPage AddPage(PdfDocument _pdfDocument, ref XGraphics gfx, out int linesCount, out int yPoint)
    {
      if (gfx != null)
        gfx.Dispose();   // Desponse the object
      PdfPage page = _pdfDocument.AddPage();
      page.Size = PdfSharp.PageSize.Letter;
      gfx = XGraphics.FromPdfPage(page);
      linesCount = 0;
      yPoint = 20;
      return page;
    }

    private void SavePDFDocument(PdfDocument pdfDocument, string fileName)
    {
      try
      {
        pdfDocument.Info.Creator = "HIPAASuite";
        // Content-stream compression follows the registry flag UsePdfCompression.
        pdfDocument.Options.CompressContentStreams = ((HIPAABase.RegistryBase)RegistryUtil.GetRegistryWrapper()).BooleanValue("UsePdfCompression");
        if (pdfDocument.PageCount > 0)
        {
          pdfDocument.Save(fileName);
        }
        pdfDocument.Dispose();
      }
      catch (IOException ioException)
      {
        LogExchange.Instance.ErrorMessage(ioException.Message, "Error");
      }
      catch (Exception exception)
      {
        LogExchange.Instance.ErrorMessage(exception);
      }
    }
  }
}
