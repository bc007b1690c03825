/*
 * Loads one stored 999 acknowledgment from a database into an Ack999 object tree. OpenConnection
 * opens the connection once, resolves the four table names and checks that each table answers a
 * query; after any failure, later calls on this instance return false. ReadAck reads the header
 * row by ID, then walks three child tables in nested order: transaction responses by Ack_ID,
 * segment errors by TS_ID and element notes by Segment_ID. It runs one query per parent row, so
 * the connection must stay open for the whole walk. The field helpers at the end log absent
 * columns and turn unconvertible integers into zero.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;

using HIPAAUtilities.Database;

namespace HIPAA999Master.Classes
{
    class SqlToArray999 : DatabaseUtil
    {
        readonly Log999 _log = Log999.GetLog();
        /// <summary>
        /// Sticky failure flag: once set by a missing table or an exception, OpenConnection returns
        /// false at once for the life of this object without retrying. An unconfigured server type
        /// does not set it.
        /// </summary>
        bool _openConnectionFailed = false;

        public SqlToArray999()
            : base(true, false, false)
        {
        }

        /// <summary>
        /// The four table-name properties stay unset until OpenConnection opens a connection and
        /// calls GetTableNames. They are spliced directly into every SELECT, so they must hold
        /// plain table names.
        /// </summary>
        public string TableImpAckName
        {
            get;
            protected set;
        }

        public string TableTsName
        {
            get;
            protected set;
        }

        public string TableSegmName
        {
            get;
            protected set;
        }

        public string TableElemName
        {
            get;
            protected set;
        }

        /// <summary>
        /// In standalone mode each name comes from the registry wrapper under its own key;
        /// otherwise the four names are fixed. It runs on every fresh open, so a changed registry
        /// value takes effect on the next reopen.
        /// </summary>
        private void GetTableNames()
        {
            Registry999 wrapper = Registry999.GetRegistryWrapper999();
            if (Program.IsStandAloneApp)
            {
                TableImpAckName = wrapper.RegistryValue("999Ack");
                TableTsName = wrapper.RegistryValue("999Transaction");
                TableSegmName = wrapper.RegistryValue("999Segment");
                TableElemName = wrapper.RegistryValue("999Element");
            }
            else
            {
                TableImpAckName = "ImplementationAck";
                TableTsName = "TransactionResponse";
                TableSegmName = "SegmentErrors";
                TableElemName = "ElementNotes";
            }
        }

        // Open connection if it is not opened yet, 
        // and set table name variables
        public bool OpenConnection(bool showMessagesAboutTables, bool closeConnection=false)
        {
            try
            {
                // Returns before touching the connection, so a single failed check disables every
                // later ReadAck on this instance.
                if (_openConnectionFailed) return false;

                // if connection is not opened - open it
                if (CurrentConnection == null || CurrentConnection.State != ConnectionState.Open)
                {
                    // An empty server type means no connection settings exist yet. It returns
                    // without setting the failure flag, so a later call can succeed once settings
                    // are saved.
                    if (DbSettings.ServerType == "")
                    {
                        _log.ErrorMessage("You need to configure the connection to database first!");
                        return false;
                    }

                    OpenSQLConnection(DbSettings);

                    GetTableNames();

                    DbCommand currentCommand;
                    // Stops early when the provider cannot create a command, which every later
                    // query needs.
                    if (!CreateCommand(out currentCommand))
                        return false;

                    // All four checks are assigned before they are combined, so each missing table
                    // gets its own message instead of stopping at the first.
                    bool impAckMissing = IsTableMissing(TableImpAckName, showMessagesAboutTables);
                    bool tsMissing = IsTableMissing(TableTsName, showMessagesAboutTables);
                    bool segmMissing = IsTableMissing(TableSegmName, showMessagesAboutTables);
                    bool elemMissing = IsTableMissing(TableElemName, showMessagesAboutTables);
                    if (impAckMissing || tsMissing || segmMissing || elemMissing)
                    {
                        _openConnectionFailed = true;
                        CloseSQLConnection();
                        return false;
                    }

                    // With closeConnection true, the tables are verified and the connection is
                    // closed again. The next call then reopens it and runs every check again.
                    if (closeConnection) CloseSQLConnection();
                }
            }
            catch (Exception e)
            {
                // Any exception from opening or checking is logged, disables the instance and
                // leaves the connection closed.
                _log.ErrorMessage(e.Message);
                _openConnectionFailed = true;
                CloseSQLConnection();
                return false;
            }

            return true;
        }
        
        // creates command
        private bool CreateCommand(out DbCommand command)
        {
            // The command is bound to CurrentConnection, so it must be created after
            // OpenSQLConnection has run.
            command = provider.CreateCommand();
            if (command == null)
            {
                _log.ErrorMessage("Can't create command!");
                return false;
            }
            command.Connection = CurrentConnection;

            return true;
        }
        
        // checks if table exists in DB
        private bool IsTableMissing(string tableName, bool showMessage)
        {
            try
            {
                // WHERE 1=0 returns no rows, so this only checks that the statement compiles
                // against the table.
                ExecuteCommand("SELECT * FROM " + tableName + " WHERE 1=0;", false);
                return false;
            }
            catch (Exception)
            {
                if (showMessage) _log.ErrorMessage("Table " + tableName + " doesn't exist");
                return true;
            }
        }

        // converting to 999 object
        public Ack999 ReadAck(string recordId)
        {
            DbCommand currentCommand;

            // Passes true for messages and leaves closeConnection false, so the connection stays
            // open for the nested child queries below.
            if (!OpenConnection(true)) return null;

            long numericId;
            // Parsing and reformatting puts only digits and an optional sign into the SQL text.
            // For example "0042" becomes "42", while "4x" returns null before any query runs.
            if (!long.TryParse(recordId, out numericId)) return null;
            recordId = numericId.ToString();

            if (!CreateCommand(out currentCommand))
                return null;

            // ack
            currentCommand.CommandText = "select * from " + TableImpAckName + " where ID=" + recordId;
            var adapter = provider.CreateDataAdapter();
            if (adapter == null) return null;
            adapter.SelectCommand = currentCommand;
            var tableAck = new DataTable("ImplementationAck");
            // FillSchema loads the column definitions before Fill, so the Columns.Contains check
            // in ReadField sees every table column even when it is empty.
            adapter.FillSchema(tableAck, SchemaType.Mapped);
            adapter.Fill(tableAck);
            // An unknown ID yields null, and only the first matching row is used.
            if (tableAck.Rows.Count == 0) return null;
            var row = tableAck.Rows[0];

            var ack999 = new Ack999
            {
                FileName = StringFromField(row, "FileName"),
                SenderID = StringFromField(row, "SenderID"),
                SendTime = Convert.ToDateTime(ReadField(row, "SendTime")),
                GroupControlNo = StringFromField(row, "GroupControlNo"),
                TransactionControlNo = StringFromField(row, "TransactionControlNo"),
                FunctionalID = StringFromField(row, "FunctionalID"),
                OriginalGroupControlNo = StringFromField(row, "OriginalGroupControlNo"),
                Version = ReadField(row, "Version").ToString(),
                AckCode = ReadField(row, "AckCode").ToString(),
                IncludedTS = Convert.ToInt32(ReadField(row, "IncludedTS")),
                ReceivedTS = Convert.ToInt32(ReadField(row, "ReceivedTS")),
                AcceptedTS = Convert.ToInt32(ReadField(row, "AcceptedTS")),
            };
            // Reads ErrorCode1 through ErrorCode5 and skips blanks without stopping. For example,
            // codes in slots 1 and 3 with slot 2 empty give a two-item list.
            for (int i = 1; i <= 5; i++)
            {
                var code = StringFromField(row, "ErrorCode" + i);
                if (!String.IsNullOrEmpty(code))
                    ack999.ErrorCodes.Add(code);
            }

            ack999.AuthInfoType = StringFromField(row, "AuthInfoType");
            ack999.AuthInfo = StringFromField(row, "AuthInfo");
            ack999.SecurityInfoType = StringFromField(row, "SecurityInfoType");
            ack999.SecurityInfo = StringFromField(row, "SecurityInfo");
            ack999.InterchangeReceiverIDType = StringFromField(row, "InterchangeReceiverIDType");
            ack999.InterchangeReceiverID = StringFromField(row, "InterchangeReceiverID");
            ack999.InterchangeDate = Convert.ToDateTime(ReadField(row, "InterchangeDate"));
            // Only the time-of-day part of the stored value is kept; its date part is dropped.
            ack999.InterchangeTime = Convert.ToDateTime(ReadField(row, "InterchangeTime")).TimeOfDay;
            ack999.InterchangeControlNo = StringFromField(row, "InterchangeControlNo");
            ack999.AckRequested = StringFromField(row, "AckRequested");
            ack999.AppSenderCode = StringFromField(row, "AppSenderCode");
            ack999.AppRecieverCode = StringFromField(row, "AppRecieverCode");

            // transactions
            ReadFromTransactionResponseTable(ack999, recordId);
            return ack999;
        }

        // reading AK2s from TrancsactionResponse
        private void ReadFromTransactionResponseTable(Ack999 ack, string recordId)
        {
            DbCommand currentCommand;
            // On any setup failure this returns quietly, so ReadAck still returns the header with
            // an empty or partial transaction list.
            if (!CreateCommand(out currentCommand))
                return;
            
            currentCommand.CommandText = "select * from " + TableTsName + " where Ack_ID=" + recordId;
            var adapter = provider.CreateDataAdapter();
            if (adapter == null) return;
            adapter.SelectCommand = currentCommand;
            var tableTs = new DataTable("TransactionResponse");
            adapter.FillSchema(tableTs, SchemaType.Mapped);
            adapter.Fill(tableTs);
            if (tableTs.Rows.Count == 0) return;
            foreach (DataRow row in tableTs.Rows)
            {
                var ts = new AK2
                {
                    OriginalTransactionID = StringFromField(row, "OriginalTransactionID"),
                    OriginalTransactionControlNo = StringFromField(row, "OriginalTransactionControlNo"),
                    ImplConventionReference = StringFromField(row, "ImplConventionReference"),
                    AckCode = StringFromField(row, "AckCode"),
                };
                for (int i = 1; i <= 5; i++)
                {
                    var code = StringFromField(row, "ErrorCode" + i);
                    if (!String.IsNullOrEmpty(code))
                        ts.ErrorCodes.Add(code);
                }

                // Each AK2 is added before its segments are read, so rows keep their query order
                // and get filled in place.
                ack.TS_List.Add(ts);

                // The row's own ID becomes the TS_ID key for the segment query, giving one extra
                // query per transaction row.
                var tsID = row["ID"].ToString();
                ReadFromSegmentsTable(ts, tsID);
            }
        }

        // reading IK3s from SegmentErrors
        private void ReadFromSegmentsTable(AK2 ak2, string tsID)
        {
            DbCommand currentCommand;
            if (!CreateCommand(out currentCommand))
                return;

            // tsID comes from the ID column of a row this class just read, not from caller input.
            currentCommand.CommandText = "select * from " + TableSegmName + " where TS_ID=" + tsID;
            var adapter = provider.CreateDataAdapter();
            if (adapter == null) return;
            adapter.SelectCommand = currentCommand;
            var tableSegments = new DataTable("SegmentErrors");
            adapter.FillSchema(tableSegments, SchemaType.Mapped);
            adapter.Fill(tableSegments);
            if (tableSegments.Rows.Count == 0) return;
            foreach (DataRow row in tableSegments.Rows)
            {
                var segm = new IK3
                {
                    SegmentID = StringFromField(row, "SegmentIDCode"),
                    SegmentPosition = IntFromField(row, "SegmentPosition"),
                    LoopID = StringFromField(row, "LoopID"),
                    ErrorCode = StringFromField(row, "ErrorCode"),
                };
                // Context slots CTX1_ to CTX10_ are read in order and reading stops at the first
                // empty ContextName. For example, if CTX1 and CTX3 are filled but CTX2 is empty,
                // only CTX1 is loaded.
                for (int i = 1; i <= 10; i++)
                {
                    var ctx_nam = "CTX" + i + "_";
                    var name = StringFromField(row, ctx_nam + "ContextName");
                    if (string.IsNullOrEmpty(name))
                        break;
                    var context = new CTX
                    {
                        ContextName = name,
                        ContextReference = StringFromField(row, ctx_nam + "ContextReference"),
                        SegmentID = StringFromField(row, ctx_nam + "SegmentID"),
                        LoopID = StringFromField(row, ctx_nam + "LoopID"),
                        SegmentPosition = IntFromField(row, ctx_nam + "SegmentPosition"),
                        ElementPosition = IntFromField(row, ctx_nam + "ElementPosition"),
                        ComponentDataElementPosition = IntFromField(row, ctx_nam + "ComponentDataElementPos"),
                        RepeatingDataElementPosition = IntFromField(row, ctx_nam + "RepeatingDataElementPos"),
                        ElementReference1 = StringFromField(row, ctx_nam + "ElementReference1"),
                        ElementReference2 = StringFromField(row, ctx_nam + "ElementReference2"),
                    };
                    segm.ListCTX.Add(context);
                }

                // Each IK3 is attached before its element notes are loaded, which adds one query
                // per segment row.
                ak2.SegmentErrors.Add(segm);

                var segmID = row["ID"].ToString();
                ReadFromElementsTable(segm, segmID);
            }
        }

        // reading IK4s from ElementNotes
        private void ReadFromElementsTable(IK3 ik3, string segmID)
        {
            DbCommand currentCommand;
            if (!CreateCommand(out currentCommand))
                return;

            // Element rows are the last level, so no further queries are made below this.
            currentCommand.CommandText = "select * from " + TableElemName + " where Segment_ID=" + segmID;
            var adapter = provider.CreateDataAdapter();
            if (adapter == null) return;
            adapter.SelectCommand = currentCommand;
            var tableElements= new DataTable("ElementNotes");
            adapter.FillSchema(tableElements, SchemaType.Mapped);
            adapter.Fill(tableElements);
            if (tableElements.Rows.Count == 0) return;
            foreach (DataRow row in tableElements.Rows)
            {
                var elem = new IK4
                {
                    ElementPosition = IntFromField(row, "ElementPosition"),
                    ComponentDataElementPosition = IntFromField(row, "ComponentDataElementPos"),
                    RepeatingDataElementPosition = IntFromField(row, "RepeatingDataElementPos"),
                    ErrorCode = StringFromField(row, "ErrorCode"),
                    CopyOfElement = StringFromField(row, "CopyOfElement"),
                };
                // Same contiguous CTX slot rule as for segments: reading stops at the first empty
                // ContextName.
                for (int i = 1; i <= 10; i++)
                {
                    var ctx_nam = "CTX" + i + "_";
                    var name = StringFromField(row, ctx_nam + "ContextName");
                    if (string.IsNullOrEmpty(name))
                        break;
                    var context = new CTX
                    {
                        ContextName = name,
                        ContextReference = StringFromField(row, ctx_nam + "ContextReference"),
                        SegmentID = StringFromField(row, ctx_nam + "SegmentID"),
                        LoopID = StringFromField(row, ctx_nam + "LoopID"),
                        SegmentPosition = IntFromField(row, ctx_nam + "SegmentPosition"),
                        ElementPosition = IntFromField(row, ctx_nam + "ElementPosition"),
                        ComponentDataElementPosition = IntFromField(row, ctx_nam + "ComponentDataElementPos"),
                        RepeatingDataElementPosition = IntFromField(row, ctx_nam + "RepeatingDataElementPos"),
                        ElementReference1 = StringFromField(row, ctx_nam + "ElementReference1"),
                        ElementReference2 = StringFromField(row, ctx_nam + "ElementReference2"),
                    };
                    elem.ListCTX.Add(context);
                }

                ik3.ElementErrors.Add(elem);
            }
        }

        private string StringFromField(DataRow Row, string CurrentField)
        {
            // A DBNull value becomes an empty string, which is what the error-code and context
            // loops test for.
            return ReadField(Row, CurrentField).ToString();
        }

        /// <summary>
        /// Any conversion failure returns 0, so a NULL column, a value such as "abc" or one beyond
        /// the Int32 range all give 0.
        /// </summary>
        private int IntFromField(DataRow row, string currentField)
        {
            try
            {
                return Convert.ToInt32(ReadField(row, currentField));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the raw cell value, which may be DBNull. A column absent from the table is
        /// logged and returns null, and the caller's conversion decides what happens next.
        /// </summary>
        private object ReadField(DataRow Row, string CurrentField)
        {
            if (!Row.Table.Columns.Contains(CurrentField))
            {
                _log.ErrorMessage("Table " + Row.Table.TableName + " does not contain field " + CurrentField +".");
                return null;
            }
            return Row[CurrentField];
        }
    }

    public enum AckLoop
    {
        LoopIK3,
        LoopIK4
    }
}
