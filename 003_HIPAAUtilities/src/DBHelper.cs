/*
 * Reads the translator's log tables (TRANS_LOG, SEND_LOG, RealTime_Log and TRANS_LOG_ERRORS)
 * through optional filters and returns the rows either as HTML table text for a page or as
 * DataTables. It also queues real-time log entries in memory and inserts them later in batches.
 * Every read opens its own DatabaseUtil connection from DBSettings and closes it in a finally
 * block, and DBSettings.ServerType picks both the parameter placeholder style and the paging
 * syntax. Filter values pass through QueryParameter into a list that is bound, in the same order,
 * once the SQL text is complete. The two Save methods never touch the database; they fill the
 * RealTimeLogItems bag, which BulkWrite drains, and LogTextJsonToHtml turns the stored JSON back
 * into HTML when SearchRealTimeLogHtml reads it.
 */
using HIPAABase.Messages;
using HIPAABase.SQL;
using HIPAAUtilities.Database;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Net;

namespace HIPAAUtilities
{
    /// <summary>
    /// Holds no connection of its own. Each public read builds its SQL, opens a DatabaseUtil for
    /// that one call and closes it before returning. The only state kept between calls is the
    /// settings and the queue of pending real-time log entries.
    /// </summary>
    public class DBHelper
    {
        //NLog logger
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        //The Database Settings used for connection
        public DatabaseSettings DBSettings { get; set; }

        /// <summary>
        /// Pending RealTime_Log rows, shared by the two Save methods, which add to it, and
        /// BulkWrite, which empties it. ConcurrentBag lets several threads add at once, but it
        /// keeps no order, so rows are not inserted in the order they were queued.
        /// </summary>
        public ConcurrentBag<RealTimeLogItem> RealTimeLogItems = new ConcurrentBag<RealTimeLogItem>();

        //Constructor
        public DBHelper(DatabaseSettings dbSettings)
        {
            // DBSettings.ServerType is read with Contains by QueryParameter and by the paging
            // code, so it must be set before any search runs.
            DBSettings = dbSettings;
        }

        #region READ TRANS_LOG

        //It searches the TRANS_LOG table for Translations done by the Translator, and returns html
        public string SearchTransLogHtml(string payloadId, string tradingPartner, string transactionType, string errorCode, DateTime? startProcessDate, DateTime? endProcessDate, bool IncludeOrphanRecords = false)
        {
            //Declarations
            DateTime datetime;
            // Builds the TRANS_LOG result as one HTML string: a header, an optional "all payloads"
            // row, then one row per matching record, newest first.
            string processDate;
            string processTime;
            string checkDate;
            string checkTime;
            // The header has 19 columns, and every row appended below must emit 19 cells in this
            // same order or the page's columns shift.
            string res = "<table><tr><th>Action</th><th>ID</th><th>Payload ID</th><th>Trading Partner</th><th>Transaction Type</th><th>Orig. Transaction Type</th><th>Process Date</th><th>Process Time</th><th>Operator</th><th>Record Ids</th><th>Record Count</th><th>Check Date</th><th>Check Time</th><th>Check Messages</th><th>Response Files</th><th>Acknowledgement File</th><th>Exit Code</th><th>Error Code</th><th>Error Message</th></tr>";

            // Collects the filter values in the order their placeholders are written;
            // QueryParameter numbers each placeholder from this list's count.
            var values = new List<object>();

            //DatabaseUtil login and read
            DatabaseUtil dbU = null;
            try
            {
                // A fresh helper per call; the finally block closes its connection whether the
                // query succeeds or throws.
                dbU = new DatabaseUtil(true, false, false);
                dbU.OpenSQLConnection(DBSettings);

                DbDataReader reader;
                using (DbCommand cmd = dbU.CurrentConnection.CreateCommand())
                {
                    // Decides whether the next clause starts with WHERE or AND. Each filter that
                    // writes a clause clears it, so only the first one written uses WHERE.
                    bool isFirstCondition = true;
                    cmd.CommandText = "SELECT * FROM TRANS_LOG";
                    if (!string.IsNullOrEmpty(payloadId))
                    {
                        // Text filters are substring matches. For example, payloadId "ABC" on SQL
                        // Server gives " WHERE PayloadID LIKE @p1" with "%ABC%" stored as the
                        // first value. Any % or _ typed by the user also act as LIKE wildcards.
                        cmd.CommandText += " WHERE PayloadID LIKE " + QueryParameter(values, "%" + payloadId + "%");
                        isFirstCondition = false;
                    }
                    if (!string.IsNullOrEmpty(tradingPartner))
                    {
                        if (isFirstCondition)
                        {
                            cmd.CommandText += " WHERE TRADING_PARTNER LIKE " + QueryParameter(values, "%" + tradingPartner + "%");
                            isFirstCondition = false;
                        }
                        else
                        {
                            cmd.CommandText += " AND TRADING_PARTNER LIKE " + QueryParameter(values, "%" + tradingPartner + "%");
                        }
                    }
                    if (!string.IsNullOrEmpty(transactionType))
                    {
                        if (isFirstCondition)
                        {
                            cmd.CommandText += " WHERE TRANSACTION_TYPE LIKE " + QueryParameter(values, "%" + transactionType + "%");
                            isFirstCondition = false;
                        }
                        else
                        {
                            cmd.CommandText += " AND TRANSACTION_TYPE LIKE " + QueryParameter(values, "%" + transactionType + "%");
                        }
                    }
                    if (!string.IsNullOrEmpty(errorCode))
                    {
                        if (isFirstCondition)
                        {
                            cmd.CommandText += " WHERE ErrorCode LIKE " + QueryParameter(values, "%" + errorCode + "%");
                            isFirstCondition = false;
                        }
                        else
                        {
                            cmd.CommandText += " AND ErrorCode LIKE " + QueryParameter(values, "%" + errorCode + "%");
                        }
                    }
                    if (startProcessDate.HasValue)
                    {
                        if (isFirstCondition)
                        {
                            // Dates are written into the SQL as quoted literals, not as
                            // parameters, in yyyy-MM-dd format with the invariant culture, so the
                            // user's locale cannot change the digits. The time part is dropped, so
                            // a start at 14:00 on a day compares from that day.
                            cmd.CommandText += " WHERE PROCESS_DATE >= '" + startProcessDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\'";
                            isFirstCondition = false;
                        }
                        else
                        {
                            cmd.CommandText += " AND  PROCESS_DATE >= '" + startProcessDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\'";
                        }
                    }
                    if (endProcessDate.HasValue)
                    {
                        if (isFirstCondition)
                        {
                            cmd.CommandText += " WHERE PROCESS_DATE <= '" + endProcessDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\'";
                            isFirstCondition = false;
                        }
                        else
                        {
                            cmd.CommandText += " AND PROCESS_DATE <= '" + endProcessDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\'";
                        }
                    }
                    // Sorts newest first by date, then by time within a day.
                    cmd.CommandText += " order by PROCESS_DATE desc, Process_Time desc";
                    // The extra first row's button passes "ALL"; SearchRealTimeLogHtml treats
                    // "all" in any case as "no payload filter, at most 200 rows".
                    if (IncludeOrphanRecords)
                    {
                        res += "<tr><td><button onclick='viewLog(\"ALL\")' style='color:white;background-color:blue;'>View log</button></td><td></td><td>All payloads</td><td></td><td></td><td></td><td></td><td></td><td></td><td></td><td></td><td></td><td></td><td></td><td></td><td></td><td></td><td></td><td></td></tr>";
                    }
                    // Parameters are bound only after the text is final, so their order matches
                    // the placeholders written above.
                    DatabaseUtil.AddParameters(cmd, values);
                    reader = cmd.ExecuteReader();
                    // For each date and time column: an empty value (DBNull.ToString() is empty)
                    // stays empty; a parsable value becomes a short date in the current culture or
                    // a 24-hour HH:mm:ss time; anything that fails to parse is shown as empty.
                    while (reader.Read())
                    {
                        //analyze process_date, process_time, check_date, check_time
                        processDate = (string.IsNullOrEmpty(reader["PROCESS_DATE"].ToString()) ? reader["PROCESS_DATE"].ToString() : DateTime.TryParse(reader["PROCESS_DATE"].ToString(), out datetime) ? datetime.ToShortDateString() : string.Empty);
                        processTime = (string.IsNullOrEmpty(reader["PROCESS_TIME"].ToString()) ? reader["PROCESS_TIME"].ToString() : DateTime.TryParse(reader["PROCESS_TIME"].ToString(), out datetime) ? datetime.ToString("HH:mm:ss") : string.Empty);
                        checkDate = (string.IsNullOrEmpty(reader["CHECK_DATE"].ToString()) ? reader["CHECK_DATE"].ToString() : DateTime.TryParse(reader["CHECK_DATE"].ToString(), out datetime) ? datetime.ToShortDateString() : string.Empty);
                        checkTime = (string.IsNullOrEmpty(reader["CHECK_TIME"].ToString()) ? reader["CHECK_TIME"].ToString() : DateTime.TryParse(reader["CHECK_TIME"].ToString(), out datetime) ? datetime.ToString("HH:mm:ss") : string.Empty);
                        // The payload ID is serialized with JSON to form a quoted JavaScript
                        // string literal, then HTML-encoded because it sits inside an attribute.
                        // For example, a"b becomes "a\"b" in JSON, then &quot;a\&quot;b&quot; in
                        // the attribute, which the browser decodes back to the literal "a\"b". A
                        // blank ID gets no button.
                        res += "<tr>" +
                            "<td>" + (string.IsNullOrWhiteSpace(reader["PayloadID"].ToString()) ? "" : "<button onclick='viewLog(" + HtmlText(JsonConvert.SerializeObject(reader["PayloadID"].ToString())) + ")' style='color:white;background-color:blue;'>View log</button>") + "</td>" +
                            "<td>" + HtmlText(reader["ID"]) + "</td>" +
                            "<td>" + HtmlText(reader["PayloadID"]) + "</td>" +
                            "<td>" + HtmlText(reader["TRADING_PARTNER"]) + "</td>" +
                            "<td>" + HtmlText(reader["TRANSACTION_TYPE"]) + "</td>" +
                            "<td>" + HtmlText(reader["ORIG_TRANSACTION_TYPE"]) + "</td>" +
                            "<td>" + HtmlText(processDate) + "</td>" +
                            "<td>" + HtmlText(processTime) + "</td>" +
                            "<td>" + HtmlText(reader["OPERATOR"]) + "</td>" +
                            "<td>" + HtmlText(reader["RECORD_IDS"]) + "</td>" +
                            "<td>" + HtmlText(reader["RECORD_COUNT"]) + "</td>" +
                            "<td>" + HtmlText(checkDate) + " </td>" +
                            "<td>" + HtmlText(checkTime) + "</td>" +
                            "<td>" + HtmlText(reader["CHECK_MESSAGES"]) + "</td>" +
                            "<td>" + HtmlText(reader["ResponseFile"]) + "</td>" +
                            "<td>" + HtmlText(reader["AcknowledgementFile"]) + "</td>" +
                            "<td>" + HtmlText(reader["ExitCode"]) + "</td>" +
                            "<td>" + HtmlText(reader["ErrorCode"]) + "</td>" +
                            "<td>" + HtmlText(reader["ErrorMessage"]) + "</td>" +
                            "</tr>";
                    }
                    res += "</table>";
                }
                // Returned inside the try, so the finally block still closes the connection after
                // the string is built.
                return res;
            }
            finally
            {
                dbU?.CloseConnection();
            }
        }
       
