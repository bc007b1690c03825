/*
 * Moves trading-partner settings and EDI exchange log records between database tables and
 * in-memory objects. The tables are TradingPartner, TRANS_LOG, TRANS_LOG_ERRORS, SEND_LOG and
 * COMPANY_SETUP; the objects are TradingPartnerUtility values and DynamicArray records. Every
 * public database method first calls OpenConnection. On a real open, OpenConnection creates the
 * shared command and adapter and probes which tables exist, and later calls read those flags
 * instead of touching the schema again. Reads fill DataTables and copy columns out; writes fill a
 * DataRow and let a DbCommandBuilder derive the INSERT or UPDATE. AddQueryParameter supplies
 * placeholders so one query text works for named and positional (ODBC) providers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DynamicArrayNamespace;
using HIPAABase.Messages;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using EDI_Exchange.Classes.FileNames;


namespace EDI_Exchange.Classes {
    /// <summary>
    /// Most methods overwrite the same shared command text, parameters and cached TradingPartner
    /// table. Calls on one instance therefore have to run one after another, and a method that
    /// relies on state left by another, such as InsertDefaultTradingPartner, must run right after
    /// it.
    /// </summary>
    public class SqlToArrayExchange : DatabaseUtil, ISqlToArrayExchange {
        #region private fields

        /// <summary>
        /// Created by CreateCommand and bound to the current connection, then reused by most
        /// queries, each of which clears its parameters first. DoesUserExistForOtherTradingPartners
        /// and FindCompanyIdOnDatabase save its text and parameters and restore them after their
        /// query succeeds.
        /// </summary>
        private DbCommand _command;
        /// <summary>
        /// Its SelectCommand is pointed at _command before each fill. SaveRecordTradingPartner and
        /// InsertDefaultTradingPartner attach a command builder to it, so the last SELECT it ran
        /// decides the columns their generated INSERT or UPDATE uses.
        /// </summary>
        private DbDataAdapter _adapter;
        /// <summary>
        /// Holds the TradingPartner table from the latest lookup or listing.
        /// SaveRecordTradingPartner, InsertDefaultTradingPartner, CheckTPFields, TPFieldIsMissing
        /// and WriteOptionalDataInTP all work on whatever it holds, so the call that filled it
        /// decides their columns, key and rows.
        /// </summary>
        private DataTable _tableTradingPartners;
        /// <summary>
        /// Once set by a failed open, every later OpenConnection returns false immediately without
        /// retrying; no method in this class sets it back to false.
        /// </summary>
        private bool _openConnectionFailed;
        /// <summary>
        /// Set when the TRANS_LOG probe throws during OpenConnection. Like the other probe flags it
        /// is only ever set to true, so a table created later is not seen by the same instance.
        /// </summary>
        private bool _transLogNotFound;
        /// <summary>
        /// Set when SEND_LOG cannot be queried or its schema cannot be read during the probe;
        /// ReadSendLog and WriteInSendLog refuse to run while it is set.
        /// </summary>
        private bool _sendLogNotFound;
        /// <summary>
        /// True only when SEND_LOG had a GROUP_CTRL_NO column at probe time;
        /// Update_SendLog_with_999 uses it to decide whether GS06 is also matched against that
        /// column.
        /// </summary>
        private bool _groupCtrlNoFieldFound;
        /// <summary>
        /// Set by the TradingPartner probe; most trading-partner methods return null or false early
        /// when it is true.
        /// </summary>
        private bool _tradingPartnerNotFound;
        /// <summary>
        /// Set by the TRANS_LOG_ERRORS probe; ValidateTransLog fails when this flag or the
        /// TRANS_LOG flag is set.
        /// </summary>
        private bool _transLogErrorsNotFound;
        /// <summary>
        /// Lets CheckTPFields report missing optional columns once per instance; the required
        /// columns are still checked on every call.
        /// </summary>
        private bool _tpFieldsAreChecked;
        /// <summary>
        /// Filled by the failure paths of SaveRecordTradingPartner and reset to empty at the start
        /// of every OpenConnection call.
        /// </summary>
        private string _strLastError;

        #endregion

        /// <summary>
        /// Reading is destructive: the stored message is returned and cleared, so a second read
        /// returns an empty string until another failure stores one.
        /// </summary>
        public string LastError {
            get {
                string strTemp = _strLastError;
                _strLastError = "";
                return strTemp;
            }
        }

        #region public properties

        /// <summary>
        /// Stays false until an OpenConnection call has actually opened the connection and run the
        /// table probes.
        /// </summary>
        public bool TradingPartnerTableNotFound {
            get {
                return _tradingPartnerNotFound;
            }
        }

        #endregion
        #region constructors

        /// <summary>
        /// Loads the common database settings with an empty argument; no connection is opened until
        /// the first OpenConnection call.
        /// </summary>
        public SqlToArrayExchange() : base(true, true, true) {
            DbSettings = DatabaseSettings.GetCommonDatabaseSettings("");
        }

        /// <summary>
        /// Uses the caller's settings as given; as with the other constructor, opening is deferred
        /// to the first OpenConnection.
        /// </summary>
        public SqlToArrayExchange(DatabaseSettings settings) : base(true, true, true) {
            DbSettings = settings;
        }

        #endregion
        #region public methods
        /// <summary>
        /// Runs the base close and then disposes and nulls the shared command, adapter and cached
        /// partner table. Methods that use _command afterwards depend on OpenConnection finding the
        /// connection not open and calling CreateCommand again.
        /// </summary>
        public void CloseConnection() {
            base.CloseConnection();

            if (_command != null) {
                _command.Dispose();
                _command = null;
            }
            if (_adapter != null) {
                _adapter.Dispose();
                _adapter = null;
            }
            if (_tableTradingPartners != null) {
                _tableTradingPartners.Dispose();
                _tableTradingPartners = null;
            }
        }

        /// <summary>
        /// Returns true when the connection can be used. The open-and-probe block runs only when
        /// there is no open connection, so a call on an already open connection does nothing and
        /// returns true. closeConnection is applied only inside that block: when the connection was
        /// already open it stays open. Exceptions from a probe are absorbed into the table flags,
        /// while any other exception logs the message and sets the failure latch.
        /// </summary>
        public bool OpenConnection(bool closeConnection = false) {
            try {
                if (_openConnectionFailed)
                    return false;
                // Every call that gets past the latch clears the stored error message, so
                // LastError holds a message only until the next database call.
                _strLastError = "";
                if (CurrentConnection == null || CurrentConnection.State != ConnectionState.Open) {
                    // An empty ServerType means no database has been configured. This path returns
                    // false without setting the latch, so a later call can succeed once settings
                    // exist.
                    if (string.IsNullOrEmpty(DbSettings.ServerType)) {
                        LogExchange.Instance.ErrorMessage("You need to configure the connection to database first!");
                        return false;
                    }

                    // CreateCommand must follow the open because it binds _command to
                    // CurrentConnection; a null command from the provider makes OpenConnection
                    // return false without setting the latch.
                    OpenSQLConnection(DbSettings);
                    if (!CreateCommand())
                        return false;

                    //Check Trans Log table
                    try {
                        // Each probe selects with WHERE 1=0, which returns no rows but fails when
                        // the table is absent, so the exception itself is the signal that sets the
                        // flag.
                        ExecuteCommand("SELECT * FROM TRANS_LOG WHERE 1=0;", false);
                    }
                    catch (Exception) {
                        _transLogNotFound = true;
                    }

                    try {
                        ExecuteCommand("SELECT * FROM TRANS_LOG_ERRORS WHERE 1=0;", false);
                    }
                    catch (Exception) {
                        _transLogErrorsNotFound = true;
                    }

                    //Check Send Log table
                    try {
                        // SEND_LOG is probed with a separate command and FillSchema instead of
                        // ExecuteCommand, because the column list is needed to learn whether
                        // GROUP_CTRL_NO exists.
                        using (var command = provider.CreateCommand()) {
                            command.Connection = CurrentConnection;

                            command.CommandText = "SELECT * FROM SEND_LOG WHERE 1=0";
                            var adapter = provider.CreateDataAdapter();
                            adapter.SelectCommand = command;
                            var tableSendLog = new DataTable("SEND_LOG");
                            adapter.FillSchema(tableSendLog, SchemaType.Mapped);
                            // DataColumnCollection.Contains on the schema-only table answers
                            // whether the column exists without reading any rows.
                            _groupCtrlNoFieldFound = tableSendLog.Columns.Contains("GROUP_CTRL_NO");
                        }
                    }
                    catch (Exception) {
                        // Any failure here, including a missing table, also clears the
                        // group-control flag, so Update_SendLog_with_999 then searches by
                        // INTERCHANGEID only.
                        _sendLogNotFound = true;
                        _groupCtrlNoFieldFound = false;
                    }

                    //check Trading Partner table
                    try {
                        // The TradingPartner probe runs last; its flag gates every trading-partner
                        // read and write.
                        ExecuteCommand("SELECT * FROM TradingPartner WHERE 1=0;", false);
                    }
                    catch (Exception) {
                        _tradingPartnerNotFound = true;
                    }

                    // Lets a caller run the probes and release the connection at once;
                    // SaveRecordTradingPartner uses this in its finally block.
                    if (closeConnection)
                        CloseSQLConnection();
                }
            }
            catch (Exception ex) {
                // Failures of the open itself land here, log the message and set the latch, so the
                // instance stops trying for the rest of its life.
                LogExchange.Instance.ErrorMessage(ex.Message);
                _openConnectionFailed = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the shared command and adapter for the current connection. Only a null command
        /// is treated as failure; the adapter is used later without a null check.
        /// </summary>
        private bool CreateCommand() {
            _command = provider.CreateCommand();
            if (_command == null) {
                LogExchange.Instance.ErrorMessage("Can't create command!");
                return false;
            }
            _command.Connection = CurrentConnection;
            _adapter = provider.CreateDataAdapter();

            return true;
        }

        private string AddQueryParameter(DbCommand command, string name, string value) {
            bool namedParameters = !DbSettings.ServerType.Contains("ODBC");
            var placeholder = namedParameters ? (IsOracle ? ":" : "@") + name : "?";
            var parameter = command.CreateParameter();
            if (namedParameters)
                parameter.ParameterName = placeholder;
            parameter.Value = value ?? string.Empty;
            command.Parameters.Add(parameter);
            return placeholder;
        }

        /// <summary>
        /// Appends one status line, for example "SEND_LOG table is not found!" or "TRANS_LOG table
        /// is checked." followed by a newline.
        /// </summary>
        private static void AddTableToResults(bool tableNotFound, string tableName, ref string processResults) {
            processResults += tableName + " table is " +
                                              (tableNotFound ? "not found!" : "checked.") +
                                              Environment.NewLine;
        }

        /// <summary>
        /// Builds a text report of the connection and each table's probe result, then lets
        /// CompanySetup.CheckCompany append its own lines. It returns true only when all four
        /// tables exist and the company check passes, and it closes the connection at the end.
        /// Because the probe flags are only set on a real open and never cleared, a table added
        /// later is still reported missing by the same instance.
        /// </summary>
        public bool CheckSqlSettingsAndTables(out string processResults) {
            processResults = "";
            // A failed open ends the report with a single line and false; the table lines are not
            // added.
            if (!OpenConnection())
            {
                processResults += "Could not establish connection.";
                return false;
            }
            processResults += "Connection settings are checked." + Environment.NewLine;

            AddTableToResults(_tradingPartnerNotFound, "Trading Partners", ref processResults);
            AddTableToResults(_transLogNotFound, "TRANS_LOG", ref processResults);
            AddTableToResults(_transLogErrorsNotFound, "TRANS_LOG_ERRORS", ref processResults);
            AddTableToResults(_sendLogNotFound, "SEND_LOG", ref processResults);

            bool companySetupOk = CompanySetup.CheckCompany((RegistryUtil)Registry.GetRegistryWrapper(), LogExchange.Instance, this, ref processResults);
            CloseConnection();
            // companySetupOk is already computed, so the non-short-circuit & gives the same result
            // as && would here.
            return !_tradingPartnerNotFound && !_transLogNotFound && !_transLogErrorsNotFound && !_sendLogNotFound & companySetupOk;
        }

        /// <summary>
        /// Looks up one partner by ID and maps the first matching row. It returns null when EDI
        /// exchange is not in use, when the connection or table is missing, when no row matches, or
        /// on any logged error. As a side effect, the filled table stays in _tableTradingPartners
        /// and _adapter keeps this SELECT, which InsertDefaultTradingPartner and
        /// SaveRecordTradingPartner then reuse.
        /// </summary>
        public TradingPartnerUtility ReadTradingPartnerUtilitySQLObject(string tradingPartner) {
            try {
                if (!EdiExchange.EdiExchangeIsUsed)
                    return null;

                if (!OpenConnection())
                    return null;

                if (_tradingPartnerNotFound) {
                    LogExchange.Instance.ErrorMessage("Table TradingPartner doesn't exist!");
                    return null;
                }

                _command.Parameters.Clear();
                // The ID is bound as a parameter, so its text is not spliced into the SQL.
                _command.CommandText = "select * from TradingPartner where TradingPartnerID=" + AddQueryParameter(_command, "id", tradingPartner);
                _adapter.SelectCommand = _command;
                _tableTradingPartners = new DataTable("TradingPartner");
                // FillSchema before Fill gives the cached table column types, MaxLength and key
                // information. WriteInRow depends on MaxLength, and SaveRecordTradingPartner's
                // Rows.Find depends on the key.
                _adapter.FillSchema(_tableTradingPartners, SchemaType.Mapped);
                _adapter.Fill(_tableTradingPartners);

                // Even with no matching row the cached table keeps its schema, which lets
                // ReadTradingPartnerSQLEx add a new record to it next.
                if (_tableTradingPartners.Rows.Count == 0)
                    return null;

                return ReadTPUtilityFromQuery_(_tableTradingPartners.Rows[0]);
            }
            catch (Exception ex) {
                LogExchange.Instance.ErrorMessage(ex.Message);
                return null;
            }
        }

        public bool DoesUserExistForOtherTradingPartners(List<string> excludedTradingPartnerIds, string coreUserName) {
            var result = true;

            if (!(excludedTradingPartnerIds?.Count > 0)) {
                return result;
            }

            try {
                if (!OpenConnection()) {
                    throw new DataException("The connection could not be opened.");
                }

                // The shared command's text and parameters are saved here and put back after the
                // count, so a query set up on _command before this call survives; an exception
                // skips the restore.
                var oldExecuteCommand = _command.CommandText;
                var oldParameters = new DbParameter[_command.Parameters.Count];
                _command.Parameters.CopyTo(oldParameters, 0);
                _command.Parameters.Clear();

                var exclusionClause = "";
                var index = 0;
                foreach (var tpId in excludedTradingPartnerIds) {
                    // The post-increment gives each excluded ID its own name, tp0, tp1 and so on.
                    // Under ODBC all placeholders become "?", and the binding order (IDs in list
                    // order, then coreUser) matches the text.
                    exclusionClause += string.Format(" TradingPartnerId <> {0} AND ", AddQueryParameter(_command, "tp" + index++, tpId));
                }

                _command.CommandText = "SELECT Count(TradingPartnerID) FROM TradingPartner WHERE " + exclusionClause + " CoreUser = " + AddQueryParameter(_command, "coreUser", coreUserName);
                // ExecuteScalar returns the single COUNT value; it is parsed through its string
                // form and compared with zero.
                result = int.Parse(_command.ExecuteScalar().ToString()) > 0;
                _command.Parameters.Clear();
                _command.Parameters.AddRange(oldParameters);
                _command.CommandText = oldExecuteCommand;
                return result;
            }
            catch {
            }

            return result;
        }

        /// <summary>
        /// Returns the NAME column exactly as stored, whereas ReadTPUtilityFromQuery_ uppercases
        /// its copy. It returns null on a missing table, when no row matches, or on a logged error.
        /// </summary>
        public string ReadTradingPartnerNameNormalCaseSQL(string tradingPartner) {
            try {
                if (!OpenConnection()) {
                    return null;
                }
                if (_tradingPartnerNotFound) {
                    LogExchange.Instance.ErrorMessage("Table TradingPartner doesn't exist!");
                    return null;
                }

                #region search for Trading Partner ID
                _command.Parameters.Clear();
                _command.CommandText = "select NAME from TradingPartner where TradingPartnerID=" + AddQueryParameter(_command, "id", tradingPartner);
                _adapter.SelectCommand = _command;
                _tableTradingPartners = new DataTable("TradingPartner");
                // Fill without FillSchema leaves this replacement cache with one column and no
                // primary key. A SaveRecordTradingPartner that follows therefore reloads the full
                // row instead of reusing this table.
                _adapter.Fill(_tableTradingPartners);

                if (_tableTradingPartners.Rows.Count == 0)
                    return null;

                #endregion
                return _tableTradingPartners.Rows[0].ItemArray[0].ToString();
            }
            catch (Exception ex) {
                LogExchange.Instance.ErrorMessage(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Wraps the interchange header values (receiver ID, its qualifier and the application
        /// code) into default partner data. ReadTradingPartnerSQLEx uses that data when the partner
        /// has to be created.
        /// </summary>
        public TradingPartnerUtility ReadTradingPartnerSQLEx(string tradingPartnerId, string ISA_05, string GS_02) {
            var tpData = new TradingPartnerUtility();
            tpData.EdiIdentification = new EDIIdentification() {
                ReceiverID = tradingPartnerId,
                ReceiverIDQualifier = ISA_05,
                ReceiverAppCode = GS_02
            };

            return ReadTradingPartnerSQLEx(tradingPartnerId, tpData);
        }

        /// <summary>
        /// Returns the stored partner. When none exists and a form is visible, it asks the user.
        /// Yes validates tpData, inserts a default record and completes it through
        /// FillTradingPartner. Abort throws AbortProcessingException, and any other answer returns
        /// null. When no form is visible it returns the lookup result, possibly null, without
        /// prompting.
        /// </summary>
        public TradingPartnerUtility ReadTradingPartnerSQLEx(string tradingPartnerId, TradingPartnerUtility tpData) {
            TradingPartnerUtility tps = ReadTradingPartnerUtilitySQLObject(tradingPartnerId);
            // Prompting and record creation happen only in interactive mode; unattended runs never
            // create partner records here.
            if (LogUtil.FormIsVisible) {
                if (tps == null) {
                    DialogResult dialogResult = EdiMessageBox.Show("The sender of this file with the ID of '" + tradingPartnerId + "' is not setup as Trading Partner. Do you want to create a new record?", "New Trading Partner",
                            EdiMessageBoxButtons.YesNoAbort);
                    if (dialogResult == DialogResult.Yes) {
                        if (tpData == null) {
                            LogExchange.Instance.LogEvent("\tTrading Partner information is empty");
                            LogExchange.Instance.LogEvent("\tNew Trading Partner '" + tradingPartnerId + "' record not created");
                            return null;
                        }

                        // A new record needs a non-empty ID qualifier and receiver application
                        // code. Without them it logs why and creates nothing.
                        if (string.IsNullOrEmpty(tpData.EdiIdentification.ReceiverIDQualifier)) {
                            LogExchange.Instance.LogEvent("\tTrading Partner ID Qualifier is empty");
                            LogExchange.Instance.LogEvent("\tNew Trading Partner '" + tradingPartnerId + "' record not created");
                            return null;
                        }

                        if (string.IsNullOrEmpty(tpData.EdiIdentification.ReceiverAppCode)) {
                            LogExchange.Instance.LogEvent("\tTrading Partner's Receiver Application Code is empty");
                            LogExchange.Instance.LogEvent("\tNew Trading Partner '" + tradingPartnerId + "' record not created");
                            return null;
                        }
                        // InsertDefaultTradingPartner writes into the _tableTradingPartners and
                        // _adapter left by the lookup at the top of this method, so that lookup
                        // has to stay first.
                        if (!InsertDefaultTradingPartner(tpData)) {
                            return null;
                        }
                        // The result is either tpData updated with folder names or a fresh read of
                        // the record after the partner form was used.
                        tps = FillTradingPartner(tradingPartnerId, tpData);
                    }
                    else if (dialogResult == DialogResult.Abort) {
                        // The abort is thrown rather than returned so that callers further up stop
                        // the whole processing run.
                        throw new AbortProcessingException("Process is aborted by user");
                    }
                    else
                        return null;
                }
            }

            return tps;
        }

        /// <summary>
        /// Runs after a default partner record has been inserted. When the user agrees to complete
        /// it now, the partner form is shown, the record is read back, and the user chooses whether
        /// processing continues. Otherwise ("Later") per-partner outbox and processed folders are
        /// created and their names stored. Without a visible form the defaults are returned
        /// unchanged.
        /// </summary>
        private TradingPartnerUtility FillTradingPartner(string tradingPartnerId, TradingPartnerUtility defaultTPData) {
            var tps = defaultTPData;
            if (LogUtil.FormIsVisible) {
                if (EdiMessageBox.Show("Complete Trading partner form?", "", EdiMessageBoxButtons.YesLater)
                    == DialogResult.Yes) {
                    var frmTradingPartner = new FrmTradingPartner(this, false);
                    frmTradingPartner.ShowDialog(tradingPartnerId);
                    // The re-read picks up whatever the form saved; it is null if the record can
                    // no longer be found.
                    tps = ReadTradingPartnerUtilitySQLObject(tradingPartnerId);
                    if (EdiMessageBox.Show("Do you want to continue processing?", "Inbox Manager",
                            EdiMessageBoxButtons.ContinueAbort) == DialogResult.Abort) {
                        throw new AbortProcessingException("Process is aborted by user");
                    }
                }
                else {
                    try {
                        // One sanitized folder name is used under both the outbox root and the
                        // processed-files root, and it is stored in both database columns.
                        string tpFolderName = tradingPartnerId.MakeValidFolderName();
                        var outboxDir = DefaultOutbox.GetOutboxDir() + "\\" + tpFolderName;
                        if (!Directory.Exists(outboxDir))
                            Directory.CreateDirectory(outboxDir);
                        var processedDir = EdiExchange.GetProcessedFileDir() + "\\" + tpFolderName;
                        if (!Directory.Exists(processedDir))
                            Directory.CreateDirectory(processedDir);

                        // The database update and the in-memory folder names follow directory
                        // creation, so a directory failure leaves both untouched and is only
                        // logged.
                        WriteDefaultFoldersToTP(tradingPartnerId, tpFolderName);
                        tps.RemoteFTP.OutboxFolder = tpFolderName;
                        tps.Folders.ProcessedFolder = tpFolderName;
                    }
                    catch (Exception ex) {
                        LogExchange.Instance.ErrorMessage("Error occurred while creating directories for trading partner " + tradingPartnerId + Environment.NewLine + ex.Message);
                    }
                }
            }

            return tps;
        }

        /// <summary>
        /// Stores the same folder name in both Outbox and Processed for one partner. It uses its
        /// own command, so the shared _command is not disturbed. Parameters are added in outbox,
        /// processed, id order, which is the order of the placeholders that ODBC needs.
        /// </summary>
        private void WriteDefaultFoldersToTP(string tradingPartnerId, string folderName) {
            if (!OpenConnection()) {
                return;
            }

            using (var command = CurrentConnection.CreateCommand()) {
                string sqlCommand = string.Format("UPDATE TradingPartner SET Outbox = {0}, Processed = {1} WHERE TradingPartnerID = {2}",
                    AddQueryParameter(command, "outbox", folderName), AddQueryParameter(command, "processed", folderName), AddQueryParameter(command, "id", tradingPartnerId));
                command.CommandText = sqlCommand;
                // The success line is logged only when a row was actually changed; no matching
                // partner produces no message and no error.
                if (command.ExecuteNonQuery() > 0) {
                    LogExchange.Instance.LogEvent("\tTrading Partner '" + tradingPartnerId + "': default folders are created");
                }
            }
        }

        /// <summary>
        /// Returns the Processed and Outbox folders for one partner. A missing table returns null
        /// silently here, unlike the other readers, and no row or a logged error also give null.
        /// The lookup replaces the cached partner table.
        /// </summary>
        public TPFolders ReadTradingPartnerFoldersSQL(string tradingPartnerId) {
            try {
                if (!OpenConnection()) {
                    return null;
                }

                if (_tradingPartnerNotFound)
                    return null;

                #region search for Trading Partner ID

                _command.Parameters.Clear();
                _command.CommandText = "select Processed, Outbox from TradingPartner where TradingPartnerID=" +
                                AddQueryParameter(_command, "id", tradingPartnerId);
                _adapter.SelectCommand = _command;
                _tableTradingPartners = new DataTable("TradingPartner");
                _adapter.Fill(_tableTradingPartners);

                if (_tableTradingPartners.Rows.Count == 0)
                    return null;

                #endregion
                // Columns are read by position, Processed first and Outbox second, matching the
                // SELECT list order.
                string processed = _tableTradingPartners.Rows[0][0].ToString();
                string outbox = _tableTradingPartners.Rows[0][1].ToString();
                return new TPFolders {
                    Processed = processed,
                    Outbox = outbox
                };
            }
            catch (Exception ex) {
                LogExchange.Instance.ErrorMessage(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs the caller's SQL text as given and maps each row into a dictionary keyed by
        /// ReceiverID. It returns null when a required column is missing or on any error. Two rows
        /// with the same trimmed ID also end in null, because Dictionary.Add throws on a duplicate
        /// key. The result table replaces the cached partner table.
        /// </summary>
        public Dictionary<string, TradingPartnerUtility> ReadTradingPartnerFromQuery(string strQuery) {
            try {
                if (!OpenConnection()) {
                    return null;
                }
                if (_tradingPartnerNotFound) {
                    LogExchange.Instance.ErrorMessage("Table TradingPartner doesn't exist!");
                    return null;
                }

                _tableTradingPartners = new DataTable("TradingPartner");
                _command.Parameters.Clear();
                _command.CommandText = strQuery;
                _adapter.SelectCommand = _command;
                _adapter.FillSchema(_tableTradingPartners, SchemaType.Mapped);
                _adapter.Fill(_tableTradingPartners);
                // Required columns are verified before mapping because ReadTPUtilityFromQuery_
                // reads TradingPartnerID and Name directly and would throw without them.
                if (!CheckTPFields())
                    return null;

                var tpUtilities = new Dictionary<string, TradingPartnerUtility>();
                foreach (DataRow row in _tableTradingPartners.Rows) {
                    TradingPartnerUtility tp = ReadTPUtilityFromQuery_(row);
                    if (tp != null)
                        tpUtilities.Add(tp.EdiIdentification.ReceiverID, tp);
                }
                return tpUtilities;
            }
            catch (Exception ex) {
                LogExchange.Instance.ErrorMessage(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Maps one TradingPartner row into a new TradingPartnerUtility. TradingPartnerID and Name
        /// are read directly and throw when the column is absent; every other column goes through
        /// GetValue, so a missing optional column yields "" and false flags. Some flags count as
        /// set only for "1" and others only for "Y" in any case; anything else is false.
        /// </summary>
        private TradingPartnerUtility ReadTPUtilityFromQuery_(DataRow row) {
            var tpUtility = new TradingPartnerUtility();

            tpUtility.TradingPartnerId = row["TradingPartnerID"].ToString().Trim();
            tpUtility.EdiIdentification.ReceiverID = row["TradingPartnerID"].ToString().Trim();
            // Only the name is uppercased; the ID and every other text value keep their stored
            // case after trimming.
            tpUtility.Name = row["Name"].ToString().ToUpper().Trim();
            tpUtility.EdiIdentification.EDINo = GetValue(row, "ETINNo");
            tpUtility.EdiIdentification.ReceiverIDQualifier = GetValue(row, "TradingPartnerID_Qual");
            tpUtility.Contact.ContactName = GetValue(row, "Contact");
            tpUtility.Contact.Phone = GetValue(row, "Phone");
            tpUtility.Contact.Extension = GetValue(row, "Extension");
            tpUtility.Contact.Fax = GetValue(row, "Fax");
            tpUtility.Contact.eMail = GetValue(row, "Email");
            tpUtility.Contact.UserName = GetValue(row, "LocalFtpUser");
            tpUtility.Contact.Password = GetValue(row, "LocalFtpPassword");
            tpUtility.Address = GetValue(row, "Address1");
            tpUtility.Address1 = GetValue(row, "Address2");
            tpUtility.City = GetValue(row, "City");
            tpUtility.State = GetValue(row, "State");
            tpUtility.Zip = GetValue(row, "Zip");
            tpUtility.RemoteFTP.FTP = GetValue(row, "FtpAddress");
            tpUtility.RemoteFTP.Put = GetValue(row, "PutDirectory");
            tpUtility.RemoteFTP.Get = GetValue(row, "GetDirectory");
            tpUtility.RemoteFTP.Archive = GetValue(row, "FtpArchive");
            tpUtility.RemoteFTP.RemoteUser = GetValue(row, "FtpUserName");
            tpUtility.RemoteFTP.RemotePassword = GetValue(row, "FtpPassword");
            tpUtility.Folders.OutFolder = GetValue(row, "Outbox");
            tpUtility.EdiIdentification.SenderAppCode = GetValue(row, "ApplicationSenderCode");
            tpUtility.EdiIdentification.ReceiverAppCode = GetValue(row, "ApplicationReceiverCode");

            tpUtility.SendMethod = GetValue(row, "SendMethod");
            tpUtility.Email = GetValue(row, "Email_Address");
            tpUtility.Folders.ProcessedFolder = GetValue(row, "Processed");
            // Send997 and the other "1"-style flags: "1" or " 1 " becomes true, while "Y" becomes
            // false because these columns compare against "1".
            tpUtility.Options.Send997 = GetValue(row, "Send997").Trim() == "1" ? true : false;
            tpUtility.Folders.EncryptFolder = GetValue(row, "EncryptFolder");
            tpUtility.Encryption.Certificate = GetValue(row, "CertificateID");
            tpUtility.Encryption.PGPorEncryption = GetValue(row, "Algorithm");
            tpUtility.Options.SendResults = GetValue(row, "SendResults").Trim() == "1" ? true : false;
            tpUtility.Options.NotifyReceive = GetValue(row, "NotifyReceive").Trim() == "1" ? true : false;
            tpUtility.Options.NotifySend = GetValue(row, "NotifySend").Trim() == "1" ? true : false;
            tpUtility.Options.Create277U = GetValue(row, "Create277U").Trim() == "1" ? true : false;
            // CopyST02IntoBGN and the other "Y"-style flags: "y" or "Y" becomes true, while "1"
            // becomes false.
            tpUtility.Options.CopyST02IntoBGN = GetValue(row, "CopyST02intoBGN").Trim().ToUpper() == "Y" ? true : false;
            tpUtility.Options.ReceiveDateInBHT04 = GetValue(row, "ReceiveDateInBHT").Trim().ToUpper() == "Y" ? true : false;
            tpUtility.Options.ZipPayload = GetValue(row, "ZipPayload").Trim().ToUpper() == "Y" ? true : false;
            tpUtility.Status = GetValue(row, "Status");
            tpUtility.Type = GetValue(row, "Type");
            tpUtility.EdiIdentification.Version4010or5010 = GetValue(row, "Version");

            // The protocol column is named SSLType on ODBC and SSL otherwise;
            // SetTPDataInDatabaseTable and CheckTPFields make the same choice so reads and writes
            // agree.
            string sslRowName = base.ServerType.Contains("ODBC") ? "SSLType" : "SSL";
            tpUtility.RemoteFTP.FTPorSFTP = GetValue(row, sslRowName);
            tpUtility.RemoteFTP.Port = GetValue(row, "FTPPort");
            tpUtility.EdiIdentification.AssignedID = GetValue(row, "AssignedID");
            tpUtility.Folders.FilenamingScheme = GetValue(row, "FilenamingScheme");
            tpUtility.Options.RejectBadFiles = GetValue(row, "RejectBadFiles").Trim().ToUpper() == "Y" ? true : false;
            tpUtility.Options.SeparateClaims = GetValue(row, "SeparateClaims").Trim().ToUpper() == "Y" ? true : false;
            tpUtility.Options.AddCRLFAfterST = GetValue(row, "AddCRLFAfterST").Trim().ToUpper() == "Y" ? true : false;

            //Core Server
            tpUtility.Core.Username = GetValue(row, "CoreUser");
            tpUtility.Core.Password = GetValue(row, "CorePassword");
            tpUtility.Core.RTMimeAddr = GetValue(row, "MimeRealtimeAddr");
            tpUtility.Core.RTSoapAddr = GetValue(row, "SoapRealtimeAddr");
            tpUtility.Core.BatchMimeSub = GetValue(row, "MimeBatchSubAddr");
            tpUtility.Core.BatchMimeRe = GetValue(row, "MimeBatchRecAddr");
            tpUtility.Core.BatchSoapSub = GetValue(row, "SoapBatchSubAddr");
            tpUtility.Core.BatchSoapRe = GetValue(row, "SoapBatchRecAddr");
            tpUtility.SoapVersion = GetValue(row, "SoapVersion");

            //additional EDI elements
            tpUtility.EdiIdentification.SourceEntityID = GetValue(row, "SourceEntityID");
            tpUtility.EdiIdentification.SourceIDQualifier = GetValue(row, "SourceIDQualifier");
            tpUtility.EdiIdentification.SourceID = GetValue(row, "SourceID");
            tpUtility.EdiIdentification.SourceName = GetValue(row, "SourceName");
            tpUtility.Folders.CustomFileNames = GetValue(row, "CustomFileNames");

            tpUtility.EdiIdentification.ISA01AuthInfoQualifier = GetValue(row, "AuthInfoQual");
            tpUtility.EdiIdentification.ISA02AuthInfo = GetValue(row, "AuthInfo");
            tpUtility.EdiIdentification.ISA03SecurityInfoQualifier = GetValue(row, "SecurityInfoQual");
            tpUtility.EdiIdentification.ISA04SecurityInfo = GetValue(row, "SecurityInfo");

            tpUtility.Core.SSLCertificate = GetValue(row, "SoapSSLCertificate");

            tpUtility.RemoteFTP.InboxFolder = GetValue(row, "FtpInboxFolders");
            tpUtility.RemoteFTP.OutboxFolder = GetValue(row, "FtpOutboxFolders");

            var limitClaimsPerInterchange = GetValue(row, "LimitClaimsPerInterchange").Trim().ToUpper() == "Y" ? true : false;
            // The limit flag and count are copied only when ClaimsPerInterchange parses as an
            // integer, otherwise ClaimsLimitationOption keeps its initial values. Example: "Y"
            // with "25" gives true and 25, while "Y" with "" leaves both untouched.
            if (int.TryParse(GetValue(row, "ClaimsPerInterchange").Trim(), out int claimCount)) {
                tpUtility.ClaimsLimitationOption.LimitClaimsPerInterchange = limitClaimsPerInterchange;
                tpUtility.ClaimsLimitationOption.ClaimsPerInterchange = claimCount;
            }
            else {
                limitClaimsPerInterchange = false;
            }
            var limitClaimsPerTransactionSet = GetValue(row, "LimitClaimsPerTransactionSet").Trim().ToUpper() == "Y" ? true : false;
            // Same rule for transaction sets: the flag and count are copied only when
            // ClaimsPerTransactionSet parses as an integer.
            if (int.TryParse(GetValue(row, "ClaimsPerTransactionSet").Trim(), out int claimCountSet)) {
                tpUtility.ClaimsLimitationOption.LimitClaimsPerTransactionSet = limitClaimsPerTransactionSet;
                tpUtility.ClaimsLimitationOption.ClaimsPerTransactionSet = claimCountSet;
            }
            else {
                limitClaimsPerTransactionSet = false;
            }
            return tpUtility;
        }

        /// <summary>
        /// Looks up the COMPANY_SETUP ID whose SenderID equals the trimmed ISA08 value. It returns
        /// null when no row matches, when the value is not an integer, or on any failure, which is
        /// swallowed; a null ISA08 also ends in null because Trim throws inside the try.
        /// </summary>
        public int? FindCompanyIdOnDatabase(string ISA08) {
            int? companyId = null;
            try {
                if (!OpenConnection()) {
                    throw new DataException("The connection could not be opened.");
                }

                var oldExecuteCommand = _command.CommandText;
                var oldParameters = new DbParameter[_command.Parameters.Count];
                _command.Parameters.CopyTo(oldParameters, 0);
                _command.Parameters.Clear();
                // The shared command's text and parameters are saved just before and restored
                // afterwards, so an earlier query set up on _command is kept.
                _command.CommandText = "SELECT ID FROM COMPANY_SETUP WHERE SenderID = " + AddQueryParameter(_command, "senderId", ISA08.Trim());
                // ExecuteScalar gives null when no row matches; the null-conditional ToString then
                // passes null to TryParse, which fails and leaves companyId null.
                if (int.TryParse(_command?.ExecuteScalar()?.ToString(), out int idVal)) {
                    companyId = idVal;
                }

                _command.Parameters.Clear();
                _command.Parameters.AddRange(oldParameters);
                _command.CommandText = oldExecuteCommand;

                return companyId;
            }
            catch {
            }

            return companyId;
        }       

        /// <summary>
        /// Adds a qualifier and its value as a pair, into fields 6 and 7 at position -1 of mitemTP.
        /// A value that is empty after trimming skips both writes, so the two fields stay in step.
        /// </summary>
        private static void WriteCommInDynArray(DynamicArray mitemTP, DataRow row, string columnName, string qual) {
            var value = GetValue(row, columnName).Trim();
            if (string.IsNullOrEmpty(value))
                return;
            mitemTP.Value(6, -1).StringValue = qual;
            mitemTP.Value(7, -1).StringValue = value;
        }

        /// <summary>
        /// Returns "" when the row's table has no such column; a DBNull value also becomes ""
        /// through ToString, and every result is trimmed.
        /// </summary>
        private static string GetValue(DataRow row, string fieldName) {
            return row.Table.Columns.Contains(fieldName) ? row[fieldName].ToString().Trim() : "";
        }

        /// <summary>
        /// Inserts or updates one partner, depending on the static FrmTradingPartner.isNew flag.
        /// The generated INSERT or UPDATE is based on _adapter's SELECT, and isNew is reset to
        /// false after a successful save. Errors show a message box and return false; SqlException
        /// number 2627 gets a duplicate-ID message. The finally block calls OpenConnection(true)
        /// after both success and failure.
        /// </summary>
        public bool SaveRecordTradingPartner(TradingPartnerUtility tradingPartner) {
            try {
                if (_tradingPartnerNotFound)
                    return false;
                DataRow newRow;
                if (!FrmTradingPartner.isNew) {
                    // The result of the open is not checked here; a connection that cannot be used
                    // surfaces as an exception further on and is handled by the catch blocks.
                    OpenConnection();
                    if (_adapter == null)
                        CreateCommand();
                    // The cached table from the last lookup is reused only when it holds the row
                    // being saved, because Rows.Find looks only in memory; else it is read again.
                    if (_tableTradingPartners == null || _tableTradingPartners.PrimaryKey.Length == 0 ||
                        _tableTradingPartners.Rows.Find(tradingPartner.EdiIdentification.ReceiverID) == null) {
                        _command.Parameters.Clear();
                        string strQuery = "select * from TradingPartner where TradingPartnerID=" +
                                          AddQueryParameter(_command, "id", tradingPartner.EdiIdentification.ReceiverID);
                        _command.CommandText = strQuery;
                        _adapter.SelectCommand = _command;
                        _tableTradingPartners = new DataTable("TradingPartner");
                        _adapter.FillSchema(_tableTradingPartners, SchemaType.Mapped);
                        _adapter.Fill(_tableTradingPartners);
                    }
                    if (_tableTradingPartners.Rows.Count > 0) {
                        newRow = _tableTradingPartners.Rows.Find(tradingPartner.EdiIdentification.ReceiverID);
                        newRow.BeginEdit();
                    }
                    else {
                        // When the database has no row for this ID, the save switches to insert
                        // mode. The flag stays true if the later update fails, because only a
                        // successful save resets it.
                        FrmTradingPartner.isNew = true;
                        newRow = _tableTradingPartners.NewRow();
                    }
                }
                else {
                    OpenConnection();
                    if (_adapter == null)
                        CreateCommand();
                    // Insert mode reuses any cached table. Only when nothing is cached does it
                    // load an empty, schema-only table with WHERE 1=0, so the new row gets
                    // columns, types and MaxLength.
                    if (_tableTradingPartners == null) {
                        string strQuery = "select * from TradingPartner where 1=0";
                        _command.Parameters.Clear();
                        _command.CommandText = strQuery;
                        _adapter.SelectCommand = _command;
                        _tableTradingPartners = new DataTable("TradingPartner");
                        _adapter.FillSchema(_tableTradingPartners, SchemaType.Mapped);
                        _adapter.Fill(_tableTradingPartners);
                    }
                    newRow = _tableTradingPartners.NewRow();
                }

                // Attaching the builder to _adapter lets Update generate INSERT and UPDATE
                // statements from the adapter's SelectCommand; generating an UPDATE needs key
                // information in that SELECT's result.
                DbCommandBuilder cmdBuilder = provider.CreateCommandBuilder();
                if (cmdBuilder == null) {
                    LogExchange.Instance.ErrorMessage("Can't create builder for writing to TRADING.PARTNER");
                    return false;
                }
                cmdBuilder.DataAdapter = _adapter;
                SetTPDataInDatabaseTable(tradingPartner, newRow);

                if (FrmTradingPartner.isNew) {
                    _tableTradingPartners.Rows.Add(newRow);
                }
                else {
                    newRow.EndEdit();
                }

                // Rows loaded by Fill are unchanged, so Update sends only the one added or edited
                // row, even when the cached table holds other partners.
                _adapter.Update(_tableTradingPartners);
                FrmTradingPartner.isNew = false;

                return true;
            }
            catch (SqlException ex) {
                // 2627 is SQL Server's error number for a primary or unique key violation, here
                // two partners with the same ID. Duplicate-key errors from other providers reach
                // the general catch instead.
                if (ex.Number == 2627) {
                    HIPAAMessageBox.ShowError("The ISA identifier is the primary key. You cannot have 2 trading partners with the same ID:" + tradingPartner.EdiIdentification.ReceiverID, "");
                    _strLastError = ex.Message;
                    return false;
                }
                HIPAAMessageBox.ShowError(LogUtil.MessageFromException(ex), ex.GetType().ToString());
                _strLastError = ex.Message;
                return false;
            }
            catch (Exception ex) {
                HIPAAMessageBox.ShowError(LogUtil.MessageFromException(ex), ex.GetType().ToString());
                _strLastError = ex.Message;
                return false;
            }
            finally {
                // Per OpenConnection, this closes the connection only when it had to open it; if
                // the connection is still open it returns true and leaves it open.
                OpenConnection(true);
            }
        }

        /// <summary>
        /// Set to true by WriteOptionalDataInTP when a non-empty value cannot be saved because its
        /// column is missing; SetTPDataInDatabaseTable resets it at the start of each fill.
        /// </summary>
        public bool AnyErrors { get; set; }

        /// <summary>
        /// Copies every partner property into newRow. TradingPartnerID, NAME, ETINNo and
        /// TradingPartnerID_QUAL go through WriteInRow, which throws when the column is absent;
        /// everything else is optional. Several text values have Unidata.VM replaced by ":" before
        /// storing, and CustomFileNames uses ";". Boolean options are stored as "1" or "Y" and as
        /// empty otherwise; WriteInRow turns empty into DBNull, which ReadTPUtilityFromQuery_ reads
        /// back as false.
        /// </summary>
        private void SetTPDataInDatabaseTable(TradingPartnerUtility mitemTP, DataRow newRow) {
            AnyErrors = false;
            // Columns are looked up in _tableTradingPartners, so newRow has to come from that same
            // table.
            WriteInRow(_tableTradingPartners, newRow, "TradingPartnerID", mitemTP.EdiIdentification.ReceiverID);
            WriteInRow(_tableTradingPartners, newRow, "NAME", mitemTP.Name);
            WriteInRow(_tableTradingPartners, newRow, "ETINNo", mitemTP.EdiIdentification.EDINo);
            WriteInRow(_tableTradingPartners, newRow, "TradingPartnerID_QUAL", mitemTP.EdiIdentification.ReceiverIDQualifier);
            WriteOptionalDataInTP(newRow, "Contact", mitemTP.Contact.ContactName);
            WriteOptionalDataInTP(newRow, "Phone", mitemTP.Contact.Phone);
            WriteOptionalDataInTP(newRow, "Extension", mitemTP.Contact.Extension);
            WriteOptionalDataInTP(newRow, "Email", mitemTP.Contact.eMail);
            WriteOptionalDataInTP(newRow, "Fax", mitemTP.Contact.Fax);
            WriteOptionalDataInTP(newRow, "LocalFtpUser", mitemTP.RemoteFTP.RemoteUser);
            WriteOptionalDataInTP(newRow, "LocalFtpPassword", mitemTP.RemoteFTP.RemotePassword);
            WriteOptionalDataInTP(newRow, "Address1", mitemTP.Address);
            WriteOptionalDataInTP(newRow, "Address2", mitemTP.Address1);
            WriteOptionalDataInTP(newRow, "City", mitemTP.City);
            WriteOptionalDataInTP(newRow, "State", mitemTP.State);
            WriteOptionalDataInTP(newRow, "Zip", mitemTP.Zip);
            // Replace on a null string would throw, hence the check. Both null and empty are
            // written as an empty value, which becomes DBNull and clears any previous address on
            // update.
            if (!string.IsNullOrEmpty(mitemTP.RemoteFTP.FTP)) {
                WriteOptionalDataInTP(newRow, "FtpAddress", mitemTP.RemoteFTP.FTP.Replace(Unidata.VM, ":"));
            }
            else
                WriteOptionalDataInTP(newRow, "FtpAddress", string.Empty);
            WriteOptionalDataInTP(newRow, "PutDirectory", mitemTP.RemoteFTP.Put);
            WriteOptionalDataInTP(newRow, "GetDirectory", mitemTP.RemoteFTP.Get);
            WriteOptionalDataInTP(newRow, "FtpArchive", mitemTP.RemoteFTP.Archive);
            if (!string.IsNullOrEmpty(mitemTP.RemoteFTP.RemoteUser)) {
                WriteOptionalDataInTP(newRow, "FtpUserName", mitemTP.RemoteFTP.RemoteUser.Replace(Unidata.VM, ":"));
            }
            else
                WriteOptionalDataInTP(newRow, "FtpUserName", string.Empty);

            if (!string.IsNullOrEmpty(mitemTP.RemoteFTP.RemotePassword)) {
                WriteOptionalDataInTP(newRow, "FtpPassword", mitemTP.RemoteFTP.RemotePassword.Replace(Unidata.VM, ":"));
            } else
                WriteOptionalDataInTP(newRow, "FtpPassword", string.Empty);

            WriteOptionalDataInTP(newRow, "Outbox", mitemTP.Folders.OutFolder);
            WriteOptionalDataInTP(newRow, "ApplicationSenderCode", mitemTP.EdiIdentification.SenderAppCode);
            WriteOptionalDataInTP(newRow, "ApplicationReceiverCode", mitemTP.EdiIdentification.ReceiverAppCode);
            WriteOptionalDataInTP(newRow, "SendMethod", mitemTP.SendMethod);
            if (!string.IsNullOrEmpty(mitemTP.Email)) {
                WriteOptionalDataInTP(newRow, "Email_Address", mitemTP.Email.Replace(Unidata.VM, ":"));
            } else
                WriteOptionalDataInTP(newRow, "Email_Address", string.Empty);

            WriteOptionalDataInTP(newRow, "Processed", mitemTP.Folders.ProcessedFolder);
            // Written as "1" or empty to match ReadTPUtilityFromQuery_, which treats only "1" as
            // true for this column.
            if (mitemTP.Options.Send997)
                WriteOptionalDataInTP(newRow, "Send997", "1");
            else
                WriteOptionalDataInTP(newRow, "Send997", string.Empty);
            WriteOptionalDataInTP(newRow, "EncryptFolder", mitemTP.Folders.EncryptFolder);
            WriteOptionalDataInTP(newRow, "CertificateID", mitemTP.Encryption.Certificate);
            WriteOptionalDataInTP(newRow, "Algorithm", mitemTP.Encryption.PGPorEncryption);
            if (mitemTP.Options.SendResults)
                WriteOptionalDataInTP(newRow, "SendResults", "1");
            else
                WriteOptionalDataInTP(newRow, "SendResults", string.Empty);
            if (mitemTP.Options.NotifyReceive)
                WriteOptionalDataInTP(newRow, "NotifyReceive", "1");
            else
                WriteOptionalDataInTP(newRow, "NotifyReceive", string.Empty);
            if (mitemTP.Options.NotifySend)
                WriteOptionalDataInTP(newRow, "NotifySend", "1");
            else
                WriteOptionalDataInTP(newRow, "NotifySend", string.Empty);
            if (mitemTP.Options.Create277U)
                WriteOptionalDataInTP(newRow, "Create277U", "1");
            else
                WriteOptionalDataInTP(newRow, "Create277U", string.Empty);
            // This flag and the ones below it that use "Y" are read back with a case-insensitive
            // "Y" test, so the stored letter must stay "Y".
            if (mitemTP.Options.CopyST02IntoBGN)
                WriteOptionalDataInTP(newRow, "CopyST02intoBGN", "Y");
            else
                WriteOptionalDataInTP(newRow, "CopyST02intoBGN", string.Empty);

            if (mitemTP.Options.ZipPayload)
                WriteOptionalDataInTP(newRow, "ZipPayload", "Y");
            else
                WriteOptionalDataInTP(newRow, "ZipPayload", string.Empty);

            WriteOptionalDataInTP(newRow, "Version", mitemTP.EdiIdentification.Version4010or5010);
            WriteOptionalDataInTP(newRow, "Status", mitemTP.Status);
            WriteOptionalDataInTP(newRow, "Type", mitemTP.Type);
            // The SSL or SSLType choice must match ReadTPUtilityFromQuery_ and CheckTPFields, or
            // the value would be written to one column and read from the other.
            var sslRowName = base.ServerType.Contains("ODBC") ? "SSLType" : "SSL";
            WriteOptionalDataInTP(newRow, sslRowName, mitemTP.RemoteFTP.FTPorSFTP);
            if (!string.IsNullOrEmpty(mitemTP.RemoteFTP.Port)) {
                WriteOptionalDataInTP(newRow, "FTPPort", mitemTP.RemoteFTP.Port.Replace(Unidata.VM, ":"));
            }
            else
                WriteOptionalDataInTP(newRow, "FTPPort", string.Empty);
            WriteOptionalDataInTP(newRow, "AssignedID", mitemTP.EdiIdentification.AssignedID);
            WriteOptionalDataInTP(newRow, "FilenamingScheme", mitemTP.Folders.FilenamingScheme);
            if (mitemTP.Options.RejectBadFiles)
                WriteOptionalDataInTP(newRow, "RejectBadFiles", "Y");
            else
                WriteOptionalDataInTP(newRow, "RejectBadFiles", string.Empty);
            if (mitemTP.Options.SeparateClaims)
                WriteOptionalDataInTP(newRow, "SeparateClaims", "Y");
            else
                WriteOptionalDataInTP(newRow, "SeparateClaims", string.Empty);

            if (mitemTP.Options.ReceiveDateInBHT04)
                WriteOptionalDataInTP(newRow, "ReceiveDateInBHT", "Y");
            else
                WriteOptionalDataInTP(newRow, "ReceiveDateInBHT", string.Empty);

            if (mitemTP.Options.AddCRLFAfterST)
                WriteOptionalDataInTP(newRow, "AddCRLFAfterST", "Y");
            else
                WriteOptionalDataInTP(newRow, "AddCRLFAfterST", string.Empty);

            WriteOptionalDataInTP(newRow, "CoreUser", mitemTP.Core.Username);
            WriteOptionalDataInTP(newRow, "CorePassword", mitemTP.Core.Password);
            WriteOptionalDataInTP(newRow, "MimeRealtimeAddr", mitemTP.Core.RTMimeAddr);
            WriteOptionalDataInTP(newRow, "SoapRealtimeAddr", mitemTP.Core.RTSoapAddr);
            WriteOptionalDataInTP(newRow, "MimeBatchSubAddr", mitemTP.Core.BatchMimeSub);
            WriteOptionalDataInTP(newRow, "MimeBatchRecAddr", mitemTP.Core.BatchMimeRe);
            WriteOptionalDataInTP(newRow, "SoapBatchSubAddr", mitemTP.Core.BatchSoapSub);
            WriteOptionalDataInTP(newRow, "SoapBatchRecAddr", mitemTP.Core.BatchSoapRe);
            WriteOptionalDataInTP(newRow, "SoapVersion", mitemTP.SoapVersion);

            WriteOptionalDataInTP(newRow, "SourceEntityID", mitemTP.EdiIdentification.SourceEntityID);
            WriteOptionalDataInTP(newRow, "SourceIDQualifier", mitemTP.EdiIdentification.SourceIDQualifier);
            WriteOptionalDataInTP(newRow, "SourceID", mitemTP.EdiIdentification.SourceID);
            WriteOptionalDataInTP(newRow, "SourceName", mitemTP.EdiIdentification.SourceName);
            // Unlike the other fields, CustomFileNames has Unidata.VM replaced with ";" rather
            // than ":".
            if (!string.IsNullOrEmpty(mitemTP.Folders.CustomFileNames)) {
                WriteOptionalDataInTP(newRow, "CustomFileNames", mitemTP.Folders.CustomFileNames.Replace(Unidata.VM, ";"));
            }
            else
                WriteOptionalDataInTP(newRow, "CustomFileNames", string.Empty);

            WriteOptionalDataInTP(newRow, "AuthInfoQual", mitemTP.EdiIdentification.ISA01AuthInfoQualifier);
            WriteOptionalDataInTP(newRow, "AuthInfo", mitemTP.EdiIdentification.ISA02AuthInfo);
            WriteOptionalDataInTP(newRow, "SecurityInfoQual", mitemTP.EdiIdentification.ISA03SecurityInfoQualifier);
            WriteOptionalDataInTP(newRow, "SecurityInfo", mitemTP.EdiIdentification.ISA04SecurityInfo);

            WriteOptionalDataInTP(newRow, "SoapSSLCertificate", mitemTP.Core.SSLCertificate);

            WriteOptionalDataInTP(newRow, "FtpInboxFolders", mitemTP.RemoteFTP.InboxFolder);
            WriteOptionalDataInTP(newRow, "FtpOutboxFolders", mitemTP.RemoteFTP.OutboxFolder);


            // The four claim-limit columns are written only when LimitClaimsPerInterchange exists.
            // Counts are passed as text, for example 25 becomes "25", and WriteInRow converts them
            // to the column's type.
            if (newRow.Table.Columns.Contains("LimitClaimsPerInterchange")) {
                WriteOptionalDataInTP(newRow, "LimitClaimsPerInterchange", mitemTP.ClaimsLimitationOption.LimitClaimsPerInterchange ? "Y" : string.Empty);
                WriteOptionalDataInTP(newRow, "ClaimsPerInterchange", mitemTP.ClaimsLimitationOption.ClaimsPerInterchange.ToString());
                WriteOptionalDataInTP(newRow, "LimitClaimsPerTransactionSet", mitemTP.ClaimsLimitationOption.LimitClaimsPerTransactionSet ? "Y" : string.Empty);
                WriteOptionalDataInTP(newRow, "ClaimsPerTransactionSet", mitemTP.ClaimsLimitationOption.ClaimsPerTransactionSet.ToString());
            }
        }

        /// <summary>
        /// Writes value when the column exists. When it is missing, an empty value is skipped
        /// silently, while a non-empty value is logged as not saved and sets AnyErrors, unless
        /// ignoreErrors is true.
        /// </summary>
        private void WriteOptionalDataInTP(DataRow newRow, string field, string value, bool ignoreErrors=false) {
            var table = newRow.Table;
            if (table.Columns.Contains(field)) {
                WriteInRow(_tableTradingPartners, newRow, field, value);
                return;
            }
            // A missing column only matters when there is data to lose, so empty values produce no
            // message.
            if (string.IsNullOrEmpty(value))
                return;
            if (!ignoreErrors) {
                LogExchange.Instance.ErrorMessage(string.Format("Table '{0}' doesn't contain field '{1}'!{2}Value for the field '{1}' will not be saved!", table.TableName, field, Environment.NewLine));
                AnyErrors = true;
            }
        }

        /// <summary>
        /// Loads every partner with schema and checks the columns. CheckTPFields examines
        /// _tableTradingPartners, which is this table only when nothing was cached before. It
        /// returns null when the connection or table is missing or a required column is absent. Any
        /// exception during the query is reported with the table-not-found message.
        /// </summary>
        public DataTable ListTradingPartner() {
            if (!OpenConnection()) {
                return null;
            }
            if (_tradingPartnerNotFound) {
                LogExchange.Instance.ErrorMessage("Table TradingPartner doesn't exist!");
                return null;
            }

            try {
                string strQuery = "select * from TradingPartner";
                _command.Parameters.Clear();
                _command.CommandText = strQuery;
                _adapter.SelectCommand = _command;
                var table = new DataTable("TradingPartner");
                _adapter.FillSchema(table, SchemaType.Mapped);
                _adapter.Fill(table);

                // An existing cache is kept as is, so a partner loaded by an earlier lookup stays
                // available to SaveRecordTradingPartner.
                if (_tableTradingPartners == null)
                    _tableTradingPartners = table;

                if (!CheckTPFields())
                    return null;

                return table;
            }
            catch (Exception) {
                LogExchange.Instance.ErrorMessage("Table 'TradingPartner' is not found in your database!", "Error");
                return null;
            }
        }

        /// <summary>
        /// Returns ID and name pairs for pick lists. queryCondition is appended verbatim after the
        /// table name, so "where Status='A'" gives "select TradingPartnerID, Name from
        /// TradingPartner where Status='A'". The cached partner table is not touched, and errors
        /// are logged with inner exception details and exception data before null is returned.
        /// </summary>
        public DataTable ListTradingPartnerInTable(bool addValueAll, string queryCondition = "") {
            try {
                if (!OpenConnection()) {
                    LogExchange.Instance.ErrorMessage("Failed to open connection to database to retrive trading partners");
                    return null;
                }

                if (_tradingPartnerNotFound) {
                    LogExchange.Instance.ErrorMessage("Table TradingPartner doesn't exist!");
                    return null;
                }

                var strQuery = "select TradingPartnerID, Name from TradingPartner " + queryCondition;
                _command.Parameters.Clear();
                _command.CommandText = strQuery;
                _adapter.SelectCommand = _command;
                var table = new DataTable("TradingPartner");
                _adapter.FillSchema(table, SchemaType.Mapped);
                _adapter.Fill(table);
                // The "---All---" row exists only in the returned table; nothing writes it to the
                // database.
                if (addValueAll) {
                    var dataRow = table.NewRow();
                    dataRow["TradingPartnerID"] = "---All---";
                    dataRow["Name"] = "---All---";
                    table.Rows.InsertAt(dataRow, 0);
                }
                return table;
            }
            catch(Exception ex) {
                LogExchange.Instance.ErrorMessage(ex.Message);
                LogExchange.Instance.ErrorMessage("Stack Trace: " + ex.Message);
                if (ex.InnerException != null) {
                    LogExchange.Instance.ErrorMessage("Inner Exception: " + ex.InnerException.Message);
                    LogExchange.Instance.ErrorMessage("Inner Stack Trace: " + ex.InnerException.StackTrace);
                }

                // Every entry in Exception.Data is logged as a key and value pair.
                var data = ex.Data;
                if (data != null)
                {
                    foreach (var key in data.Keys)
                    {
                        LogExchange.Instance.ErrorMessage($"Data Key: {key}, Value: {ex.Data[key]}");
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Builds on the overload above without a query condition. The blank row is inserted at
        /// index 0 after the optional "---All---" row, so the order is blank, "---All---", then the
        /// partners. A null from the inner call makes NewRow throw, and the catch turns that into
        /// null.
        /// </summary>
        public DataTable ListTradingPartnerInTable(bool addValueAll, bool blankline)
        {
            try
            {
                var table = ListTradingPartnerInTable(addValueAll, "");
                if (blankline)
                {
                    var dataRow = table.NewRow();
                    dataRow["TradingPartnerID"] = "";
                    dataRow["Name"] = "";
                    table.Rows.InsertAt(dataRow, 0);
                }
                return table;
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Returns the full rows of partners whose FtpAddress is not ''. Since comparing NULL with
        /// '' is never true in SQL, rows with a NULL address are excluded as well. Failures return
        /// null without a log entry, and the table is cached only when nothing was cached before.
        /// </summary>
        public DataTable ListFtpTradingPartner() {
            try {
                if (!OpenConnection()) {
                    return null;
                }

                if (_tradingPartnerNotFound) {
                    LogExchange.Instance.ErrorMessage("Table TradingPartner doesn't exist!");
                    return null;
                }

                string strQuery = "select * from TradingPartner WHERE FtpAddress  != ''";
                _command.Parameters.Clear();
                _command.CommandText = strQuery;
                _adapter.SelectCommand = _command;
                var table = new DataTable("TradingPartner");
                _adapter.FillSchema(table, SchemaType.Mapped);
                _adapter.Fill(table);

                if (_tableTradingPartners == null)
                    _tableTradingPartners = table;
                return table;
            }
            catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// Deletes one partner by ID. It returns true even when no row matched, because the
        /// affected-row count is not checked. It returns false on a missing connection or table,
        /// and on an exception, which is not logged.
        /// </summary>
        public bool DeleteTradingPartner(string TradingPartner) {
            try {
                if (!OpenConnection()) {
                    return false;
                }
                if (_tradingPartnerNotFound) {
                    LogExchange.Instance.ErrorMessage("Table TradingPartner doesn't exist!");
                    return false;
                }

                _command.Parameters.Clear();
                string strQuery = "delete from TradingPartner where TradingPartnerId=" + AddQueryParameter(_command, "id", TradingPartner);
                _command.CommandText = strQuery;
                _command.ExecuteNonQuery();
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Looks only at the cached partner table. The message formats the DataTable itself, which
        /// prints as its table name.
        /// </summary>
        private bool TPFieldIsMissing(string field, bool showError) {
            if (_tableTradingPartners.Columns.Contains(field))
                return false;
            if (showError)
                LogExchange.Instance.ErrorMessage(string.Format("Table '{0}' doesn't contain field '{1}'!", _tableTradingPartners, field));
            return true;
        }

        /// <summary>
        /// The four required columns are checked on every call; the first missing one is logged and
        /// makes the result false. The optional list is checked once per instance, and all missing
        /// optional columns are reported in one message that never changes the result. Example:
        /// with Fax and Zip missing the message reads "Table 'TradingPartner' doesn't contain 2
        /// fields:", then "'Fax'" and "'Zip'" on separate lines, then "Please add these fields to
        /// the table!".
        /// </summary>
        private bool CheckTPFields() {
            #region required fields
            if (TPFieldIsMissing("TradingPartnerID", true))
                return false;
            if (TPFieldIsMissing("NAME", true))
                return false;
            if (TPFieldIsMissing("ETINNo", true))
                return false;
            if (TPFieldIsMissing("TradingPartnerID_QUAL", true))
                return false;

            // The once-only flag is set only after the required columns pass, so a failed required
            // check leaves the optional report for a later call.
            if (_tpFieldsAreChecked)
                return true;
            _tpFieldsAreChecked = true;
            #endregion

            // Each missing optional name is quoted on its own line; the count chooses between
            // "field"/"this" and "fields"/"these" in the message.
            var missingFieldsS = new StringBuilder();
            string sslRowName = base.ServerType.Contains("ODBC") ? "SSLType" : "SSL";
            var fields = new List<string>() {
                                                   "Contact", "Phone", "Extension", "Email", "Fax", "LocalFtpUser", "LocalFtpPassword", "Address1", "Address2", "City",
                                                   "State", "Zip", "FtpAddress", "PutDirectory", "GetDirectory", "FtpUserName", "FtpPassword", "Outbox",
                                                   "ApplicationSenderCode", "ApplicationReceiverCode", "SendMethod", "Email_Address", "Processed", "Send997",
                                                   "EncryptFolder", "CertificateID", "Algorithm", "SendResults", "NotifyReceive", "NotifySend", "Create277U", "Version",
                                                   "Status", "Type", sslRowName, "FTPPort", "AssignedID", "FilenamingScheme", "RejectBadFiles", "FtpArchive"
                                               };
            int countOfMissingFields = 0;
            foreach (var field in fields) {
                if (TPFieldIsMissing(field, false)) {
                    missingFieldsS.AppendLine("'" + field + "'");
                    countOfMissingFields++;
                }
            }
            if (countOfMissingFields > 0)
                LogExchange.Instance.ErrorMessage(string.Format("Table '{0}' doesn't contain {5} {3}:{2}{1}Please add {4} {3} to the table!", _tableTradingPartners, missingFieldsS, Environment.NewLine,
                    countOfMissingFields > 1 ? "fields" : "field",
                    countOfMissingFields > 1 ? "these" : "this", countOfMissingFields));
            return true;
        }

        /// <summary>
        /// Adds a new partner row built from mitemTP to the cached table and saves it through
        /// _adapter, both left by the preceding lookup. It needs the outbox and processed-files
        /// roots to be configured. It returns false on a missing table, missing roots, no command
        /// builder (not logged) or any exception, which is logged as "record not created".
        /// </summary>
        private bool InsertDefaultTradingPartner(TradingPartnerUtility mitemTP) {
            try {
                if (_tradingPartnerNotFound)
                    return false;
                #region req. fields
                // The roots are checked first because FillTradingPartner later creates per-partner
                // folders under both of them.
                if (string.IsNullOrEmpty(DefaultOutbox.GetOutboxDir())) {
                    LogExchange.Instance.ErrorMessage("You have not yet set up Outbox Root Directory for EDI Exchange!");
                    return false;
                }
                if (string.IsNullOrEmpty(EdiExchange.GetProcessedFileDir())) {
                    LogExchange.Instance.ErrorMessage("You have not yet set up Processed Files Root Directory for EDI Exchange!");
                    return false;
                }

                #endregion
                var newRow = _tableTradingPartners.NewRow();
                DbCommandBuilder cmdBuilder = provider.CreateCommandBuilder();
                if (cmdBuilder == null) {
                    return false;
                }
                cmdBuilder.DataAdapter = _adapter;
                // A blank name is replaced on the caller's own object, so the placeholder text is
                // also visible in the TradingPartnerUtility that is returned.
                if (mitemTP.Name == null || string.IsNullOrEmpty(mitemTP.Name.Trim())) {
                    mitemTP.Name = "--Please Fill This Record--";
                }
                SetTPDataInDatabaseTable(mitemTP, newRow);
                _tableTradingPartners.Rows.Add(newRow);
                // Only the added row is new; rows loaded by the lookup are unchanged, so Update
                // sends a single INSERT.
                _adapter.Update(_tableTradingPartners);
                FrmTradingPartner.isNew = false;

                LogExchange.Instance.LogEvent("\tNew Trading Partner '" + mitemTP.EdiIdentification.ReceiverID + "' record created");

                return true;
            }
            catch (Exception) {
                LogExchange.Instance.LogEvent("\tNew Trading Partner '" + mitemTP.EdiIdentification.ReceiverID + "' record not created");
                return false;
            }
        }

        /// <summary>
        /// Converts text to the column's type and stores it in newRow; a missing column throws
        /// ArgumentException. Strings are cut to MaxLength (MaxLength 5 turns "ABCDEFG" into
        /// "ABCDE") and empty ones become DBNull. Bool columns take only text bool.TryParse
        /// accepts. Short, int and long columns store the parsed number or DBNull. TimeSpan columns
        /// keep the time of day from a DateTime parse. Any other type is written through ChangeType
        /// with en-US only when the text also parses as a DateTime other than MinValue, and
        /// otherwise gets DBNull.
        /// </summary>
        private static void WriteInRow(DataTable table, DataRow newRow, string currentField, string currentValue) {
            currentValue = (currentValue ?? string.Empty).Trim();
            if (!table.Columns.Contains(currentField))
                throw new ArgumentException("Table " + table.TableName + " does not contain field " + currentField + ".");
            if (table.Columns[currentField].DataType == typeof(string)) {
                int length = table.Columns[currentField].MaxLength;
                // MaxLength is -1 when no limit is known, so only a positive limit truncates.
                if (length > 0 && length < currentValue.Length)
                    currentValue = currentValue.Substring(0, length);

                newRow[currentField] = string.IsNullOrEmpty(currentValue) ? (object)DBNull.Value : currentValue;
                return;
            }

            if (table.Columns[currentField].DataType == typeof(bool)) {
                try {
                    if (table.Columns[currentField].DataType == typeof(bool)) {
                        bool result;
                        // Text such as "1" or "Y" does not parse as bool, and in that case the
                        // cell keeps whatever value it had before.
                        if (bool.TryParse(currentValue.Trim(), out result))
                            newRow[currentField] = result;
                    }
                    else {
                        newRow[currentField] = DBNull.Value;
                    }
                }
                catch (Exception) {
                    newRow[currentField] = DBNull.Value;
                }
            }
            else if (table.Columns[currentField].DataType == typeof(short)) {
                try {
                    short result;
                    // An unparsable or out-of-range number becomes DBNull instead of throwing.
                    newRow[currentField] = short.TryParse(currentValue.Trim(), out result) ? (object)result : DBNull.Value;
                }
                catch (Exception) {
                    newRow[currentField] = DBNull.Value;
                }
            }
            else if (table.Columns[currentField].DataType == typeof(int)) {
                try {
                    int result;
                    newRow[currentField] = int.TryParse(currentValue.Trim(), out result) ? (object)result : DBNull.Value;
                }
                catch (Exception) {
                    newRow[currentField] = DBNull.Value;
                }
            }
            else if (table.Columns[currentField].DataType == typeof(long)) {
                try {
                    long result;
                    newRow[currentField] = long.TryParse(currentValue.Trim(), out result) ? (object)result : DBNull.Value;
                }
                catch (Exception) {
                    newRow[currentField] = DBNull.Value;
                }
            }
            else {
                DateTime result;
                // Example: "14:30" parses as today's date at 14:30, and only the 14:30:00 time of
                // day is stored.
                if (table.Columns[currentField].DataType == typeof(TimeSpan) && DateTime.TryParse(currentValue.Trim(), out result)) {
                    newRow[currentField] = result.TimeOfDay;
                    return;
                }

                // A value that does not parse as a date, such as "abc", leaves this branch with
                // DBNull; a ChangeType failure also ends in DBNull.
                if (DateTime.TryParse(currentValue.Trim(), out result) && result != DateTime.MinValue) {
                    try {
                        newRow[currentField] = Convert.ChangeType(currentValue.Trim(), table.Columns[currentField].DataType, new CultureInfo("en-US"));
                    }
                    catch (Exception) {
                        newRow[currentField] = DBNull.Value;
                    }
                }
                else {
                    newRow[currentField] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Returns "" for an absent column, so optional TRANS_LOG columns read as empty; unlike
        /// GetValue, the value is not trimmed.
        /// </summary>
        private static string GetStringData(DataRow row, string columnName) {
            if (!row.Table.Columns.Contains(columnName))
                return "";
            return row[columnName].ToString();
        }

        /// <summary>
        /// Returns true when a SEND_LOG row exists for this partner and file. False covers both
        /// "not found" and a logged error.
        /// </summary>
        public bool CheckRecordInSendLog(string tradingPartnerID, string fileName) {
            try {
                if (!OpenConnection()) {
                    return false;
                }
                // The record ID is the trimmed partner ID, "*", then the file name: "TP1 " with
                // "out.txt" gives "TP1*out.txt".
                var recordId = tradingPartnerID.Trim() + "*" + fileName;
                _command.Parameters.Clear();
                _command.CommandText = "select Count(ID) from SEND_LOG where ID=" + AddQueryParameter(_command, "id", recordId);
                var count = _command.ExecuteScalar().ToString();
                return int.Parse(count) > 0;
            }
            catch (Exception ex) {
                LogExchange.Instance.ErrorMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// Fills record from the TRANS_LOG row with this ID: field 1 type, 2 and 3 process date and
        /// time, 4 operator, 5 record IDs, 6 and 7 check date and time, 9 partner, 10 count, 11
        /// response file, 12 acknowledgement file. Every TRANS_LOG_ERRORS message for the ID then
        /// goes into field 8 as values 1, 2 and so on, in fill order. It returns false when a table
        /// is missing, no row matches, or on a logged error.
        /// </summary>
        public bool ReadTransLog(string recordId, out DynamicArray record) {
            record = new DynamicArray();

            try {
                if (!OpenConnection()) {
                    return false;
                }
                if (!ValidateTransLog(true))
                    return false;
                _command.Parameters.Clear();
                _command.CommandText = "select * from TRANS_LOG where ID=" + AddQueryParameter(_command, "id", recordId);
                _adapter.SelectCommand = _command;
                var table = new DataTable("TRANS_LOG");
                _adapter.FillSchema(table, SchemaType.Mapped);
                _adapter.Fill(table);
                if (table.Rows.Count == 0)
                    return false;

                var row = table.Rows[0];
                record.Field(1).StringValue = row["TRANSACTION_TYPE"].ToString();
                // The date and time go through GetDateTimeFromRow, which handles both the
                // separate-column and the combined-column table layouts.
                GetDateTimeFromRow(record, row, "PROCESS_DATE", "PROCESS_TIME", 2, 3);
                record.Field(4).StringValue = row["OPERATOR"].ToString();
                // ":" is turned back into Unidata.VM, reversing what WriteInTransLog does, so
                // field 5 survives a write followed by a read.
                record.Field(5).StringValue = row["RECORD_IDS"].ToString().Replace(":", Unidata.VM);
                GetDateTimeFromRow(record, row, "CHECK_DATE", "CHECK_TIME", 6, 7);
                record.Field(9).StringValue = row["TRADING_PARTNER"].ToString();
                record.Field(10).StringValue = row["RECORD_COUNT"].ToString();
                record.Field(11).StringValue = GetStringData(row, "ResponseFile");
                record.Field(12).StringValue = GetStringData(row, "AcknowledgementFile");

                _command.Parameters.Clear();
                _command.CommandText = "select * from TRANS_LOG_ERRORS where TRANS_LOG_ID=" + AddQueryParameter(_command, "id", recordId);
                _adapter.SelectCommand = _command;
                var table2 = new DataTable("TRANS_LOG_ERRORS");
                _adapter.FillSchema(table2, SchemaType.Mapped);
                _adapter.Fill(table2);
                // DynamicArray positions start at 1 while DataTable rows start at 0, hence i - 1.
                for (int i = 1; i <= table2.Rows.Count; i++) {
                    row = table2.Rows[i - 1];
                    record.Value(8, i).StringValue = row["ERROR_MESSAGE"].ToString();
                }
                return true;
            }
            catch (Exception ex) {
                LogExchange.Instance.ErrorMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// Reads the stored error code and message for a payload ID. Both outputs are "" whenever
        /// false is returned: when a table is missing, when no row matches, or after a logged
        /// error.
        /// </summary>
        public bool ReadTransLogErrors(string payloadId, out string errorCode, out string errorMessage) {
            errorCode = errorMessage = "";
            try {
                if (!OpenConnection()) {
                    return false;
                }
                if (!ValidateTransLog(true))
                    return false;

                _command.Parameters.Clear();
                _command.CommandText = "select ErrorCode, ErrorMessage from TRANS_LOG where PayloadId=" + AddQueryParameter(_command, "payloadId", payloadId);
                _adapter.SelectCommand = _command;
                var table = new DataTable("TRANS_LOG");
                _adapter.Fill(table);
                if (table.Rows.Count == 0)
                    return false;

                var row = table.Rows[0];
                errorCode = row["ErrorCode"].ToString();
                errorMessage = row["ErrorMessage"].ToString();
                return true;
            }
            catch (Exception ex) {
                LogExchange.Instance.ErrorMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// With a separate time column, the raw date and time strings go to Iconv with "D" and
        /// "MT". Otherwise the single date column is parsed as a DateTime and split into its short
        /// date and short time strings in the current culture. A value that does not parse leaves
        /// both positions empty.
        /// </summary>
        private static void GetDateTimeFromRow(DynamicArray record, DataRow row, string dateField, string timeField, int datePos, int timePos) {
            if (row.Table.Columns.Contains(timeField)) {
                record.Iconv(row[dateField].ToString(), "D", datePos);
                record.Iconv(row[timeField].ToString(), "MT", timePos);
            }
            else {
                DateTime t;
                if (!DateTime.TryParse(row[dateField].ToString(), out t))
                    return;
                record.Iconv(t.ToShortDateString(), "D", datePos);
                record.Iconv(t.ToShortTimeString(), "MT", timePos);
            }

        }

        /// <summary>
        /// Inserts or updates a TRANS_LOG row from record, then optionally appends warnings to
        /// TRANS_LOG_ERRORS. An existing row is found by PayloadID (field 13) when that field is
        /// set, otherwise by ID. Empty record fields are skipped, so an update keeps the stored
        /// values for them. It returns false on a failed open, missing tables, missing adapter or
        /// builder, or an exception; a failed warning batch is only logged and the result stays
        /// true.
        /// </summary>
        public bool WriteInTransLog(string recordId, DynamicArray record, string[] warnings = null, bool showMessageTableNotExists = true) {
            try {
                recordId = recordId.Trim();
                // A record ID of just "*" is treated as nothing to write and reported as success.
                if (recordId == "*")
                    return true;
                if (!OpenConnection()) {
                    return false;
                }
                if (!ValidateTransLog(showMessageTableNotExists))
                    return false;

                _command.Parameters.Clear();
                if (!string.IsNullOrEmpty(record.Field(13).StringValue))
                    _command.CommandText = "select * from TRANS_LOG where PayloadID=" + AddQueryParameter(_command, "payloadId", record.Field(13).StringValue);
                else
                    _command.CommandText = "select * from TRANS_LOG where ID=" + AddQueryParameter(_command, "id", recordId);

                // A separate adapter and builder are used, so _adapter and its TradingPartner
                // SELECT stay untouched.
                DbDataAdapter adapter = provider.CreateDataAdapter();
                if (adapter == null) {
                    return false;
                }
                adapter.SelectCommand = _command;
                DbCommandBuilder cmdBuilder = provider.CreateCommandBuilder();
                if (cmdBuilder == null) {
                    return false;
                }
                if (_command == null) {
                    return false;
                }
                cmdBuilder.DataAdapter = adapter;
                var table = new DataTable("TRANS_LOG");
                adapter.FillSchema(table, SchemaType.Mapped);
                adapter.Fill(table);
                DataRow newRow;
                if (table.Rows.Count > 0) {
                    // When the row was matched by PayloadID, its stored ID replaces recordId so
                    // the warnings link to the existing record.
                    recordId = table.Rows[0]["ID"].ToString();
                    newRow = table.Rows[0];
                }
                else {
                    newRow = table.NewRow();
                    // The ID is written only for a new row; an existing row keeps its key.
                    WriteInRowWithCheckEmptyValue(table, newRow, "ID", recordId);
                }

                WriteInRowWithCheckEmptyValue(table, newRow, "TRANSACTION_TYPE", record.Field(1).StringValue);
                // The table may store date and time in two columns or in a combined PROCESS_DATE.
                // In the combined case both empty gives " ", which trims to "" and is skipped,
                // leaving the column unchanged.
                if (table.Columns.Contains("PROCESS_TIME")) {
                    WriteInRowWithCheckEmptyValue(table, newRow, "PROCESS_DATE", record.Oconv("D4/", 2));
                    WriteInRowWithCheckEmptyValue(table, newRow, "PROCESS_TIME", record.Oconv("MTS", 3));
                }
                else {
                    WriteInRowWithCheckEmptyValue(table, newRow, "PROCESS_DATE", record.Oconv("D4/", 2) + " " + record.Oconv("MTS", 3));
                }
                WriteInRowWithCheckEmptyValue(table, newRow, "OPERATOR", record.Field(4).StringValue);
                WriteInRowWithCheckEmptyValue(table, newRow, "RECORD_IDS", record.Field(5).StringValue.Replace(Unidata.VM, ":"));
                if (table.Columns.Contains("CHECK_TIME")) {
                    // With a separate CHECK_TIME column, an empty check date falls back to the
                    // current date and time as text; the combined layout has no such fallback.
                    WriteInRowWithCheckEmptyValue(table, newRow, "CHECK_DATE",
                                                  string.IsNullOrEmpty(record.Oconv("D4/", 6)) ? DateTime.Now.ToString() : record.Oconv("D4/", 6));
                    WriteInRowWithCheckEmptyValue(table, newRow, "CHECK_TIME", record.Oconv("MTS", 7));
                }
                else {
                    WriteInRowWithCheckEmptyValue(table, newRow, "CHECK_DATE", record.Oconv("D4/", 6) + " " + record.Oconv("MTS", 7));
                }
                WriteInRowWithCheckEmptyValue(table, newRow, "CHECK_MESSAGES", record.Field(8).StringValue);
                WriteInRowWithCheckEmptyValue(table, newRow, "TRADING_PARTNER", record.Field(9).StringValue);
                WriteInRowWithCheckEmptyValue(table, newRow, "RECORD_COUNT", record.Field(10).StringValue);
                WriteInRowWithCheckEmptyValue(table, newRow, "ResponseFile", record.Field(11).StringValue);
                WriteInRowWithCheckEmptyValue(table, newRow, "AcknowledgementFile", record.Field(12).StringValue);
                WriteInRowWithCheckEmptyValue(table, newRow, "PayloadID", record.Field(13).StringValue);
                // Fields 14 to 21 map to optional columns. Each is written only where its column
                // exists; otherwise a log line asks for the column, and the write goes on.
                if (table.Columns.Contains("ORIG_TRANSACTION_TYPE")) {
                    WriteInRowWithCheckEmptyValue(table, newRow, "ORIG_TRANSACTION_TYPE", record.Field(14).StringValue);
                }
                if (table.Columns.Contains("ErrorCode")) {
                    WriteInRowWithCheckEmptyValue(table, newRow, "ErrorCode", record.Field(15).StringValue);
                }
                else {
                    LogExchange.Instance.LogEvent("\tPlease add ErrorCode fields to TransLog tables");
                }
                if (table.Columns.Contains("ErrorMessage")) {
                    WriteInRowWithCheckEmptyValue(table, newRow, "ErrorMessage", record.Field(16).StringValue);
                }
                else {
                    LogExchange.Instance.LogEvent("\tPlease add ErrorMessage fields to TransLog tables");
                }
                if (table.Columns.Contains("ProcessStartDateTime")) {
                    WriteInRowWithCheckEmptyValue(table, newRow, "ProcessStartDateTime", record.Field(17).StringValue);
                }
                else {
                    LogExchange.Instance.LogEvent("\tPlease add ProcessEndDateTime fields to TransLog tables");
                }
                if (table.Columns.Contains("ProcessEndDateTime")) {
                    WriteInRowWithCheckEmptyValue(table, newRow, "ProcessEndDateTime", record.Field(18).StringValue);
                }
                else {
                    LogExchange.Instance.LogEvent("\tPlease add ProcessEndDateTime fields to TransLog tables");
                }
                if (table.Columns.Contains("EDIVersion")) {
                    WriteInRowWithCheckEmptyValue(table, newRow, "EDIVersion", record.Field(19).StringValue);
                }
                else {
                    LogExchange.Instance.LogEvent("\tPlease add EDIVersion fields to TransLog tables");
                }
                if (table.Columns.Contains("LoadStatus")) {
                    WriteInRowWithCheckEmptyValue(table, newRow, "LoadStatus", record.Field(20).StringValue);
                }
                else {
                    LogExchange.Instance.LogEvent("\tPlease add LoadStatus fields to TransLog tables");
                }
                if (table.Columns.Contains("FilePath")) {
                    WriteInRowWithCheckEmptyValue(table, newRow, "FilePath", record.Field(21).StringValue);
                }
                else {
                    LogExchange.Instance.LogEvent("\tPlease add FilePath fields to TransLog tables");
                }

                // A row that did not come from the query has to be added before Update so it is
                // sent as an INSERT.
                if (table.Rows.Count == 0)
                    table.Rows.Add(newRow);

                adapter.Update(table);
                table.Dispose();
                #region update TransLog_Errors

                // Warnings are inserted in batches of up to 1000 per statement, each linked to
                // recordId and cut to 300 characters. Example with two warnings on a named,
                // non-IsOracle provider: "INSERT INTO TRANS_LOG_ERRORS (TRANS_LOG_ID,
                // ERROR_MESSAGE) values (@id0, @warning0)," then "(@id1, @warning1);". IsOracle
                // uses "INSERT ALL" with one INTO line per warning and ends with "SELECT 1 FROM
                // DUAL". Advantage repeats the full INSERT for each warning, joined by "; ".
                if (warnings != null) {
                    _command.Parameters.Clear();
                    var i = 0;
                    // The local isOracle is true for any non-ODBC server type and only decides
                    // whether the message parameter gets a name; the IsOracle property picks the
                    // statement syntax and prefix. Under ODBC both placeholders are "?", and they
                    // bind in the order added: ID first, then message.
                    bool isOracle = !base.DbSettings.ServerType.Contains("ODBC");
                    bool isAdv = base.DbSettings.ServerType.Contains("Advantage");

                    var errorMessField = "?";
                    var odbcParameterNamePrefix = IsOracle ? ":" : "@";
                    string oneRecordQuery = "INTO TRANS_LOG_ERRORS (TRANS_LOG_ID, ERROR_MESSAGE) values ";
                    string mainQuery = IsOracle ? "INSERT ALL " + Environment.NewLine : "INSERT " + oneRecordQuery;
                    while (i < warnings.Length) {
                        var paramQuery = new StringBuilder(mainQuery);
                        // c counts within a batch and i across all warnings. Parameter names id0
                        // to id999 restart with each batch, which is safe because parameters are
                        // cleared after each successful batch.
                        for (var c = 0; c < 1000 && i < warnings.Length; c++, i++) {
                            // A null warning is skipped, but it still uses up one slot of the
                            // batch and one index.
                            if (warnings[i] == null)
                                continue;
                            if (isOracle)
                                errorMessField = odbcParameterNamePrefix + "warning" + c.ToString();
                            if (IsOracle)
                                paramQuery.Append(oneRecordQuery);
                            if (isAdv && c > 0)
                                paramQuery.Append("; " + mainQuery);
                            paramQuery.Append("(" + AddQueryParameter(_command, "id" + c.ToString(), recordId) + ", " + errorMessField + ")");
                            var odbcParam = _command.CreateParameter();
                            if (isOracle)
                                odbcParam.ParameterName = errorMessField;
                            // Messages longer than 300 characters are cut to their first 300
                            // characters.
                            odbcParam.Value = warnings[i].Length <= 300 ? warnings[i] : warnings[i].Substring(0, 300);
                            _command.Parameters.Add(odbcParam);
                            // Every record except the last in a batch gets a separator; the last
                            // gets the statement terminator instead.
                            if (c + 1 < 1000 && i + 1 < warnings.Length) {
                                if (!isAdv)
                                    paramQuery.Append((IsOracle ? Environment.NewLine : "," + Environment.NewLine));
                                continue;
                            }
                            paramQuery.AppendLine(IsOracle ? Environment.NewLine + "SELECT 1 FROM DUAL" : ";");
                        }
                        try {
                            _command.CommandText = paramQuery.ToString();
                            _command.ExecuteNonQuery();
                            _command.Parameters.Clear();
                        }
                        catch (Exception ex) {
                            // A failed batch is logged and the loop moves on to the next batch, so
                            // some warnings may be stored while others are not.
                            LogExchange.Instance.ErrorMessage(ex.Message, "Write in TRANS_LOG error");
                            LogExchange.Instance.LogEvent(ex.Message);
                        }
                    }
                }
                cmdBuilder.Dispose();
                #endregion
                return true;
            }
            catch (ArgumentException ex) {
                LogExchange.Instance.ErrorMessage(ex.Message, "Write in TRANS_LOG error");
                return false;
            }
            catch (Exception ex) {
                LogExchange.Instance.ErrorMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// Fails when either TRANS_LOG or TRANS_LOG_ERRORS is missing, building one message that
        /// names both when both are absent; with showMessageWithWarning false it fails silently.
        /// </summary>
        private bool ValidateTransLog(bool showMessageWithWarning) {
            string s = string.Empty;
            if (_transLogNotFound) {
                s = "Table TRANS_LOG doesn't exist!" + Environment.NewLine;
            }
            if (_transLogErrorsNotFound) {
                s += "Table TRANS_LOG_ERRORS doesn't exist!";
            }
            if (!string.IsNullOrEmpty(s)) {
                if (showMessageWithWarning)
                    LogExchange.Instance.ErrorMessage(s);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Skips values that are empty after trimming, so an update keeps the stored cell instead
        /// of blanking it; anything else goes through WriteInRow.
        /// </summary>
        private static void WriteInRowWithCheckEmptyValue(DataTable table, DataRow newRow, string currentField, string currentValue) {
            currentValue = currentValue.Trim();
            if (string.IsNullOrEmpty(currentValue))
                return;
            WriteInRow(table, newRow, currentField, currentValue);
        }

        /// <summary>
        /// Fills record from the SEND_LOG row with this ID: fields 1 to 11 in column order, plus 12
        /// and 13 only when GROUP_CTRL_NO and ACK_ID exist. A separate adapter is used, so _adapter
        /// is left as it was.
        /// </summary>
        public bool ReadSendLog(string recordId, out DynamicArray record) {
            record = new DynamicArray();

            try {
                if (!OpenConnection()) {
                    return false;
                }
                if (_sendLogNotFound) {
                    LogExchange.Instance.ErrorMessage("Table SEND_LOG doesn't exist!");
                    return false;
                }

                _command.Parameters.Clear();
                _command.CommandText = "select * from SEND_LOG where ID=" + AddQueryParameter(_command, "id", recordId);
                DbDataAdapter adapter = provider.CreateDataAdapter();
                if (adapter == null) {
                    return false;
                }
                adapter.SelectCommand = _command;
                var table = new DataTable("SEND_LOG");
                adapter.FillSchema(table, SchemaType.Mapped);
                adapter.Fill(table);

                if (table.Rows.Count == 0)
                    return false;

                DataRow row = table.Rows[0];
                record.Field(1).StringValue = row["TRADING_PARTNER"].ToString();
                record.Field(2).StringValue = row["TRANSACTION_TYPE"].ToString();
                GetDateTimeFromRow(record, row, "SENT_DATE", "SENT_TIME", 3, 4);
                record.Field(5).StringValue = row["FILENAME"].ToString();
                record.Field(6).StringValue = row["RECORD_IDS_SUCCESS"].ToString();
                record.Field(7).StringValue = row["RECORD_IDS_FAILED"].ToString();
                record.Field(8).StringValue = row["RECORD_IDS_SUBMIT"].ToString();
                record.Field(9).StringValue = row["TRANSACTIONSET_IDS"].ToString();
                record.Field(10).StringValue = row["EDI_STRING"].ToString();
                record.Field(11).StringValue = row["INTERCHANGEID"].ToString();
                if (table.Columns.Contains("GROUP_CTRL_NO"))
                    record.Field(12).StringValue = row["GROUP_CTRL_NO"].ToString();
                if (table.Columns.Contains("ACK_ID"))
                    record.Field(13).StringValue = row["ACK_ID"].ToString();

                return true;
            }
            catch (Exception ex) {
                LogExchange.Instance.ErrorMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// Inserts or updates the SEND_LOG row with this ID. Unlike WriteInTransLog, most columns
        /// go through WriteInRow, so an empty record field becomes DBNull and overwrites the stored
        /// value. Only the sent date and time and the three RECORD_IDS columns are skipped when
        /// empty. A missing required column such as PayloadId throws ArgumentException, which is
        /// logged and returns false.
        /// </summary>
        public bool WriteInSendLog(string recordId, DynamicArray record, string PayloadId = "") {
            try {
                if (!OpenConnection()) {
                    return false;
                }
                if (_sendLogNotFound) {
                    LogExchange.Instance.ErrorMessage("Table SEND_LOG doesn't exist!");
                    return false;
                }

                _command.Parameters.Clear();
                _command.CommandText = "select * from SEND_LOG where ID=" + AddQueryParameter(_command, "id", recordId);
                DbDataAdapter adapter = provider.CreateDataAdapter();
                if (adapter == null) {
                    return false;
                }
                adapter.SelectCommand = _command;
                DbCommandBuilder cmdBuilder = provider.CreateCommandBuilder();
                if (cmdBuilder == null) {
                    LogExchange.Instance.ErrorMessage("Can't create builder for writing to SEND.LOG");
                    return false;
                }

                cmdBuilder.DataAdapter = adapter;
                var table = new DataTable("SEND_LOG");
                adapter.FillSchema(table, SchemaType.Mapped);
                adapter.Fill(table);

                DataRow newRow;
                if (table.Rows.Count > 0) {
                    newRow = table.Rows[0];
                    // The existing row's ID is written again with the same value; the check-empty
                    // variant leaves it as is when recordId is blank.
                    WriteInRowWithCheckEmptyValue(table, newRow, "ID", recordId);
                }
                else {
                    newRow = table.NewRow();
                    WriteInRow(table, newRow, "ID", recordId);
                }

                // PayloadId is written on every call, so the overload that passes an empty string
                // stores DBNull there.
                WriteInRow(table, newRow, "PayloadId", PayloadId);
                WriteInRow(table, newRow, "TRADING_PARTNER", record.Field(1).StringValue);
                WriteInRow(table, newRow, "TRANSACTION_TYPE", record.Field(2).StringValue);
                if (table.Columns.Contains("SENT_TIME")) {
                    WriteInRowWithCheckEmptyValue(table, newRow, "SENT_DATE", record.Oconv("D4/", 3));
                    WriteInRowWithCheckEmptyValue(table, newRow, "SENT_TIME", record.Oconv("MTS", 4));
                }
                else {
                    WriteInRowWithCheckEmptyValue(table, newRow, "SENT_DATE", record.Oconv("D4/", 3) + " " + record.Oconv("MTS", 4));
                }

                WriteInRow(table, newRow, "FILENAME", record.Field(5).StringValue);
                // The three record-ID lists are written only when non-empty, so an update with
                // empty lists keeps the stored lists.
                if (!string.IsNullOrEmpty(record.Field(6).StringValue))
                    WriteInRow(table, newRow, "RECORD_IDS_SUCCESS", record.Field(6).StringValue);
                if (!string.IsNullOrEmpty(record.Field(7).StringValue))
                    WriteInRow(table, newRow, "RECORD_IDS_FAILED", record.Field(7).StringValue);
                if (!string.IsNullOrEmpty(record.Field(8).StringValue))
                    WriteInRow(table, newRow, "RECORD_IDS_SUBMIT", record.Field(8).StringValue);
                WriteInRow(table, newRow, "TRANSACTIONSET_IDS", record.Field(9).StringValue);
                WriteInRow(table, newRow, "EDI_STRING", record.Field(10).StringValue);
                WriteInRow(table, newRow, "INTERCHANGEID", record.Field(11).StringValue);
                // GROUP_CTRL_NO is optional, so it is written only where SEND_LOG has it.
                if (table.Columns.Contains("GROUP_CTRL_NO"))
                    WriteInRow(table, newRow, "GROUP_CTRL_NO", record.Field(12).StringValue);

                //insert the row if it did't exist before
                if (table.Rows.Count == 0)
                    table.Rows.Add(newRow);
                adapter.Update(table);
                adapter.Dispose();
                return true;
            }
            catch (Exception ex) {
                LogExchange.Instance.ErrorMessage("Error in WriteInSendLog\n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes without a payload ID, which leaves PayloadId as DBNull on the written row.
        /// </summary>
        public bool WriteInSendLog(string recordId, DynamicArray record) {
            return WriteInSendLog(recordId, record, string.Empty);
        }

        /// <summary>
        /// Runs caller-supplied SQL text as given and returns its rows with schema. It returns null
        /// on a failed open or any exception, without logging, and the cached partner table is not
        /// touched.
        /// </summary>
        public DataTable ExecuteQuery(string strQuery) {
            try {
                if (!OpenConnection()) {
                    return null;
                }

                _command.Parameters.Clear();
                _command.CommandText = strQuery;
                _adapter.SelectCommand = _command;
                var table = new DataTable("QUERY_TABLE");
                _adapter.FillSchema(table, SchemaType.Mapped);
                _adapter.Fill(table);
                return table;
            }
            catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// Rewrites ResponseFile on every TRANS_LOG row whose value equals the old path, and
        /// returns true even when no row matched. A separate command keeps _command intact, and the
        /// parameters are added newPath then oldPath, matching the placeholder order.
        /// </summary>
        public bool UpdateResponseFileNameInTransLog(string oldFilePath, string newFilePath) {
            try {
                if (!OpenConnection()) {
                    return false;
                }
                using (var command = provider.CreateCommand()) {
                    if (command == null) {
                        return false;
                    }
                    command.Connection = CurrentConnection;
                    command.CommandText = "UPDATE TRANS_LOG SET ResponseFile=" + AddQueryParameter(command, "newPath", newFilePath) +
                                          " WHERE ResponseFile =" + AddQueryParameter(command, "oldPath", oldFilePath);
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex) {
                LogExchange.Instance.ErrorMessage(ex);
                return false;
            }
        }
   
        /// <summary>
        /// Same pattern for the FilePath column: every row holding the old path is changed, and
        /// zero matches still count as success.
        /// </summary>
        public bool UpdateFilePathInTransLog(string oldFilePath, string newFilePath)
        {
            try
            {
                if (!OpenConnection())
                {
                    return false;
                }
                using (var command = provider.CreateCommand())
                {
                    if (command == null)
                    {
                        return false;
                    }
                    command.Connection = CurrentConnection;
                    command.CommandText = "UPDATE TRANS_LOG SET FilePath=" + AddQueryParameter(command, "newPath", newFilePath) +
                                          " WHERE FilePath =" + AddQueryParameter(command, "oldPath", oldFilePath);
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// Same pattern for the AcknowledgementFile column, including success when no row matched.
        /// </summary>
        public bool UpdateAckFileNameInTransLog(string oldFilePath, string newFilePath) {
            try {
                if (!OpenConnection()) {
                    return false;
                }
                using (var command = provider.CreateCommand()) {
                    if (command == null) {
                        return false;
                    }
                    command.Connection = CurrentConnection;
                    command.CommandText = "UPDATE TRANS_LOG SET AcknowledgementFile=" + AddQueryParameter(command, "newPath", newFilePath) +
                                          " WHERE AcknowledgementFile =" + AddQueryParameter(command, "oldPath", oldFilePath);
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex) {
                LogExchange.Instance.ErrorMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// Sets ResponseFile and ExitCode on the TRANS_LOG rows with this PayloadID. It returns
        /// false, with a logged message, when no row was updated or an exception occurs.
        /// </summary>
        public bool WriteResponseAndExitCodeInTransLog(string payloadID, string responseFileName, int exitCode) {
            try {
                if (!OpenConnection()) {
                    return false;
                }
                using (var command = provider.CreateCommand()) {
                    if (command == null) {
                        return false;
                    }
                    bool isOracle = !base.DbSettings.ServerType.Contains("ODBC");
                    var odbcParameterNamePrefix = IsOracle ? ":" : "@";
                    command.Connection = CurrentConnection;
                    var parameterPath = isOracle ? odbcParameterNamePrefix + "path" : "?";
                    var parameterId = isOracle ? odbcParameterNamePrefix + "id" : "?";
                    // exitCode is an int formatted straight into the text, so 3 gives
                    // "ExitCode=3"; the path and ID go in as parameters, in that order.
                    command.CommandText = string.Format("UPDATE TRANS_LOG SET ResponseFile={0}, ExitCode={1} WHERE PayloadID ={2}",
                                                        parameterPath, exitCode, parameterId);
                    var odbcPath = command.CreateParameter();
                    odbcPath.ParameterName = parameterPath;
                    odbcPath.Value = responseFileName;
                    command.Parameters.Add(odbcPath);
                    odbcPath = command.CreateParameter();
                    odbcPath.ParameterName = parameterId;
                    odbcPath.Value = payloadID;
                    command.Parameters.Add(odbcPath);
                    // Zero affected rows counts as failure here, unlike the path-rename methods
                    // above.
                    if (command.ExecuteNonQuery() < 1) {
                        LogExchange.Instance.ErrorMessage("Error while updating TRANS_LOG table." + Environment.NewLine +
                                                          "TRANS_LOG doesn't contain records with PayloadID = '" +
                                                          payloadID + "'.");
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex) {
                LogExchange.Instance.ErrorMessage("Error while updating TRANS_LOG table." + Environment.NewLine +
                                                  ex.Message, ex.GetType().ToString());
                return false;
            }
        }

        /// <summary>
        /// Finds SEND_LOG rows by InterchangeID and SENT_DATE and records the TA1 acknowledgement
        /// code, error and file name on the first match. origFileType receives that row's
        /// TRANSACTION_TYPE. It returns false when no row matches or on an error; both are logged
        /// as events, not errors.
        /// </summary>
        public bool Update_SendLog_with_TA1(string Filename, string InterchangeID, string InterchangeDate,
            string InterchangeTime, string InterchangeAckCode, string InterchangeError, out string origFileType) {
            origFileType = "";
            try {
                if (!OpenConnection()) {
                    return false;
                }
                var command = CurrentConnection.CreateCommand();
                // The date is bound as a text parameter; converting it for comparison with
                // SENT_DATE is left to the database.
                command.CommandText = "SELECT * FROM SEND_LOG where InterchangeID = " + AddQueryParameter(command, "interchangeId", InterchangeID) +
                                      " and SENT_DATE = " + AddQueryParameter(command, "sentDate", InterchangeDate);
                var adapter = provider.CreateDataAdapter();
                if (adapter == null) {
                    return false;
                }
                adapter.SelectCommand = command;
                var cmdBuilder = provider.CreateCommandBuilder();
                if (cmdBuilder == null) {
                    return false;
                }

                cmdBuilder.DataAdapter = adapter;
                // The update command is generated from the SELECT before any rows are loaded, so
                // the builder needs key information in SEND_LOG's result.
                adapter.UpdateCommand = cmdBuilder.GetUpdateCommand();
                var table = new DataTable("SEND_LOG");
                adapter.FillSchema(table, SchemaType.Mapped);
                adapter.Fill(table);
                DataRow newRow;
                // Only the first matching row is updated, even when several share the same
                // interchange ID and date.
                if (table.Rows.Count > 0) {
                    newRow = table.Rows[0];
                    origFileType = newRow["TRANSACTION_TYPE"].ToString();
                    newRow["TA1_Code"] = InterchangeAckCode;
                    newRow["TA1_ERROR"] = InterchangeError;
                    newRow["TA1_Filename"] = Filename;
                    adapter.Update(table);
                    LogExchange.Instance.LogEvent(string.Format("\tSendLog record '{0}' updated with TA1", newRow["ID"]));
                    return true;
                }
                LogExchange.Instance.LogEvent("\tRecord in SendLog not found. Query: '" + command.CommandText + "'");
                return false;
            }
            catch (Exception ex) {
                LogExchange.Instance.LogEvent("\tError while updating SendLog with TA1 information. " + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Records 999 acknowledgement results on the SEND_LOG row for GS06. The number is matched
        /// against GROUP_CTRL_NO or INTERCHANGEID when SEND_LOG had GROUP_CTRL_NO at probe time,
        /// otherwise against INTERCHANGEID only. The first match gets the group codes, set codes,
        /// file name and, when that column exists, the acknowledgement ID. It returns true even
        /// when no row is found; false comes only from adapter or builder creation failure or an
        /// exception.
        /// </summary>
        public bool Update_SendLog_with_999(string Filename, string ackID, string GS06, string groupCode, string setCodes) {
            try {
                if (!OpenConnection())
                    return false;
                var command = CurrentConnection.CreateCommand();
                DbDataAdapter adapter;
                DataTable sendLogTable = null;
                // Both placeholders receive the same GS06 value; under ODBC they bind in order,
                // group number first, then interchange ID.
                if (_groupCtrlNoFieldFound) {
                    command.CommandText = "SELECT * FROM SEND_LOG where GROUP_CTRL_NO = " + AddQueryParameter(command, "groupCtrlNo", GS06) +
                                          " or INTERCHANGEID = " + AddQueryParameter(command, "interchangeId", GS06);
                    if (!SearchForRecordInSendLog(command, out adapter, out sendLogTable))
                        return false;
                }
                else {
                    command.CommandText = "SELECT * FROM SEND_LOG where INTERCHANGEID = " + AddQueryParameter(command, "interchangeId", GS06);
                    if (!SearchForRecordInSendLog(command, out adapter, out sendLogTable))
                        return false;
                }

                if (sendLogTable != null && sendLogTable.Rows.Count > 0) {
                    DataRow sendLogRow = sendLogTable.Rows[0];
                    sendLogRow["ACK_GroupCodes"] = groupCode;
                    sendLogRow["ACK_SetCodes"] = setCodes;
                    sendLogRow["ACK_Filename"] = Filename;
                    if (sendLogTable.Columns.Contains("ACK_ID")) {
                        sendLogRow["ACK_ID"] = ackID;
                    }
                    // The update log line is written before Update runs, so a failing Update still
                    // leaves that line and then goes to the catch.
                    LogExchange.Instance.LogEvent("\tRecord in SendLog with GroupCtrlNo '" + GS06 + "' was updated with information from 999 file");
                    adapter.Update(sendLogTable);
                    return true;
                }
                LogExchange.Instance.LogEvent("\tRecord in SendLog record not found. Query: '" + command.CommandText + "'");
                // A missing record is logged but still reported as success.
                return true;
            }
            catch (Exception ex) {
                LogExchange.Instance.LogEvent("\t" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Creates an adapter with a generated update command and fills the table for command. It
        /// returns false only when the provider cannot create an adapter or builder; zero matching
        /// rows still return true with an empty table.
        /// </summary>
        private bool SearchForRecordInSendLog(DbCommand command, out DbDataAdapter adapter, out DataTable sendLogTable) {
            sendLogTable = null;
            adapter = provider.CreateDataAdapter();
            if (adapter == null) {
                return false;
            }
            adapter.SelectCommand = command;
            var cmdBuilder = provider.CreateCommandBuilder();
            if (cmdBuilder == null) {
                return false;
            }

            cmdBuilder.DataAdapter = adapter;
            adapter.UpdateCommand = cmdBuilder.GetUpdateCommand();
            sendLogTable = new DataTable("SEND_LOG");
            adapter.FillSchema(sendLogTable, SchemaType.Mapped);
            adapter.Fill(sendLogTable);
            return true;
        }

        /// <summary>
        /// Sets ACK_Filename on the first SEND_LOG row whose FILENAME matches; unlike the GS06
        /// overload, it returns false when no row is found.
        /// </summary>
        public bool Update_SendLog_with_999(string identifierFileName, string ackFileName) {
            try {
                if (!OpenConnection())
                    return false;
                var command = CurrentConnection.CreateCommand();
                command.CommandText = "SELECT * FROM SEND_LOG where FILENAME = " + AddQueryParameter(command, "fileName", identifierFileName);
                DbDataAdapter adapter = provider.CreateDataAdapter();
                if (adapter == null) {
                    return false;
                }
                adapter.SelectCommand = command;
                var cmdBuilder = provider.CreateCommandBuilder();
                if (cmdBuilder == null) {
                    return false;
                }

                cmdBuilder.DataAdapter = adapter;
                adapter.UpdateCommand = cmdBuilder.GetUpdateCommand();
                var sendLogTable = new DataTable("SEND_LOG");
                adapter.FillSchema(sendLogTable, SchemaType.Mapped);
                adapter.Fill(sendLogTable);
                // Only the first matching row is changed, even if several rows share the file
                // name.
                if (sendLogTable.Rows.Count > 0) {
                    sendLogTable.Rows[0]["ACK_Filename"] = ackFileName;
                    adapter.Update(sendLogTable);
                    return true;
                }
                LogExchange.Instance.LogEvent("\tRecord in SendLog record not found. Query: '" + command.CommandText + "'");
                return false;
            }
            catch (Exception ex) {
                LogExchange.Instance.LogEvent("\t" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets Response_Filename on the SEND_LOG rows whose ID equals payloadID. It returns false,
        /// with a logged message, when no row changed or an exception occurs.
        /// </summary>
        public bool Update_SendLog_with_Response(string payloadID, string responseFileName) {
            try {
                if (!OpenConnection()) {
                    return false;
                }
                using (var command = provider.CreateCommand()) {
                    if (command == null) {
                        return false;
                    }
                    command.Connection = CurrentConnection;
                    command.CommandText = string.Format("UPDATE SEND_LOG SET Response_Filename={0} WHERE ID ={1}",
                                                        AddQueryParameter(command, "fileName", responseFileName), AddQueryParameter(command, "id", payloadID));
                    if (command.ExecuteNonQuery() < 1) {
                        LogExchange.Instance.ErrorMessage("Error while updating SEND_LOG table." + Environment.NewLine +
                                                          "SEND_LOG doesn't contain records with PayloadID = '" +
                                                          payloadID + "'.");
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex) {
                LogExchange.Instance.ErrorMessage("Error while updating SEND_LOG table." + Environment.NewLine +
                                                  ex.Message, ex.GetType().ToString());
                return false;
            }
        }

        /// <summary>
        /// Same update keyed by FILENAME instead of ID; zero affected rows is logged and returns
        /// false.
        /// </summary>
        public bool Update_SendLog_with_ResponseFN(string identifierFileName, string responseFileName) {
            try {
                if (!OpenConnection()) {
                    return false;
                }
                using (var command = provider.CreateCommand()) {
                    if (command == null) {
                        return false;
                    }
                    command.Connection = CurrentConnection;
                    command.CommandText = string.Format("UPDATE SEND_LOG SET Response_Filename={0} WHERE FILENAME ={1}", AddQueryParameter(command, "responseFileName", responseFileName), AddQueryParameter(command, "fileName", identifierFileName));
                    if (command.ExecuteNonQuery() < 1) {
                        LogExchange.Instance.ErrorMessage("Error while updating SEND_LOG table." + Environment.NewLine + "SEND_LOG doesn't contain records with FILENAME = '" + identifierFileName + "'.");
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex) {
                LogExchange.Instance.ErrorMessage("Error while updating SEND_LOG table." + Environment.NewLine + ex.Message, ex.GetType().ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns 1 when the column can be selected from the table, 0 when that query fails, and
        /// -1 when the connection cannot be opened. Both names are formatted into the SQL text as
        /// given.
        /// </summary>
        public int CheckTableField(string tablename, string fieldName, bool closeConnection) {
            if (!OpenConnection()) {
                return -1;
            }

            try {
                ExecuteCommand(string.Format("SELECT {0} FROM {1} WHERE 1=0", fieldName, tablename), false);
                return 1;
            }
            catch (Exception) {
                return 0;
            }
            finally {
                // The close in finally runs after both the 1 and the 0 result, but not after the
                // -1 early return, which happens before the try.
                if (closeConnection)
                    CloseConnection();
            }
        }

        /// <summary>
        /// Adds SENT_DATE and/or SENT_TIME to SEND_LOG in the dialect picked from ServerType.
        /// Example with both missing on a type containing "Server": "Alter Table SEND_LOG", then "
        /// Add", then "[SENT_DATE] date NULL, [SENT_TIME] time NULL". Errors show a message box and
        /// return false, and the connection is closed in finally either way.
        /// </summary>
        public bool AddDateAndTimeToEdiLog(bool dateIsMissing, bool timeIsMissing) {
            if (!OpenConnection()) {
                HIPAAMessageBox.ShowWarning("Can't open connection!", "");
                return false;
            }
            try {
                var fields = "";

                if (base.ServerType.Contains("Server")) {
                    if (dateIsMissing) {
                        fields = "[SENT_DATE] date NULL, ";
                    }
                    if (timeIsMissing) {
                        fields += "[SENT_TIME] time NULL";
                    }
                }
                else if (base.ServerType.Contains("Oracle")) {
                    // The Oracle branch adds only the date column; with SENT_TIME absent,
                    // WriteInSendLog stores date and time together in SENT_DATE.
                    if (dateIsMissing)
                        fields = "SENT_DATE date NULL";
                }
                else {
                    // Other server types get one ADD clause per backtick-quoted column, joined
                    // with ", ".
                    if (dateIsMissing) {
                        fields = "ADD `SENT_DATE` date NULL, ";
                    }
                    if (timeIsMissing) {
                        fields += "ADD `SENT_TIME` time NULL";
                    }
                }
                // The column text was chosen by ServerType containing "Oracle", while the wrapper
                // below is chosen by IsOracle.
                string query = "Alter Table SEND_LOG\r\n  ";
                if (base.ServerType.Contains("Server")) {
                    query += " Add\r\n" + fields;
                }
                else if (IsOracle)
                    query += "Add (\r\n" + fields + "\r\n\t)";
                else
                    query += fields;

                base.ExecuteCommand(query, true);
            }
            catch (Exception ex) {
                HIPAAMessageBox.ShowError(ex.Message, "Error in update Date and Time in EDI_LOG");
                return false;
            }
            finally {
                CloseConnection();
            }
            return true;
        }

        /// <summary>
        /// A validation stopped by an error fails each row that it has not failed yet with the
        /// error's message, so that no row is left looking valid without its checks.
        /// </summary>
        private static void FailRowsNotFailed(DataTable dt, string errorMessage, string status, Exception ex) {
            // Returns without change when the table is null or lacks either column, for example
            // when the failure came before those columns were added.
            if (dt == null || !dt.Columns.Contains(errorMessage) || !dt.Columns.Contains(status))
                return;
            foreach (DataRow aRow in dt.Rows) {
                // Rows that already failed keep their own validation message; the others receive
                // the exception's message.
                if (aRow[status].ToString() != "Failed") {
                    aRow[status] = "Failed";
                    aRow[errorMessage] = ex.Message;
                }
            }
        }

        /// <summary>
        /// Checks each imported row against the target table's schema: required values, string
        /// length, and whether bool, long, double, date, time or decimal values convert. Failing
        /// rows get status "Failed" and a message. Rows that pass are left unchanged; an error that
        /// stops the checks fails the rows not failed yet.
        /// </summary>
        public void ValidateDataBeforeSave(DataTable dt, string tableName, string errorMessage, string status) {
            // An empty table returns at once; the message and status columns are not even added.
            try {
                if (dt.Rows.Count > 0) {
                    StringBuilder sbMaxLength = new StringBuilder();
                    StringBuilder sbInvalidType = new StringBuilder();
                    StringBuilder sbNullField = new StringBuilder();
                    StringBuilder sbFieldNotExist = new StringBuilder();

                    // The two result columns are added as text columns when missing, so every row
                    // can be marked.
                    if (!dt.Columns.Contains(errorMessage)) {
                        dt.Columns.Add(errorMessage);
                    }

                    if (!dt.Columns.Contains(status)) {
                        dt.Columns.Add(status);
                    }

                    // If the connection cannot be opened, the method returns with the result
                    // columns added but no row marked.
                    if (!OpenConnection()) {
                        return;
                    }

                    _command.Parameters.Clear();
                    // Reads a single row of the target table with FillSchema, only to obtain
                    // column types, MaxLength and AllowDBNull. The table name is spliced into the
                    // text as given.
                    _command.CommandText = "SELECT TOP 1 * FROM " + tableName;
                    _adapter.SelectCommand = _command;
                    var table = new DataTable(tableName);
                    _adapter.FillSchema(table, SchemaType.Mapped);
                    _adapter.Fill(table);

                    foreach (DataRow aRow in dt.Rows) {
                        foreach (DataColumn aColumn in dt.Columns) {
                            string columnName = aColumn.ColumnName;
                            string colValue = aRow[aColumn].ToString();
                            // The result columns are matched without regard to case and are never
                            // validated themselves.
                            if (columnName.Equals(errorMessage, StringComparison.OrdinalIgnoreCase) || columnName.Equals(status, StringComparison.OrdinalIgnoreCase)) {
                                continue;
                            }

                            if (table.Columns.Contains(columnName)) {
                                // The required check runs before the type checks, so an empty
                                // value in a NOT NULL column is reported even though the branches
                                // below then clear the cell.
                                if (!table.Columns[columnName].AllowDBNull && string.IsNullOrWhiteSpace(colValue)) {
                                    sbNullField.Append(columnName + " is Required;" + Environment.NewLine);
                                }

                                if (!string.IsNullOrWhiteSpace(columnName)) {
                                    if (table.Columns[columnName].DataType == typeof(string)) {
                                        if (string.IsNullOrEmpty(colValue.Trim())) {
                                            // A blank value is cleared by assigning null, and no
                                            // further check runs for that cell.
                                            aRow[columnName] = null;
                                            continue;
                                        }

                                        int maxLength = table.Columns[columnName].MaxLength;
                                        // Example: with MaxLength 5, "ABCDEFG" adds "Name Length
                                        // is higher, allow length is 5;" for a column called Name.
                                        // The value itself is not shortened.
                                        if (maxLength > 0 && maxLength < colValue.Length) {
                                            sbMaxLength.Append(columnName + " Length is higher, allow length is " + maxLength.ToString() + ";" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[columnName].DataType == typeof(bool)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[columnName] = null;
                                                continue;
                                            }

                                            // The conversion only tests the value; its result is
                                            // discarded and the cell is not changed.
                                            // Convert.ToBoolean accepts "true" or "false" in any
                                            // case, so "1" is reported.
                                            Convert.ToBoolean(colValue.Trim());
                                        }
                                        catch {
                                            sbInvalidType.Append(columnName + " is not a bool value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[columnName].DataType == typeof(long)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[columnName] = null;
                                                continue;
                                            }

                                            // Convert.ToInt64 on a string accepts only whole
                                            // numbers, so "12.5" is reported.
                                            Convert.ToInt64(colValue.Trim());
                                        }
                                        catch {
                                            sbInvalidType.Append(columnName + " is not a long value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[columnName].DataType == typeof(double)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[columnName] = null;
                                                continue;
                                            }

                                            Convert.ToDouble(colValue.Trim());
                                        }
                                        catch {
                                            sbInvalidType.Append(columnName + " is not a long value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[columnName].DataType == typeof(DateTime)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[columnName] = null;
                                                continue;
                                            }

                                            Convert.ToDateTime(colValue.Trim());
                                            // Valid DateTime text is rewritten as the short date
                                            // string of the current culture, so any time part is
                                            // dropped.
                                            aRow[columnName] = Convert.ToDateTime(colValue.Trim()).ToShortDateString();
                                        }
                                        catch {
                                            sbInvalidType.Append(columnName + " is not a DataTime value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[columnName].DataType == typeof(TimeSpan)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[columnName] = null;
                                                continue;
                                            }

                                            // TimeSpan cells are tested with a DateTime parse, so
                                            // "14:30" passes and the text is left as it was.
                                            Convert.ToDateTime(colValue.Trim());
                                        }
                                        catch {
                                            sbInvalidType.Append(columnName + " is not a TimeSpan value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[columnName].DataType == typeof(decimal)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[columnName] = null;
                                                continue;
                                            }

                                            Convert.ToDecimal(colValue.Trim());
                                        }
                                        catch {
                                            sbInvalidType.Append(columnName + " is not a Decimal value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }
                                }
                                continue;
                            }

                            // A source column absent from the target table is reported as not
                            // existing.
                            sbFieldNotExist.Append(columnName + " column is not exists in database;" + Environment.NewLine);
                        }

                        // The four message groups are joined with single spaces, each entry ending
                        // in a newline. A row that passes keeps whatever status it already had.
                        if (sbMaxLength.Length > 0 || sbInvalidType.Length > 0 || sbNullField.Length > 0 || sbFieldNotExist.Length > 0) {
                            aRow[status] = "Failed";
                            aRow[errorMessage] = sbMaxLength.ToString() + " " + sbInvalidType.ToString() + " "
                                                 + sbNullField.ToString() + " " + sbFieldNotExist.ToString();
                        }

                        // The builders are cleared after each row so messages never carry over to
                        // the next row.
                        sbMaxLength.Clear();
                        sbInvalidType.Clear();
                        sbNullField.Clear();
                        sbFieldNotExist.Clear();
                    }
                }
            }
            catch (Exception ex) {
                // Any exception, including a failed schema query, marks every row not already
                // failed.
                FailRowsNotFailed(dt, errorMessage, status, ex);
            }
        }

        /// <summary>
        /// Runs the same checks as the overload above but skips every column named in
        /// excludeFields, compared without regard to case. A null excludeFields throws inside the
        /// loop, and the catch then fails every row not yet failed.
        /// </summary>
        public void ValidateDataBeforeSave(DataTable dt, string tableName, string errorMessage, string status, List<string> excludeFields) {
            try {
                if (dt.Rows.Count > 0) {
                    StringBuilder sbMaxLength = new StringBuilder();
                    StringBuilder sbInvalidType = new StringBuilder();
                    StringBuilder sbNullField = new StringBuilder();
                    StringBuilder sbFieldNotExist = new StringBuilder();

                    if (!dt.Columns.Contains(errorMessage)) {
                        dt.Columns.Add(errorMessage);
                    }

                    if (!dt.Columns.Contains(status)) {
                        dt.Columns.Add(status);
                    }

                    if (!OpenConnection()) {
                        return;
                    }

                    _command.Parameters.Clear();
                    _command.CommandText = "SELECT TOP 1 * FROM " + tableName;
                    _adapter.SelectCommand = _command;
                    var table = new DataTable(tableName);
                    _adapter.FillSchema(table, SchemaType.Mapped);
                    _adapter.Fill(table);

                    foreach (DataRow aRow in dt.Rows) {
                        foreach (DataColumn aColumn in dt.Columns) {
                            string strColumnName = aColumn.ColumnName;
                            string colValue = aRow[aColumn].ToString();

                            // Excluded columns are skipped before the existence check, so they are
                            // neither validated nor reported as missing from the target table.
                            if (excludeFields.Any(s => s.Equals(strColumnName, StringComparison.OrdinalIgnoreCase)) || strColumnName.Equals(errorMessage, StringComparison.OrdinalIgnoreCase) || strColumnName.Equals(status, StringComparison.OrdinalIgnoreCase)) {
                                continue;
                            }

                            if (table.Columns.Contains(strColumnName)) {
                                // From here on each branch matches the overload above: required
                                // check first, then a blank-clearing type test per column type.
                                if (!table.Columns[strColumnName].AllowDBNull && string.IsNullOrWhiteSpace(colValue)) {
                                    sbNullField.Append(strColumnName + " is Required;" + Environment.NewLine);
                                }

                                if (!string.IsNullOrWhiteSpace(strColumnName)) {
                                    if (table.Columns[strColumnName].DataType == typeof(string)) {
                                        if (string.IsNullOrEmpty(colValue.Trim())) {
                                            aRow[strColumnName] = null;
                                            continue;
                                        }

                                        int maxLength = table.Columns[strColumnName].MaxLength;
                                        if (maxLength > 0 && maxLength < colValue.Length) {
                                            sbMaxLength.Append(strColumnName + " Length is higher, allow length is " + maxLength.ToString() + ";" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[strColumnName].DataType == typeof(bool)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[strColumnName] = null;
                                                continue;
                                            }

                                            Convert.ToBoolean(colValue.Trim());
                                        }
                                        catch {
                                            sbInvalidType.Append(strColumnName + " is not a bool value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[strColumnName].DataType == typeof(long)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[strColumnName] = null;
                                                continue;
                                            }

                                            Convert.ToInt64(colValue.Trim());
                                        }
                                        catch {
                                            sbInvalidType.Append(strColumnName + " is not a long value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[strColumnName].DataType == typeof(double)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[strColumnName] = null;
                                                continue;
                                            }

                                            Convert.ToDouble(colValue.Trim());
                                        }
                                        catch {
                                            sbInvalidType.Append(strColumnName + " is not a long value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[strColumnName].DataType == typeof(DateTime)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[strColumnName] = null;
                                                continue;
                                            }

                                            Convert.ToDateTime(colValue.Trim());
                                            // As above, valid DateTime text is rewritten as the
                                            // current culture's short date string, dropping the
                                            // time.
                                            aRow[strColumnName] = Convert.ToDateTime(colValue.Trim()).ToShortDateString();
                                        }
                                        catch {
                                            sbInvalidType.Append(strColumnName + " is not a DataTime value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[strColumnName].DataType == typeof(TimeSpan)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[strColumnName] = null;
                                                continue;
                                            }

                                            Convert.ToDateTime(colValue.Trim());
                                        }
                                        catch {
                                            sbInvalidType.Append(strColumnName + " is not a TimeSpan value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[strColumnName].DataType == typeof(decimal)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[strColumnName] = null;
                                                continue;
                                            }

                                            Convert.ToDecimal(colValue.Trim());
                                        }
                                        catch {
                                            sbInvalidType.Append(strColumnName + " is not a Decimal value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }
                                }

                                continue;
                            }

                            // A non-excluded column absent from the target table is reported here.
                            sbFieldNotExist.Append(strColumnName + " column is not exists in database;" + Environment.NewLine);
                        }

                        // Only failing rows are marked; passing rows keep their existing status
                        // and message.
                        if (sbMaxLength.Length > 0 || sbInvalidType.Length > 0 || sbNullField.Length > 0 || sbFieldNotExist.Length > 0) {
                            aRow[status] = "Failed";
                            aRow[errorMessage] = sbMaxLength.ToString() + " " + sbInvalidType.ToString() + " "
                                                 + sbNullField.ToString() + " " + sbFieldNotExist.ToString();
                        }

                        sbMaxLength.Clear();
                        sbInvalidType.Clear();
                        sbNullField.Clear();
                        sbFieldNotExist.Clear();
                    }
                }
            }
            catch (Exception ex) {
                FailRowsNotFailed(dt, errorMessage, status, ex);
            }
        }

        /// <summary>
        /// Validates against the target table using the fixed result columns "ErrorMessage" and
        /// "Status". Columns that do not exist in the target table pass silently here.
        /// </summary>
        public void ValidateDataBeforeSave(DataTable dt, string tableName) {
            try {
                if (dt.Rows.Count > 0) {
                    StringBuilder sbMaxLength = new StringBuilder();
                    StringBuilder sbInvalidType = new StringBuilder();
                    StringBuilder sbNullField = new StringBuilder();
                    // These fixed names are also the ones FailRowsNotFailed receives in the catch
                    // below.
                    string errorMessage = "ErrorMessage";
                    string status = "Status";

                    if (!dt.Columns.Contains(errorMessage)) {
                        dt.Columns.Add(errorMessage);
                    }

                    if (!dt.Columns.Contains(status)) {
                        dt.Columns.Add(status);
                    }

                    if (!OpenConnection()) {
                        return;
                    }

                    _command.Parameters.Clear();
                    _command.CommandText = "SELECT TOP 1 * FROM " + tableName;
                    _adapter.SelectCommand = _command;
                    var table = new DataTable(tableName);
                    _adapter.FillSchema(table, SchemaType.Mapped);
                    _adapter.Fill(table);

                    foreach (DataRow aRow in dt.Rows) {
                        foreach (DataColumn aColumn in dt.Columns) {
                            string columnName = aColumn.ColumnName;
                            string colValue = aRow[aColumn].ToString();
                            // As in the other overloads, the result columns are skipped using a
                            // case-insensitive match.
                            if (columnName.Equals(errorMessage, StringComparison.OrdinalIgnoreCase) || columnName.Equals(status, StringComparison.OrdinalIgnoreCase)) {
                                continue;
                            }

                            if (table.Columns.Contains(columnName)) {
                                if (!table.Columns[columnName].AllowDBNull && string.IsNullOrWhiteSpace(colValue)) {
                                    sbNullField.Append(columnName + " is Required;" + Environment.NewLine);
                                }

                                if (!string.IsNullOrWhiteSpace(columnName)) {
                                    if (table.Columns[columnName].DataType == typeof(string)) {
                                        if (string.IsNullOrEmpty(colValue.Trim())) {
                                            aRow[columnName] = null;
                                            continue;
                                        }

                                        int maxLength = table.Columns[columnName].MaxLength;
                                        if (maxLength > 0 && maxLength < colValue.Length) {
                                            sbMaxLength.Append(columnName + " Length is higher, allow length is " + maxLength.ToString() + ";" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[columnName].DataType == typeof(bool)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[columnName] = null;
                                                continue;
                                            }

                                            Convert.ToBoolean(colValue.Trim());
                                        }
                                        catch {
                                            sbInvalidType.Append(columnName + " is not a bool value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[columnName].DataType == typeof(long)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[columnName] = null;
                                                continue;
                                            }

                                            Convert.ToInt64(colValue.Trim());
                                        }
                                        catch {
                                            sbInvalidType.Append(columnName + " is not a long value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[columnName].DataType == typeof(double)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[columnName] = null;
                                                continue;
                                            }

                                            Convert.ToDouble(colValue.Trim());
                                        }
                                        catch {
                                            sbInvalidType.Append(columnName + " is not a long value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[columnName].DataType == typeof(DateTime)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[columnName] = null;
                                                continue;
                                            }

                                            Convert.ToDateTime(colValue.Trim());
                                            aRow[columnName] = Convert.ToDateTime(colValue.Trim()).ToShortDateString();
                                        }
                                        catch {
                                            sbInvalidType.Append(columnName + " is not a DataTime value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[columnName].DataType == typeof(TimeSpan)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[columnName] = null;
                                                continue;
                                            }

                                            Convert.ToDateTime(colValue.Trim());
                                        }
                                        catch {
                                            sbInvalidType.Append(columnName + " is not a TimeSpan value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }

                                    if (table.Columns[columnName].DataType == typeof(decimal)) {
                                        try {
                                            if (string.IsNullOrEmpty(colValue.Trim())) {
                                                aRow[columnName] = null;
                                                continue;
                                            }

                                            Convert.ToDecimal(colValue.Trim());
                                        }
                                        catch {
                                            sbInvalidType.Append(columnName + " is not a Decimal value;" + Environment.NewLine);
                                        }

                                        continue;
                                    }
                                }
                            }
                            // This continue closes every path, so a column missing from the target
                            // table produces no message at all in this overload.
                            continue;
                        }
                        // Only length, type and required messages decide failure here.
                        if (sbMaxLength.Length > 0 || sbInvalidType.Length > 0 || sbNullField.Length > 0) {
                            aRow[status] = "Failed";
                            // The type and required parts are joined without a separator; only a
                            // space separates the length part from the rest.
                            aRow[errorMessage] = sbMaxLength.ToString() + " " + sbInvalidType.ToString() + sbNullField.ToString();
                        }

                        sbMaxLength.Clear();
                        sbInvalidType.Clear();
                        sbNullField.Clear();
                    }
                }
            }
            catch (Exception ex) {
                // The fixed column names are passed on, so an exception fails every row not
                // already failed.
                FailRowsNotFailed(dt, "ErrorMessage", "Status", ex);
            }
        }
        #endregion
    }
}
