/*
 * Supplies image output settings for 999 records. The output folder comes from the ImageFiles and
 * ImageFolder registry values, one page per claim is turned off, and image file names are built
 * from the input file name.
 */
using System;
using DynamicArrayNamespace;
using HIPAAUtilities.Print;

namespace HIPAA999Master.Classes
{
  // ReSharper disable once InconsistentNaming
  public class ImagePathProvider999 : StandardImagePathProvider
  {
    public ImagePathProvider999(string shortFileName) : base(shortFileName)
    {
    }

    public override bool SetOutputFolder()
    {
      var reg = Registry999.GetRegistryWrapper();
      var log = Log999.GetLog();
      return OutputFolder(log, reg.RegistryValue("ImageFiles"),
                          true, reg.RegistryValue("ImageFolder"));
    }

    public override bool GetPageForEachClaimValue()
    {
      return false;
    }

    /// <summary>
    /// Example: "batch.x12" with a field value of "7" gives "batch_7" before
    /// CreateNonExistingFileName, then the lower-cased format is added as the extension; a name
    /// that starts with a dot is kept whole.
    /// </summary>
    public override void GenerateImageFileName(DynamicArray record)
    {
      var tmp = ShortFileName;
      var dotInd = ShortFileName.LastIndexOf('.');
      if (dotInd > 0)
        tmp = tmp.Substring(0, dotInd);
      string nextFileName = tmp + "_" + record.Field(40).StringValue;
      if (nextFileName == "")
        throw new Exception("The Image File Name is blank.");
      nextFileName = CreateNonExistingFileName(nextFileName);
      _imageFileName = nextFileName + "." + _imageFormat.ToLower();
    }
  }
}