        /// <summary>
        /// Builds the same TRANS_LOG filters as SearchTransLogHtml but returns raw rows, with
        /// optional paging. It also adds one more rule: errorCode "Blank" selects rows with no
        /// error code.
        /// </summary>
        public DataTable GetTransLogDataTable(string payloadId, string tradingPartner, string transactionType, string errorCode, DateTime? startProcessDate, DateTime? endProcessDate, int? skip, int? take)
        {
            var values = new List<object>();

            //Create the command string
            bool isFirstCondition = true;
            // Kept as plain text because the whole statement, paging included, is passed to
            // GetData together with its values.
            string cmd = "SELECT * FROM TRANS_LOG";
            if (!string.IsNullOrEmpty(payloadId))
            {
                cmd += " WHERE PayloadID LIKE " + QueryParameter(values, "%" + payloadId + "%");
                isFirstCondition = false;
            }
            if (!string.IsNullOrEmpty(tradingPartner))
            {
                if (isFirstCondition)
                {
                    cmd += " WHERE TRADING_PARTNER LIKE " + QueryParameter(values, "%" + tradingPartner + "%");
                    isFirstCondition = false;
                }
                else
                {
                    cmd += " AND TRADING_PARTNER LIKE " + QueryParameter(values, "%" + tradingPartner + "%");
                }
            }
            if (!string.IsNullOrEmpty(transactionType))
            {
                if (isFirstCondition)
                {
                    cmd += " WHERE TRANSACTION_TYPE LIKE " + QueryParameter(values, "%" + transactionType + "%");
                    isFirstCondition = false;
                }
                else
                {
                    cmd += " AND TRANSACTION_TYPE LIKE " + QueryParameter(values, "%" + transactionType + "%");
                }
            }
            if (!string.IsNullOrEmpty(errorCode))
            {
                if (isFirstCondition)
                {
                    // The comparison is exact and case-sensitive. "Blank" matches only NULL
                    // ErrorCode values, not empty strings; any other text is a substring match.
                    if (errorCode == "Blank")
                    {
                        cmd += " WHERE ErrorCode IS NULL";
                    }
                    else
                    {
                        cmd += " WHERE ErrorCode LIKE " + QueryParameter(values, "%" + errorCode + "%");
                    }
                
                    isFirstCondition = false;
                }
                else
                {
                    if (errorCode == "Blank")
                    {
                        cmd += " AND ErrorCode IS NULL";
                    }
                    else
                    {
                        cmd += " AND ErrorCode LIKE " + QueryParameter(values, "%" + errorCode + "%");
                    }
                }
            }
            if (startProcessDate.HasValue)
            {
                if (isFirstCondition)
                {
                    cmd += " WHERE PROCESS_DATE >= '" + startProcessDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\'";
                    isFirstCondition = false;
                }
                else
                {
                    cmd += " AND  PROCESS_DATE >= '" + startProcessDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\'";
                }
            }
            if (endProcessDate.HasValue)
            {
                if (isFirstCondition)
                {
                    // isFirstCondition is not cleared here, since no clause is written after this
                    // one.
                    cmd += " WHERE PROCESS_DATE <= '" + endProcessDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\'";
                }
                else
                {
                    cmd += " AND PROCESS_DATE <= '" + endProcessDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\'";
                }
            }
            // The ORDER BY must come before the paging clause; OFFSET ... FETCH needs it on SQL
            // Server.
            cmd += " order by PROCESS_DATE desc, Process_Time desc";
            // Paging is applied only when both skip and take are given. A server type that names
            // neither SQL Server nor Oracle gets the "LIMIT offset, count" form: skip 40 and take
            // 20 give " LIMIT 40, 20;", which returns rows 41 to 60. The other servers get "
            // OFFSET 40 ROWS FETCH NEXT 20 ROWS ONLY".
            if (skip.HasValue && take.HasValue && (!DBSettings.ServerType.Contains("SQL Server")) && (!DBSettings.ServerType.Contains("Oracle")))
            {
                cmd = cmd + " LIMIT " + skip + ", " + take + ";";
            }
            else if (skip.HasValue && take.HasValue)
            {
                cmd = cmd + " OFFSET " + skip + " ROWS FETCH NEXT " + take + " ROWS ONLY";
            }

            DatabaseUtil dbU = null;
            try
            {
                dbU = new DatabaseUtil(true, false, false);
                dbU.OpenSQLConnection(DBSettings, false);
                // The values list goes along with the text, so its order must still match the
                // placeholders, including any @p/:p numbering.
                return dbU.GetData(cmd, values);
            }
            finally
            {
                dbU?.CloseConnection();
            }
        }

