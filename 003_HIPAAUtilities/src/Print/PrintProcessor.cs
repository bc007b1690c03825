/*
 * Routes each form to screen preview, to the printer, to an image file, or to printer and image
 * together. SetTypeOfPrinting or SetPreviewType must run first: each records the mode, writes it
 * to the OutputMode registry value and initializes the processors it needs. Print, Stop and Finish
 * then use only the preview in Screen mode, and otherwise each processor still present. A
 * processor whose Print fails is dropped, so later records skip it.
 */
using System;

namespace HIPAAUtilities.Print
{
    /// <summary>
    /// calls the appropriate processors. called from Fill()
    /// </summary>
    public class PrintProcessor
    {
        /// <summary>
        /// Holds "Printer", "Image" or "Screen". A later flag in SetTypeOfPrinting overrides an
        /// earlier one, so Screen wins over Image, and Image wins over Printer.
        /// </summary>
        private string _typeOfPrinting; // printer, screen or image
        private readonly PrintScreen _prntScreen; // for printing on the screen
        private PrintPrinter _prntPrinter; // for printing on the printer
        private PrintImage _prntImage; // for printing in an image

        private readonly LogUtil _log;

        public PrintProcessor(LogUtil log, bool showNextButtonInPreview)
        {
            _log = log;
            _prntScreen = new PrintScreen(_log, "openingafile.htm", showNextButtonInPreview);
        }

        public void Stop()
        {
            if (_typeOfPrinting == "Screen")
            {
                _prntScreen.Stop();
            }
            else
            {
                if (_prntPrinter != null)
                {
                    _prntPrinter.Stop();
                }

                if (_prntImage != null)
                {
                    _prntImage.Stop();
                }
            }

        }

        public void Finish()
        {
            if (_typeOfPrinting == "Screen")
            {
                _prntScreen.Finish();
            }
            else
            {
                if (_prntPrinter != null)
                {
                    _prntPrinter.Finish();
                }

                if (_prntImage != null)
                {
                    _prntImage.Finish();
                }
            }
        }

        public bool SetTypeOfPrinting(IImagePathProvider provider, IImageInfoProvider infoProvider, bool needToPrintForm, bool needToCreateImage, bool needToShowOnScreen, string printerNameFromCL = "")
        {
            try
            {
                // no sense to initalize processors
                if (!needToPrintForm && !needToCreateImage && !needToShowOnScreen)
                {
                    return true;
                }

                _typeOfPrinting = "";

                if (needToPrintForm)
                {
                    _typeOfPrinting = "Printer";

                }

                if (needToCreateImage) // can be printing on printer and creating an image
                {
                    _typeOfPrinting = "Image";
                }


                // For example, printer plus preview gives mode Screen. The printer is still
                // initialized below, but Print then uses only the preview.
                if (needToShowOnScreen) // som can say - I want print and use preview
                {
                    _typeOfPrinting = "Screen";

                }

                var reg = RegistryUtil.GetRegistryWrapper();
                reg["OutputMode"] = _typeOfPrinting;

                _prntPrinter = null;
                _prntImage = null;

                if (needToShowOnScreen)
                {
                    _prntScreen.ShowModal = true;
                    if (!_prntScreen.Initialize())
                    {
                        return false;
                    }
                }

                // Initialization stops at the first failure, so if the printer fails, the image
                // processor is never created.
                if (needToPrintForm)
                {
                    _prntPrinter = new PrintPrinter(_log, provider.ShortFileName) { PrinterNameFromCommandLine = printerNameFromCL };
                    if (!_prntPrinter.Initialize())
                    {
                        _prntPrinter = null;
                        return false;
                    }
                }
                if (needToCreateImage)
                {
                    _prntImage = new PrintImage(_log, provider, infoProvider);
                    if (!_prntImage.Initialize())
                    {
                        _prntImage = null;
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
            return true;
        }


        public bool SetPreviewType(bool showModal = true, System.Windows.Forms.IWin32Window owner = null)
        {
            try
            {
                // Preview mode discards any printer or image processor set up earlier.
                _typeOfPrinting = "Screen";

                var reg = RegistryUtil.GetRegistryWrapper();

                reg["OutputMode"] = _typeOfPrinting;

                _prntPrinter = null;
                _prntImage = null;
                _prntScreen.ShowModal = showModal;


                if (!_prntScreen.Initialize())
                {
                    return false;
                }

            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
            return true;
        }


        public bool Print(IPrintForm form)
        {
            // Screen mode returns the preview's result and ignores the other processors even when
            // they exist.
            if (_typeOfPrinting == "Screen")
            {
                return _prntScreen.Print(form);
            }

            // With neither processor present, the result is true.
            var result = true;

            if (_prntPrinter != null)
            {
                var res = _prntPrinter.Print(form);
                // The result is false if either processor failed on this record. For example, if
                // the image fails while the printer succeeds, false is returned now and later
                // records go only to the printer.
                result &= res;
                if (!res)
                {
                    _prntPrinter = null;
                }
            }

            if (_prntImage != null)
            {
                var res = _prntImage.Print(form);
                result &= res;
                if (!res)
                {
                    _prntImage = null;
                }
            }

            return result;


        }
    }
}
