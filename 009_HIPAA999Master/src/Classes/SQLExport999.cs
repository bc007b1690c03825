/*
 * Writes a parsed 999 acknowledgement into four related tables and prepares the connection, field
 * maps and cached insert adapters that writing needs. The required order is OpenConnection, which
 * loads the field maps and table names and checks that all four tables exist, then Initialize,
 * which builds one empty DataTable and insert adapter per table, and only then WriteAck. WriteAck
 * inserts the header row, reads back its new ID and passes it down through the transaction,
 * segment and element writers, each level using the ID of the row just inserted as its children's
 * key. WriteInRow is where every value is mapped, trimmed, cut or converted, and CloseConnection
 * drops the cached adapters so Initialize must run again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using DatabaseSettings=HIPAAUtilities.DatabaseSettings;

namespace HIPAA999Master.Classes
{
    partial class SQLExport999 : DatabaseUtil
    {
        #region Members

        private readonly Log999 _log;
        /// <summary>
        /// Set on any failure in OpenConnection; while it is true, OpenConnection returns false at
        /// its first check without trying to reconnect.
        /// </summary>
        private bool _openConnectionFailed;
        /// <summary>
        /// Insert adapters built by FillTable during Initialize, one per table; CloseConnection
        /// disposes them and sets them to null.
        /// </summary>
        private System.Data.Common.DbDataAdapter _adapterImpAck, _adapterTS, _adapterSegm, _adapterElem;

        /// <summary>
        /// Each maps a logical field name to a column name for one table. ReadAck always reads
        /// through mDictAck, while WriteInRow applies these maps only in the stand-alone app.
        /// LoadCollections replaces all four on every OpenSQLConnection call.
        /// </summary>
        public Dictionary<string, string> mDictAck, mDictTransaction, mDictSegment, mDictElement;

        /// <summary>
        /// Schema-only tables that hold at most the one row being inserted; each writer adds a row,
        /// calls Update and clears the table again.
        /// </summary>
        private System.Data.DataTable _tableImpAck;
        private System.Data.DataTable _tableTS;
        private System.Data.DataTable _tableSegm;
        private System.Data.DataTable _tableElem;

        /// <summary>
        /// Whether FillTable found a primary key in each table's schema; GetID passes the flag on
        /// to GetLastID when reading back a new row's ID.
        /// </summary>
        private bool _tableSegmHasPK, _tableTShasPK, _tableImpAckHasPK;

        #endregion

        #region Properties

        /// <summary>
        /// Set by GetTableNames after each connection; every query and FillTable call in both files
        /// concatenates these names into the SQL text.
        /// </summary>
        public string TableImpAckName
        {
            get; protected set;
        }

        public string TableTsName
        {
            get; protected set;
        }

        public string TableSegmName
        {
            get; protected set;
        }

        public string TableElemName
        {
            get; protected set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Settings come from the common "999" set, and the Log999 instance used by every method
        /// here is fetched once.
        /// </summary>
        public SQLExport999()
            : base(true, true, true)
        {
            DbSettings = DatabaseSettings.GetCommonDatabaseSettings("999");      
            _log = Log999.GetLog();
        }

        #endregion

        #region Database connection - open, close...

        /// <summary>
        /// Returns false with a logged message when the provider yields no command; the command is
        /// bound to CurrentConnection as it stands now, so the connection must be open for it to
        /// run.
        /// </summary>
        private bool CreateCommand(out System.Data.Common.DbCommand command)
        {
            command = provider.CreateCommand();
            if (command == null)
            {
                _log.ErrorMessage("Can't create command!");
                return false;
            }

            command.Connection = CurrentConnection;
            return true;
        }

        /// <summary>
        /// Opens database connection with current ServerType
        /// </summary>
        public void OpenSQLConnection(bool CloseConnection = false)
        {
            // New dictionaries replace the old ones on every call, so any earlier contents are
            // discarded.
            LoadCollections();

            // ServerType is copied from the settings before connecting.
            ServerType = DbSettings.ServerType;
            OpenSQLConnection(DbSettings, CloseConnection);

            // Table names are resolved after the connection, so IsTableMissing and FillTable must run
            // only after this call.
            GetTableNames();
        }

        /// <summary>
        /// The stand-alone app takes table names from the registry. Otherwise the fixed names are
        /// used.
        /// </summary>
        private void GetTableNames()
        {
            Registry999 reg = Registry999.GetRegistryWrapper999();

            // Program.IsStandAloneApp also decides whether WriteInRow applies the field maps, so
            // the table names and the column mapping switch together.
            if (Program.IsStandAloneApp)
            {
                TableImpAckName = reg.RegistryValue("999Ack");
                TableTsName = reg.RegistryValue("999Transaction");
                TableSegmName = reg.RegistryValue("999Segment");
                TableElemName = reg.RegistryValue("999Element");
            }
            else
            {
                TableImpAckName = "ImplementationAck";
                TableTsName = "TransactionResponse";
                TableSegmName = "SegmentErrors";
                TableElemName = "ElementNotes";
            }
        }

        private void LoadCollections()
        {
            // Each dictionary is filled by LoadDictionary from its named set; a dictionary left
            // empty makes FillTable select * for that table.
            mDictAck = new Dictionary<string, string>();
            LoadDictionary("999AckFields", mDictAck);

            mDictTransaction = new Dictionary<string, string>();
            LoadDictionary("999TransactionFields", mDictTransaction);

            mDictSegment = new Dictionary<string, string>();
            LoadDictionary("999SegmentFields", mDictSegment);

            mDictElement = new Dictionary<string, string>();
            LoadDictionary("999ElementFields", mDictElement);
        }

        /// <summary>
        /// Calls the base OpenSQLConnection directly, so unlike OpenConnection it loads no field
        /// maps, resolves no table names and checks no tables; any exception is logged and turned
        /// into false. By default the connection is closed again.
        /// </summary>
        public bool TestConnection(bool closeConnection = true)
        {
            try
            {
                OpenSQLConnection(DbSettings, closeConnection);
                return true;
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
                return false;
            }
        }

        public bool OpenConnection(bool showMessagesAboutTables, bool closeConnection = false)
        {
            try
            {
                // A failure is sticky: after one failed open, every later call stops here.
                if (_openConnectionFailed)
                    return false;

                // An already open connection returns true at once, without checking the tables
                // again.
                if (CurrentConnection == null || CurrentConnection.State != System.Data.ConnectionState.Open)
                {
                    // An empty ServerType is taken to mean that no connection has been configured.
                    if (DbSettings.ServerType == "")
                    {
                        _log.ErrorMessage("You need to configure the connection to database first!");
                        return false;
                    }

                    // Passing false keeps the connection open so that the table checks below can
                    // run against it.
                    OpenSQLConnection(false);                    

                    System.Data.Common.DbCommand command;
                    if (!CreateCommand(out command))
                        return false;

                    // Each IsTableMissing returns true when the table is MISSING. All four run before
                    // the test, so every missing table is reported rather than just the first.
                    bool impAckMissing = IsTableMissing(TableImpAckName, showMessagesAboutTables);
                    bool tsMissing = IsTableMissing(TableTsName, showMessagesAboutTables);
                    bool segmMissing = IsTableMissing(TableSegmName, showMessagesAboutTables);
                    bool elemMissing = IsTableMissing(TableElemName, showMessagesAboutTables);

                    if (impAckMissing || tsMissing || segmMissing || elemMissing)
                    {
                        // Setting the flag here means that a missing table also blocks every later
                        // open attempt on this instance.
                        _openConnectionFailed = true;
                        CloseSQLConnection();
                        return false;
                    }

                    // Once closed here, CurrentConnection is no longer Open, so the next call
                    // repeats the whole open and the table checks.
                    if (closeConnection)
                        CloseSQLConnection();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the base connection code, is logged by message
                // only and also sets the sticky failure flag.
                _log.ErrorMessage(ex.Message);
                _openConnectionFailed = true;
                CloseSQLConnection();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Must succeed before WriteAck, since the writers use the adapters and tables filled here.
        /// The four tables are prepared in a fixed order, and the first FillTable that fails stops
        /// the rest, leaving the later adapters null.
        /// </summary>
        public bool Initialize(bool showMessagesAboutTables)
        {
            try
            {
                // The connection stays open because FillTable binds its commands to
                // CurrentConnection.
                if (!OpenConnection(showMessagesAboutTables))
                    return false;

                //create db adapter for ImpAck table
                if (!FillTable(TableImpAckName, mDictAck, out _adapterImpAck, out _tableImpAck, out _tableImpAckHasPK))
                    return false;

                //create db adapter for Trans table
                if (!FillTable(TableTsName, mDictTransaction, out _adapterTS, out _tableTS, out _tableTShasPK))
                    return false;

                //create db adapter for Segment table
                if (!FillTable(TableSegmName, mDictSegment, out _adapterSegm, out _tableSegm, out _tableSegmHasPK))
                    return false;

                //create db adapter for Elements table
                bool hasPK;
                // The element table's key flag goes to a local and is dropped, as no element ID is
                // ever read back.
                if (!FillTable(TableElemName, mDictElement, out _adapterElem, out _tableElem, out hasPK))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                // An exception here closes through this class's CloseConnection, which also
                // disposes whatever adapters and tables were already built.
                _log.ErrorMessage(ex);
                CloseConnection();
                return false;
            }
        }

        /// <summary>
        /// Writes one acknowledgement as a tree of rows. Each row is inserted by its own adapter
        /// Update, so when a step fails, the rows written before it stay in place and WriteAck
        /// returns false.
        /// </summary>
        public bool WriteAck(Ack999 ack)
        {
            //we have to write data in 4 tables now:
            //ImpAck
            //TransactionResponse
            //Segment
            //Element

            try
            {
                //cache current ID
                string id;
                
                //write in Header table
                if (!WriteInImpAckTable(ack, out id))
                    return false;

                if (!WriteInTransactionResponseTable(ack, id))
                    return false;
            }
            catch (ArgumentException exc)
            {
                // ArgumentException comes from WriteInRow when a mapped column is missing in the
                // stand-alone app and is logged by message only; other exceptions, including one
                // rethrown after Cancel in a LogEvent dialog, are logged whole.
                _log.ErrorMessage(exc.Message);
                return false;
            }
            catch (Exception exc)
            {
                _log.ErrorMessage(exc);
                return false;
            }

            return true;
        }       

        private bool WriteInImpAckTable(Ack999 ack, out string impAckID)
        {
            // Stays empty until GetID succeeds, so every early return leaves impAckID empty.
            impAckID = "";
            System.Data.DataRow row = _tableImpAck.NewRow();

            WriteInAckRow(row, "FileName", ack.FileName);
            WriteInAckRow(row, "SenderID", ack.SenderID);
            WriteInAckRow(row, "SendTime", ack.SendTime);
            WriteInAckRow(row, "GroupControlNo", ack.GroupControlNo);
            WriteInAckRow(row, "TransactionControlNo", ack.TransactionControlNo);
            WriteInAckRow(row, "FunctionalID", ack.FunctionalID);
            WriteInAckRow(row, "OriginalGroupControlNo", ack.OriginalGroupControlNo);
            WriteInAckRow(row, "Version", ack.Version);
            WriteInAckRow(row, "AckCode", ack.AckCode);
            WriteInAckRow(row, "IncludedTS", ack.IncludedTS);
            WriteInAckRow(row, "ReceivedTS", ack.ReceivedTS);
            WriteInAckRow(row, "AcceptedTS", ack.AcceptedTS);

            // At most five error codes fit: seven codes fill ErrorCode1 to ErrorCode5 from the
            // first five and drop two, while two codes leave ErrorCode3 to ErrorCode5 unset.
            int count = ack.ErrorCodes.Count <= 5 ? ack.ErrorCodes.Count : 5;
            for (int i = 1; i <= count; i++)
                WriteInAckRow(row, "ErrorCode" + i, ack.ErrorCodes[i - 1]);

            WriteInAckRow(row, "AuthInfoType", ack.AuthInfoType);
            WriteInAckRow(row, "AuthInfo", ack.AuthInfo);
            WriteInAckRow(row, "SecurityInfoType", ack.SecurityInfoType);
            WriteInAckRow(row, "SecurityInfo", ack.SecurityInfo);
            WriteInAckRow(row, "InterchangeReceiverIDType", ack.InterchangeReceiverIDType);
            WriteInAckRow(row, "InterchangeReceiverID", ack.InterchangeReceiverID);
            WriteInAckRow(row, "InterchangeDate", ack.InterchangeDate);
            WriteInAckRow(row, "InterchangeTime", ack.InterchangeTime);
            WriteInAckRow(row, "InterchangeControlNo", ack.InterchangeControlNo);
            WriteInAckRow(row, "AckRequested", ack.AckRequested);
            WriteInAckRow(row, "AppSenderCode", ack.AppSenderCode);
            WriteInAckRow(row,"AppRecieverCode", ack.AppRecieverCode);

            try
            {
                // The row is added, inserted by Update and cleared at once, so the cached table
                // never carries a row into the next write.
                _tableImpAck.Rows.Add(row);
                _adapterImpAck.Update(_tableImpAck);
                _tableImpAck.Rows.Clear();

                //read last id
                if (!GetID(TableImpAckName, _tableImpAckHasPK, out impAckID))
                    return false;

                // The new ID is stored on the acknowledgement and also returned for use as Ack_ID
                // in every child row.
                ack.DatabaseID = impAckID;
            }
            catch (Exception err)
            {
                //clear row
                _tableImpAck.Rows.Clear();

                // Clearing first keeps the failed Added row from being sent again by the next
                // Update. Choosing OK returns false; Cancel rethrows the exception to WriteAck,
                // which logs it and also returns false.
                string message = "Error while updating table '" + TableImpAckName + "'" + Environment.NewLine;
                message += "Error: " + err.Message;
                DialogResult ret = _log.LogEvent(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                if (ret == DialogResult.Cancel)
                    throw;

                return false;
            }

            return true;
        }

        /// <summary>
        /// An empty TS_List writes nothing and returns true. Each AK2 gets its own row with Ack_ID
        /// set to the header ID, and its segment rows are written before the next AK2, so the rows
        /// go out depth first.
        /// </summary>
        private bool WriteInTransactionResponseTable(Ack999 ack, string headerID)
        {
            //for every TS...
            foreach (AK2 ts in ack.TS_List)
            {
                System.Data.DataRow newRow = _tableTS.NewRow();

                //write in trans. response table as new row
                WriteInTransRow(newRow, "Ack_ID", headerID);
                WriteInTransRow(newRow, "OriginalTransactionID", ts.OriginalTransactionID);
                WriteInTransRow(newRow, "OriginalTransactionControlNo", ts.OriginalTransactionControlNo);
                WriteInTransRow(newRow, "ImplConventionReference", ts.ImplConventionReference);
                WriteInTransRow(newRow, "AckCode", ts.AckCode);

                // The header's five-code limit applies here as well.
                int count = (ts.ErrorCodes.Count <= 5) ? ts.ErrorCodes.Count : 5;
                for (int i = 1; i <= count; i++)
                    WriteInTransRow(newRow, "ErrorCode" + i, ts.ErrorCodes[i - 1]);

                //read ID of current row from table TransactionResponse
                string transactionResponseID;

                try
                {
                    _tableTS.Rows.Add(newRow);
                    _adapterTS.Update(_tableTS);
                    _tableTS.Rows.Clear();

                    // The ID read back here becomes the TS_ID of this AK2's segment rows.
                    if (!GetID(TableTsName, _tableTShasPK, out transactionResponseID))
                        return false;
                }
                catch (Exception err)
                {
                    //clear row
                    _tableTS.Rows.Clear();

                    // The header table's recovery applies: the failed row is cleared, then OK
                    // returns false and Cancel rethrows.
                    string message = "Error while updating table '" + TableTsName + "'" + Environment.NewLine;
                    message += "Error: " + err.Message;
                    DialogResult ret = _log.LogEvent(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                    if (ret == DialogResult.Cancel)
                        throw;

                    return false;
                }


                //and now write errors from segments in segments table
                if (!WriteInSegmentsTable(ts, transactionResponseID, headerID))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Each IK3 row carries both its transaction's ID and the header ID.
        /// </summary>
        private bool WriteInSegmentsTable(AK2 ak2,string tsID, string headerID)
        {           
            foreach(IK3 segment in ak2.SegmentErrors)
            {
                System.Data.DataRow row = _tableSegm.NewRow();

                WriteInSegmRow(row, "TS_ID", tsID);
                WriteInSegmRow(row, "Ack_ID", headerID);
                WriteInSegmRow(row, "SegmentIDCode", segment.SegmentID);
                WriteInSegmRow(row, "SegmentPosition", segment.SegmentPosition);
                WriteInSegmRow(row, "LoopID", segment.LoopID);
                WriteInSegmRow(row, "ErrorCode", segment.ErrorCode);

                // Up to ten contexts are stored in the CTX1_ to CTX10_ column groups, and with
                // twelve the last two are dropped. ReadFromSegmentsTable stops at the first empty
                // ContextName, so a blank name, which WriteInRow writes as null, hides every
                // context after it when the row is read back.
                int cntmaxCTX = (segment.ListCTX.Count <= 10) ? segment.ListCTX.Count : 10;
                for (int i = 1; i <= cntmaxCTX; i++)
                {
                    CTX ctx = segment.ListCTX[i - 1];

                    string currNameCTX = "CTX" + i + "_";

                    WriteInSegmRow(row, currNameCTX + "ContextName", ctx.ContextName);
                    WriteInSegmRow(row, currNameCTX + "ContextReference", ctx.ContextReference);
                    WriteInSegmRow(row, currNameCTX + "SegmentID", ctx.SegmentID);
                    WriteInSegmRow(row, currNameCTX + "LoopID", ctx.LoopID);
                    WriteInSegmRow(row, currNameCTX + "SegmentPosition", ctx.SegmentPosition);
                    WriteInSegmRow(row, currNameCTX + "ElementPosition", ctx.ElementPosition);
                    WriteInSegmRow(row, currNameCTX + "ComponentDataElementPos", ctx.ComponentDataElementPosition);
                    WriteInSegmRow(row, currNameCTX + "RepeatingDataElementPos", ctx.RepeatingDataElementPosition);
                    WriteInSegmRow(row, currNameCTX + "ElementReference1", ctx.ElementReference1);
                    WriteInSegmRow(row, currNameCTX + "ElementReference2", ctx.ElementReference2);
                }

                //read ID of current row from table SegmentErrors
                string segmID;
                try
                {
                    _tableSegm.Rows.Add(row);
                    _adapterSegm.Update(_tableSegm);
                    _tableSegm.Rows.Clear();

                    // The ID read back here is the Segment_ID of this segment's element rows.
                    if (!GetID(TableSegmName, _tableSegmHasPK, out segmID))
                        return false;
                }
                catch (Exception err)
                {
                    //clear row
                    _tableSegm.Rows.Clear();

                    string message = "Error while updating table '" + TableSegmName + "'" + Environment.NewLine;
                    message += "Error: " + err.Message;
                    DialogResult ret = _log.LogEvent(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                    if (ret == DialogResult.Cancel)
                        throw;

                    return false;
                }

                //and finally write element informations
                if (!WriteInElementsTable(segment, segmID, headerID))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Element rows have no children, so no ID is read back after the insert.
        /// </summary>
        private bool WriteInElementsTable(IK3 ik3, string segmID, string headerID)
        {
            foreach (IK4 element in ik3.ElementErrors)
            {
                System.Data.DataRow row = _tableElem.NewRow();

                //write in table ElementNotes as a new row
                WriteInElemRow(row, "Segment_ID", segmID);
                WriteInElemRow(row, "Ack_ID", headerID);
                WriteInElemRow(row, "ElementPosition", element.ElementPosition);
                WriteInElemRow(row, "ComponentDataElementPos", element.ComponentDataElementPosition);
                WriteInElemRow(row, "RepeatingDataElementPos", element.RepeatingDataElementPosition);
                WriteInElemRow(row, "ErrorCode", element.ErrorCode);
                WriteInElemRow(row, "CopyOfElement", element.CopyOfElement);

                // Unlike the other writers, this one fills the context columns inside the try, so
                // an ArgumentException from those WriteInElemRow calls goes through the OK/Cancel
                // dialog instead of straight to WriteAck.
                try
                {
                    int cntMaxCTX = (element.ListCTX.Count <= 10) ? element.ListCTX.Count : 10;
                    for (int i = 1; i <= cntMaxCTX; i++)
                    {
                        CTX ctx = element.ListCTX[i - 1];

                        string currNameCTX = "CTX" + i + "_";

                        WriteInElemRow(row, currNameCTX + "ContextName", ctx.ContextName);
                        WriteInElemRow(row, currNameCTX + "ContextReference", ctx.ContextReference);
                        WriteInElemRow(row, currNameCTX + "SegmentID", ctx.SegmentID);
                        WriteInElemRow(row, currNameCTX + "LoopID", ctx.LoopID);
                        WriteInElemRow(row, currNameCTX + "SegmentPosition", ctx.SegmentPosition);
                        WriteInElemRow(row, currNameCTX + "ElementPosition", ctx.ElementPosition);
                        WriteInElemRow(row, currNameCTX + "ComponentDataElementPos", ctx.ComponentDataElementPosition);
                        WriteInElemRow(row, currNameCTX + "RepeatingDataElementPos", ctx.RepeatingDataElementPosition);
                        WriteInElemRow(row, currNameCTX + "ElementReference1", ctx.ElementReference1);
                        WriteInElemRow(row, currNameCTX + "ElementReference2", ctx.ElementReference2);
                    }

                    _tableElem.Rows.Add(row);
                    _adapterElem.Update(_tableElem);
                    _tableElem.Rows.Clear();
                }
                catch (Exception err)
                {
                    //clear row
                    _tableElem.Rows.Clear();

                    string message = "Error while updating table '" + TableElemName + "'" + Environment.NewLine;
                    message += "Error: " + err.Message;
                    DialogResult ret = _log.LogEvent(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                    if (ret == DialogResult.Cancel)
                        throw;

                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Create SQL Tables

        /// <summary>
        /// Sets strID to record ID
        /// If fails, returns false
        /// </summary>
        private bool GetID(string tableName, bool hasPK, out string strID)
        {
            // GetLastID receives the table's primary key flag from FillTable; a null or empty
            // result counts as a failure and is logged.
            strID = GetLastID(hasPK, tableName);
            if (string.IsNullOrEmpty(strID))
            {
                _log.ErrorMessage("COuld not get ID of header table.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a schema-only DataTable and an insert adapter for one table. On failure it logs
        /// and returns false, and the out values may then hold a partly built adapter or null.
        /// </summary>
        private bool FillTable(string tableName, Dictionary<string, string> tableFields, out System.Data.Common.DbDataAdapter adapter, out System.Data.DataTable table, out bool hasPK)
        {
            adapter = null;
            table = null;
            hasPK = false;

            try
            {
                System.Data.Common.DbCommand command = provider.CreateCommand();
                System.Data.Common.DbCommandBuilder builder = provider.CreateCommandBuilder();
                adapter = provider.CreateDataAdapter();

                if (command == null || builder == null || adapter == null)
                {
                    _log.ErrorMessage("Error in method 'FillTable' for table" + tableName + Environment.NewLine + "Can't create command for header table because of internal error");

                    return false;
                }

                // An empty field map means no column list is known, so the first query uses *.
                bool InitialFillWithStar = (tableFields.Count == 0);
                string sAllFields = InitialFillWithStar ? "*" : GetAllFields(tableFields, "ID");
                // WHERE 1=0 returns no rows, so Fill only brings in the schema and the table
                // starts empty, ready for inserts.
                command.CommandText = "SELECT " + sAllFields + " FROM " + tableName + " WHERE 1=0";
                command.Connection = CurrentConnection;
                adapter.SelectCommand = command;
                builder.DataAdapter = adapter;
                // The insert command is derived from the select, so it is built here except in the
                // Oracle case with *, which is rebuilt below from an explicit column list.
                if (!InitialFillWithStar || !IsOracle)
                    adapter.InsertCommand = builder.GetInsertCommand();
                table = new System.Data.DataTable();
                adapter.FillSchema(table, System.Data.SchemaType.Mapped);
                adapter.Fill(table);

                // For Oracle with no field map, the first fill only learns the column names; the
                // query is then repeated with every column except ID, and the insert command and
                // table are built again from it.
                if (InitialFillWithStar && IsOracle)
                {
                    // http://stackoverflow.com/questions/3121557/unable-to-fill-datatable-from-oracle-database-using-query
                    var columns = table.Columns.Cast<System.Data.DataColumn>().Where(x => x.ColumnName != "ID").Select(x => x.ColumnName);

                    sAllFields = String.Join(", ", columns);
                    command.CommandText = "SELECT " + sAllFields + " FROM " + tableName + " WHERE 1=0";
                    command.Connection = CurrentConnection;
                    adapter.SelectCommand = command;
                    builder.DataAdapter = adapter;
                    adapter.InsertCommand = builder.GetInsertCommand();
                    table = new System.Data.DataTable();
                    adapter.FillSchema(table, System.Data.SchemaType.Mapped);
                    adapter.Fill(table);
                }

                // The flag reflects the key FillSchema found, and it reaches GetLastID through
                // GetID.
                hasPK = table.PrimaryKey.Length != 0;

                command.Dispose();
                return true;
            }
            catch (Exception exc)
            {
                _log.ErrorMessage("Error in method 'FillTable' for table" + tableName + Environment.NewLine + exc.Message, exc.GetType().ToString());
                return false;
            }
        }

        /// <summary>
        /// The probe query returns no rows, and any exception it throws counts as a missing table,
        /// so a permission or syntax failure is also reported as missing.
        /// </summary>
        private bool IsTableMissing(string tableName, bool showMessage)
        {
            try
            { 
                ExecuteCommand("SELECT * FROM "+ tableName + " WHERE 1=0",false);
                return false;
            }
            catch(Exception)
            {
                if(showMessage)
                    _log.ErrorMessage("Table " + tableName + " doesn't exist");
                
                return true;
            }
        }

        /// <summary>
        /// Hides the base method: it closes the connection and then disposes the four cached
        /// adapters and tables, so Initialize must run again before the next WriteAck. The error
        /// paths in OpenConnection call CloseSQLConnection instead, which leaves these cached
        /// objects in place.
        /// </summary>
        public new void CloseConnection()
        {
            base.CloseConnection();
            DisposeTableData(ref _adapterImpAck, ref _tableImpAck);
            DisposeTableData(ref _adapterTS, ref _tableTS);
            DisposeTableData(ref _adapterSegm, ref _tableSegm);
            DisposeTableData(ref _adapterElem, ref _tableElem);
        }

        /// <summary>
        /// The fields are passed by ref so that they become null after disposal; a second call on
        /// null fields does nothing.
        /// </summary>
        private void DisposeTableData(ref System.Data.Common.DbDataAdapter _adapter, ref System.Data.DataTable _table)
        {
            if (_table != null)
            {
                _table.Dispose();
                _table = null;
            }

            if (_adapter != null)
            {
                _adapter.Dispose();
                _adapter = null;
            }
        }

        #endregion

        #region Writing in rows

        /// <summary>
        /// The four wrappers differ only in which field map WriteInRow receives.
        /// </summary>
        private void WriteInAckRow(System.Data.DataRow newRow, string currentField, object currentValue)
        {
            WriteInRow(newRow, currentField, currentValue, mDictAck);
        }

        private void WriteInTransRow(System.Data.DataRow newRow, string currentField, object currentValue)
        {
            WriteInRow(newRow, currentField, currentValue, mDictTransaction);
        }

        private void WriteInSegmRow(System.Data.DataRow newRow, string currentField, object currentValue)
        {
            WriteInRow(newRow, currentField, currentValue, mDictSegment);
        }

        private void WriteInElemRow(System.Data.DataRow newRow, string currentField, object currentValue)
        {
            WriteInRow(newRow, currentField, currentValue, mDictElement);
        }

        private void WriteInRow(System.Data.DataRow newRow, string currentField, object currentValue, Dictionary<string,string> dict)
        {
            // A null value leaves the column at its default in the new row.
            if (currentValue == null) return;

            System.Data.DataTable table = newRow.Table;

            // The column check uses the logical name, before the mapping. In the stand-alone app a
            // mapped field whose column is missing throws; an unmapped one is skipped.
            if (!table.Columns.Contains(currentField))
            {
                if (Program.IsStandAloneApp && dict.ContainsKey(currentField))
                    throw new ArgumentException("Table " + table.TableName + " does not contain field " + currentField + ".");
                else
                    return;
            }

            // Outside the stand-alone app the logical name is used as the column name; inside it,
            // only mapped fields are written, under their mapped column name.
            if (Program.IsStandAloneApp)
            {
                if (!dict.ContainsKey(currentField))
                {
                    return;
                }
                currentField = dict[currentField];
            }

            // Strings are trimmed and cut to the column's MaxLength when one is set: with
            // MaxLength 10, " ABCDEFGHIJKL " trims to 12 characters and is stored as "ABCDEFGHIJ".
            // A MaxLength of -1 or 0 means no cut.
            if (table.Columns[currentField].DataType == typeof(string))
            {
                string temp = currentValue.ToString().Trim();
                int maxLength = table.Columns[currentField].MaxLength;
                if (maxLength > 0 && maxLength < temp.Length)
                    temp = temp.Substring(0, maxLength);
                // A value that is empty after trimming is written as null rather than as an empty
                // string, and StringFromField reads it back as an empty string.
                newRow[currentField] = temp != "" ? temp : null;
            }
            else
            {
                try
                {
                    // Other types are converted only when the runtime type differs from the column
                    // type, using en-US formatting, so the text "1234.5" becomes 1234.5 in a
                    // decimal column whatever the machine's culture.
                    if (currentValue.GetType() != table.Columns[currentField].DataType)
                    {
                        object dataValue = Convert.ChangeType(
                            value: currentValue,
                            conversionType: table.Columns[currentField].DataType,
                            provider: new System.Globalization.CultureInfo("en-US"));

                        newRow[currentField] = dataValue;
                    }
                    else
                    {
                        newRow[currentField] = currentValue;
                    }
                }
                catch (Exception)
                {
                    // A value that cannot be converted is stored as DBNull instead of failing the
                    // row.
                    newRow[currentField] = DBNull.Value;
                }
            }
        }
        #endregion
    }
}