        #endregion

        #region READ SEND_LOG

        /// <summary>
        /// SEND_LOG version of the TRANS_LOG search: the same text filters, with the date range
        /// applied to SENT_DATE. Rows are HTML-encoded cells under a 9-column header, newest first
        /// by SENT_DATE and SENT_TIME.
        /// </summary>
        public string SearchSendLogHtml(string payloadId, string tradingPartner, string transactionType, DateTime? startProcessDate, DateTime? endProcessDate,bool IncludeOrphanRecords = false)
        {
            //Declarations
            DateTime datetime;
            string sentDate;
            string sentTime;
            // Nine header cells; the orphan row and each data row below emit nine cells to match.
            string res = "<table><tr><th>Action</th><th>Payload Id</th><th>Trading Partner</th><th>Type</th><th>Date</th><th>Time</th><th>File Name</th><th>Interchange ID</th><th>Group Ctrl NO</th></tr>";

            var values = new List<object>();

            //DatabaseUtil login and read
            DatabaseUtil dbU = null;
            try
            {
                dbU = new DatabaseUtil(true, false, false);
                dbU.OpenSQLConnection(DBSettings);

                DbDataReader reader;
                using (DbCommand cmd = dbU.CurrentConnection.CreateCommand())
                {
                    bool isFirstCondition = true;
                    cmd.CommandText = "SELECT * FROM SEND_LOG";
                    if (!string.IsNullOrEmpty(payloadId))
                    {
                        cmd.CommandText += " WHERE PayloadID LIKE " + QueryParameter(values, "%" + payloadId + "%");
                        isFirstCondition = false;
                    }
                    if (!string.IsNullOrEmpty(tradingPartner))
                    {
                        if (isFirstCondition)
                        {
                            cmd.CommandText += " WHERE TRADING_PARTNER LIKE " + QueryParameter(values, "%" + tradingPartner + "%");
                            isFirstCondition = false;
                        }
                        else
                        {
                            cmd.CommandText += " AND TRADING_PARTNER LIKE " + QueryParameter(values, "%" + tradingPartner + "%");
                        }
                    }
                    if (!string.IsNullOrEmpty(transactionType))
                    {
                        if (isFirstCondition)
                        {
                            cmd.CommandText += " WHERE TRANSACTION_TYPE LIKE " + QueryParameter(values, "%" + transactionType + "%");
                            isFirstCondition = false;
                        }
                        else
                        {
                            cmd.CommandText += " AND TRANSACTION_TYPE LIKE " + QueryParameter(values, "%" + transactionType + "%");
                        }
                    }
                   

                    if (startProcessDate.HasValue)
                    {
                        if (isFirstCondition)
                        {
                            cmd.CommandText += " WHERE SENT_DATE >= '" + startProcessDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\'";
                            isFirstCondition = false;
                        }
                        else
                        {
                            cmd.CommandText += " AND  SENT_DATE >= '" + startProcessDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\'";
                        }
                    }
                    if (endProcessDate.HasValue)
                    {
                        if (isFirstCondition)
                        {
                            cmd.CommandText += " WHERE SENT_DATE <= '" + endProcessDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\'";
                            isFirstCondition = false;
                        }
                        else
                        {
                            cmd.CommandText += " AND SENT_DATE <= '" + endProcessDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\'";
                        }
                    }
                    cmd.CommandText += " order by SENT_DATE desc, SENT_TIME desc";
                    // Same "ALL" entry as the TRANS_LOG page, which opens the unfiltered real-time
                    // log.
                    if(IncludeOrphanRecords)
                    {
                        res += "<tr><td><button onclick='viewLog(\"ALL\")' style='color:white;background-color:blue;'>View log</button></td><td></td><td>All payloads</td><td></td><td></td><td></td><td></td><td></td><td></td>";
                    }
                    DatabaseUtil.AddParameters(cmd, values);
                    reader = cmd.ExecuteReader();
                    // Dates and times follow the same empty / parsed / unparsable rule as in
                    // SearchTransLogHtml.
                    while (reader.Read())
                    {
                        //analyze sent_date, sent_time
                        sentDate = (string.IsNullOrEmpty(reader["SENT_DATE"].ToString()) ? reader["SENT_DATE"].ToString() : DateTime.TryParse(reader["SENT_DATE"].ToString(), out datetime) ? datetime.ToShortDateString() : string.Empty);
                        sentTime = (string.IsNullOrEmpty(reader["SENT_TIME"].ToString()) ? reader["SENT_TIME"].ToString() : DateTime.TryParse(reader["SENT_TIME"].ToString(), out datetime) ? datetime.ToString("HH:mm:ss") : string.Empty);
                        
                        // The button's payload argument is JSON-quoted and then HTML-encoded,
                        // exactly as in the TRANS_LOG table.
                        res += "<tr>" +
                            "<td>" + (string.IsNullOrWhiteSpace(reader["PayloadID"].ToString()) ? "" : "<button onclick='viewLog(" + HtmlText(JsonConvert.SerializeObject(reader["PayloadID"].ToString())) + ")' style='color:white;background-color:blue;'>View log</button>") + "</td>" +
                            "<td>" + HtmlText(reader["PayloadID"]) + "</td>" +
                            "<td>" + HtmlText(reader["TRADING_PARTNER"]) + "</td>" +
                            "<td>" + HtmlText(reader["TRANSACTION_TYPE"]) + "</td>" +
                            "<td>" + HtmlText(sentDate) + "</td>" +
                            "<td>" + HtmlText(sentTime) + "</td>" +
                            "<td>" + HtmlText(reader["FILENAME"]) + "</td>" +
                            "<td>" + HtmlText(reader["INTERCHANGEID"]) + "</td>" +
                            "<td>" + HtmlText(reader["GROUP_CTRL_NO"]) + "</td>" +
                            "</tr>";
                    }
                    res += "</table>";
                }
                return res;
            }
            finally
            {
                dbU?.CloseConnection();
            }
        }

