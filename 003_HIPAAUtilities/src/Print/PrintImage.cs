/*
 * Chooses TIFF or PDF output from the ImageFormat registry value and forwards each call to the
 * chosen processor. Initialize must succeed before Print, Finish or Stop, because those
 * dereference the processor it creates. Print turns any exception from the processor into a logged
 * false result.
 */
using System;
using DynamicArrayNamespace;

namespace HIPAAUtilities.Print
{
    public class PrintImage: PrintVariant
    {
        protected string _imageFormat;
        private PrintTiffOrPdf _prntImage;
        private readonly LogUtil _log;
        private readonly IImagePathProvider _pathProvider;

        private readonly IImageInfoProvider _infoProvider;

        public PrintImage(LogUtil log, IImagePathProvider imagePathProvider, IImageInfoProvider infoProvider)
        {
            _log = log;
            _pathProvider = imagePathProvider;
            _infoProvider = infoProvider;

        }

        private bool InitializeImageSettings()
        {
            try
            {
                // Any failure while reading the registry or building the processor is swallowed
                // and reported only as false.
                var reg = RegistryUtil.GetRegistryWrapper();

                _imageFormat = "";
                if (reg["ImageFormat"] != null)
                {
                    _imageFormat = (string)reg["ImageFormat"];
                }
                if (string.IsNullOrEmpty(_imageFormat))
                {
                    _log.ErrorMessage("Image format is not set!");
                    return false;
                }

                // Matching is exact and case-sensitive: only "TIFF" and "PDF" are accepted, and
                // any other text is logged as an unset format.
                switch (_imageFormat)
                {
                    case "TIFF":
                        _prntImage = new PrintTiff(_log, _pathProvider, _infoProvider);
                        break;
                    case "PDF":
                        _prntImage = new PrintPdf(_log, _pathProvider, _infoProvider);
                        break;
                    default:
                        _log.ErrorMessage("Image format is not set!");
                        return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override bool Initialize()
        {

            if (!InitializeImageSettings())
            {

                return false;
            }

            // Choosing a format is not enough on its own. The chosen processor also reads its own
            // settings and output folder, and a failure there aborts initialization.
            if (!_prntImage.Initialize())
            {

                return false;
            }
            return true;
        }

        public override bool Print(IPrintForm form)
        {
            try
            {
                return _prntImage.Print(form);
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
        }

        public override void Finish()
        {
            _prntImage.Finish();
        }

        public override void Stop()
        {
            _prntImage.Stop();
        }
    }
}
