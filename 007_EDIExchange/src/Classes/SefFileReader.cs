/*
 * Finds the SEF definition for an EDI transaction and its acknowledgment SEF, both stored as
 * manifest resources in the entry assembly, and opens them as stream readers. FindSefFile builds
 * the resource file name from the transaction type, version string and purpose code. It then loads
 * the main SEF and, if that succeeds, the acknowledgment SEF. The caller owns both readers and
 * releases them through Dispose.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using HIPAAUtilities;

namespace EDI_Exchange.Classes
{
  internal class SefFileReader : IDisposable
  {
    public string SefFileName { get; private set; }
    public string SEFFileAERR { get; private set; }
    public string _AERRVersion { get; private set; }
    public StreamReader _sefStreamReader { get; private set; }
    public StreamReader _sefAERR_StreamReader { get; private set; }

    /// <summary>
    /// Examples: type "837" with version "004010X098A1" becomes "837_X098A1_SemRef.SEF", with
    /// acknowledgment 997. Version "005010X222A1" becomes "837_005010X222A1.SemRef.SEF", with
    /// acknowledgment 999. A version with neither "4010" nor "5010" is used as is, and the
    /// acknowledgment fields keep their earlier values.
    /// </summary>
    public bool FindSefFile(string type, string version, string transactionPurpose)
    {
      SefFileName = "";
      string transactionSetIdentifier;
      string langVersion;

      transactionSetIdentifier = version;
      langVersion = "SemRef";

      if (transactionSetIdentifier.Contains("4010"))
      {
        _AERRVersion = "997";
        SEFFileAERR = "997_4010.SEF";
        // For 4010 versions, everything before the first 'X' is dropped. The "_SemRef" suffix is
        // added only when the remaining text contains an 'A'.
        int offset = transactionSetIdentifier.IndexOf('X');
        if (offset >= 0)
          transactionSetIdentifier = transactionSetIdentifier.Substring(offset);

        if (transactionSetIdentifier.Contains("A"))
          transactionSetIdentifier = transactionSetIdentifier + "_" + langVersion;
      }
      else if (transactionSetIdentifier.Contains("5010"))
      {
        _AERRVersion = "999";
        if (type != "999")
          transactionSetIdentifier = transactionSetIdentifier + "." + langVersion;
        SEFFileAERR = "999_005010X231A1.SEF";
      }

      string sefName = type + "_" + transactionSetIdentifier + ".SEF";
      // The 278 transaction has separate SEF files selected by purpose code. Codes "11" and "13"
      // choose the variants; any other code keeps the base name.
      if (sefName == "278_005010X217.SemRef.SEF")
      {
        if (transactionPurpose == "11")
          sefName = "278_005010X217Response.SemRef.SEF";
        else if (transactionPurpose == "13")
          sefName = "278_005010X217Review.SemRef.SEF";
      }
      else if (sefName == "278_X094A1_SemRef.SEF")
      {
        if (transactionPurpose == "11")
          sefName = "278_X094A1Response_SemRef.SEF";
        else if (transactionPurpose == "13")
          sefName = "278_X094A1Request_SemRef.SEF";
      }

      _sefStreamReader = LoadSefFileFromResources(sefName);

      if (_sefStreamReader == null)
        return false;

      // SefFileName is set only after the main SEF loads. A failed lookup leaves it empty.
      SefFileName = Application.ProductName.Replace(" ", "")
        + ".SEF_Files." + sefName;

      // The true result reflects only the main SEF. The acknowledgment reader is null if its
      // resource is missing.
      _sefAERR_StreamReader = LoadSefFileFromResources(SEFFileAERR);
      return true;
    }

    /// <summary>
    /// The resource name is the product name with spaces removed, plus ".SEF_Files.", plus the file
    /// name. A missing resource or any exception is logged, and null is returned.
    /// </summary>
    private static StreamReader LoadSefFileFromResources(string sefName)
    {
      StreamReader sefStreamReader = null;
      string manifestSefFileName = Application.ProductName.Replace(" ", "")
          + ".SEF_Files." + sefName;
      try
      {
        Stream strm = Assembly.GetEntryAssembly().GetManifestResourceStream(manifestSefFileName);
        if (strm != null)
        {
          sefStreamReader = new StreamReader(strm);
        }
        else
        {
          LogExchange.Instance.LogEvent("\tThe program didn't find SEF-file " + sefName);
        }
      }
      catch
      {
        LogExchange.Instance.LogEvent("\tThe program didn't find SEF-file " + sefName);
      }
      return sefStreamReader;
    }

    #region IDisposable Members

    /// <summary>
    /// Disposing each StreamReader also closes the resource stream under it.
    /// </summary>
    public void Dispose()
    {
      if (_sefStreamReader != null)
        _sefStreamReader.Dispose();
      if (_sefAERR_StreamReader != null)
        _sefAERR_StreamReader.Dispose();
    }

    #endregion
  }
}
