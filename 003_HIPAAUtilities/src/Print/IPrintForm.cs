/*
 * Describes a record printer that can be driven two ways: as PrintDocument event handlers, or
 * through direct BeginPrint, PrintPage and EndPrint calls. SetGraphics supplies either a GDI+
 * Graphics or a PdfSharp XGraphics surface, and RecordIsPrinted reports printed records.
 */
using DynamicArrayNamespace;
using PdfSharp.Drawing;
using System;
using System.Drawing.Printing;

namespace HIPAAUtilities.Print
{
    public interface IPrintForm
    {
        DynamicArray CurrentRecord { get; }

        void BeginPrint(object sender, PrintEventArgs e);

        event EventHandler<RecordPrintedEventArgs> RecordIsPrinted;

        void EndPrint(object sender, PrintEventArgs e);
        void PrintPage(object sender, PrintPageEventArgs e);
        void SetGraphics(System.Drawing.Graphics gr);
        void SetGraphics(XGraphics gr);
        void BeginPrint();
        bool PrintPage();
        void EndPrint();
    }
}
