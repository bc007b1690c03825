/*
 * Common base for TIFF and PDF output. Initialize reads the one-file-per-record setting and the
 * output folder through the path provider. Helper methods write image info and force garbage
 * collection. Subclasses must assign _log in their constructors, because Initialize and
 * WriteImageInfo log through it.
 */
using DynamicArrayNamespace;
using System;
using System.Runtime;

namespace HIPAAUtilities.Print
{
    public abstract class PrintTiffOrPdf
        :PrintVariant
    {
        protected LogUtil _log;

        protected bool PageForEachClaim;
        protected bool _createFile;
        protected bool _createRecord;

        protected bool firstOpenFile;

        protected readonly IImagePathProvider _imagePathProvider;

        protected readonly IImageInfoProvider _infoProvider;


        protected PrintTiffOrPdf(IImagePathProvider imagePathProvider, IImageInfoProvider infoProvider)
        {
            _imagePathProvider = imagePathProvider;
            _infoProvider = infoProvider;
        }

        public override bool Initialize()
        {
            StopFlag = false;

            firstOpenFile = true;

            try
            {
                PageForEachClaim = _imagePathProvider.GetPageForEachClaimValue();

                if (!_imagePathProvider.SetOutputFolder())
                {
                    return false;
                }

                if (!PageForEachClaim)
                {
                    // A shared file is named once here, from the input file name; per-record names
                    // are made later, in each Print.
                    _imagePathProvider.GenerateImageFileName("");
                }


            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }

            return true;
        }

        protected void WriteImageInfo(DynamicArray record)
        {
            if (_infoProvider == null)
            {
                return;
            }

            if (record == null)
            {
                return;
            }

            try
            {
                // Both writes use the current image path and short file name; failures are only
                // logged.
                _infoProvider.WriteImageInfoFile(_imagePathProvider.ShortFileName, _imagePathProvider.Path, record);
                _infoProvider.WriteImageInfoRecord(_imagePathProvider.ShortFileName, _imagePathProvider.Path, record);
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
            }
        }

        protected static void ClearMemory()
        {
            // The second collection reclaims objects whose finalizers ran during
            // WaitForPendingFinalizers.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
