/*
 * Builds the output folder and the unique image file names that the TIFF and PDF processors write
 * to. OutputFolder, called by subclasses, settles _outputDir with an optional dated subfolder, and
 * GenerateImageFileName or CheckAndCreateFileName settles _imageFileName; Path joins the two.
 * SetImageFormat must be called before any name is made, because the extension comes from
 * _imageFormat. Subclasses decide where settings come from and how per-record names are built.
 */
using System;
using System.IO;
using DynamicArrayNamespace;

namespace HIPAAUtilities.Print
{
    /// <summary>
    /// standard class for reading registry values and creating the names for the images
    /// </summary>
    public abstract class StandardImagePathProvider: IImagePathProvider
    {
        protected readonly string _shortFileName;

        protected string _imageFormat;

        protected string _outputDir;
        protected string _imageFileName;

        protected StandardImagePathProvider(string shortFileName)
        {
            _shortFileName = shortFileName;
        }

        public string Path
        {
            get
            {
                // After OutputFolder succeeds, _outputDir ends with a backslash, so this is plain
                // concatenation, such as C:\Images\ plus claims.pdf.
                return _outputDir + _imageFileName;
            }
        }

        public string ShortFileName
        {
            get
            {
                return _shortFileName;
            }
        }

        public string ShortImageFileName
        {
            get
            {
                return _imageFileName;
            }
        }

        public abstract bool SetOutputFolder();
        public abstract bool GetPageForEachClaimValue();
        public abstract void GenerateImageFileName(DynamicArray record);

        public void SetImageFormat(string imageFormat)
        {
            _imageFormat = imageFormat;
        }

        protected bool OutputFolder(LogUtil log, string imageFileFolder, bool useSubFolder, string subFolder)
        {
            try
            {
                _outputDir = imageFileFolder;

                if (string.IsNullOrEmpty(_outputDir))
                {
                    log.ErrorMessage("Output folder for images is not set!");
                    return false;
                }

                // Only one trailing backslash is removed, so that subfolders and the final
                // separator are each added once.
                if (_outputDir.EndsWith("\\"))
                {
                    _outputDir = _outputDir.Substring(0, _outputDir.Length - 1);
                }

                if (!Directory.Exists(_outputDir))
                {
                    Directory.CreateDirectory(_outputDir);
                }

                if (useSubFolder)
                {

                    var now = DateTime.Now;

                    // With useSubFolder set but subFolder empty, no subfolder is used. Any
                    // non-empty value adds a year folder, and the cases below may add one or two
                    // more levels.
                    if (!string.IsNullOrEmpty(subFolder))
                    {
                        _outputDir = _outputDir + "\\" + now.Year;
                        if (!Directory.Exists(_outputDir))
                        {
                            Directory.CreateDirectory(_outputDir);
                        }

                        // Values that match no case stop at the year folder. Day gives
                        // year\yyyyMMdd, MonthDay gives year\month name\day of month, and Week
                        // uses WeekNumber.
                        switch (subFolder)
                        {
                            case "Week":
                                _outputDir = _outputDir + "\\" + now.WeekNumber();
                                if (!Directory.Exists(_outputDir))
                                {
                                    Directory.CreateDirectory(_outputDir);
                                }
                                break;
                            case "Day":
                                _outputDir = _outputDir + "\\" + now.ToString("yyyyMMdd");
                                if (!Directory.Exists(_outputDir))
                                {
                                    Directory.CreateDirectory(_outputDir);
                                }
                                break;

                            case "MonthDay":
                                // MMMM is the full month name in the current culture.
                                _outputDir = _outputDir + "\\" + now.ToString("MMMM");
                                if (!Directory.Exists(_outputDir))
                                {
                                    Directory.CreateDirectory(_outputDir);
                                }
                                _outputDir = _outputDir + "\\" + now.Day;
                                if (!Directory.Exists(_outputDir))
                                {
                                    Directory.CreateDirectory(_outputDir);
                                }
                                break;
                        }
                    }

                }
                // Every successful path ends with a backslash, which Path and the File.Exists
                // checks rely on.
                _outputDir = _outputDir + "\\";

            }
            catch
            {
                log.ErrorMessage("Output folder for images is not set!");
                return false;
            }

            return true;
        }

