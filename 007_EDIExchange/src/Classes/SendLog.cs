/*
 * Writes and reads rows of the Send_Log table and its per-item child table, SendLogItems, through
 * the inherited database provider and connection. Callers fill the public fields, call Initialize
 * and AddItemToLog to collect per-item results in LogDetails, then call WritetoSendLog. If the
 * SendLogItems schema cannot be loaded, the header row is written with comma-joined lists of the
 * submitted, passed and failed item IDs instead. ReadRecord loads a header row and its items back
 * into the same fields and LogDetails. UpdateAfterSend later records the send method and outcome.
 * Each public database method opens the connection and closes it again before returning.
 */
using HIPAAUtilities;
using HIPAAUtilities.Database;
using Microsoft.Win32;
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace EDI_Exchange.Classes
{
  /// <summary>
  /// Reads and writes records of the Send_Log table
  /// </summary>
  public class SendLog : DatabaseUtil
  {
    public string TradingPartnerID { get; set; }

    #region Variable Declarations

    /// <summary>
    /// These adapters are created by InitializeTable or ReadRecord and reused by the update and
    /// fill calls that follow them.
    /// </summary>
    private DbDataAdapter _adapterSendLog;
    private DbDataAdapter _adapterSendLogItems;

    private LogUtil _log;
    /// <summary>
    /// Key of the Send_Log row, built as TradingPartnerID + "*" + file name (for example
    /// "TP1*claims.x12"). Items are linked to their header through it.
    /// </summary>
    public string LogID;
    public string TransactionType;
    public string TransactionVersion;
    public string InterchangeID;
    public string GroupControlNumber;
    public string SendDate;
    public string SendTime;
    public string SendMethod;
    public string SendOK;
    public string FileName;
    public string FilePath;
    public string EDI_String;
    public string TA1_Code;
    public string TA1_Error;
    public string TA1_Filename;
    public string Ack_GroupCodes;
    public string Ack_SetCodes;
    public string Ack_Filename;
    public string Ack_ID;
    public string ResponseFilename;
    /// <summary>
    /// RECORD_SUCCESS and RECORD_FAILED are filled only by ReadRecord, from the comma-joined ID
    /// lists.
    /// </summary>
    public string RECORD_SUCCESS;
    public string RECORD_FAILED;

    /// <summary>
    /// Columns by position: 0 LogID, 1 ItemID, 2 TransactionSet, 3 Pass, 4 Message. Other methods
    /// use these indexes directly.
    /// </summary>
    public System.Data.DataTable LogDetails;

    #endregion

    public SendLog(LogUtil log)
      : base(true, true, true)
    {
      DbSettings = DatabaseSettings.GetCommonDatabaseSettings("");
      _log = log;
    }

    /// <summary>
    /// This overload logs through the shared LogExchange instance rather than a logger passed in.
    /// </summary>
    public SendLog(string transactionType)
      : base(true, true, true)
    {
      DbSettings = DatabaseSettings.GetCommonDatabaseSettings("");
      TransactionType = transactionType;
      _log = LogExchange.Instance;
    }
    /// <summary>
    /// Must be called before AddItemToLog, because LogDetails is null until then.
    /// </summary>
    public void Initialize()
    {
      this.LogDetails = new System.Data.DataTable();
      this.LogDetails.Columns.Add("LogID");
      this.LogDetails.Columns.Add("ItemID");
      this.LogDetails.Columns.Add("TransactionSet");
      this.LogDetails.Columns.Add("Pass");
      this.LogDetails.Columns.Add("Message");
    }

    /// <summary>
    /// Column 0 (LogID) is left empty here and filled with the real LogID when the items are
    /// written. Pass is stored as 1 or 0, and WritetoSendLog later tests for "1".
    /// </summary>
    public bool AddItemToLog(string itemID, int TransactionCounter, bool Pass,
        string Message)
    {
      System.Data.DataRow newRow = this.LogDetails.Rows.Add();
      newRow[1] = itemID;
      newRow[2] = TransactionCounter;
      newRow[3] = Convert.ToInt16(Pass);
      newRow[4] = Message;
      return true;
    }
    public bool WritetoSendLog(string filename, string filepath)
    {
      LogID = "";
      System.Data.DataTable table;

      //Query - Write Send Log 
      OpenSQLConnection(DbSettings, false);

      // Loads only the schema of Send_Log, so the adapter's command builder can produce the insert
      // used by Update.
      if (!InitializeTable("Send_Log", out _adapterSendLog, out table))
      {
        CloseSQLConnection();
        return false;
      }

      System.Data.DataRow datarow;

      System.Data.DataTable tableSendLogItems;

      // The branch on SendLogItems decides the row layout. Without that table, the item results go
      // into the header's RECORD_IDS_* columns, and TRANSACTIONVERSION and FILEPATH are not
      // written.
      if (!InitializeTable("SendLogItems", out _adapterSendLogItems, out tableSendLogItems))
      {
        try
        {
          datarow = table.NewRow();

          LogID = this.TradingPartnerID + "*" + filename;

          datarow["ID"] = LogID;
          datarow["TRADING_PARTNER"] = this.TradingPartnerID;
          datarow["TRANSACTION_TYPE"] = this.TransactionType;
          datarow["INTERCHANGEID"] = this.InterchangeID;
          if (table.Columns.Contains("GROUP_CTRL_NO"))
            datarow["GROUP_CTRL_NO"] = this.GroupControlNumber;
          datarow["SENT_DATE"] = System.DateTime.Now.ToShortDateString();
          datarow["SENT_TIME"] = System.DateTime.Now.ToString("HH:mm:ss");
          // EDI_STRING keeps at most the first 3000 characters of the EDI text.
          datarow["EDI_STRING"] = (this.EDI_String.Length > 3000)
              ? this.EDI_String.Substring(0, 3000)
              : this.EDI_String;
          datarow["FILENAME"] = filename;

          string RecordSetSubmitted = "";
          string RecordSetSuccess = "";
          string RecordSetFailed = "";
          if (this.LogDetails != null && LogDetails.Rows.Count > 0)
          {
            foreach (System.Data.DataRow row in this.LogDetails.Rows)
            {
              // Each list is built with a leading comma. Items "A" (pass) and "B" (fail) give
              // ",A,B", ",A" and ",B", and Substring(1) stores "A,B", "A" and "B".
              RecordSetSubmitted = RecordSetSubmitted + "," + row[1].ToString();
              if (row[3].ToString() == "1")
                RecordSetSuccess = RecordSetSuccess + "," + row[1].ToString();
              else
                RecordSetFailed = RecordSetFailed + "," + row[1].ToString();
            }
          }
          if (!string.IsNullOrEmpty(RecordSetSubmitted))
            datarow["RECORD_IDS_SUBMIT"] = (RecordSetSubmitted.Length < 1000) ? RecordSetSubmitted.Substring(1) : RecordSetSubmitted.Substring(1, 1000);

          if (!string.IsNullOrEmpty(RecordSetSuccess))
            datarow["RECORD_IDS_SUCCESS"] = (RecordSetSuccess.Length < 1000) ? RecordSetSuccess.Substring(1) : RecordSetSuccess.Substring(1, 1000);
          if (!string.IsNullOrEmpty(RecordSetFailed))
            datarow["RECORD_IDS_FAILED"] = (RecordSetFailed.Length < 1000) ? RecordSetFailed.Substring(1) : RecordSetFailed.Substring(1, 1000);

          table.Rows.Add(datarow);
          _adapterSendLog.Update(table);
          // The row is cleared after Update so the table stays empty for the next write.
          table.Rows.Clear();
        }
        catch (Exception exce)
        {
          _log.ErrorMessage("Error in 'WriteToSendLog' " + exce.Message);
          CloseSQLConnection();
          return false;
        }
        CloseSQLConnection();
        return true;
      }
      try
      {
        datarow = table.NewRow();

        LogID = this.TradingPartnerID + "*" + filename;

        datarow["ID"] = LogID;
        datarow["TRADING_PARTNER"] = this.TradingPartnerID;
        datarow["TRANSACTION_TYPE"] = this.TransactionType;
        datarow["TRANSACTIONVERSION"] = this.TransactionVersion;
        datarow["INTERCHANGEID"] = this.InterchangeID;
        if (table.Columns.Contains("GROUP_CTRL_NO"))
          datarow["GROUP_CTRL_NO"] = this.GroupControlNumber;
        datarow["SENT_DATE"] = System.DateTime.Now.ToShortDateString();
        datarow["SENT_TIME"] = System.DateTime.Now.ToString("HH:mm:ss");
        datarow["EDI_STRING"] = (this.EDI_String.Length > 3000)
            ? this.EDI_String.Substring(0, 3000)
            : this.EDI_String;
        datarow["FILENAME"] = filename;
        datarow["FILEPATH"] = filepath;

        table.Rows.Add(datarow);
        _adapterSendLog.Update(table);
        table.Rows.Clear();
      }
      catch (Exception exce)
      {
        _log.ErrorMessage("Error in 'WriteToSendLog' " + exce.Message);
        CloseSQLConnection();
        return false;
      }

      // Each item is inserted and updated on its own. A failing item is logged and skipped, and
      // the method still returns true once the header has been written.
      if (this.LogDetails != null)
      foreach (
          System.Data.DataRow rowSendLogItem in this.LogDetails.Rows)
      {
        try
        {
          // Stamping the header's LogID into column 0 links the item to the row just written.
          rowSendLogItem.SetField(0, LogID);
          tableSendLogItems.Rows.Add(rowSendLogItem.ItemArray);
          _adapterSendLogItems.Update(tableSendLogItems);
          tableSendLogItems.Rows.Clear();
        }
        catch (Exception exce)
        {
          _log.ErrorMessage("Error writing SendLogDetails " + exce.Message);
        }
      }
      CloseSQLConnection();
      return true;
    }
    /// <summary>
    /// The "WHERE 1=0" query returns no rows, so FillSchema reads only the column layout. It
    /// returns false if the provider cannot create its objects or the table's schema cannot be
    /// read.
    /// </summary>
    private bool InitializeTable(string tablename, out DbDataAdapter adapter, out System.Data.DataTable table)
    {
      //Database Initializations
      System.Data.Common.DbCommand command = provider.CreateCommand();
      System.Data.Common.DbCommandBuilder bldr = provider.CreateCommandBuilder();
      adapter = provider.CreateDataAdapter();

      if ((command == null) || (bldr == null) || (adapter == null))
      {
        _log.ErrorMessage("Error in method 'FillTable' for table '" + tablename +
        "' " + Environment.NewLine + "Can't create command SendLog table because of internal error");
        table = null;
        return false;
      }
      else
      {
        command.CommandText = "SELECT * FROM " + tablename + " WHERE 1=0";
        command.Connection = CurrentConnection;

        adapter.SelectCommand = command;

        bldr.DataAdapter = adapter;

        table = new System.Data.DataTable();
        try
        {
          adapter.FillSchema(table, System.Data.SchemaType.Mapped);
        }
        catch (Exception)
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal. For example,
    /// "O'Brien" becomes "O''Brien". Null is returned as null.
    /// </summary>
    private static string QuoteSqlValue(string value)
    {
      return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// If no row matches ID, Rows[0] throws. The error is logged, and fields not yet assigned keep
    /// their earlier values.
    /// </summary>
    public void ReadRecord(string ID)
    {
      OpenSQLConnection(DbSettings, false);
      _adapterSendLog = provider.CreateDataAdapter();

      DbCommand command = provider.CreateCommand();
      DbCommandBuilder bldr = provider.CreateCommandBuilder();

      command.CommandText = "SELECT * FROM SEND_LOG WHERE ID='" + QuoteSqlValue(ID) + "'";
      command.Connection = CurrentConnection;

      _adapterSendLog.SelectCommand = command;
      bldr.DataAdapter = _adapterSendLog;

      System.Data.DataTable tableSendLogItems;
      // When SendLogItems can be read, the full column set is loaded, including version, send
      // method, file path and record ID lists, followed by the items. Otherwise a reduced column
      // set is read and no items are loaded.
      if (InitializeTable("SendLogItems", out _adapterSendLogItems, out
          tableSendLogItems))
      {
        try
        {
          System.Data.DataTable table = new System.Data.DataTable();

          _adapterSendLog.Fill(table);

          System.Data.DataRow sendLogrow = table.Rows[0];

          LogID = sendLogrow["ID"].ToString();
          TradingPartnerID = sendLogrow["TRADING_PARTNER"].ToString();
          TransactionType = sendLogrow["TRANSACTION_TYPE"].ToString();
          TransactionVersion = sendLogrow["TRANSACTIONVERSION"].ToString();
          InterchangeID = sendLogrow["INTERCHANGEID"].ToString();
          GroupControlNumber = sendLogrow["GROUP_CTRL_NO"].ToString();
          SendDate = sendLogrow["SENT_DATE"].ToString();
          SendTime = sendLogrow["SENT_TIME"].ToString();
          SendMethod = sendLogrow["SENDMETHOD"].ToString();
          SendOK = sendLogrow["SendOK"].ToString();
          FileName = sendLogrow["FILENAME"].ToString();
          FilePath = sendLogrow["FilePath"].ToString();
          EDI_String = sendLogrow["EDI_String"].ToString();
          TA1_Code = sendLogrow["TA1_CODE"].ToString();
          TA1_Error = sendLogrow["TA1_ERROR"].ToString();
          TA1_Filename = sendLogrow["TA1_FileName"].ToString();
          Ack_GroupCodes = sendLogrow["ACK_GroupCodes"].ToString();
          Ack_SetCodes = sendLogrow["ACK_SetCodes"].ToString();
          Ack_Filename = sendLogrow["ACK_Filename"].ToString();
          Ack_ID = sendLogrow["ACK_ID"].ToString();
          ResponseFilename = sendLogrow["Response_Filename"].ToString();
          RECORD_FAILED = sendLogrow["RECORD_IDS_FAILED"].ToString();
          RECORD_SUCCESS = sendLogrow["RECORD_IDS_SUCCESS"].ToString();
        }
        catch (Exception exce)
        {
          _log.ErrorMessage("Error in Reading the Log: " + exce.Message);
        }

        LogDetails = new System.Data.DataTable();

        _adapterSendLogItems = provider.CreateDataAdapter();
        // The same command object is reused for the item query with new text. LogID here is the
        // value set by the header read above.
        command.CommandText = "SELECT * FROM SendLogItems WHERE SendLogID='"
            + QuoteSqlValue(LogID) + "'";
        _adapterSendLogItems.SelectCommand = command;
        bldr.DataAdapter = _adapterSendLogItems;
        try
        {
          _adapterSendLogItems.Fill(LogDetails);
        }
        catch (Exception exce)
        {
          _log.ErrorMessage("Error in Reading the Log: " + exce.Message);
        }
      }
      else
      {
        try
        {
          System.Data.DataTable table = new System.Data.DataTable();

          _adapterSendLog.Fill(table);

          System.Data.DataRow sendLogrow = table.Rows[0];

          LogID = sendLogrow["ID"].ToString();
          TradingPartnerID = sendLogrow["TRADING_PARTNER"].ToString();
          TransactionType = sendLogrow["TRANSACTION_TYPE"].ToString();
          InterchangeID = sendLogrow["INTERCHANGEID"].ToString();
          GroupControlNumber = sendLogrow["GROUP_CTRL_NO"].ToString();
          SendDate = sendLogrow["SENT_DATE"].ToString();
          SendTime = sendLogrow["SENT_TIME"].ToString();
          FileName = sendLogrow["FILENAME"].ToString();
          EDI_String = sendLogrow["EDI_String"].ToString();
          TA1_Code = sendLogrow["TA1_CODE"].ToString();
          TA1_Error = sendLogrow["TA1_ERROR"].ToString();
          TA1_Filename = sendLogrow["TA1_FileName"].ToString();
          Ack_GroupCodes = sendLogrow["ACK_GroupCodes"].ToString();
          Ack_SetCodes = sendLogrow["ACK_SetCodes"].ToString();
          Ack_Filename = sendLogrow["ACK_Filename"].ToString();
          Ack_ID = sendLogrow["ACK_ID"].ToString();
          ResponseFilename = sendLogrow["Response_Filename"].ToString();

        }
        catch (Exception exce)
        {
          _log.ErrorMessage("Error in Reading the Log: " + exce.Message);
        }
      }
      CloseSQLConnection();
    }
    /// <summary>
    /// Marks the record as sent and stores the send method. SENDOK is 1 when Success holds and 0
    /// otherwise, and errors are ignored.
    /// </summary>
    public void UpdateAfterSend(string LogID, string SendMethod, bool Success)
    {
      OpenSQLConnection(DbSettings, false);
      System.Data.Common.DbCommand command = provider.CreateCommand();
      // For example, Success true, method "FTP" and ID "TP1*a.txt" build: Update SEND_LOG SET
      // SENDOK = 1,SENDMETHOD = 'FTP' where ID = 'TP1*a.txt'.
      command.CommandText = "Update SEND_LOG SET SENDOK = " + (Success ? "1" : "0") + "," +
              "SENDMETHOD = '" + QuoteSqlValue(SendMethod) + "' " +
              "where ID = '" + QuoteSqlValue(LogID) + "'";

      command.Connection = CurrentConnection;
      try
      {
        command.ExecuteNonQuery();
      }
      catch (Exception)
      {
      }
      // The connection is closed after the statement whether it succeeded or not.
      CloseSQLConnection();
    }
  }
}
