/*
 * Holds one transaction's type, version, ID, built text and record ID strings. ToString returns
 * the built text, so StringValue must be set before it is called.
 */
using System.Text;

namespace HIPAAUtilities.CreateFiles
{
  public class Transaction
  {
    public string Type;
    public string Version;
    public string TransactionID;
    public StringBuilder StringValue;
    public string RecordIDStart;
    public string RecordIDEnd;
    public string RECORD_IDS_SUCCESS;
    public string RECORD_IDS_FAILED;
    public string RECORD_IDS_SUBMIT;

    public override string ToString()
    {
      return StringValue.ToString();
    }
  }
}
