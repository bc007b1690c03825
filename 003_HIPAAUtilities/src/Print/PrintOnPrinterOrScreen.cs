/*
 * Shared base for printer and preview output. It builds one PrinterSettings and PageSettings pair
 * when constructed, then attaches that pair, together with the form's print handlers, to each
 * PrintDocument it is given. The printer comes from the PrinterName registry value when that names
 * a valid printer; otherwise the system default stays.
 */
using System.Drawing.Printing;

namespace HIPAAUtilities.Print
{
    /// <summary>
    /// Parent Class for PrintPrinter and PrintScreen
    /// mostly PrintDocuments for printing on printer or previewing on screen are created here
    /// </summary>
    public abstract class PrintOnPrinterOrScreen : PrintVariant
    {
        public PrinterSettings DefaultPrinterSettings;
        public PageSettings DefaultPageSettings;

        protected PrintOnPrinterOrScreen()
        {
            InitializePrinterSettings();
        }

        private void InitializePrinterSettings()
        {
            DefaultPrinterSettings = new PrinterSettings();
            var reg = RegistryUtil.GetRegistryWrapper();

            var newPrinterName = reg.RegistryValue("PrinterName");
            if (!string.IsNullOrEmpty(newPrinterName))
            {
                ChangePrinterSettings(newPrinterName);
            }

            // PaperSize is measured in hundredths of an inch, so 850 by 1100 is 8.5 by 11 inch
            // Letter, printed in portrait.
            DefaultPageSettings = new PageSettings(DefaultPrinterSettings)
                                    {
                                        Landscape = false,
                                        PaperSize = new PaperSize("Letter", 850, 1100)
                                    };
        }

        protected void ChangePrinterSettings(string printerName)
        {
            var oldPrinterName = DefaultPrinterSettings.PrinterName;
            DefaultPrinterSettings.PrinterName = printerName;
            // An invalid name is rolled back, so the settings keep the last valid printer.
            if (!DefaultPrinterSettings.IsValid)
            {
                DefaultPrinterSettings.PrinterName = oldPrinterName;
            }
        }

        protected void SetPrintDocumentEvents(IPrintForm form, PrintDocument docToPrint)
        {
            docToPrint.PrinterSettings = DefaultPrinterSettings;
            docToPrint.DefaultPageSettings = DefaultPageSettings;
            // The form's handlers drive the output: BeginPrint and EndPrint frame the job, and
            // PrintPage is raised once per page.
            docToPrint.PrintPage += form.PrintPage;
            docToPrint.BeginPrint += form.BeginPrint;
            docToPrint.EndPrint += form.EndPrint;
        }
    }
}