        /// <summary>
        /// DataTable counterpart of SearchSendLogHtml with the same paging rules as
        /// GetTransLogDataTable. It has no error-code filter, because this query does not use one.
        /// </summary>
        public DataTable GetSendLogDataTable(string payloadId, string tradingPartner, string transactionType, DateTime? startProcessDate, DateTime? endProcessDate, int? skip, int? take)
        {
            var values = new List<object>();

            //Create the command string
            bool isFirstCondition = true;
            string cmd = "SELECT * FROM SEND_LOG";
            if (!string.IsNullOrEmpty(payloadId))
            {
                cmd += " WHERE PayloadID LIKE " + QueryParameter(values, "%" + payloadId + "%");
                isFirstCondition = false;
            }
            if (!string.IsNullOrEmpty(tradingPartner))
            {
                if (isFirstCondition)
                {
                    cmd += " WHERE TRADING_PARTNER LIKE " + QueryParameter(values, "%" + tradingPartner + "%");
                    isFirstCondition = false;
                }
                else
                {
                    cmd += " AND TRADING_PARTNER LIKE " + QueryParameter(values, "%" + tradingPartner + "%");
                }
            }
            if (!string.IsNullOrEmpty(transactionType))
            {
                if (isFirstCondition)
                {
                    cmd += " WHERE TRANSACTION_TYPE LIKE " + QueryParameter(values, "%" + transactionType + "%");
                    isFirstCondition = false;
                }
                else
                {
                    cmd += " AND TRANSACTION_TYPE LIKE " + QueryParameter(values, "%" + transactionType + "%");
                }
            }

            if (startProcessDate.HasValue)
            {
                if (isFirstCondition)
                {
                    cmd += " WHERE SENT_DATE >= '" + startProcessDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\'";
                    isFirstCondition = false;
                }
                else
                {
                    cmd += " AND  SENT_DATE >= '" + startProcessDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\'";
                }
            }
            if (endProcessDate.HasValue)
            {
                if (isFirstCondition)
                {
                    cmd += " WHERE SENT_DATE <= '" + endProcessDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\'";
                }
                else
                {
                    cmd += " AND SENT_DATE <= '" + endProcessDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\'";
                }
            }
            cmd += " order by SENT_DATE desc, SENT_TIME desc";
            // Same choice as for TRANS_LOG: LIMIT offset, count unless the server type names SQL
            // Server or Oracle, and no paging unless both skip and take are set.
            if (skip.HasValue && take.HasValue && (!DBSettings.ServerType.Contains("SQL Server")) && (!DBSettings.ServerType.Contains("Oracle")))
            {
                cmd = cmd + " LIMIT " + skip + ", " + take + ";";
            }
            else if (skip.HasValue && take.HasValue)
            {
                cmd = cmd + " OFFSET " + skip + " ROWS FETCH NEXT " + take + " ROWS ONLY";
            }

            DatabaseUtil dbU = null;
            try
            {
                dbU = new DatabaseUtil(true, false, false);
                dbU.OpenSQLConnection(DBSettings, false);
                return dbU.GetData(cmd, values);
            }
            finally
            {
                dbU?.CloseConnection();
            }
        }

        #endregion

        #region READ RealTimeLOG

        /// <summary>
        /// Renders the stored real-time log entries for one payload as HTML. payloadId must not be
        /// null, because ToLower runs on it before any emptiness check.
        /// </summary>
        public string SearchRealTimeLogHtml(string payloadId)
        {
            // The payload label is encoded, since it comes straight from the caller.
            string res = "<div><label style='font-family: Arial, Helvetica, sans-serif'>  PayloadID: " + HtmlText(payloadId) + "</label></div>" +
                    "<table><tr><th>ID</th><th>Content</th><th>Written At</th><th>Written On</th></tr>";

            var values = new List<object>();

            //DatabaseUtil login and read
            DatabaseUtil dbU = null;
            try
            {
                dbU = new DatabaseUtil(true, false, false);
                dbU.OpenSQLConnection(DBSettings);

                DbDataReader reader;
                using (DbCommand cmd = dbU.CurrentConnection.CreateCommand())
                {
                    // "all" in any case selects at most 200 rows with no WHERE clause. An empty
                    // payloadId adds no WHERE clause and no limit, so it returns every row.
                    cmd.CommandText = (payloadId.ToLower() == "all" ? "SELECT TOP(200) * FROM RealTime_Log " : "SELECT * FROM RealTime_Log ");
                    if (!string.IsNullOrEmpty(payloadId) && payloadId.ToLower() != "all")
                    {
                        // An exact equality match, unlike the LIKE filters used on the other
                        // tables.
                        cmd.CommandText += " WHERE PayloadID = " + QueryParameter(values, payloadId) + " ";
                    }

                    // Oldest entries first; rows written at the same moment are ordered by
                    // descending Id.
                    cmd.CommandText += "order by WrittenOn asc, Id desc";

                    DatabaseUtil.AddParameters(cmd, values);
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // LogText is JSON produced by the Save methods; LogTextJsonToHtml renders
                        // it. A row whose text yields no HTML (blank, unparsable or an unknown
                        // Method) is left out of the table.
                        string logText = LogTextJsonToHtml(reader["LogText"].ToString());
                        if (string.IsNullOrEmpty(logText) == false)
                        {
                            // logText is already HTML with its text encoded, so only the other
                            // three cells are encoded here.
                            res += string.Format("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td></tr>", HtmlText(reader["ID"]), logText, HtmlText(reader["WrittenAt"]), HtmlText(reader["WrittenOn"]));
                        }
                    }
                    res += "</table>";
                }
                return res;
            }
            finally
            {
                dbU?.CloseConnection();
            }
        }

