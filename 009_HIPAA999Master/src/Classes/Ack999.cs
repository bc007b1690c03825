/*
 * Holds one 999 acknowledgment as Handler999 builds it: envelope and group header values, the
 * group status and counts, the group's error codes, and one AK2 entry per acknowledged transaction
 * set in TS_List. TSAckCodes joins the status codes of those sets in list order.
 */
using System.Collections.Generic;
using System.Text;

// ReSharper disable All

namespace HIPAA999Master.Classes
  {
  /// <summary>
  /// 999 acknowledgment read from an X12 file.
  /// </summary>
  public class Ack999
    {
    public string FileName;
    public string SenderID;
    public System.DateTime SendTime;
    public string GroupControlNo;
    public string TransactionControlNo;
    public string FunctionalID;
    public string OriginalGroupControlNo;
    public string Version;
    public string OriginalFileType;
    public string AuthInfoType;
    public string AuthInfo;
    public string SecurityInfoType;
    public string SecurityInfo;
    public string InterchangeReceiverIDType;
    public string InterchangeReceiverID;
    public System.DateTime? InterchangeDate;
    public System.TimeSpan? InterchangeTime;
    public string InterchangeControlNo;
    public string AckRequested;
    public string AppSenderCode;
    public string AppRecieverCode;
    public string AckCode;
    public int IncludedTS;
    public int ReceivedTS;
    public int AcceptedTS;
    public string DatabaseID;

    /// <summary>
    /// Example: two sets with codes "A" and "R" give "AR"; a set with no code adds nothing.
    /// </summary>
    public string TSAckCodes()
      {
      StringBuilder sb = new StringBuilder();
      foreach (AK2 currentAck in TS_List)
        sb.Append(currentAck.AckCode);
      return sb.ToString();
      }

    internal List<AK2> TS_List = new List<AK2>();

    /// <summary>
    /// Handler999 replaces this with the codes found after AK9's fourth element; otherwise it stays
    /// empty.
    /// </summary>
    public List<string> ErrorCodes = new List<string>();
    }
  }
