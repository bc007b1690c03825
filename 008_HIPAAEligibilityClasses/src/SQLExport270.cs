/*
 * Exports parsed eligibility requests, held in DynamicArray objects, into a header table and a
 * detail table through ADO.NET data adapters. The same class also rewrites, deletes or stamps
 * trace numbers on those rows. Initialize resolves table names and field collections, opens the
 * connection and builds one adapter and DataTable per table. With no ID the tables load no rows
 * and can only insert; with an ID they load that request for updating. WriteSQLEligibilityRecord
 * inserts a header row, takes its new ID into _eligibilityId and then inserts detail rows carrying
 * that ID, so the header must always be written first. UpdateSQLEligibilityRecord reuses the same
 * row writers on loaded rows, and Finish disposes the tables, adapters and RecordIDs and closes
 * the connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

using HIPAAUtilities;

using DynamicArrayNamespace;

namespace HIPAAEligibility.Classes
{
    /// <summary>
    /// Keeps both adapters and tables as instance state shared by every write and update method, so
    /// one instance works on one request set at a time between Initialize and Finish. Database
    /// helpers such as provider, CurrentConnection, ExecuteCommand, GetLastID and WriteInTableRow
    /// come from DatabaseEligibility.
    /// </summary>
    public class SQLExport270 : DatabaseEligibility
    {
#region Fields

        /// <summary>
        /// Header and detail table names, filled by CheckTableName in LoadCollectionsAndTableNames
        /// and concatenated directly into every SQL statement built below.
        /// </summary>
        string _eligibilityTableName;
        string _benefitsTableName;
        /// <summary>
        /// ID of the header row being written or updated. WriteHeader sets it from the last
        /// inserted ID and UpdateSQLEligibilityRecord sets it from its argument. WriteDetailFields
        /// copies it into each detail row's EligibilityId, so it must be set before any detail row
        /// is written.
        /// </summary>
        string _eligibilityId;
        /// <summary>
        /// Number of header rows inserted since the last Initialize; WriteHeader increments it only
        /// after the row is saved and a new ID is found.
        /// </summary>
        public int RecordCount_270;
        /// <summary>
        /// Collects header IDs when the EDI exchange option is on. Initialize replaces it, and
        /// Finish disposes it and sets it to null, so Initialize must run again before another
        /// write that uses it.
        /// </summary>
        public DynamicArray RecordIDs;

        /// <summary>
        /// Header table and adapter built by InitializeHeader; Finish disposes both and resets them
        /// to null.
        /// </summary>
        private DataTable _eligibilityTable = null;
        private DbDataAdapter _eligibilityAdapter = null;

        /// <summary>
        /// Field dictionaries that map logical names to column names, loaded by
        /// LoadRequestCollections. The delete and trace-number methods take their column names from
        /// these dictionaries.
        /// </summary>
        private readonly DatabaseFieldsEligibility _fields;

        /// <summary>
        /// Detail table and adapter built by InitializeDetails; WriteDetails and UpdateDetails
        /// dispose the table after a successful save.
        /// </summary>
        private DataTable _benefitsTable = null;
        private DbDataAdapter _benefitsAdapter = null;
        /// <summary>
        /// True when FillSchema found a primary key on the header table; WriteHeader passes it to
        /// GetLastID.
        /// </summary>
        private bool _eligibilityTableHasPK;

        #endregion

        /// <summary>
        /// Leaves the tables and adapters null. Initialize must therefore run before
        /// WriteSQLEligibilityRecord, which dereferences them without building them itself.
        /// </summary>
        public SQLExport270()
        {
            _eligibilityId = "";
            RecordIDs = new DynamicArray();
            _fields = new DatabaseFieldsEligibility();
        }

        #region Initialize

        /// <summary>
        /// initialize collections, tables and adapters
        /// </summary>
        /// <param name="id">id of a row for which will update database after
        /// we retrieve response for this request</param>
        /// <returns></returns>
        public bool Initialize(string id = "")
        {
            // Runs the setup steps in the order they depend on each other: table names and field
            // lists first, then the connection, then the header adapter and finally the detail
            // adapter. An empty id builds both adapters for inserts only. A non-empty id loads
            // that header row and its detail rows and also builds UPDATE commands. The first step
            // returning false stops the rest, and an exception is logged and returned as false.
            try 
            {
                // Resetting here means the count and the ID list cover only writes made after this
                // call.
                RecordCount_270 = 0;
                RecordIDs = new DynamicArray();

                if (!LoadCollectionsAndTableNames())
                    return false;

                // The connection must be open before the header and detail setup, because both
                // SELECT commands are bound to CurrentConnection.
                if (!OpenDataConnection()) return false; // --> .OpenDataConnection()

                if (!InitializeHeader(id)) return false; // --> .InitializeHeader()
                // The second argument is true exactly when an id was given. For example,
                // Initialize("42") loads detail rows whose EligibilityId is 42, while Initialize()
                // selects none.
                if (!InitializeDetails(id, !string.IsNullOrEmpty(id))) return false; // --> .InitializeDetails()
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex); // ==> SQLExport270.Initialize()
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the header and detail field collections, then resolves both table names through
        /// CheckTableName, returning false at the first failure. A header field dictionary with
        /// fewer than two entries is logged as having no export fields and also returns false,
        /// before the detail table name is checked.
        /// </summary>
        public bool LoadCollectionsAndTableNames()
        {
            _fields.LoadRequestCollections();

            // header information
            if (!CheckTableName(out _eligibilityTableName, "EligRequestHeader", "Elig Request Header"))
                return false;

            if (_fields.DictEligHeaderFields.Count < 2)
            {
                LogEligibility.Instance.ErrorMessage("No fields have been selected for export to database!");
                return false;
            }

            // Details - benefits
            if (!CheckTableName(out _benefitsTableName, "EligRequestDetail", "Elig Request Detail"))
                return false;

            return true;
        }

        #endregion

        #region UpdateRecord

        /// <summary>
        /// for a given ID, retrieve record data from SQL. Replace so it has information
        /// contained in itemEligRequest.
        /// </summary>
        /// <param name="itemEligRequest">array with eligibiltiy information</param>
        /// <param name="id">ID of an item in database</param>
        /// <param name="version">version</param>
        /// <returns></returns>
        public bool UpdateSQLEligibilityRecord(DynamicArray itemEligRequest, string id, string version)
        {
            // Opens the connection and re-runs Initialize with this id, which loads the header row
            // and its detail rows; exactly one header row must come back or the update is refused.
            // Because Initialize resets RecordCount_270 and RecordIDs, calling this method clears
            // both. _eligibilityId is set before the two update steps because WriteDetailFields
            // stamps it into every detail row. Details are updated only when UpdateHeader returns
            // true, and a Cancel in any error dialog rethrows and ends here as false.
            try
            {
                if (!OpenDataConnection()) return false; // --> .OpenDataConnection()
                if (!Initialize(id)) return false; // ==> .Initialize() 

                // Zero rows means no header has this ID, and UpdateHeader only ever edits Rows[0].
                if (_eligibilityTable.Rows.Count != 1)
                {
                    LogEligibility.Instance.ErrorMessage("Can't find record with ID = " + id);
                    return false;
                }

                _eligibilityId = id;

                if (UpdateHeader(itemEligRequest, version)) // --> .UpdateHeader()
                    UpdateDetails(itemEligRequest); // --> .UpdateDetails()
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex); // ==> SQLExport270.UpdateSQLEligibilityRecord()
                return false;
            }

            return true;
        }

        /// <summary>
        /// Overwrites the loaded header row in place with WriteHeaderFields and saves it through
        /// the adapter. On a save error the user sees an OK/Cancel dialog. Cancel rethrows to the
        /// caller's catch; OK swallows the error and still returns true, so the detail update goes
        /// ahead.
        /// </summary>
        private bool UpdateHeader(DynamicArray itemEligRequest, string version)
        {
            DataRow newRow = _eligibilityTable.Rows[0]; // row with id = _eligibilityId

            WriteHeaderFields(itemEligRequest, newRow, version); // --> .WriteHeaderFields()

            try
            {
                // This save relies on the adapter built by Initialize with an id, which is the one
                // that received an UPDATE command.
                _eligibilityAdapter.Update(_eligibilityTable);
            }
            catch (Exception ex)
            {
                string msg = "Error while updating table '" + _eligibilityTableName + "'" +
                    Environment.NewLine;
                msg += "Error: " + ex.Message + " in method 'UpdateHeader'" + Environment.NewLine +
                    Environment.NewLine;
                if (LogEligibility.Instance.LogEvent(msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) ==
                      DialogResult.Cancel)
                    throw;
            }

            return true;
        }

        /// <summary>
        /// Makes the stored detail rows match the request's line count. The count is the larger of
        /// the entry counts in fields 65 and 66, so 3 and 1 give 3 lines. Surplus loaded rows are
        /// marked deleted from the end, existing rows are overwritten in order and missing ones are
        /// appended. One adapter Update then sends the deletes, updates and inserts together.
        /// </summary>
        private void UpdateDetails(DynamicArray itemEligRequest)
        {
            int countEq = itemEligRequest.Field(65).count;
            int countInfo = itemEligRequest.Field(66).count;
            int count = countEq > countInfo ? countEq : countInfo;

            // delete extra rows
            if (_benefitsTable.Rows.Count > count)
            {
                // Walks backwards so deleting a row never shifts a row still to be visited; with 5
                // loaded rows and a count of 3, indexes 4 and 3 are deleted. Rows loaded from the
                // database stay in the collection as Deleted until Update runs, so Rows.Count
                // below does not drop and indexes 0 to count-1 are the ones reused.
                for (int i = _benefitsTable.Rows.Count - 1; i >= count; i--)
                    _benefitsTable.Rows[i].Delete();
            }

            // add missing rows
            for (int i = 1; i <= count; i++)
            {
                DataRow newRow;
                bool newRowAdded;

                // Line i maps to row index i - 1, and once i passes the current row count a new
                // row is created. For example, 2 loaded rows and a count of 4 reuse indexes 0 and
                // 1 and add two new rows.
                if (_benefitsTable.Rows.Count < i)
                {
                    newRow = _benefitsTable.NewRow();
                    newRowAdded = true;
                }
                else
                {
                    newRow = _benefitsTable.Rows[i - 1];
                    newRowAdded = false;
                }

                // The same writer fills new and reused rows, so an updated line gets the same
                // columns a fresh insert would set.
                WriteDetailFields(itemEligRequest, newRow, i); // --> .WriteDetailFields()

                try
                {
                    // Only newly created rows are added; reused rows were edited in place and
                    // already belong to the table.
                    if (newRowAdded)
                        _benefitsTable.Rows.Add(newRow);
                }
                catch (Exception ex)
                {
                    // A failed add is reported with its line number. OK skips that line and
                    // continues; Cancel rethrows.
                    string msg = "Error while updating table '" + _benefitsTableName + "'" +
                        Environment.NewLine;
                    msg += "Error: " + ex.Message + " in method 'UpdateDetails'" + Environment.NewLine +
                        Environment.NewLine;
                    msg += "Line: " + i;
                    if (LogEligibility.Instance.LogEvent(msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) ==
                          DialogResult.Cancel)
                        throw;
                }
            }

            // and write it
            try
            {
                // One Update call applies every pending insert, update and delete on the detail
                // table, and the table is disposed only after it succeeds.
                _benefitsAdapter.Update(_benefitsTable);
                _benefitsTable.Dispose();
            }
            catch (Exception ex)
            {
                string msg = "Error while updating table '" + _benefitsTableName + "'" +
                    Environment.NewLine;
                msg += "Error: " + ex.Message + " in method 'WriteDetails'" + Environment.NewLine +
                    Environment.NewLine;
                if (LogEligibility.Instance.LogEvent(msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) ==
                      DialogResult.Cancel)
                    throw;
            }
        }

        #endregion

        #region WriteSQLEligibilityRecord

        /// <summary>
        /// add new rows with header and detail information about an eligibility request
        /// </summary>
        /// <param name="Eligibility">header information, from an EDI file</param>
        /// <param name="shortFileName">name of an EDI file, will be stored IN SQL</param>
        /// <param name="ediExchangeIsUsed">in case we need to update transaction ID
        /// using information contained in an 271 file</param>
        /// <param name="version">version selected in settings</param>
        /// <returns></returns>
        public bool WriteSQLEligibilityRecord(DynamicArray Eligibility, string shortFileName, bool ediExchangeIsUsed,
            string version)
        {
            // Expects Initialize to have run without an id, so both adapters start empty and can
            // only insert. The header goes first because WriteHeader produces _eligibilityId,
            // which every detail row needs. When WriteHeader returns false, no detail rows are
            // written.
            try
            {
                if (!OpenDataConnection()) return false; // --> .OpenDataConnection()
                if (!WriteHeader(Eligibility, shortFileName, version)) return true; // --> .WriteHeader()
                WriteDetails(Eligibility); // --> .WriteDetails()
                
                // With the EDI exchange option the new header ID is kept in field 1 of RecordIDs.
                // While that field is empty, the ID is stored through Value(1, -1); otherwise it
                // is written to value 2 of field 1.
                if (ediExchangeIsUsed)
                {
                    // next time when we'll have eligibility response we'll know for
                    // which request to update information
                    if (RecordIDs.Field(1).StringValue == "")
                        RecordIDs.Value(1, -1).StringValue = _eligibilityId;
                    else
                        RecordIDs.Value(1, 2).StringValue = _eligibilityId;
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex); // ==> SQLExport270.WriteSQLEligibilityRecord()
                return false;
            }

            return true;
        }

        #endregion

        #region Finish

        /// <summary>
        /// Disposes each table, each adapter and RecordIDs, then sets every reference to null so
        /// that a second Finish call skips them. After this, Initialize must run again before any
        /// write, since all of these objects are rebuilt there.
        /// </summary>
        public void Finish()
        {
            if (_eligibilityTable != null)
            {
                _eligibilityTable.Dispose();
                _eligibilityTable = null;
            }

            if (_eligibilityAdapter != null)
            {
                _eligibilityAdapter.Dispose();
                _eligibilityAdapter = null;
            }

            if (_benefitsTable != null)
            {
                _benefitsTable.Dispose();
                _benefitsTable = null;
            }

            if (_benefitsAdapter != null)
            {
                _benefitsAdapter.Dispose();
                _benefitsAdapter = null;
            }

            if (RecordIDs != null)
            {
                RecordIDs.Dispose();
                RecordIDs = null;
            }

            // The connection is closed last, after every object that used it has been disposed.
            CloseConnection();
        }

        #endregion

        #region Fucntions for both Initialize and WriteSQLEligibilityRecord

        /// <summary>
        /// checks that an ID or a comma separated list of IDs holds only numbers,
        /// so it can be placed in an SQL statement
        /// </summary>
        private static bool IsNumericIdList(string ids)
        {
            // A null list passes, and so does an empty string, since the loop has no character to
            // reject; callers decide separately what an empty ID means.
            if (ids == null)
                return true;

            foreach (char c in ids)
            {
                // Accepts only digits, commas, spaces and minus signs, so "12, -3" passes while
                // "12;x" or "1.5" fails. The check looks at single characters, not at the shape of
                // each number.
                if ((c < '0' || c > '9') && c != ',' && c != ' ' && c != '-')
                    return false;
            }

            return true;
        }

        /// <summary>
        /// initialize DataTable for the header of a given eligibility request.
        /// Fill with data if information exists for a given request.
        /// </summary>
        /// <param name="id">ID of an eligibility request; if empty, adapter will be
        /// created only to add new records</param>
        /// <returns></returns>
        private bool InitializeHeader(string id)
        {
            // An empty id means insert mode: the SELECT gets WHERE 1=0, so Fill returns no rows
            // while FillSchema still gives the table its columns. A given id must pass
            // IsNumericIdList because it is pasted into the WHERE clause unquoted; id 42, for
            // example, yields WHERE EligRequestID = 42.
            try
            {
                bool writeRecord = string.IsNullOrEmpty(id);

                if (!writeRecord && !IsNumericIdList(id))
                {
                    LogEligibility.Instance.ErrorMessage("Invalid ID = " + id);
                    return false;
                }

                // The static header column dictionary is loaded on first use and is then shared by
                // every instance.
                if (DatabaseEligibility.mDictEligRequestHeaderTable == null)
                    LoadCollections(); // static function

                // Builds the SELECT column list from that static dictionary, passing EligRequestID
                // as the key column name.
                string allFields = GetAllFields(DatabaseEligibility.mDictEligRequestHeaderTable, // --> .GetAllFields()
                    "EligRequestID");

                string selectHeaderCmd = "SELECT " + allFields + " FROM " + _eligibilityTableName +
                                        " WHERE " + (writeRecord ? "1=0" : "EligRequestID = " + id);

                DbCommand headerCmd = provider.CreateCommand();
                headerCmd.CommandText = selectHeaderCmd;
                headerCmd.Connection = CurrentConnection;

                _eligibilityAdapter = provider.CreateDataAdapter();
                _eligibilityAdapter.SelectCommand = headerCmd;

                // The command builder derives INSERT and UPDATE statements from the SELECT. UPDATE
                // is requested only when an existing row was loaded, because the builder needs key
                // columns to produce it and insert mode never edits rows.
                DbCommandBuilder headerBuilder = provider.CreateCommandBuilder();
                headerBuilder.DataAdapter = _eligibilityAdapter;

                _eligibilityAdapter.InsertCommand = headerBuilder.GetInsertCommand();
                if (!writeRecord)
                    _eligibilityAdapter.UpdateCommand = headerBuilder.GetUpdateCommand();

                _eligibilityTable = new DataTable();
                // FillSchema runs before Fill so the table takes its column types and primary key
                // from the database; the PrimaryKey check below depends on this.
                _eligibilityAdapter.FillSchema(_eligibilityTable, SchemaType.Mapped);
                _eligibilityAdapter.Fill(_eligibilityTable);

                _eligibilityTableHasPK = (_eligibilityTable.PrimaryKey.Length > 0);

                headerCmd.Dispose();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex); // ==> SQLExport270.InitializeHeader()
                return false;
            }

            return true;
        }

        /// <summary>
        /// Passes a header value to the shared WriteInTableRow helper together with the header
        /// table, its field dictionary, the table name and WriteHeader as the method name.
        /// </summary>
        private void WriteInRow(DataRow newRow, string currentField, string currentValue)
        {
            WriteInTableRow(_eligibilityTable, newRow, _fields.DictEligHeaderFields, _eligibilityTableName,
                "WriteHeader", currentField, currentValue, LogEligibility.Instance);
        }

        /// <summary>
        /// add a new row for a given eligibility request, with header information
        /// </summary>
        /// <param name="Eligibility">information, contained in an 270 file</param>
        /// <param name="shortFileName">name of an 270 file</param>
        /// <param name="version">version selected in settings</param>
        /// <returns></returns>
        private bool WriteHeader(DynamicArray Eligibility, string shortFileName, string version)
        {
            // Builds one new header row, then adds and saves it at once so that the database holds
            // the header before its ID is read and detail rows are written.
            DataRow newRow = _eligibilityTable.NewRow();

            WriteInRow(newRow, "FileName", shortFileName);

            WriteHeaderFields(Eligibility, newRow, version);

            try
            {
                _eligibilityTable.Rows.Add(newRow);

                _eligibilityAdapter.Update(_eligibilityTable);
                // Clearing after the save leaves only the next request's row in the table, so the
                // table does not grow with every header written.
                _eligibilityTable.Rows.Clear();

                // Asks GetLastID for the latest EligRequestID, telling it whether the table has a
                // primary key. An empty result stops the write with false, so no detail rows are
                // saved without a header ID.
                _eligibilityId = GetLastID(_eligibilityTableHasPK, _eligibilityTableName, "EligRequestID");
                if (string.IsNullOrEmpty(_eligibilityId))
                {
                    LogEligibility.Instance.ErrorMessage("EligRequest details will not be added.");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Rows are cleared on failure too, so a row that failed to save is not inserted
                // again by a later Update. After OK the method returns false, so no details are
                // written under a previous header ID.
                _eligibilityTable.Rows.Clear();
                string msg = "Error while updating table '" + _eligibilityTableName + "'" +
                    Environment.NewLine;
                msg += "Error: " + ex.Message + " in method 'WriteHeader'" + Environment.NewLine +
                    Environment.NewLine;
                if (LogEligibility.Instance.LogEvent(msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) ==
                      DialogResult.Cancel)
                    throw;
                return false;
            }

            // The count rises only once the row is saved and its ID is known.
            RecordCount_270++;

            return true;
        }

        /// <summary>
        /// Copies header values from fixed positions of the parsed request into named columns.
        /// WriteHeader uses it on a new row and UpdateHeader on a loaded row, so both paths write
        /// the same set of columns.
        /// </summary>
        private void WriteHeaderFields(DynamicArray Eligibility, DataRow newRow, string version)
        {
            // Each call pairs a logical column name with a value read from the request; WriteInRow
            // passes both on together with the header field dictionary.
            WriteInRow(newRow, "FileName", Eligibility.Field(13).StringValue);
            WriteInRow(newRow, "TradingPartnerID", Eligibility.Field(2).StringValue);
            WriteInRow(newRow, "TradingPartnerIDQual", Eligibility.Field(1).StringValue);
            WriteInRow(newRow, "AppReceiverID", Eligibility.Field(6).StringValue);
            // Dates and times go through Oconv with a format code and a field position, not
            // through the raw StringValue.
            WriteInRow(newRow, "FileDate", Eligibility.Oconv("D4/", 7));
            WriteInRow(newRow, "FileTime", Eligibility.Oconv("MT", 8));
            WriteInRow(newRow, "ProcessDate", Eligibility.Oconv("D4/", 9));
            WriteInRow(newRow, "ProcessTime", Eligibility.Oconv("MT", 10));
            // Any version text containing 5010 selects the first version string; everything else,
            // including an empty setting, gets the second.
            WriteInRow(newRow, "Version", version.Contains("5010") ? "005010X279" : "004010X092A1");

            WriteInRow(newRow, "PurposeCode", Eligibility.Field(11).StringValue);
            WriteInRow(newRow, "TransactionID", Eligibility.Field(12).StringValue);
            WriteInRow(newRow, "TransactionType", "RT");
            WriteInRow(newRow, "SourceEntityID", Eligibility.Field(19).StringValue);
            // Field 20 holds the source name as six values in the order name, first, middle,
            // suffix, ID qualifier and ID. Fields 28, 43 and 75 below use the same layout for
            // receiver, subscriber and dependent.
            WriteInRow(newRow, "SourceName", Eligibility.Value(20, 1).StringValue);
            WriteInRow(newRow, "SourceFirstName", Eligibility.Value(20, 2).StringValue);
            WriteInRow(newRow, "SourceMiddleName", Eligibility.Value(20, 3).StringValue);
            WriteInRow(newRow, "SourceSuffix", Eligibility.Value(20, 4).StringValue);
            WriteInRow(newRow, "SourceIDQual", Eligibility.Value(20, 5).StringValue);
            WriteInRow(newRow, "SourceID", Eligibility.Value(20, 6).StringValue);

            WriteInRow(newRow, "ReceiverEntityID", Eligibility.Field(27).StringValue);

            WriteInRow(newRow, "ReceiverName", Eligibility.Value(28, 1).StringValue);
            WriteInRow(newRow, "ReceiverFirstName", Eligibility.Value(28, 2).StringValue);
            WriteInRow(newRow, "ReceiverMiddleName", Eligibility.Value(28, 3).StringValue);
            WriteInRow(newRow, "ReceiverSuffix", Eligibility.Value(28, 4).StringValue);

            WriteInRow(newRow, "ReceiverIDQual", Eligibility.Value(28, 5).StringValue);
            WriteInRow(newRow, "ReceiverID", Eligibility.Value(28, 6).StringValue);

            // Only the first three entries of field 29 are written, each into its own numbered
            // column pair; any further entries match no branch and are ignored.
            for (int i = 1; i <= Eligibility.Field(29).count; i++)
            {
                if (i == 1)
                {
                    WriteInRow(newRow, "ReceiverOtherIDQual1", Eligibility.Value(29, i).StringValue);

                    // For qualifier 0B the ID is made of two subvalues of field 30 joined by the
                    // literal separator character; other qualifiers keep only the first subvalue.
                    if (Eligibility.Value(29, i).StringValue == "0B")
                        WriteInRow(newRow, "ReceiverOtherID1", Eligibility.SubValue(30, i, 1).StringValue +
                            "ü" + Eligibility.SubValue(30, i, 2).StringValue);
                    else
                        WriteInRow(newRow, "ReceiverOtherID1", Eligibility.SubValue(30, i, 1).StringValue);
                }

                if (i == 2)
                {
                    WriteInRow(newRow, "ReceiverOtherIDQual2", Eligibility.Value(29, i).StringValue);

                    if (Eligibility.Value(29, i).StringValue == "0B")
                        WriteInRow(newRow, "ReceiverOtherID2", Eligibility.SubValue(30, i, 1).StringValue +
                            "ü" + Eligibility.SubValue(30, i, 2).StringValue);
                    else
                        WriteInRow(newRow, "ReceiverOtherID2", Eligibility.SubValue(30, i, 1).StringValue);
                }

                if (i == 3)
                {
                    WriteInRow(newRow, "ReceiverOtherIDQual3", Eligibility.Value(29, i).StringValue);

                    if (Eligibility.Value(29, i).StringValue == "0B")
                        WriteInRow(newRow, "ReceiverOtherID3", Eligibility.SubValue(30, i, 1).StringValue +
                            "ü" + Eligibility.SubValue(30, i, 2).StringValue);
                    else
                        WriteInRow(newRow, "ReceiverOtherID3", Eligibility.SubValue(30, i, 1).StringValue);
                }
            }

            // Address lines come from two values of field 31, and city, state, zip, country and
            // subdivision from five values of field 32. Subscriber and dependent addresses follow
            // the same pattern with fields 51-52 and 83-84.
            WriteInRow(newRow, "ReceiverAddress1", Eligibility.Value(31, 1).StringValue);
            WriteInRow(newRow, "ReceiverAddress2", Eligibility.Value(31, 2).StringValue);
            WriteInRow(newRow, "ReceiverCity", Eligibility.Value(32, 1).StringValue);
            WriteInRow(newRow, "ReceiverState", Eligibility.Value(32, 2).StringValue);
            WriteInRow(newRow, "ReceiverZip", Eligibility.Value(32, 3).StringValue);
            WriteInRow(newRow, "ReceiverCountry", Eligibility.Value(32, 4).StringValue);
            WriteInRow(newRow, "ReceiverSubdivision", Eligibility.Value(32, 5).StringValue);

            WriteInRow(newRow, "RecieverContact", Eligibility.Value(35, 1).StringValue);

            // These flags let the first match of each communication type win across all contacts
            // and all their entries; with two TE numbers, for example, only the earlier one is
            // written.
            bool fillInTelephone = false;
            bool fillInExtension = false;
            bool fillInEmail = false;
            bool fillInFax = false;

            // The outer loop runs over the entries of field 35, while codes and numbers come from
            // fields 36 and 37 at the same entry and position.
            for (int i = 1; i <= Eligibility.Field(35).count; i++)
            {
                for (int j = 1; j <= Eligibility.Value(36, i).count; j++)
                {
                    if (!fillInTelephone && Eligibility.SubValue(36, i, j).StringValue == "TE")
                    {
                        WriteInRow(newRow, "ReceiverTelefone", Eligibility.SubValue(37, i, j).StringValue);
                        fillInTelephone = true;
                    }

                    if (!fillInExtension && Eligibility.SubValue(36, i, j).StringValue == "EX")
                    {
                        WriteInRow(newRow, "ReceiverExtension", Eligibility.SubValue(37, i, j).StringValue);
                        fillInExtension = true;
                    }

                    if (!fillInEmail && Eligibility.SubValue(36, i, j).StringValue == "EM")
                    {
                        WriteInRow(newRow, "ReceiverEmail", Eligibility.SubValue(37, i, j).StringValue);
                        fillInEmail = true;
                    }

                    if (!fillInFax && Eligibility.SubValue(36, i, j).StringValue == "FX")
                    {
                        WriteInRow(newRow, "ReceiverFax", Eligibility.SubValue(37, i, j).StringValue);
                        fillInFax = true;
                    }
                }
            }

            WriteInRow(newRow, "ReceiverProviderCode", Eligibility.Field(38).StringValue);
            WriteInRow(newRow, "ReceiverProviderTaxonomy", Eligibility.Field(39).StringValue);

            WriteInRow(newRow, "SubscriberName", Eligibility.Value(43, 1).StringValue);
            WriteInRow(newRow, "SubscriberFirstName", Eligibility.Value(43, 2).StringValue);
            WriteInRow(newRow, "SubscriberMiddleName", Eligibility.Value(43, 3).StringValue);
            WriteInRow(newRow, "SubscriberSuffix", Eligibility.Value(43, 4).StringValue);
            WriteInRow(newRow, "SubscriberIDQual", Eligibility.Value(43, 5).StringValue);
            WriteInRow(newRow, "SubscriberID", Eligibility.Value(43, 6).StringValue);

            // As with the receiver IDs, at most three subscriber qualifier and ID pairs are
            // written, taken from fields 49 and 50 at the same position.
            for (int i = 1; i <= Eligibility.Field(49).count; i++)
            {
                if (i == 1)
                {
                    WriteInRow(newRow, "SubscriberOtherIDQual1", Eligibility.Value(49, i).StringValue);
                    WriteInRow(newRow, "SubscriberOtherID1", Eligibility.Value(50, i).StringValue);
                }
                if (i == 2)
                {
                    WriteInRow(newRow, "SubscriberOtherIDQual2", Eligibility.Value(49, i).StringValue);
                    WriteInRow(newRow, "SubscriberOtherID2", Eligibility.Value(50, i).StringValue);
                }
                if (i == 3)
                {
                    WriteInRow(newRow, "SubscriberOtherIDQual3", Eligibility.Value(49, i).StringValue);
                    WriteInRow(newRow, "SubscriberOtherID3", Eligibility.Value(50, i).StringValue);
                }
            }

            WriteInRow(newRow, "SubscriberAddress1", Eligibility.Value(51, 1).StringValue);
            WriteInRow(newRow, "SubscriberAddress2", Eligibility.Value(51, 2).StringValue);
            WriteInRow(newRow, "SubscriberCity", Eligibility.Value(52, 1).StringValue);
            WriteInRow(newRow, "SubscriberState", Eligibility.Value(52, 2).StringValue);
            WriteInRow(newRow, "SubscriberZip", Eligibility.Value(52, 3).StringValue);
            WriteInRow(newRow, "SubscriberCountry", Eligibility.Value(52, 4).StringValue);
            WriteInRow(newRow, "SubscriberSubdivision", Eligibility.Value(52, 5).StringValue);

            WriteInRow(newRow, "SubscriberProviderCode", Eligibility.Field(55).StringValue);
            WriteInRow(newRow, "SubscriberProviderIDQual", Eligibility.Field(56).StringValue);
            WriteInRow(newRow, "SubscriberProviderTaxonomy", Eligibility.Field(57).StringValue);

            WriteInRow(newRow, "SubscriberSex", Eligibility.Field(59).StringValue);
            WriteInRow(newRow, "SubscriberBirthDate", Eligibility.Oconv("D4/", 58));

            WriteInRow(newRow, "SubscriberisPatient", Eligibility.Field(60).StringValue);
            // When field 92 is empty, relationship and birth sequence come from the two values of
            // field 61; otherwise they come from the first value of field 92 and from field 93.
            if (Eligibility.Field(92).StringValue == "")
            {
                WriteInRow(newRow, "RelationshipToSubscriber", Eligibility.Value(61, 1).StringValue);
                WriteInRow(newRow, "BirthSequenceNumber", Eligibility.Value(61, 2).StringValue);
            }
            else
            {
                WriteInRow(newRow, "RelationshipToSubscriber", Eligibility.Value(92, 1).StringValue);
                WriteInRow(newRow, "BirthSequenceNumber", Eligibility.Field(93).StringValue);
            }

            // Only the first two date entries are written, as SubscriberDateQual1 and 2 with
            // matching From and To columns.
            for (int i = 1; i <= Eligibility.Field(62).count; i++)
            {
                if (i > 2)
                    break;

                // DateFormat formats the value of field 64 using the format from field 63, and the
                // result is split at '-'. A range gives both From and To, while a single date
                // gives only From. Split always returns at least one element, so the From column
                // is always written.
                string[] eligibilityDate = Eligibility.Value(64, i).StringValue.DateFormat(
                    Eligibility.Value(63, i).StringValue).Split(new char[] { '-' });

                WriteInRow(newRow, "SubscriberDateQual" + i, Eligibility.Value(62, i).StringValue);
                if (eligibilityDate.Length >= 1)
                    WriteInRow(newRow, "SubscriberDateFrom" + i, eligibilityDate[0]);
                if (eligibilityDate.Length >= 2)
                    WriteInRow(newRow, "SubscriberDateTo" + i, eligibilityDate[1]);
            }

            WriteInRow(newRow, "DependentName", Eligibility.Value(75, 1).StringValue);
            WriteInRow(newRow, "DependentFirstName", Eligibility.Value(75, 2).StringValue);
            WriteInRow(newRow, "DependentMiddleName", Eligibility.Value(75, 3).StringValue);
            WriteInRow(newRow, "DependentSuffix", Eligibility.Value(75, 4).StringValue);
            WriteInRow(newRow, "DependentIDQual", Eligibility.Value(75, 5).StringValue);
            WriteInRow(newRow, "DependentID", Eligibility.Value(75, 6).StringValue);

            for (int i = 1; i <= Eligibility.Field(81).count; i++)
            {
                if (i == 1)
                {
                    WriteInRow(newRow, "DependentOtherIDQual1", Eligibility.Value(81, i).StringValue);
                    WriteInRow(newRow, "DependentOtherID1", Eligibility.Value(82, i).StringValue);
                }
                if (i == 2)
                {
                    WriteInRow(newRow, "DependentOtherIDQual2", Eligibility.Value(81, i).StringValue);
                    WriteInRow(newRow, "DependentOtherID2", Eligibility.Value(82, i).StringValue);
                }
                if (i == 3)
                {
                    WriteInRow(newRow, "DependentOtherIDQual3", Eligibility.Value(81, i).StringValue);
                    WriteInRow(newRow, "DependentOtherID3", Eligibility.Value(82, i).StringValue);
                }
            }

            WriteInRow(newRow, "DependentAddress1", Eligibility.Value(83, 1).StringValue);
            WriteInRow(newRow, "DependentAddress2", Eligibility.Value(83, 2).StringValue);
            WriteInRow(newRow, "DependentCity", Eligibility.Value(84, 1).StringValue);
            WriteInRow(newRow, "DependentState", Eligibility.Value(84, 2).StringValue);
            WriteInRow(newRow, "DependentZip", Eligibility.Value(84, 3).StringValue);
            WriteInRow(newRow, "DependentCountry", Eligibility.Value(84, 4).StringValue);
            WriteInRow(newRow, "DependentSubdivision", Eligibility.Value(84, 5).StringValue);

            WriteInRow(newRow, "DependentProviderCode", Eligibility.Field(87).StringValue);
            WriteInRow(newRow, "DependentProviderIDQual", Eligibility.Field(88).StringValue);
            WriteInRow(newRow, "DependentProviderTaxonomy", Eligibility.Field(89).StringValue);

            WriteInRow(newRow, "DependentSex", Eligibility.Field(91).StringValue);
            WriteInRow(newRow, "DependentBirthDate", Eligibility.Oconv("D4/", 90));

            // Applies the same two-entry limit and date splitting as for the subscriber, using
            // fields 94 to 96.
            for (int i = 1; i <= Eligibility.Field(94).count; i++)
            {
                if (i > 2)
                    break;

                string[] eligibilityDate = Eligibility.Value(96, i).StringValue.DateFormat(
                    Eligibility.Value(95, i).StringValue).Split(new char[] { '-' });

                WriteInRow(newRow, "DependentDateQual" + i, Eligibility.Value(94, i).StringValue);
                if (eligibilityDate.Length >= 1)
                    WriteInRow(newRow, "DependentDateFrom" + i, eligibilityDate[0]);
                if (eligibilityDate.Length >= 2)
                    WriteInRow(newRow, "DependentDateTo" + i, eligibilityDate[1]);
            }

            // Trace entries of field 40 are sorted by their first subvalue: 2000C in any letter
            // case goes to the Subscriber slots, anything else to the Dependent slots, and each
            // side keeps only its first two. For example, entries 2000C, 2000D, 2000C, 2000C fill
            // Subscriber 1 and 2 from entries 1 and 3 and Dependent 1 from entry 2, and entry 4 is
            // dropped.
            int num = 0, dependNum = 0;
            for (int i = 1; i <= Eligibility.Field(40).count; i++)
            {
                if (string.Equals((string)Eligibility.SubValue(40, i, 1), "2000C", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The counter keeps rising past 2, so later matches are skipped without moving
                    // the slots already filled.
                    if (++num <= 2)
                    {
                        WriteInRow(newRow, string.Format("SubscriberTraceNumber{0}", num), Eligibility.SubValue(40, i, 2).StringValue);
                        WriteInRow(newRow, string.Format("SubscriberTraceEntityID{0}", num), Eligibility.SubValue(40, i, 3).StringValue);
                        WriteInRow(newRow, string.Format("SubscriberTraceAddiID{0}", num), Eligibility.SubValue(40, i, 4).StringValue);
                    }
                }
                else
                {
                    if (++dependNum <= 2)
                    {
                        WriteInRow(newRow, string.Format("DependentTraceNumber{0}", dependNum), Eligibility.SubValue(40, i, 2).StringValue);
                        WriteInRow(newRow, string.Format("DependentTraceEntityID{0}", dependNum), Eligibility.SubValue(40, i, 3).StringValue);
                        WriteInRow(newRow, string.Format("DependentTraceAddiID{0}", dependNum), Eligibility.SubValue(40, i, 4).StringValue);
                    }
                }
            }

            // Writes up to eight diagnosis qualifier and code pairs, from fields 97 and 98 at the
            // same position.
            for (int i = 1; i <= Eligibility.Field(97).count; i++)
            {
                if (i > 8)
                    break;
                WriteInRow(newRow, "DiagQual" + i, Eligibility.Value(97, i).StringValue);
                WriteInRow(newRow, "Diag" + i, Eligibility.Value(98, i).StringValue);
            }

            WriteInRow(newRow, "Status", Eligibility.Field(116).StringValue);

            // The remaining columns are written only when the loaded header table has them, so
            // each of them is optional in the table schema.
            if (_eligibilityTable.Columns.Contains("AuthInfoType"))
                WriteInRow(newRow, "AuthInfoType", Eligibility.Value(151, 1));

            if (_eligibilityTable.Columns.Contains("AuthInfo"))
                WriteInRow(newRow, "AuthInfo", Eligibility.Value(151, 2));

            if (_eligibilityTable.Columns.Contains("SecurityInfoType"))
                WriteInRow(newRow, "SecurityInfoType", Eligibility.Value(151, 3));

            if (_eligibilityTable.Columns.Contains("SecurityInfo"))
                WriteInRow(newRow, "SecurityInfo", Eligibility.Value(151, 4));

            if (_eligibilityTable.Columns.Contains("InterchangeReceiverIDType"))
                WriteInRow(newRow, "InterchangeReceiverIDType", Eligibility.Field(3));

            if (_eligibilityTable.Columns.Contains("InterchangeReceiverID"))
                WriteInRow(newRow, "InterchangeReceiverID", Eligibility.Field(4));

            if (_eligibilityTable.Columns.Contains("InterchangeDate"))
                WriteInRow(newRow, "InterchangeDate", Eligibility.Value(151, 5));

            if (_eligibilityTable.Columns.Contains("InterchangeTime"))
                WriteInRow(newRow, "InterchangeTime", Eligibility.Value(151, 6));

            if (_eligibilityTable.Columns.Contains("InterchangeControlNo"))
                WriteInRow(newRow, "InterchangeControlNo", Eligibility.Value(151, 9));

            if (_eligibilityTable.Columns.Contains("AckRequested"))
                WriteInRow(newRow, "AckRequested", Eligibility.Value(151, 10));

            if (_eligibilityTable.Columns.Contains("AppSenderCode"))
                WriteInRow(newRow, "AppSenderCode", Eligibility.Field(5));

            if (_eligibilityTable.Columns.Contains("AppRecieverCode"))
                WriteInRow(newRow, "AppRecieverCode", Eligibility.Field(6));

            if (_eligibilityTable.Columns.Contains("GroupControlNo"))
                WriteInRow(newRow, "GroupControlNo", Eligibility.Field(152));

            if (_eligibilityTable.Columns.Contains("GroupCreationDate"))
                WriteInRow(newRow, "GroupCreationDate", Eligibility.Field(7));

            if (_eligibilityTable.Columns.Contains("GroupCreationTime"))
                WriteInRow(newRow, "GroupCreationTime", Eligibility.Field(8));

            if (_eligibilityTable.Columns.Contains("TransactionSetControlNo"))
                WriteInRow(newRow, "TransactionSetControlNo", Eligibility.Field(153));
        }

        /// <summary>
        /// initialize DataTable for benefits, connected to a given eligibility request
        /// Fill with data is information exists for a given request.
        /// </summary> 
        /// <param name="id">ID of an eligibility request</param>
        /// <param name="updateRow">if TRUE, adapter will be created to update record
        /// with given ID</param>
        /// <returns></returns>
        bool InitializeDetails(string id, bool updateRow)
        {
            // Mirrors InitializeHeader for the detail table. With updateRow false the SELECT has
            // WHERE 1=0 and only an INSERT command is built. With true it loads every detail row
            // whose EligibilityId equals id and also builds an UPDATE command. The id is validated
            // the same way, because it is pasted unquoted into the WHERE clause.
            try
            {
                if (updateRow && !IsNumericIdList(id))
                {
                    LogEligibility.Instance.ErrorMessage("Invalid ID = " + id);
                    return false;
                }

                string allFields = GetAllFields(DatabaseEligibility.mDictEligRequestDetailTable, "EligibilityDetailId");
                // EligibilityId is appended to a non-empty column list when missing, because
                // WriteDetailFields sets it on every row and the table therefore needs that
                // column.
                if (allFields.Length > 0 && !allFields.Contains("EligibilityId")) allFields += ", EligibilityId";

                string selectBenefitsCmd = "SELECT " + allFields + " FROM " + _benefitsTableName + " WHERE " +
                                        (!updateRow ? "1=0" : "EligibilityId = " + id);

                DbCommand benefitsCmd = provider.CreateCommand();
                benefitsCmd.CommandText = selectBenefitsCmd;
                benefitsCmd.Connection = CurrentConnection;

                _benefitsAdapter = provider.CreateDataAdapter();
                _benefitsAdapter.SelectCommand = benefitsCmd;

                DbCommandBuilder benefitsBuilder = provider.CreateCommandBuilder();
                benefitsBuilder.DataAdapter = _benefitsAdapter;

                _benefitsAdapter.InsertCommand = benefitsBuilder.GetInsertCommand();
                if (updateRow)
                    _benefitsAdapter.UpdateCommand = benefitsBuilder.GetUpdateCommand();

                _benefitsTable = new DataTable();
                // As with the header, the schema is read first so that Fill and the later Update
                // use the database column types and keys.
                _benefitsAdapter.FillSchema(_benefitsTable, SchemaType.Mapped);
                // locate the record
                _benefitsAdapter.Fill(_benefitsTable);
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex); // ==> SQLExport270.InitializeDetails()
                return false;
            }

            return true;
        }

        /// <summary>
        /// Detail counterpart of WriteInRow; it passes the detail table, its field dictionary and
        /// table name, and also the line number.
        /// </summary>
        void WriteInLineRow(DataRow newRow, int line, string currentField, string currentValue)
        {
            WriteInTableRow(_benefitsTable, newRow, _fields.DictEligDetailFields, _benefitsTableName,
                "WriteDetails", currentField, currentValue, LogEligibility.Instance, line);
        }

        /// <summary>
        /// add new rows for a given eligibility request, with detail information
        /// </summary>
        /// <param name="eligibility">details of an eligibility request, retrieved
        /// from a 270 file</param>
        void WriteDetails(DynamicArray eligibility)
        {
            int countEq = eligibility.Field(65).count;
            int countInfo = eligibility.Field(66).count;
            int count = countEq > countInfo ? countEq : countInfo;

            for (int i = 1; i <= count; i++)
            {
                DataRow newRow = _benefitsTable.NewRow();
                WriteInLineRow(newRow, i, "EligibilityId", _eligibilityId);

                WriteDetailFields(eligibility, newRow, i);

                try
                {
                    // A row that fails to add is reported with its line. OK skips just that line;
                    // Cancel rethrows to WriteSQLEligibilityRecord.
                    _benefitsTable.Rows.Add(newRow);
                }
                catch (Exception ex)
                {
                    string msg = "Error while updating table '" + _benefitsTableName + "'" +
                        Environment.NewLine;
                    msg += "Error: " + ex.Message + " in method 'WriteDetails'" + Environment.NewLine +
                        Environment.NewLine;
                    msg += "Line: " + i;
                    if (LogEligibility.Instance.LogEvent(msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) ==
                          DialogResult.Cancel)
                        throw;
                }
            }

            try
            {
                // All new lines are inserted by one Update call after the loop, and the table is
                // disposed only if that call succeeds.
                _benefitsAdapter.Update(_benefitsTable);
                _benefitsTable.Dispose();
            }
            catch (Exception ex)
            {
                string msg = "Error while updating table '" + _benefitsTableName + "'" +
                    Environment.NewLine;
                msg += "Error: " + ex.Message + " in method 'WriteDetails'" + Environment.NewLine +
                    Environment.NewLine;
                if (LogEligibility.Instance.LogEvent(msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) ==
                      DialogResult.Cancel)
                    throw;
            }
        }

        void WriteDetailFields(DynamicArray Eligibility, DataRow newRow, int X)
        {
            // EligibilityId is set here too, so the rows UpdateDetails creates get the header ID
            // even though that method has no separate call for it.
            WriteInLineRow(newRow, X, "EligibilityId", _eligibilityId);
            WriteInLineRow(newRow, X, "ServiceTypeCode", Eligibility.Value(65, X).StringValue);

            // The procedure qualifier, code and four modifiers are the six subvalues of field 66
            // at line X.
            WriteInLineRow(newRow, X, "ProcedureIDQual", Eligibility.SubValue(66, X, 1).StringValue);
            WriteInLineRow(newRow, X, "ProcedureID", Eligibility.SubValue(66, X, 2).StringValue);
            WriteInLineRow(newRow, X, "Modifier1", Eligibility.SubValue(66, X, 3).StringValue);
            WriteInLineRow(newRow, X, "Modifier2", Eligibility.SubValue(66, X, 4).StringValue);
            WriteInLineRow(newRow, X, "Modifier3", Eligibility.SubValue(66, X, 5).StringValue);
            WriteInLineRow(newRow, X, "Modifier4", Eligibility.SubValue(66, X, 6).StringValue);

            WriteInLineRow(newRow, X, "CoverageLevel", Eligibility.Value(67, X).StringValue);

            // Up to four diagnosis pointers come from the subvalues of field 120 at line X.
            WriteInLineRow(newRow, X, "DiagnosisCodePointer1", Eligibility.SubValue(120, X, 1).StringValue);
            WriteInLineRow(newRow, X, "DiagnosisCodePointer2", Eligibility.SubValue(120, X, 2).StringValue);
            WriteInLineRow(newRow, X, "DiagnosisCodePointer3", Eligibility.SubValue(120, X, 3).StringValue);
            WriteInLineRow(newRow, X, "DiagnosisCodePointer4", Eligibility.SubValue(120, X, 4).StringValue);

            // Amounts pass through Oconv with the MR2 code at line X rather than being written as
            // raw text.
            WriteInLineRow(newRow, X, "SpentDownAmount", Eligibility.Oconv("MR2", 69, X));
            WriteInLineRow(newRow, X, "BilledAmount", Eligibility.Oconv("MR2", 122, X));

            int PosFacility;
            // Locate searches line X of field 70 for ZZ and returns its position, which selects
            // the subvalue of field 71. If ZZ is absent, the facility column is not written at
            // all.
            if (Eligibility.Value(70, X).Locate("ZZ", out PosFacility, "AL"))
                WriteInLineRow(newRow, X, "FacilityTypeCode", Eligibility.SubValue(71, X, PosFacility).StringValue);

            int pos;
            // Referral and prior authorization numbers both come from field 124, at the position
            // where field 123 holds 9F or G1. When the code is missing the column is written
            // empty, unlike the facility type.
            if (Eligibility.Value(123, X).Locate("9F", out pos, "AL"))
                WriteInLineRow(newRow, X, "ReferralNumber", Eligibility.SubValue(124, X, pos).StringValue);
            else
                WriteInLineRow(newRow, X, "ReferralNumber", string.Empty);

            if (Eligibility.Value(123, X).Locate("G1", out pos, "AL"))
                WriteInLineRow(newRow, X, "PriorAuthorizationNumber", Eligibility.SubValue(124, X, pos).StringValue);
            else
                WriteInLineRow(newRow, X, "PriorAuthorizationNumber", string.Empty);

            // Eligibility dates are written only when field 72 has a value at line X, and only the
            // first subvalue of fields 72 to 74 is used.
            if (!String.IsNullOrEmpty(Eligibility.Value(72, X).StringValue))
            {
                string[] eligibilityDate = Eligibility.SubValue(74, X, 1).StringValue.DateFormat(
                    Eligibility.SubValue(73, X, 1).StringValue).Split(new char[] { '-' });

                WriteInLineRow(newRow, X, "EligibilityDateQual", Eligibility.SubValue(72, X, 1).StringValue);
                // A text containing '-' fills both From and To; otherwise From gets the whole text
                // and To is written empty.
                if (eligibilityDate.Length >= 2)
                {
                    WriteInLineRow(newRow, X, "EligibilityDateFrom", eligibilityDate[0]);
                    WriteInLineRow(newRow, X, "EligibilityDateTo", eligibilityDate[1]);
                }
                else
                {
                    WriteInLineRow(newRow, X, "EligibilityDateFrom", eligibilityDate[0]);
                    WriteInLineRow(newRow, X, "EligibilityDateTo", string.Empty);
                }
            }
        }

        #endregion

        #region Delete/Update

        /// <summary>
        /// Delete a header record from SQL. The function will first delete 
        /// all records from details table that connect to this header.
        /// </summary>
        /// <param name="id">ID of the record to be deleted</param>
        /// <returns></returns>
        public bool DeleteHeaderRecord(string id)
        {
            // Deletes the request's detail rows and then its header row, using the column names
            // mapped for EligibilityId and EligRequestID. The id is written as a quoted literal
            // with single quotes doubled, so 12 becomes '12' and a'b becomes 'a''b'. Both
            // dictionaries must map their key column, otherwise neither delete runs. A missing or
            // blank id also stops with false.
            string cmd = string.Empty;

            try
            {
                if (string.IsNullOrWhiteSpace(id))
                {
                    LogEligibility.Instance.WriteTextInLog("Record not deleted. Missing ID.");
                    return false;
                }

                if (!_fields.DictEligHeaderFields.ContainsKey("EligRequestID"))
                {
                    LogEligibility.Instance.LogEvent("Table" + _eligibilityTableName + 
                        " doesn't contain field 'EligRequestID'");
                    return false;
                }

                if (!_fields.DictEligDetailFields.ContainsKey("EligibilityId"))
                {
                    LogEligibility.Instance.LogEvent("Table" + _benefitsTableName + 
                        " doesn't contain field 'EligibilityId'");
                    return false;
                }

                string quotedId = id.Replace("'", "''");
                
                cmd = "DELETE FROM " + _benefitsTableName + 
                        " WHERE " + _fields.DictEligDetailFields["EligibilityId"] + "='" + quotedId + "'";
                // Details are deleted before the header, as the summary requires, and each row
                // count returned by ExecuteCommand is logged.
                int countRecord = ExecuteCommand(cmd, false);
                LogEligibility.Instance.LogEvent(countRecord + " rows deleted from table [" + _benefitsTableName + "].");

                cmd = "DELETE FROM " + _eligibilityTableName + 
                        " WHERE " + _fields.DictEligHeaderFields["EligRequestID"] + "='" + quotedId + "'";
                countRecord = ExecuteCommand(cmd, false);

                LogEligibility.Instance.LogEvent(countRecord + " rows deleted from table [" + _eligibilityTableName + "].");
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.LogEvent(id + " not deleted from database" + ex.Message);
            }

            return true;
        }

        public bool DeleteHeaderRecord(List<string> IDs)
        {
            // Performs the same two-step delete for many IDs at once, with one IN list for each
            // table.
            string cmd = string.Empty;
            string eligibilityID = "";

            try
            {
                if (IDs.Count < 1)
                {
                    LogEligibility.Instance.WriteTextInLog("Record not deleted. Missing ID.");
                    return false;
                }

                if (!_fields.DictEligHeaderFields.ContainsKey("EligRequestID"))
                {
                    LogEligibility.Instance.LogEvent("Table" + _eligibilityTableName +
                        " doesn't contain field 'EligRequestID'");
                    return false;
                }

                if (!_fields.DictEligDetailFields.ContainsKey("EligibilityId"))
                {
                    LogEligibility.Instance.LogEvent("Table" + _benefitsTableName +
                        " doesn't contain field 'EligibilityId'");
                    return false;
                }

                // Joins the IDs with a trailing comma, so 4 and 7 give "4,7,". TrimEnd then strips
                // the trailing commas and spaces to leave "4,7".
                foreach (string x in IDs)
                {
                    eligibilityID = eligibilityID + x + ",";
                }

                eligibilityID = eligibilityID.TrimEnd(new char[] { ',', ' ' }); // remove trailing comma

                // Unlike the single-ID overload, the list goes into the SQL unquoted, so it must
                // pass the character check first.
                if (!IsNumericIdList(eligibilityID))
                {
                    LogEligibility.Instance.WriteTextInLog("Record not deleted. Invalid ID.");
                    return false;
                }

                cmd = "DELETE FROM " + _benefitsTableName +
                        " WHERE " + _fields.DictEligDetailFields["EligibilityId"] + " IN (" + eligibilityID + ")";
                int countRecord = ExecuteCommand(cmd, false);
                LogEligibility.Instance.LogEvent(countRecord + " rows deleted from table [" + _benefitsTableName + "].");

                cmd = "DELETE FROM " + _eligibilityTableName +
                        " WHERE " + _fields.DictEligHeaderFields["EligRequestID"] + " IN (" + eligibilityID + ")";
                countRecord = ExecuteCommand(cmd, false);

                LogEligibility.Instance.LogEvent(countRecord + " rows deleted from table [" + _eligibilityTableName + "].");
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.LogEvent(eligibilityID + " not deleted from database" + ex.Message);
            }

            return true;
        }

        /// <summary>
        /// When a response is received, transaction ID retrieved from the response is
        /// saved for a specific request. Now, with an 271 file, our function will check
        /// in the SQL table if this transaction ID is already available and return all 
        /// information (eligibility requests) linked to this transaction
        /// </summary>
        /// <param name="transactionID">transaction ID</param>
        /// <param name="eligibilityID">ID of an eligibility request</param>
        /// <param name="loop">2000C corresponds to subscriber, 2000D to dependent</param>
        /// <returns></returns>
        public bool Update_Eligibility_with_TRN(string transactionID, string eligibilityID, string loop)
        {
            // Writes transactionID into the first subscriber or dependent trace number column of
            // the header rows listed in eligibilityID, which is a single ID or a comma list. It
            // also sets Status to 1 where Status is mapped. The connection is opened before the
            // try block, and an empty transaction ID returns false without touching the database.
            if (!OpenDataConnection()) return false; // --> .OpenDataConnection()

            string cmd = string.Empty;

            try
            {
                if (string.IsNullOrEmpty(transactionID))
                    return false;

                if (!IsNumericIdList(eligibilityID))
                {
                    LogEligibility.Instance.LogEvent("\tRecords are not updated: invalid ID " + eligibilityID);
                    return false;
                }

                string dependentTraceNumber;
                // Only the exact text loop2000C selects the subscriber column; any other loop
                // value, null included, selects the dependent column.
                if (loop == "loop2000C")
                    dependentTraceNumber = "SubscriberTraceNumber1";
                else
                    dependentTraceNumber = "DependentTraceNumber1";

                // The chosen trace column must be mapped in the header dictionary, since its
                // mapped name is the column the UPDATE sets.
                if (!_fields.DictEligHeaderFields.ContainsKey(dependentTraceNumber))
                {
                    LogEligibility.Instance.LogEvent("Table" + _eligibilityTableName +
                        " doesn't contain field '" + dependentTraceNumber + "'");
                    return false;
                }

                // The transaction ID is quoted with single quotes doubled, while the checked ID
                // list goes in unquoted. Trace A1 with IDs 3,5, for example, gives SET column='A1'
                // and WHERE EligRequestID IN (3,5).
                cmd = "UPDATE " + _eligibilityTableName + " SET " + _fields.DictEligHeaderFields[dependentTraceNumber] +
                    "='" + transactionID.Replace("'", "''") + "'";
                if (_fields.DictEligHeaderFields.ContainsKey("Status")) // adding Status field to UPDATE declaration
                    cmd += ", " + _fields.DictEligHeaderFields["Status"] + "=1";
                cmd += " WHERE EligRequestID IN (" + eligibilityID + ")";

                // Zero affected rows is only logged; the method returns true whatever the count.
                if (ExecuteCommand(cmd, false) == 0)
                    LogEligibility.Instance.LogEvent("\tRecords are not updated: Status was not changed!");
                else
                    LogEligibility.Instance.LogEvent("\tRecord " + eligibilityID + " is updated: TraceNumber assigned to " + transactionID);
            }
            catch (Exception ex)
            {
                // The command text is added to the message only once it has been built, so an
                // error before the UPDATE is assembled reports the exception alone.
                string msg = "Error while updating TraceNumber: " + Environment.NewLine;
                if (cmd != string.Empty) msg += "Command: " + cmd + Environment.NewLine;
                msg += ex.Message;

                LogEligibility.Instance.ErrorMessage(msg, ex.GetType().ToString());
                return false;
            }

            return true;
        }

        #endregion
    }
}