        public void GenerateImageFileName(string strFileNameFromCommandLine = "")
        {
            if (string.IsNullOrEmpty(strFileNameFromCommandLine))
            {
                // Without an explicit name, the input file name minus its last extension is used,
                // so claims.edi becomes claims. Because i must be above zero, a name whose only
                // dot is its first character, such as .edi, keeps that dot.
                strFileNameFromCommandLine = _shortFileName;

                var i = strFileNameFromCommandLine.LastIndexOf('.');
                if (i > 0)
                {
                    strFileNameFromCommandLine = strFileNameFromCommandLine.Substring(0, i);
                }


                if (string.IsNullOrEmpty(strFileNameFromCommandLine))
                {
                    // Throws when the input file name is empty.
                    throw new ApplicationException("The Image File Name is blank. File will not be saved!");
                }

                var iCounter = 1;

                strFileNameFromCommandLine = strFileNameFromCommandLine.MakeValidFileName();

                var newFile = strFileNameFromCommandLine;

                // Counters are appended until no file with the image extension exists: if
                // claims.pdf is taken the result is claims_1, then claims_2.
                while (File.Exists(_outputDir + strFileNameFromCommandLine + "." + _imageFormat.ToLower()))
                {
                    strFileNameFromCommandLine = newFile + "_" + iCounter;
                    iCounter++;
                }
            }
            else
            {

                // A given name is treated as a full path, and everything up to the last backslash
                // replaces _outputDir. Without a backslash i is -1, so _outputDir becomes empty
                // and the whole string is used as the name.
                var i = strFileNameFromCommandLine.LastIndexOf('\\');
                _outputDir = strFileNameFromCommandLine.Substring(0, i + 1);

                strFileNameFromCommandLine = strFileNameFromCommandLine.Substring(i + 1);

                i = strFileNameFromCommandLine.LastIndexOf('.');
                if (i > 0)
                {
                    strFileNameFromCommandLine = strFileNameFromCommandLine.Substring(0, i);

                }

                strFileNameFromCommandLine = CreateNonExistingFileName(strFileNameFromCommandLine);

            }

            // The extension is the lowercased format, so PDF gives .pdf and TIF gives .tif.
            _imageFileName = strFileNameFromCommandLine + "." + _imageFormat.ToLower();

        }

        protected string CreateNonExistingFileName(string strPlannedFileName)
        {
            var iCounter = 1;

            strPlannedFileName = strPlannedFileName.MakeValidFileName();

            var newFile = strPlannedFileName;

            // Each attempt is built from the cleaned base name, so names grow as base_1, base_2,
            // never base_1_2.
            while (File.Exists(_outputDir + strPlannedFileName + "." + _imageFormat.ToLower()))
            {
                strPlannedFileName = newFile + "_" + iCounter;
                iCounter++;
            }

            return strPlannedFileName;
        }

        protected void CheckAndCreateFileName(string fileNameWithoutExtension)
        {
            // Blank names throw ApplicationException, and PrintTiff and PrintPdf log only its
            // message.
            if (string.IsNullOrEmpty(fileNameWithoutExtension))
            {
                throw new ApplicationException("The Image File Name is blank. File will not be saved!");
            }

            fileNameWithoutExtension = CreateNonExistingFileName(fileNameWithoutExtension);


            _imageFileName = fileNameWithoutExtension + "." + _imageFormat.ToLower();
        }

        protected static string AddTimeStamp(string fileName)
        {
            // The stamp is yyyyMMdd_HHmmssff, which is date and then time to hundredths of a
            // second. An empty name returns the stamp alone; any other name gets the stamp
            // appended after an underscore.
            var newInfoFile = DateTime.Now.ToString("yyyyMMdd") + "_" +
                              DateTime.Now.ToString("HHmmssff");

            return fileName.Length == 0 ? newInfoFile : fileName + "_" + newInfoFile;
        }
    }
}
