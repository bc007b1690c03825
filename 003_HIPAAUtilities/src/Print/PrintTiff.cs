/*
 * Renders forms into TIFF images through TiffUtil, as either one file per record or one multi-page
 * file for the whole run. Print opens the file and stores the form in Form for the page loop. The
 * form then draws pages until PrintPage reports completion, and image info is written for each
 * printed record. Per-record files are closed after each Print, while the shared file stays open
 * until Finish or Stop.
 */
using DynamicArrayNamespace;
using System;
using System.Drawing;

namespace HIPAAUtilities.Print
{
    public class PrintTiff: PrintTiffOrPdf
    {
        private readonly TiffUtil _tiff;

        private bool _printFailed;


        public PrintTiff(LogUtil log, IImagePathProvider pathProvider, IImageInfoProvider infoProvider)
            : base(pathProvider, infoProvider)
        {
            _log = log;
            pathProvider.SetImageFormat("TIF");

            var reg = RegistryUtil.GetRegistryWrapper();
            _tiff = new TiffUtil(reg);
        }

        private void PrintPagesInTiff()
        {
            if (StopFlag)
            {
                return; // jump out
            }

            var newTiffImage = _tiff.NewImage();

            var printResult = true;

            // Drawing is measured in millimetres. A stop between steps skips the rest of the page,
            // including saving it.
            using (var graph = Graphics.FromImage(newTiffImage))
            {
                graph.PageUnit = GraphicsUnit.Millimeter;

                if (!StopFlag)
                { Form.SetGraphics(graph); }

                if (!StopFlag)
                { printResult = Form.PrintPage(); }


                if (!StopFlag)
                { _tiff.SavePageToTiff(newTiffImage); }

            }

            newTiffImage.Dispose();

            if (StopFlag)
            {
                return; // jump out
            }

            // False from PrintPage means more pages follow, so the method recurses once per extra
            // page, each time on a new image.
            if (!printResult)
            {
                PrintPagesInTiff();
            }
        }

        private void PrintInTiff()
        {
            if (StopFlag)
            {
                return; // jump out
            }

            try
            {

                if (!StopFlag)
                { PrintPagesInTiff(); }
            }
            catch (Exception e)
            {
                // The error is recorded in _printFailed instead of being thrown. Print therefore
                // still calls EndPrint, closes a per-record file and detaches the handler before
                // returning false.
                _log.ErrorMessage(e);
                _printFailed = true;
            }
        }

        public override bool Initialize()
        {
            if (!base.Initialize())
            {
                return false;
            }

            try
            {
                _tiff.Initialize();
                return true;
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
        }

        public override bool Print(IPrintForm form)
        {
            try
            {
                if (StopFlag)
                {
                    return true; // jump out
                }

                if (PageForEachClaim)
                {
                    _imagePathProvider.GenerateImageFileName(form.CurrentRecord);

                }

                // The path and the per-record flag go to TiffUtil; a false result skips this
                // record.
                if (!_tiff.OpenFileTiff(_imagePathProvider.Path, PageForEachClaim, _log))
                {
                    return false;
                }

                // Form must be set before PrintInTiff, because the page loop reads the field
                // rather than the parameter.
                Form = form;

                form.RecordIsPrinted += FormOnRecordIsPrinted;

                form.BeginPrint();
                _printFailed = false;
                PrintInTiff();
                form.EndPrint();

                if (PageForEachClaim)
                {
                    _tiff.CloseFileTiff();
                }

                form.RecordIsPrinted -= FormOnRecordIsPrinted;
                Form = null;
                ClearMemory();

                if (_printFailed)
                {
                    return false;
                }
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
            if (recordPrintedEventArgs.Record == null)
            {
                return;
            }
            // Unlike the PDF path, no keywords are stored; only the image info is written.
            WriteImageInfo(recordPrintedEventArgs.Record);
        }

        public override void Finish()
        {
            if (PageForEachClaim)
            {
                // Per-record files were already closed in Print.
                return;
            }

            _tiff.CloseFileTiff();

            ClearMemory();
        }

        public override void Stop()
        {
            base.Stop();
            // Stop closes the file in both modes.
            _tiff.CloseFileTiff();
            ClearMemory();
        }
    }
}
