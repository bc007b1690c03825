/*
 * Renders forms into PDF, either one file per record or one shared file for the whole run. Print
 * opens a document when needed and lets the form draw pages through PrintPagesPdf until it reports
 * completion. While its handler is attached, it writes keywords and image info for each printed
 * record. Per-record documents are saved at the end of each Print; a shared document is saved and
 * reopened every SaveInterval pages and saved a last time in Finish. Stop only sets the flag,
 * which ends page output and keeps later saves from writing the file.
 */
using DynamicArrayNamespace;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Drawing;
using System;

namespace HIPAAUtilities.Print
{
    /// <summary>
    /// processor for printing in Pdf
    /// </summary>
    public class PrintPdf : PrintTiffOrPdf
    {
        private PdfDocument _pdfDocument;

        private bool _useCompression;

        /// <summary>
        /// Counts pages added since the document was last started or saved, not the total in the
        /// file.
        /// </summary>
        private int _pageCount;

        private const int SaveInterval = 1000; //PDF pages


        public PrintPdf(LogUtil log, IImagePathProvider imagePathProvider, IImageInfoProvider infoProvider)
            : base(imagePathProvider, infoProvider)
        {
            _log = log;
            imagePathProvider.SetImageFormat("PDF");
            // The font resolver is a process-wide PDFsharp setting, so creating any PrintPdf
            // replaces it for all PDF output.
            PdfSharp.Fonts.GlobalFontSettings.FontResolver = new FontConfigFontResolver();
        }

        public override bool Initialize()
        {

            var result = base.Initialize();
            if (result)
            {

                var reg = RegistryUtil.GetRegistryWrapper();

                _useCompression = false;
                if (reg["UsePdfCompression"] != null)
                {
                    // Compression is off unless the UsePdfCompression value exists, and that value
                    // is read only when base initialization succeeded.
                    _useCompression = Convert.ToBoolean(reg["UsePdfCompression"]);
                }
            }

            _pageCount = 0;

            return result;
        }

        /// <summary>
        /// gets the form and calls it for printing every page
        /// </summary>
        private void PrintPagesPdf(IPrintForm form)
        {
            if (StopFlag)
            {
                return;
            }

            // Every page is Letter size, and the form draws on it through the XGraphics passed in
            // by SetGraphics.
            var pdfPage = _pdfDocument.AddPage();
            pdfPage.Size = PageSize.Letter;

            var graph = XGraphics.FromPdfPage(pdfPage);

            _pageCount++;

            form.SetGraphics(graph);

            var printResult = form.PrintPage();

            if (StopFlag)
            {
                return; // jump out
            }

            // PrintPage returns false while the record still has content, so the method recurses
            // once per extra page: a three-page record nests three calls.
            if (!printResult)
            {
                PrintPagesPdf(form);
            }
        }

        /// <summary>
        /// calls the function for printing in PDF itself
        /// </summary>
        public override bool Print(IPrintForm form)
        {
            try
            {
                if (StopFlag)
                {
                    return true; // jump out
                }

                // In per-record mode each call makes a new file name from the current record and
                // starts an empty document.
                if (PageForEachClaim)
                {
                    StartPDFDocument(form);

                }
                if (_pdfDocument == null)
                {
                    _pdfDocument = new PdfDocument();
                }

                // The handler is attached only around this record's output, so keywords and info
                // files are written only for records printed by this call.
                form.RecordIsPrinted += FormOnRecordIsPrinted;

                form.BeginPrint();
                if (!StopFlag)
                {
                    PrintPagesPdf(form);
                }
                form.EndPrint();

                if (PageForEachClaim)
                {
                    SavePDFDocument(true);

                }
                else
                {
                    // In shared mode the file is written once the pages since the last save reach
                    // SaveInterval. For example, a record that takes the count from 998 to 1003
                    // triggers a save. The file is then reopened in Modify mode so that later
                    // pages are appended to it.
                    if (_pageCount >= SaveInterval)
                    {
                        SavePDFDocument(false);
                        _pdfDocument = PdfReader.Open(_imagePathProvider.Path, PdfDocumentOpenMode.Modify);
                    }
                }

                form.RecordIsPrinted -= FormOnRecordIsPrinted;

            }
            catch (ApplicationException e)
            {
                _log.ErrorMessage(e.Message);
                return false;
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
            return true;
        }

        private void FormOnRecordIsPrinted(object sender, RecordPrintedEventArgs recordPrintedEventArgs)
        {
            if (_infoProvider == null)
            {
                return;
            }
            if (recordPrintedEventArgs.Record == null)
            {
                return;
            }

            try
            {
                InfoKeywords(recordPrintedEventArgs.Record);
                WriteImageInfo(recordPrintedEventArgs.Record);
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
            }
        }

        private void InfoKeywords(DynamicArray currentRecord)
        {
            if (_infoProvider == null)
            {
                return;
            }

            if (currentRecord == null)
            {
                return;
            }
            try
            {
                // Keywords are set once per document, from the first record printed into it; later
                // records leave them as they are.
                if (!string.IsNullOrEmpty(_pdfDocument.Info.Keywords))
                {
                    return;
                }

                _pdfDocument.Info.Keywords =
                    _infoProvider.ImageInfoKeywords(_imagePathProvider.ShortFileName, _imagePathProvider.Path, currentRecord);
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
            }
        }

        private void StartPDFDocument(IPrintForm form)
        {
            _imagePathProvider.GenerateImageFileName(form.CurrentRecord);

            _pdfDocument = new PdfDocument();
            _pageCount = 0;
        }

        private void SavePDFDocument(bool showMessageInLog)
        {
            try
            {
                _pdfDocument.Info.Creator = "HIPAASuite";
                _pdfDocument.Options.CompressContentStreams = _useCompression;

                // An empty or stopped document is not written, but it is still disposed and the
                // page count is reset.
                if (_pdfDocument.PageCount > 0 && !StopFlag)
                {
                    _pdfDocument.Save(_imagePathProvider.Path);
                }

                _pdfDocument.Dispose();
                ClearMemory();
                _pageCount = 0;
                if (showMessageInLog)
                {
                    _log.LogEvent("\tThe file '" + _imagePathProvider.Path + "' has been created");
                }
            }
            catch (Exception e)
            {
                _log.LogEvent("\tThe file '" + _imagePathProvider.Path + "' has NOT been created.");
                _log.ErrorMessage(e);
            }
        }

        public override void Finish()
        {
            // Shared-mode output is written only here, or earlier at each SaveInterval.
            if (!PageForEachClaim)
            {
                SavePDFDocument(true);
            }
            // when saving for each claim, the document is saved after every record - so there is no need to save it here
        }
    }
}
