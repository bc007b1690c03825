/*
 * Sends each record's form to the configured printer as a separate print job named after the input
 * file.
 */
using System;
using System.Drawing.Printing;

namespace HIPAAUtilities.Print
{
    /// <summary>
    /// processor for printing on the printer
    /// </summary>
    public class PrintPrinter : PrintOnPrinterOrScreen
    {
        /// <summary>
        /// StandardPrintController prints without a progress dialog. Initialize creates it, and
        /// every document created afterwards reuses it.
        /// </summary>
        private StandardPrintController _standardPrintController;

        private readonly LogUtil _log;

        public string PrinterNameFromCommandLine
        {
            set
            {
                // An empty name keeps the registry or default printer, and ChangePrinterSettings
                // ignores a name that is not a valid printer.
                if (!string.IsNullOrEmpty(value))
                {
                    ChangePrinterSettings(value);
                }
            }
        }

        protected string _shortFileName;

        public PrintPrinter(LogUtil log, string shortFileName)
        {
            _log = log;
            _shortFileName = shortFileName;
        }

        public override bool Initialize()
        {
            StopFlag = false;
            _standardPrintController = new StandardPrintController();
            return true;
        }

        public override bool Print(IPrintForm form)
        {
            try
            {
                if (StopFlag)
                {
                    return true; // jump out
                }

                var docToPrint = new PrintDocument
                                    {
                                        PrintController = _standardPrintController
                                    };

                SetPrintDocumentEvents(form, docToPrint);
                docToPrint.DocumentName = _shortFileName;
                
                if (!StopFlag)
                {
                    // Print blocks while the document raises BeginPrint, PrintPage and EndPrint on
                    // the form.
                    docToPrint.Print();
                }

                docToPrint.Dispose();
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Nothing is left to finish, because each job is complete when Print returns.
        /// </summary>
        public override void Finish()
        {
        }


    }
}