        #endregion

        #region READ TransLogErrors

        /// <summary>
        /// Lists the error messages tied to a payload from TRANS_LOG_ERRORS. As in the real-time
        /// search, payloadId must not be null, and "all" gives at most 200 rows.
        /// </summary>
        public string SearchTransLogErrorsHtml(string payloadId)
        {
            string res = "<div><label style='font-family: Arial, Helvetica, sans-serif'> PayloadID: " + HtmlText(payloadId) + "</label></div>" +
            "<table><tr><th>ID</th><th>ErrorMessage</th></tr>";

            var values = new List<object>();

            //Create the command string
            string cmd = (payloadId.ToLower() == "all" ? "SELECT TOP(200) * FROM TRANS_LOG_ERRORS " : "SELECT * FROM TRANS_LOG_ERRORS ");
            if (!string.IsNullOrEmpty(payloadId) && payloadId.ToLower() != "all")
            {
                // In LIKE, _ stands for exactly one character, so the ID must have at least one
                // character on each side within TRANS_LOG_ID. With ID "P1", the pattern "%_P1_%"
                // matches "7_P1_3" and "xP1y", but not "P1" alone or "P1_3".
                cmd += " WHERE TRANS_LOG_ID like " + QueryParameter(values, "%_" + payloadId + "_%") + " ";
            }
            // Newest errors first.
            cmd += "order by ID desc";

            //DatabaseUtil login and read
            DatabaseUtil dbU = null;
            try
            {
                dbU = new DatabaseUtil(true, false, false);
                dbU.OpenSQLConnection(DBSettings);

                DbDataReader reader;
                using (DbCommand cmdReader = dbU.CurrentConnection.CreateCommand())
                {
                    cmdReader.CommandText = cmd;
                    DatabaseUtil.AddParameters(cmdReader, values);
                    reader = cmdReader.ExecuteReader();
                    while (reader.Read())
                    {
                        string errMsg = reader["ERROR_MESSAGE"].ToString();
                        // Rows with an empty ERROR_MESSAGE are skipped, so the table can hold
                        // fewer rows than the query returned.
                        if (string.IsNullOrEmpty(errMsg) == false)
                        {
                            res += string.Format("<tr><td>{0}</td><td>{1}</td></tr>", HtmlText(reader["ID"]), HtmlText(errMsg));
                        }
                    }
                    res += "</table>";
                    return res;
                }
            }
            finally
            {
                dbU?.CloseConnection();
            }
        }

        #endregion

        #region WRITE

        /// <summary>
        /// Queues one real-time log entry and reports whether it was accepted. Nothing is written
        /// until BulkWrite runs. A null logText throws from the Replace call, which sits outside
        /// the try block.
        /// </summary>
        public bool SaveToRealTimeLog(string payloadId, string writtenAt, string logText)
        {
            // Single quotes are doubled first because BulkWrite splices LogText between single
            // quotes in the INSERT text.
            logText = logText.Replace("'", "''");
            // Entries with no payload ID or with blank text are refused.
            if (string.IsNullOrEmpty(payloadId) || string.IsNullOrWhiteSpace(logText))
            {
                return false;
            }
            else if ((writtenAt.IsSQLInjection()) || (payloadId.IsSQLInjection()))
            {
                // writtenAt and payloadId are not quote-doubled, and BulkWrite writes them into
                // the SQL text as they are. Values flagged by the IsSQLInjection check are
                // therefore refused here.
                return false;
            }
            try
            {

                // Keeps only the last 3000 characters. For example, 3500 characters give
                // Substring(500, 3000), less any leading quotes. The JSON wrapping below can make
                // the stored text longer than 3000.
                if (logText.Length > 3000)
                {
                    // The quotes are doubled already; a cut through a pair would leave a bare one,
                    // so the kept end starts after any leading quotes.
                    logText = logText.Substring(logText.Length - 3000, 3000).TrimStart('\'');
                }
                // Text that is not already JSON is wrapped as {Method: "SaveToRealTimeLog",
                // LogText: ...}, which LogTextJsonToHtml shows as blue text. Text that is already
                // JSON keeps its own Method.
                if (logText.IsJson() == false)
                {
                    logText = JsonConvert.SerializeObject(new { Method = "SaveToRealTimeLog", LogText = logText });
                }
                // WrittenOn is local time with milliseconds, kept as a string and inserted as a
                // quoted literal.
                RealTimeLogItems.Add(new RealTimeLogItem() { PayloadId = payloadId, LogText = logText, WrittenAt = writtenAt, WrittenOn = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") });

                return true;
            }
            catch (Exception)
            {
                // Any failure while preparing the entry means nothing is queued and false is
                // returned.
                return false;
            }
        }

        /// <summary>
        /// Queues a warning as a real-time log entry, using the text produced by
        /// ConsoleBox.InformationBox. If asked, it also shows the raw warning in a message box.
        /// </summary>
        public bool SaveWarningRealTimeLog(string payloadId, string writtenAt, string warningText, bool showWarning = false)
        {
            // Quotes are doubled for the same reason as in SaveToRealTimeLog. Unlike that method,
            // there is no check for blank text.
            string logText = ConsoleBox.InformationBox(warningText).Replace("'", "''");
            // The same injection check as SaveToRealTimeLog, plus a refusal of an empty payload
            // ID.
            if ((writtenAt.IsSQLInjection()) || (payloadId.IsSQLInjection()) || string.IsNullOrEmpty(payloadId))
            {
                return false;
            }
            try
            {

                // Same 3000-character tail rule as SaveToRealTimeLog.
                if (logText.Length > 3000)
                {
                    // The quotes are doubled already; a cut through a pair would leave a bare one,
                    // so the kept end starts after any leading quotes.
                    logText = logText.Substring(logText.Length - 3000, 3000).TrimStart('\'');
                }
                if (logText.IsJson() == false)
                {
                    logText = JsonConvert.SerializeObject(new { Method = "SaveToRealTimeLog", LogText = logText });
                }

                RealTimeLogItems.Add(new RealTimeLogItem() { PayloadId = payloadId, LogText = logText, WrittenAt = writtenAt, WrittenOn = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") });

                // The message box shows the original warningText, not the escaped log text, and
                // appears only after the entry is queued.
                if (showWarning)
                {
                    HIPAAMessageBox.ShowWarning(warningText, "");
                }

                return true;
            }
            catch
            {
                // Any failure, including one from showing the message box, returns false. The
                // entry may already be in the bag by then.
                return false;
            }
        }

        /// <summary>
        /// Drains the queued real-time entries into RealTime_Log using multi-row INSERT statements
        /// of up to 200 rows each.
        /// </summary>
        public bool BulkWrite()
        {
            if (RealTimeLogItems == null)
            {
                RealTimeLogItems = new ConcurrentBag<RealTimeLogItem>();
            }
            // An empty queue returns success without opening a connection.
            if (RealTimeLogItems.Count == 0)
            {
                return true;
            }
            // Created outside the try block, so the finally block always has an instance to close.
            DatabaseUtil dbU = new DatabaseUtil(true, false, false);
            try
            {
                dbU.OpenSQLConnection(DBSettings);
                using (DbCommand cmd = dbU.CurrentConnection.CreateCommand())
                {
                    int batchCount = 0;
                    // Rows are appended as "(...)," groups after this prefix, and the trailing
                    // comma is trimmed just before execution.
                    cmd.CommandText = "INSERT INTO RealTime_Log(PayloadId,LogText,WrittenAt,WrittenOn) VALUES ";
                    // TryTake removes each item as it is read. A batch whose insert fails is
                    // logged and not retried, because its items are already out of the bag.
                    while (RealTimeLogItems.TryTake(out RealTimeLogItem item))
                    {
                        // Each value is placed inside single quotes. LogText quotes were doubled
                        // when queued, and the other fields passed the IsSQLInjection check.
                        cmd.CommandText += "('" + item.PayloadId + "','" + item.LogText + "','" + item.WrittenAt + "','" + item.WrittenOn + "'),";
                        batchCount++;

                        // Flushes at 200 rows or when the bag looks empty. For example, 450 queued
                        // items go out as batches of 200, 200 and 50. Items added by other threads
                        // during the loop are picked up by the same drain.
                        if ((batchCount == 200) || ((RealTimeLogItems.Count == 0) && (batchCount > 0)))
                        {

                            try
                            {
                                cmd.CommandText = cmd.CommandText.TrimEnd(',');
                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception exDB)
                            {
                                _logger.Error(exDB);
                            }

                            // Resets the count and the statement prefix so the next batch starts
                            // clean on the same command.
                            batchCount = 0;
                            cmd.CommandText = "INSERT INTO RealTime_Log(PayloadId,LogText,WrittenAt,WrittenOn) VALUES ";
                        }
                    }
                }
                // Returns true even if some batches failed. False comes only from a failure
                // outside a batch, such as opening the connection.
                return true;
            }
            catch (Exception exG)
            {
                _logger.Error(exG);
                return false;
            }
            finally
            {
                dbU.CloseSQLConnection();
            }

        }

        #endregion

        #region Helpers

        /// <summary>
        /// Keeps the value for a parameter and gives its place in the SQL text: "?" over ODBC,
        /// where parameters go by position, else its name, "@p1" for SQL Server or ":p1" for Oracle.
        /// </summary>
        private string QueryParameter(List<object> values, object value)
        {
            // The placeholder number is the list count after this add, so the first value is p1
            // and the third on Oracle is :p3. Over ODBC every placeholder is "?", so only the
            // order of the list matters.
            values.Add(value);
            return DBSettings.ServerType.Contains("ODBC") ? "?" : (DBSettings.ServerType.Contains("Oracle") ? ":p" : "@p") + values.Count;
        }

        /// <summary>
        /// Encodes any cell value for HTML. A null or DBNull value becomes empty text once it is
        /// concatenated into the page.
        /// </summary>
        private static string HtmlText(object value)
        {
            return WebUtility.HtmlEncode(value?.ToString());
        }

        /// <summary>
        /// Turns one stored real-time log JSON entry into an HTML fragment chosen by its Method
        /// field. It returns an empty string for blank input, for unknown methods and for input
        /// that fails before anything is built.
        /// </summary>
        private string LogTextJsonToHtml(string logTextJson)
        {
            string html = "";
            // A template for DeserializeAnonymousType. It supplies only the field names and types
            // to read; one class covers every Method layout, and each case reads the fields it
            // needs.
            var schema = new
            {
                Method = "", //SaveToRealTimeLog
                LogText = "", //Text of the log to show

                Text = "",
                Strings = new List<string>(),
                ShowTitle = false,
                Title = "",
                TitleColor = ConsoleColor.Black,
                BorderColor = ConsoleColor.Black,
                BoxItems = new List<BoxItem>(),
                BoxItem = new BoxItem(),
                BoxDefinitions = new List<BoxDefinition>(),
                BoxDefinition = new BoxDefinition()
            };

            try
            {
                // Blank input gives empty HTML, which makes SearchRealTimeLogHtml skip the row.
                if (string.IsNullOrWhiteSpace(logTextJson))
                {
                    return html;
                }
                else
                {
                    var deserializedDotNetAnon = JsonConvert.DeserializeAnonymousType(logTextJson, schema);

                    switch (deserializedDotNetAnon.Method)
                    {
                        case "SaveToRealTimeLog":
                            html = "<span style='color:blue;'>" + HtmlText(deserializedDotNetAnon.LogText) + "</span>";
                            break;
                        case "ErrorBox":
                            html = "<span style='color:red;'>" + HtmlText(deserializedDotNetAnon.Text) + "</span>";
                            break;

                        case "ErrorListBoxDefinitions":
                            html += "<table style ='background-color:#111;border:solid;border-color=darkred;'>";
                            if (deserializedDotNetAnon.ShowTitle)
                            {
                                html += "<tr><td colspan='2'><h2 style ='color=red;'>" + HtmlText(deserializedDotNetAnon.Title) + "</h2></td></tr>";
                            }
                            foreach (BoxDefinition bx in deserializedDotNetAnon.BoxDefinitions)
                            {
                                html += "<tr>";
                                // Each definition row has two cells, word and definition, and each
                                // cell's colour is the name of its ConsoleColor value.
                                html += "<td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Word.Color) + ";'>" + HtmlText(bx.Word.Text) + "</td><td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Definition.Color) + ";'>" + HtmlText(bx.Definition.Text) + "</td>";
                                html += "</tr>";
                            }
                            html += "</table>";
                            break;
                        case "ErrorListBoxItems":
                            html += "<table style ='background-color:#111;border:solid;border-color=darkred;'>";
                            if (deserializedDotNetAnon.ShowTitle)
                            {
                                html += "<tr><td colspan='2'><h2 style ='color=red;'>" + HtmlText(deserializedDotNetAnon.Title) + "</h2></td></tr>";
                            }
                            // Item lists give one single-cell row per BoxItem, coloured by that
                            // item.
                            foreach (BoxItem bx in deserializedDotNetAnon.BoxItems)
                            {
                                html += "<tr>";
                                html += "<td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Color) + ";'>" + HtmlText(bx.Text) + "</td></tr>";
                            }
                            html += "</table>";
                            break;
                        case "ErrorListStrings":
                            html += "<table style ='background-color:#111;border:solid;border-color=darkred;'>";
                            if (deserializedDotNetAnon.ShowTitle)
                            {
                                html += "<tr><td colspan='2'><h2 style ='color=red;'>" + HtmlText(deserializedDotNetAnon.Title) + "</h2></td></tr>";
                            }
                            // String lists use one fixed colour per family: red here, cyan, green
                            // or yellow in the matching cases below.
                            foreach (var str in deserializedDotNetAnon.Strings)
                            {
                                html += "<tr><td style ='color=red;'>" + HtmlText(str) + "</td></tr>";
                            }
                            html += "</table>";
                            break;

                        case "InformationBox":
                            html = "<span style='color:darkcyan;'>" + HtmlText(deserializedDotNetAnon.Text) + "</span>";
                            break;

                        case "InformationListBoxDefinitions":
                            html += "<table style ='background-color:#111;border:solid;border-color=darkcyan;'>";
                            if (deserializedDotNetAnon.ShowTitle)
                            {
                                html += "<tr><td colspan='2'><h2 style ='color=cyan;'>" + HtmlText(deserializedDotNetAnon.Title) + "</h2></td></tr>";
                            }
                            foreach (BoxDefinition bx in deserializedDotNetAnon.BoxDefinitions)
                            {
                                html += "<tr>";
                                html += "<td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Word.Color) + ";'>" + HtmlText(bx.Word.Text) + "</td><td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Definition.Color) + ";'>" + HtmlText(bx.Definition.Text) + "</td>";
                                html += "</tr>";
                            }
                            html += "</table>";
                            break;
                        case "InformationListBoxItems":
                            html += "<table style ='background-color:#111;border:solid;border-color=darkcyan;'>";
                            if (deserializedDotNetAnon.ShowTitle)
                            {
                                html += "<tr><td colspan='2'><h2 style ='color=cyan;'>" + HtmlText(deserializedDotNetAnon.Title) + "</h2></td></tr>";
                            }
                            foreach (BoxItem bx in deserializedDotNetAnon.BoxItems)
                            {
                                html += "<tr>";
                                html += "<td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Color) + ";'>" + HtmlText(bx.Text) + "</td></tr>";
                            }
                            html += "</table>";
                            break;
                        case "InformationListStrings":
                            html += "<table style ='background-color:#111;border:solid;border-color=darkcyan;'>";
                            if (deserializedDotNetAnon.ShowTitle)
                            {
                                html += "<tr><td colspan='2'><h2 style ='color=cyan;'>" + HtmlText(deserializedDotNetAnon.Title) + "</h2></td></tr>";
                            }
                            foreach (var str in deserializedDotNetAnon.Strings)
                            {
                                html += "<tr><td style ='color=cyan;'>" + HtmlText(str) + "</td></tr>";
                            }
                            html += "</table>";
                            break;

                        case "ListBoxDefinitions":
                            // From here on, the border colour comes from the entry's BorderColor
                            // value rather than from a fixed colour per family.
                            html += "<table style ='background-color:#111;border:solid;border-color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.BorderColor) + ";'>";
                            foreach (BoxDefinition bx in deserializedDotNetAnon.BoxDefinitions)
                            {
                                html += "<tr>";
                                html += "<td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Word.Color) + ";'>" + HtmlText(bx.Word.Text) + "</td><td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Definition.Color) + ";'>" + HtmlText(bx.Definition.Text) + "</td>";
                                html += "</tr>";
                            }
                            html += "</table>";
                            break;
                        case "ListBoxItems":
                            html += "<table style ='background-color:#111;border:solid;border-color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.BorderColor) + ";'>";
                            foreach (BoxItem bx in deserializedDotNetAnon.BoxItems)
                            {
                                html += "<tr><td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Color) + ";'>" + HtmlText(bx.Text) + "</td></tr>";
                            }
                            html += "</table>";
                            break;
                        // The *Title variants always write the title row, using TitleColor;
                        // ShowTitle is not consulted.
                        case "ListBoxItemsTitle":
                            html += "<table style ='background-color:#111;border:solid;border-color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.BorderColor) + ";'>";
                            html += "<tr><td colspan='2'><h2 style ='color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.TitleColor) + ";'>" + HtmlText(deserializedDotNetAnon.Title) + "</h2></td></tr>";
                            foreach (BoxItem bx in deserializedDotNetAnon.BoxItems)
                            {
                                html += "<tr><td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Color) + ";'>" + HtmlText(bx.Text) + "</td></tr>";
                            }
                            html += "</table>";
                            break;
                        case "ListDefinitionsTitle":
                            html += "<table style ='background-color:#111;border:solid;border-color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.BorderColor) + ";'>";
                            html += "<tr><td colspan='2'><h2 style ='color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.TitleColor) + ";'>" + HtmlText(deserializedDotNetAnon.Title) + "</h2></td></tr>";
                            foreach (BoxDefinition bx in deserializedDotNetAnon.BoxDefinitions)
                            {
                                // A definition whose word is exactly "Raw Envelop" is shown
                                // preformatted through EscapeXml, so its CRLF line breaks become
                                // <br>. All other definitions are plain encoded text.
                                string definitionHtml = HtmlText(bx.Definition.Text);
                                if (bx.Word.Text=="Raw Envelop")
                                {
                                    definitionHtml = "<pre>" + EscapeXml(bx.Definition.Text) + "</pre>";
                                }
                                html += "<tr>";
                                html += "<td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Word.Color) + ";'>" + HtmlText(bx.Word.Text) + "</td><td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Definition.Color) + ";'>" + definitionHtml + "</td>";
                                html += "</tr>";
                            }
                            html += "</table>";
                            break;
                        // A single definition is stored in BoxDefinition, not in the
                        // BoxDefinitions list, and is shown as one two-cell row.
                        case "SingleBoxDefinition":
                            html += "<table style ='background-color:#111;border:solid;border-color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.BorderColor) + ";'>";
                            html += "<tr>";
                            html += "<td style ='color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.BoxDefinition.Word.Color) + ";'>" + HtmlText(deserializedDotNetAnon.BoxDefinition.Word.Text) + "</td><td style ='color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.BoxDefinition.Definition.Color) + ";'>" + HtmlText(deserializedDotNetAnon.BoxDefinition.Definition.Text) + "</td>";
                            html += "</tr>";
                            html += "</table>";
                            break;
                        case "SingleBoxDefinitionTitle":
                            html += "<table style ='background-color:#111;border:solid;border-color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.BorderColor) + ";'>";
                            html += "<tr><td colspan='2'><h2 style ='color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.TitleColor) + ";'>" + HtmlText(deserializedDotNetAnon.Title) + "</h2></td></tr>";
                            html += "<tr>";
                            html += "<td style ='color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.BoxDefinition.Word.Color) + ";'>" + HtmlText(deserializedDotNetAnon.BoxDefinition.Word.Text) + "</td><td style ='color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.BoxDefinition.Definition.Color) + ";'>" + HtmlText(deserializedDotNetAnon.BoxDefinition.Definition.Text) + "</td>";
                            html += "</tr>";
                            html += "</table>";
                            break;
                        // A single item is stored in BoxItem and is shown as one row.
                        case "SingleBoxItem":
                            html += "<table style ='background-color:#111;border:solid;border-color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.BorderColor) + ";'>";
                            html += "<tr>";
                            html += "<td style ='color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.BoxItem.Color) + ";'>" + HtmlText(deserializedDotNetAnon.BoxItem.Text) + "</td></td>";
                            html += "</tr>";
                            html += "</table>";
                            break;
                        case "SingleBoxItemTitle":
                            html += "<table style ='background-color:#111;border:solid;border-color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.BorderColor) + ";'>";
                            html += "<tr><td colspan='2'><h2 style ='color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.TitleColor) + ";'>" + HtmlText(deserializedDotNetAnon.Title) + "</h2></td></tr>";
                            html += "<tr>";
                            html += "<td style ='color=" + Enum.GetName(typeof(ConsoleColor), deserializedDotNetAnon.BoxItem.Color) + ";'>" + HtmlText(deserializedDotNetAnon.BoxItem.Text) + "</td></td>";
                            html += "</tr>";
                            html += "</table>";
                            break;

                        // Success messages mirror the Error and Information families, in dark
                        // green and green.
                        case "SuccessBox":
                            html = "<span style='color:darkgreen;'>" + HtmlText(deserializedDotNetAnon.Text) + "</span>";
                            break;

                        case "SuccessListBoxDefinitions":
                            html += "<table style ='background-color:#111;border:solid;border-color=darkgreen;'>";
                            if (deserializedDotNetAnon.ShowTitle)
                            {
                                html += "<tr><td colspan='2'><h2 style ='color=green;'>" + HtmlText(deserializedDotNetAnon.Title) + "</h2></td></tr>";
                            }
                            foreach (BoxDefinition bx in deserializedDotNetAnon.BoxDefinitions)
                            {
                                html += "<tr>";
                                html += "<td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Word.Color) + ";'>" + HtmlText(bx.Word.Text) + "</td><td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Definition.Color) + ";'>" + HtmlText(bx.Definition.Text) + "</td>";
                                html += "</tr>";
                            }
                            html += "</table>";
                            break;
                        case "SuccessListBoxItems":
                            html += "<table style ='background-color:#111;border:solid;border-color=darkgreen;'>";
                            if (deserializedDotNetAnon.ShowTitle)
                            {
                                html += "<tr><td colspan='2'><h2 style ='color=green;'>" + HtmlText(deserializedDotNetAnon.Title) + "</h2></td></tr>";
                            }
                            foreach (BoxItem bx in deserializedDotNetAnon.BoxItems)
                            {
                                html += "<tr>";
                                html += "<td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Color) + ";'>" + HtmlText(bx.Text) + "</td></tr>";
                            }
                            html += "</table>";
                            break;
                        case "SuccessListStrings":
                            html += "<table style ='background-color:#111;border:solid;border-color=darkgreen;'>";
                            if (deserializedDotNetAnon.ShowTitle)
                            {
                                html += "<tr><td colspan='2'><h2 style ='color=green;'>" + HtmlText(deserializedDotNetAnon.Title) + "</h2></td></tr>";
                            }
                            foreach (var str in deserializedDotNetAnon.Strings)
                            {
                                html += "<tr><td style ='color=green;'>" + HtmlText(str) + "</td></tr>";
                            }
                            html += "</table>";
                            break;

                        // Warning messages use DarkGoldenRod for text and borders and yellow for
                        // titles and strings.
                        case "WarningBox":
                            html = "<span style='color:DarkGoldenRod;'>" + HtmlText(deserializedDotNetAnon.Text) + "</span>";
                            break;
                        case "WarningListBoxDefinitions":
                            html += "<table style ='background-color:#111;border:solid;border-color=DarkGoldenRod;'>";
                            if (deserializedDotNetAnon.ShowTitle)
                            {
                                html += "<tr><td colspan='2'><h2 style ='color=yellow;'>" + HtmlText(deserializedDotNetAnon.Title) + "</h2></td></tr>";
                            }
                            foreach (BoxDefinition bx in deserializedDotNetAnon.BoxDefinitions)
                            {
                                html += "<tr>";
                                html += "<td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Word.Color) + ";'>" + HtmlText(bx.Word.Text) + "</td><td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Definition.Color) + ";'>" + HtmlText(bx.Definition.Text) + "</td>";
                                html += "</tr>";
                            }
                            html += "</table>";
                            break;
                        case "WarningListBoxItems":
                            html += "<table style ='background-color:#111;border:solid;border-color=DarkGoldenRod;'>";
                            if (deserializedDotNetAnon.ShowTitle)
                            {
                                html += "<tr><td colspan='2'><h2 style ='color=yellow;'>" + HtmlText(deserializedDotNetAnon.Title) + "</h2></td></tr>";
                            }
                            foreach (BoxItem bx in deserializedDotNetAnon.BoxItems)
                            {
                                html += "<tr>";
                                html += "<td style ='color=" + Enum.GetName(typeof(ConsoleColor), bx.Color) + ";'>" + HtmlText(bx.Text) + "</td></tr>";
                            }
                            html += "</table>";
                            break;
                        case "WarningListStrings":
                            html += "<table style ='background-color:#111;border:solid;border-color=DarkGoldenRod;'>";
                            if (deserializedDotNetAnon.ShowTitle)
                            {
                                html += "<tr><td colspan='2'><h2 style ='color=yellow;'>" + HtmlText(deserializedDotNetAnon.Title) + "</h2></td></tr>";
                            }
                            foreach (var str in deserializedDotNetAnon.Strings)
                            {
                                html += "<tr><td style ='color=yellow;'>" + HtmlText(str) + "</td></tr>";
                            }
                            html += "</table>";
                            break;
                    }
                }
            }
            catch
            {

            }

			// Any exception above is swallowed, and whatever HTML was built before it is returned,
			// possibly nothing.
			return html;
        }

		/// <summary>
		/// Escapes text for display inside &lt;pre&gt; and turns CRLF pairs into &lt;br&gt;. A null
		/// s throws.
		/// </summary>
		public static string EscapeXml(string s)
		{
			// & is replaced first so the entities added afterwards are not escaped a second time.
			// The CRLF-to-<br> step runs last so the inserted tag is not turned into &lt;br&gt;.
			// For example, "a<b" followed by CRLF becomes "a&lt;b<br>". A lone LF is left
			// unchanged.
			return s.Replace("&",  "&amp;")
					.Replace("'",  "&apos;")
					.Replace("\"", "&quot;")
					.Replace(">",  "&gt;")
					.Replace("<",  "&lt;")
					.Replace("\r\n",  "<br>");
		}
        #endregion

    }
}
