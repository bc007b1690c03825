/*
 * Builds one eligibility request as a DynamicArray from database rows, keyed by a request ID. The
 * public entry points get the table names either from the caller or from the registry wrapper,
 * then call RequestItemFromSQL. That method reads the request's single header row and writes its
 * mapped columns into fixed fields, values and subvalues of the array. It then writes one value
 * per detail row, and can optionally set two status flags read from the response tables.
 * GetRecords is separate: it checks the configured tables through Initialize and returns the
 * request IDs that a caller's query matches. Column names are looked up through the header and
 * detail dictionaries of DatabaseFieldsEligibility, so any logical field with no mapping or a
 * blank value is skipped.
 */
using DynamicArrayNamespace;
using HIPAABase.Messages;
using HIPAAEligibility.Classes;
using HIPAAUtilities.Database;
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Security.Principal;
using HIPAAUtilities;

namespace HIPAAEligibility.Classes
{
    /// <summary>
    /// One instance holds the table names and field mappings for a run. The result array and the
    /// header table are rebuilt on each RequestItemFromSQL call, so the private helpers are valid
    /// only while that call is running.
    /// </summary>
    class SqlToArray270
    {
        /// <summary>
        /// The array being filled by the current RequestItemFromSQL call; every helper below writes
        /// into it.
        /// </summary>
        private  DynamicArray Eligibility;
        readonly DatabaseEligibility _db;
        /// <summary>
        /// Holds the rows of the header query; the helpers read only Rows[0], so any extra rows
        /// returned for the same ID are ignored.
        /// </summary>
        private DataTable _dataTableEnrollment;
        /// <summary>
        /// Maps logical field names such as "SubscriberID" to actual column names; the header and
        /// detail dictionaries are used as DataRow indexers.
        /// </summary>
        internal DatabaseFieldsEligibility _fields;
        /// <summary>
        /// Set by either SetTableNames overload, or by Initialize through CheckTableName; whichever
        /// ran last is what the queries use.
        /// </summary>
        string _headerTable, _detailTable;
        /// <summary>
        /// Filled only by the registry overload of SetTableNames; if any of them stays blank,
        /// GetMemberAndBenefitsData does nothing.
        /// </summary>
        private string _responseHeaderTable, _requestValidationTable, _membersTable, _benefitsTable;

        /// <summary>
        /// Loads every mapping collection up front, because each Header/FieldLine lookup below uses
        /// ContainsKey on those dictionaries and would find nothing otherwise.
        /// </summary>
        public SqlToArray270(DatabaseEligibility db)
        {
            _db = db;
            _fields = new DatabaseFieldsEligibility();
            _fields.LoadAllCollections();
        }

        /// <summary>
        /// Uses the caller's header and detail table names, and never adds the response flags
        /// because RequestItemFromSQL gets the default false.
        /// </summary>
        public static DynamicArray GetRequest(DatabaseEligibility db, string ID, string headerTable, string detailTable) {
            SqlToArray270 sqlToArray = new SqlToArray270(db);
            sqlToArray.SetTableNames(headerTable, detailTable);
            return sqlToArray.RequestItemFromSQL(ID);
        }
        /// <summary>
        /// Takes every table name from the registry and asks for the two response flags in field
        /// 120 as well. If the registry wrapper is null, no names are set and the result is null.
        /// </summary>
        public static DynamicArray GetRequestWithEligibilityInfo(DatabaseEligibility db, string ID) {
            SqlToArray270 sqlToArray = new SqlToArray270(db);
            sqlToArray.SetTableNames();
            return sqlToArray.RequestItemFromSQL(ID, true);
        }
         /// <summary>
         /// Returns null if no header table is set or the provider cannot create a command or
         /// adapter. Returns an empty array with no ItemID if the ID has no header row. Otherwise
         /// it fills the header fields first, then the detail lines, then the optional flags, so
         /// the flags written last land on top of the line data in field 120.
         /// </summary>
         public DynamicArray RequestItemFromSQL(string ID, bool includeEligibilityInfo = false) {
            // Guards against calling before SetTableNames; the constructor alone leaves the names
            // unset.
            if (string.IsNullOrEmpty(_headerTable))
            {
                return null;
            }
            try
            {
                // read header data
                DbCommand cmd = _db.provider.CreateCommand();
                // These null checks return without touching Eligibility, so the previous call's
                // array is not reset in this case.
                if (cmd == null)
                {
                    return null;
                }
                cmd.Connection = _db.CurrentConnection;
                // Embedded quotes in the ID are doubled by SqlQuote, so an ID such as O'Neil
                // becomes O''Neil inside the literal.
                cmd.CommandText = "Select * from " + _headerTable + " where EligRequestID ='" + SqlQuote(ID) + "'";

                DbDataAdapter adap = _db.provider.CreateDataAdapter();
                if (adap == null)
                {
                    return null;
                }
                adap.SelectCommand = cmd;
                _dataTableEnrollment = new DataTable();
                // A new DataTable each call, so rows from an earlier request never leak into
                // HeaderFieldInArray's Rows[0].
                adap.Fill(_dataTableEnrollment);

                Eligibility = new DynamicArray();

                // The caller can tell "not found" from failure: it gets an empty array rather than
                // null, and the message goes to the log.
                if (_dataTableEnrollment.Rows.Count == 0)
                {
                    LogEligibility.Instance.ErrorMessage("Record not found:'" + ID + "'");
                    return Eligibility;
                }

                // ItemID is set only once a row exists; GetHeaderData and GetLineData both depend
                // on Eligibility and _dataTableEnrollment already being assigned above.
                Eligibility.ItemID = ID;
                GetHeaderData();
                GetLineData(ID);
                // The transaction ID comes from the raw header row, not from the field mapping, so
                // it works even if TransactionID is not mapped for export.
                if (includeEligibilityInfo && _dataTableEnrollment.Columns.Contains("TransactionID")) {
                    GetMemberAndBenefitsData(_dataTableEnrollment.Rows[0]["TransactionID"].ToString());
                }
                return Eligibility;
            }
            catch (Exception ex)
            {

                // The error is shown to the user and then rethrown, so callers still see the
                // exception; a failing detail field from FieldLineInArray ends up here too.
                HIPAAMessageBox.ShowError("Error in method ItemFromSQL of Module SqlToArray270. " + ex.Message, ex.GetType().ToString());
                throw;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays one SQL string literal; null input gives
        /// null, which the concatenations turn into an empty literal.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Sets field 120 value 1 to "1" when the latest response for the transaction has member
        /// rows and no request-validation rows. Sets value 2 to "1" when, in addition, the latest
        /// member has benefit rows. Both values start as "0". Any exception is swallowed, so the
        /// flags keep whatever was written before the failure.
        /// </summary>
        private void GetMemberAndBenefitsData(string trnId) {
            try {
                // All five names are required; the caller-supplied overload of SetTableNames
                // leaves four of them null, so this returns before changing anything.
                if (string.IsNullOrWhiteSpace(trnId) || string.IsNullOrWhiteSpace(_requestValidationTable)
                    || string.IsNullOrWhiteSpace(_responseHeaderTable) || string.IsNullOrWhiteSpace(_membersTable)
                    || string.IsNullOrWhiteSpace(_benefitsTable)) {
                    return;
                }
                // Defaults are written before any query, so both flags read "0" unless a later
                // step proves otherwise or a query throws part-way.
                Eligibility.Value(120, 1).StringValue = "0";
                Eligibility.Value(120, 2).StringValue = "0";
                using (DbCommand cmd = _db.provider.CreateCommand()) {
                    using (DbDataAdapter adap = _db.provider.CreateDataAdapter()) {
                        cmd.Connection = _db.CurrentConnection;
                        adap.SelectCommand = cmd;
                        // One command and adapter are reused for all four queries by changing
                        // CommandText before each Fill.
                        cmd.CommandText = "Select ID from " + _responseHeaderTable + " where TransactionId ='" + SqlQuote(trnId) + "'";
                        DataTable tableEligibility = new DataTable();
                        adap.Fill(tableEligibility);
                        int nEligRecords = tableEligibility.Rows.Count;
                        if (nEligRecords > 0) {
                            // Takes the last row returned as the latest response; the query has no
                            // ORDER BY, so "last" is whatever order the database returns.
                            DataRow rowEligibility = tableEligibility.Rows[nEligRecords - 1];

                            cmd.CommandText = "Select ID from " + _membersTable + " where EligibilityID ='" + SqlQuote(rowEligibility["ID"]?.ToString()) + "'";
                            DataTable tableMembership = new DataTable();
                            adap.Fill(tableMembership);
                            int nMembershipRecords = tableMembership.Rows.Count;
                            // The validation check is made only when members exist; with zero
                            // members both flags stay "0".
                            if (nMembershipRecords > 0) {
                                cmd.CommandText = "Select ID from " + _requestValidationTable + " where EligibilityID ='" + SqlQuote(rowEligibility["ID"]?.ToString()) + "'";
                                DataTable tableStc = new DataTable();
                                adap.Fill(tableStc);
                                // Any validation row for the response keeps both flags at "0",
                                // even if members and benefits exist.
                                if (tableStc.Rows.Count == 0) {
                                    Eligibility.Value(120, 1).StringValue = "1";

                                    // As with the response row, only the last member row returned
                                    // is checked for benefits.
                                    DataRow rowMembership = tableMembership.Rows[nMembershipRecords - 1];
                                    cmd.CommandText = "Select ID from " + _benefitsTable + " where MemberID ='" + SqlQuote(rowMembership["ID"].ToString()) + "'";
                                    DataTable tableBenefits = new DataTable();
                                    adap.Fill(tableBenefits);
                                    // For example, one response, two members, no validation rows
                                    // and three benefit rows for the second member give flags "1"
                                    // and "1".
                                    if (tableBenefits.Rows.Count > 0) {
                                        Eligibility.Value(120, 2).StringValue = "1";
                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch {
                //OK to fail
            }
        }

        /// <summary>
        /// Makes sure the header and detail tables exist and are usable before GetRecords queries
        /// them. It returns false and logs a reason at the first failing step. It also overwrites
        /// _headerTable and _detailTable with the names that CheckTableName resolves.
        /// </summary>
        private bool Initialize()
        {
            // The constant and the label are passed to CheckTableName, which fills _headerTable
            // through its out parameter.
            if (!_db.CheckTableName(out _headerTable, EXPORT_TABLE_270, "Eligibility Header"))
            {
                return false;
            }

            // Fewer than two mapped header fields counts as nothing selected for export, and the
            // run stops here.
            if (_fields.DictEligHeaderFields.Count < 2)
            {
                LogEligibility.Instance.ErrorMessage("No fields have been selected for export to database!");
                return false;
            }

            if (!_db.CheckTableName(out _detailTable, EXPORT_TABLE_270_DETAILS, "Eligibility Detail"))
                return false;
            try
            {
                string strSQL;
                // "where 1=0" matches no rows, so running it only checks that the table can be
                // queried; a missing table makes the provider throw.
                strSQL = "SELECT * FROM " + _headerTable + " where 1=0";
                DbCommand cmd = _db.provider.CreateCommand();
                if (cmd == null)
                {
                    LogEligibility.Instance.ErrorMessage("Initialize: can't create command");
                    return false;
                }
                cmd.CommandText = strSQL;
                cmd.Connection = _db.CurrentConnection;
                try
                {
                    // The inner catch turns any failure into a "table not found" message, so
                    // permission or syntax errors are reported the same way.
                    cmd.ExecuteNonQuery();
                }
                catch
                {
                    LogEligibility.Instance.ErrorMessage("Eligibility Header Table not found");
                    return false;
                }
                strSQL = "SELECT * FROM " + _detailTable + " where 1=0";
                cmd.CommandText = strSQL;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch
                {
                    LogEligibility.Instance.ErrorMessage("Eligibility Details Table not found");
                    return false;
                }
                cmd.Dispose();

            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Returns the EligRequestID of every row matched by the caller's query, with recordsCount
        /// set to the row count. Returns null if Initialize fails, the query cannot be prepared, or
        /// an exception occurs. Returns an empty list when nothing matches. recordsCount is 0 on
        /// every failure path.
        /// </summary>
        public List<string> GetRecords(string queryString, out int recordsCount)
        {
            recordsCount = 0;
            if (!Initialize())
            {
                return null;
            }
            const string IDColumnName = "EligRequestID"; 
            try {
                // Lists which of these columns, plus the ID column, actually exist in the header
                // mapping, for the query rewrite below.
                List<string> headerFields = SqlFieldsHelper.ExistingColumns(_fields.DictEligHeaderFields, new string[] { "ReceiverID", "SubscriberID", "SubscriberName", IDColumnName }, "ID");
                // The query string is passed by reference and may be rewritten to include the ID
                // column and an ordering; a false result ends the call with null.
                if (!SqlFieldsHelper.AddIdAndOrderByToQuery(LogEligibility.Instance, headerFields, ref queryString, IDColumnName)) {
                    return null;
                }
                var ulArrayList = new List<string>();
                using (DbCommand cmd = _db.provider.CreateCommand())
                {
                    if (cmd == null)
                    {
                        LogEligibility.Instance.ErrorMessage("Read from database: can't create command object");
                        return null;
                    }
                    cmd.Connection = _db.CurrentConnection;
                    cmd.CommandText = queryString;

                    using (DbDataAdapter adap = _db.provider.CreateDataAdapter())
                    {
                        if (adap == null)
                        {
                            LogEligibility.Instance.ErrorMessage("Read from database: can't create adapter object");
                            cmd.Dispose();
                            return null;
                        }
                        adap.SelectCommand = cmd;
                        DataTable dTable = new DataTable();
                        // The schema is loaded before the rows so that the column types follow the
                        // database rather than being inferred from the data.
                        adap.FillSchema(dTable, SchemaType.Mapped);
                        adap.Fill(dTable);

                        recordsCount = dTable.Rows.Count;

                        // No matches is logged as an error but still gives an empty, non-null
                        // list, so callers must check both null and Count.
                        if (recordsCount <= 0)
                        {
                            LogEligibility.Instance.ErrorMessage("Found no records.");
                            return ulArrayList;
                        }

                        // Each ID is returned as text via ToString; a DBNull ID becomes an empty
                        // string in the list.
                        foreach (DataRow row in dTable.Rows)
                        {
                            string str = row[IDColumnName].ToString();
                            ulArrayList.Add(str);
                        }
                    }
                }

                return ulArrayList;
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex.Message, ex.GetType().ToString());
                return null;
            }


        }

        /// <summary>
        /// Sets only the two request tables; the response tables keep any earlier values, or stay
        /// null on a new instance.
        /// </summary>
        public void SetTableNames(string headerTable, string detailTable) {
            _headerTable = headerTable;
            _detailTable = detailTable;
        }
        /// <summary>
        /// Reads all six table names from the registry wrapper; a missing wrapper leaves every name
        /// unchanged.
        /// </summary>
        public void SetTableNames() {
            RegistryEligibility reg = RegistryEligibility.GetRegistryWrapper();
            if (reg != null) {
                _headerTable = reg["EligRequestHeader"].ToString();
                _detailTable = reg["EligRequestDetail"].ToString();
                _membersTable = reg["EligResponseMembers"].ToString();
                _benefitsTable = reg["EligResponseBenefits"].ToString();
                _responseHeaderTable = reg["EligResponseHeader"].ToString();
                _requestValidationTable = reg["EligRequestValidation"].ToString();
            }
        }

        /// <summary>
        /// Copies each mapped, non-blank header column into its fixed position in Eligibility. The
        /// order matters, because several positions are written twice: field 3 is cleared after its
        /// version value is saved, and fields 6, 7 and 8 are overwritten later by the GS columns
        /// when those are non-blank.
        /// </summary>
        private void GetHeaderData()
        {
            HeaderFieldInArray("FileName", Eligibility.Field(13), "");
            HeaderFieldInArray("TradingPartnerID", Eligibility.Field(2), "");
            HeaderFieldInArray("TradingPartnerIDQual", Eligibility.Field(1), "");
            HeaderFieldInArray("AppReceiverID", Eligibility.Field(6), "");
            // HeaderIconv reads the raw column into the position, then stores it again through
            // Eligibility.Iconv with the given conversion code.
            HeaderIconv("FileDate", "D", 7);
            HeaderIconv("FileTime", "MT", 8);
            HeaderIconv("ProcessDate", "D", 9);
            HeaderIconv("ProcessTime", "MT", 10);

            // The version is copied to HandlerEligibility.version, and field 3 is then emptied so
            // that InterchangeReceiverIDType can reuse it further down.
            if (HeaderFieldInArray("Version", Eligibility.Field(3), ""))
            {
                HandlerEligibility.version = Eligibility.Field(3).StringValue;
                Eligibility.Field(3).StringValue = "";
            }
            HeaderFieldInArray("PurposeCode", Eligibility.Field(11), "");
            HeaderFieldInArray("TransactionID", Eligibility.Field(12), "");
            HeaderFieldInArray("SourceEntityID", Eligibility.Field(19), "");

            // Name parts go to values 1 to 6 of a single field; the same layout is used for the
            // receiver, the subscriber and the dependent.
            HeaderFieldInArray("SourceName", Eligibility.Value(20, 1), "");
            HeaderFieldInArray("SourceFirstName", Eligibility.Value(20, 2), "");
            HeaderFieldInArray("SourceMiddleName", Eligibility.Value(20, 3), "");
            HeaderFieldInArray("SourceSuffix", Eligibility.Value(20, 4), "");
            HeaderFieldInArray("SourceIDQual", Eligibility.Value(20, 5), "");
            HeaderFieldInArray("SourceID", Eligibility.Value(20, 6), "");
            //Receiver Section
            HeaderFieldInArray("ReceiverEntityID", Eligibility.Field(27), "");

            HeaderFieldInArray("ReceiverName", Eligibility.Value(28, 1), "");
            HeaderFieldInArray("ReceiverFirstName", Eligibility.Value(28, 2), "");
            HeaderFieldInArray("ReceiverMiddleName", Eligibility.Value(28, 3), "");
            HeaderFieldInArray("ReceiverSuffix", Eligibility.Value(28, 4), "");
            HeaderFieldInArray("ReceiverIDQual", Eligibility.Value(28, 5), "");
            HeaderFieldInArray("ReceiverID", Eligibility.Value(28, 6), "");

            //Up to 3 other identifiers could be used
            int o = 1;
            // o counts filled slots, so the other IDs are packed together. If only qualifiers 2
            // and 3 are set, they go to values 1 and 2. An ID is written only when its qualifier
            // is non-blank.
            if (HeaderFieldInArray("ReceiverOtherIDQual1", Eligibility.Value(29, o), ""))
            {
                HeaderFieldInArray("ReceiverOtherID1", Eligibility.Value(30, o), "");
                o++;
            }
            if (HeaderFieldInArray("ReceiverOtherIDQual2", Eligibility.Value(29, o), ""))
            {
                HeaderFieldInArray("ReceiverOtherID2", Eligibility.Value(30, o), "");
                o++;
            }
            if (HeaderFieldInArray("ReceiverOtherIDQual3", Eligibility.Value(29, o), ""))
            {
                HeaderFieldInArray("ReceiverOtherID3", Eligibility.Value(30, o), "");
            }

            HeaderFieldInArray("ReceiverAddress1", Eligibility.Value(31, 1), "");
            HeaderFieldInArray("ReceiverAddress2", Eligibility.Value(31, 2), "");

            HeaderFieldInArray("ReceiverCity", Eligibility.Value(32, 1), "");
            HeaderFieldInArray("ReceiverState", Eligibility.Value(32, 2), "");
            HeaderFieldInArray("ReceiverZip", Eligibility.Value(32, 3), "");
            HeaderFieldInArray("ReceiverCountry", Eligibility.Value(32, 4), "");
            HeaderFieldInArray("ReceiverSubdivision", Eligibility.Value(32, 5), "");

            HeaderFieldInArray("RecieverContact", Eligibility.Value(35, 1), "");

            // Each contact method present takes the next subvalue of value 1 in field 37, with its
            // two-letter code at the same subvalue in field 36. If phone and email are present,
            // phone goes to subvalue 1 with "TE" and email to subvalue 2 with "EM".
            o = 1;
            if (HeaderFieldInArray("ReceiverTelefone", Eligibility.SubValue(37, 1, o), ""))
            {
                Eligibility.SubValue(36, 1, o).StringValue = "TE";
                o++;
            }
            if (HeaderFieldInArray("ReceiverExtension", Eligibility.SubValue(37, 1, o), ""))
            {
                Eligibility.SubValue(36, 1, o).StringValue = "EX";
                o++;
            }
            if (HeaderFieldInArray("ReceiverEmail", Eligibility.SubValue(37, 1, o), ""))
            {
                Eligibility.SubValue(36, 1, o).StringValue = "EM";
                o++;
            }
            int i2 = 1;
            // o equals 3 only when exactly two of phone, extension and email were written. In that
            // case the fax starts value 2 at subvalue 1. Otherwise it takes subvalue o of value 1,
            // for example subvalue 4 when all three were written.
            if (o == 3)
            {
                o = 1;
                i2 = 2;
            }
            // If there is no fax column value, field 36 gets no "FX" code, so the contact codes
            // always match the numbers actually written.
            if (HeaderFieldInArray("ReceiverFax", Eligibility.SubValue(37, i2, o), ""))
            {
                Eligibility.SubValue(36, i2, o).StringValue = "FX";

            }
            HeaderFieldInArray("ReceiverProviderCode", Eligibility.Field(38), "");
            HeaderFieldInArray("ReceiverProviderTaxonomy", Eligibility.Field(39), "");
            //Subscriber Section
            HeaderFieldInArray("SubscriberName", Eligibility.Value(43, 1), "");
            HeaderFieldInArray("SubscriberFirstName", Eligibility.Value(43, 2), "");
            HeaderFieldInArray("SubscriberMiddleName", Eligibility.Value(43, 3), "");
            HeaderFieldInArray("SubscriberSuffix", Eligibility.Value(43, 4), "");
            HeaderFieldInArray("SubscriberIDQual", Eligibility.Value(43, 5), "");
            HeaderFieldInArray("SubscriberID", Eligibility.Value(43, 6), "");

            o = 1;
            // Unlike the receiver other IDs, these are not packed: column number o always goes to
            // value o, so a blank qualifier 1 leaves value 1 empty.
            for (o = 1; o <= 3; o++)//could be up to 3 rows
            {
                HeaderFieldInArray("SubscriberOtherIDQual" + o.ToString(), Eligibility.Value(49, o), "");
                HeaderFieldInArray("SubscriberOtherID" + o.ToString(), Eligibility.Value(50, o), "");
            }

            HeaderFieldInArray("SubscriberAddress1", Eligibility.Value(51, 1), "");
            HeaderFieldInArray("SubscriberAddress2", Eligibility.Value(51, 2), "");

            HeaderFieldInArray("SubscriberCity", Eligibility.Value(52, 1), "");
            HeaderFieldInArray("SubscriberState", Eligibility.Value(52, 2), "");
            HeaderFieldInArray("SubscriberZip", Eligibility.Value(52, 3), "");
            HeaderFieldInArray("SubscriberCountry", Eligibility.Value(52, 4), "");
            HeaderFieldInArray("SubscriberSubdivision", Eligibility.Value(52, 5), "");

            HeaderFieldInArray("SubscriberProviderCode", Eligibility.Field(55), "");
            HeaderFieldInArray("SubscriberProviderIDQual", Eligibility.Field(56), "");
            HeaderFieldInArray("SubscriberProviderTaxonomy", Eligibility.Field(57), "");

            HeaderFieldInArray("SubscriberSex", Eligibility.Field(59), "");
            HeaderIconv("SubscriberBirthDate", "D", 58);

            HeaderFieldInArray("SubscriberisPatient", Eligibility.Field(60), "");

            // The relationship and birth sequence go to different positions depending on the
            // subscriber-is-patient column. Only the exact text "N" picks fields 92 and 93;
            // anything else, including blank, uses field 61.
            if (Eligibility.Field(60).StringValue == "N")
            {
                HeaderFieldInArray("RelationshipToSubscriber", Eligibility.Value(92, 1), "");
                HeaderFieldInArray("BirthSequenceNumber", Eligibility.Field(93), "");

            }
            else
            {
                HeaderFieldInArray("RelationshipToSubscriber", Eligibility.Value(61, 1), "");
                HeaderFieldInArray("BirthSequenceNumber", Eligibility.Value(61, 2), "");
            }

            // Value 64 first holds the from date and value 63 the to date. If a to date exists, 64
            // becomes "from-to" and 63 is replaced by "RD8". Otherwise 63 is set to "D8". A
            // qualifier with no date columns still gets "D8".
            for (o = 1; o <= 2; o++)
            {
                if (HeaderFieldInArray("SubscriberDateQual" + o.ToString(), Eligibility.Value(62, o), ""))
                {
                    DateEligibilityInArray("SubscriberDateFrom" + o.ToString(), Eligibility.Value(64, o));
                    if (DateEligibilityInArray("SubscriberDateTo" + o.ToString(), Eligibility.Value(63, o)))
                    {
                        // Both parts are already eight-digit yyyyMMdd strings from DateInArray, so
                        // the result is two such strings joined by a hyphen.
                        string str = Eligibility.Value(64, o).StringValue + "-" + Eligibility.Value(63, o).StringValue;
                        Eligibility.Value(64, o).StringValue = str;
                        Eligibility.Value(63, o).StringValue = "RD8";
                    }
                    else
                    {
                        Eligibility.Value(63, o).StringValue = "D8";
                    }
                }
            }

            //Dependent Section
            HeaderFieldInArray("DependentName", Eligibility.Value(75, 1), "");
            HeaderFieldInArray("DependentFirstName", Eligibility.Value(75, 2), "");
            HeaderFieldInArray("DependentMiddleName", Eligibility.Value(75, 3), "");
            HeaderFieldInArray("DependentSuffix", Eligibility.Value(75, 4), "");
            HeaderFieldInArray("DependentIDQual", Eligibility.Value(75, 5), "");
            HeaderFieldInArray("DependentID", Eligibility.Value(75, 6), "");
            o = 1;

            for (o = 1; o <= 3; o++)//could be up to 3 rows
            {
                HeaderFieldInArray("DependentOtherIDQual" + o.ToString(), Eligibility.Value(81, o), "");
                HeaderFieldInArray("DependentOtherID" + o.ToString(), Eligibility.Value(82, o), "");
            }

            HeaderFieldInArray("DependentAddress1", Eligibility.Value(83, 1), "");
            HeaderFieldInArray("DependentAddress2", Eligibility.Value(83, 2), "");

            HeaderFieldInArray("DependentCity", Eligibility.Value(84, 1), "");
            HeaderFieldInArray("DependentState", Eligibility.Value(84, 2), "");
            HeaderFieldInArray("DependentZip", Eligibility.Value(84, 3), "");
            HeaderFieldInArray("DependentCountry", Eligibility.Value(84, 4), "");
            HeaderFieldInArray("DependentSubdivision", Eligibility.Value(84, 5), "");


            HeaderFieldInArray("DependentProviderCode", Eligibility.Field(87), "");
            HeaderFieldInArray("DependentProviderIDQual", Eligibility.Field(88), "");
            HeaderFieldInArray("DependentProviderTaxonomy", Eligibility.Field(89), "");

            HeaderFieldInArray("DependentSex", Eligibility.Field(91), "");
            HeaderIconv("DependentBirthDate", "D", 90);

            for (o = 1; o <= 2; o++)
            {
                if (HeaderFieldInArray("DependentDateQual" + o.ToString(), Eligibility.Value(94, o), ""))
                {
                    DateEligibilityInArray("DependentDateFrom" + o.ToString(), Eligibility.Value(96, o));
                    if (DateEligibilityInArray("DependentDateTo" + o.ToString(), Eligibility.Value(95, o)))
                    {
                        string str = Eligibility.Value(96, o).StringValue + "-" + Eligibility.Value(95, o).StringValue;
                        Eligibility.Value(96, o).StringValue = str;
                        Eligibility.Value(95, o).StringValue = "RD8";
                    }
                    else
                    {
                        Eligibility.Value(95, o).StringValue = "D8";
                    }
                }
            }

            // Subscriber traces keep their row number as the value of field 40, with "2000C" in
            // subvalue 1 and the trace number, entity ID and additional ID in subvalues 2 to 4.
            for (o = 1; o <= 2; o++)//could be up to 2 rows
            {
                if (HeaderFieldInArray("SubscriberTraceNumber" + o.ToString(), Eligibility.SubValue(40, o, 2), ""))
                {
                    Eligibility.SubValue(40, o, 1).StringValue = "2000C";
                    HeaderFieldInArray("SubscriberTraceEntityID" + o.ToString(), Eligibility.SubValue(40, o, 3), "");
                    HeaderFieldInArray("SubscriberTraceAddiID" + o.ToString(), Eligibility.SubValue(40, o, 4), "");
                }
            }
            for (o = 1; o <= 2; o++)//could be up to 2 rows
            {
                // Each dependent trace goes to one new value of field 40, so these come after any
                // subscriber traces written above at values 1 and 2 and never overwrite them.
                int traceValue = Eligibility.Field(40).count + 1;
                if (HeaderFieldInArray("DependentTraceNumber" + o.ToString(), Eligibility.SubValue(40, traceValue, 2), ""))
                {
                    Eligibility.SubValue(40, traceValue, 1).StringValue = "2000D";
                    HeaderFieldInArray("DependentTraceEntityID" + o.ToString(), Eligibility.SubValue(40, traceValue, 3), "");
                    HeaderFieldInArray("DependentTraceAddiID" + o.ToString(), Eligibility.SubValue(40, traceValue, 4), "");
                }
            }

            // The eight diagnosis slots are positional: each code is written only when its
            // qualifier is non-blank, and always at the same value number as that qualifier.
            for (o = 1; o <= 8; o++)//could be up to 8 rows
            {
                if (HeaderFieldInArray("DiagQual" + o.ToString(), Eligibility.Value(97, o), ""))
                {
                    HeaderFieldInArray("Diag" + o.ToString(), Eligibility.Value(98, o), "");
                }

            }

            //ISA Section
            HeaderFieldInArray("AuthInfoType", Eligibility.Value(151, 1), "");
            HeaderFieldInArray("AuthInfo", Eligibility.Value(151, 2), "");
            HeaderFieldInArray("SecurityInfoType", Eligibility.Value(151, 3), "");
            HeaderFieldInArray("SecurityInfo", Eligibility.Value(151, 4), "");
            // Field 3 was emptied after the version was saved above, so this now holds the
            // interchange receiver ID type when that column is non-blank.
            HeaderFieldInArray("InterchangeReceiverIDType", Eligibility.Field(3), "");
            HeaderFieldInArray("InterchangeReceiverID", Eligibility.Field(4), "");
            HeaderFieldInArray("InterchangeDate", Eligibility.Value(151, 5), "");
            HeaderFieldInArray("InterchangeTime", Eligibility.Value(151, 6), "");
            HeaderFieldInArray("InterchangeControlNo", Eligibility.Value(151, 9), "");
            HeaderFieldInArray("AckRequested", Eligibility.Value(151, 10), "");

            //GS Section
            HeaderFieldInArray("AppSenderCode", Eligibility.Field(5), "");
            HeaderFieldInArray("AppRecieverCode", Eligibility.Field(6), "");


            // Fields 7 and 8 may already hold the converted file date and time; non-blank group
            // creation values are written over them unconverted.
            HeaderFieldInArray("GroupControlNo", Eligibility.Field(152), "");
            HeaderFieldInArray("GroupCreationDate", Eligibility.Field(7), "");
            HeaderFieldInArray("GroupCreationTime", Eligibility.Field(8), "");

            //ST Section

            HeaderFieldInArray("TransactionSetControlNo", Eligibility.Field(153), "");


        }

        private const string EXPORT_TABLE_270 = "EligRequestHeader";
        private const string EXPORT_TABLE_270_DETAILS = "EligRequestDetail";

        /// <summary>
        /// Reads every detail row whose EligibilityID equals the request ID. Row r fills value r+1
        /// of each detail field, so the first row is value 1. With no detail rows the line fields
        /// stay empty. Unlike the header helpers, a failing field read throws out of here and ends
        /// the request.
        /// </summary>
        private void GetLineData(string ID)
        {
            DbCommand cmd = _db.provider.CreateCommand();
            cmd.Connection = _db.CurrentConnection;
            cmd.CommandText = "Select * from " + _detailTable + " where EligibilityID ='" + SqlQuote(ID) + "'";
            DbDataAdapter adap = _db.provider.CreateDataAdapter();
            adap.SelectCommand = cmd;
            DataTable dTable = new DataTable();
            adap.Fill(dTable);

            for (int r = 0; r < dTable.Rows.Count; r++)
            {
                DataRow row = dTable.Rows[r];
                int iParam = r + 1;

                //EQ00 Loop
                if (!FieldLineInArray(row, "ServiceTypeCode", Eligibility.Value(65, iParam), ""))
                {
                    // A blank service type is written as a single space, so every detail row
                    // leaves a non-empty value in field 65 at its own position.
                    Eligibility.Value(65, iParam).StringValue = " ";
                }
                FieldLineInArray(row, "ProcedureIDQual", Eligibility.SubValue(66, iParam, 1), "");
                FieldLineInArray(row, "ProcedureID", Eligibility.SubValue(66, iParam, 2), "");
                FieldLineInArray(row, "Modifier1", Eligibility.SubValue(66, iParam, 3), "");
                FieldLineInArray(row, "Modifier2", Eligibility.SubValue(66, iParam, 4), "");
                FieldLineInArray(row, "Modifier3", Eligibility.SubValue(66, iParam, 5), "");
                FieldLineInArray(row, "Modifier4", Eligibility.SubValue(66, iParam, 6), "");
                FieldLineInArray(row, "CoverageLevel", Eligibility.Value(67, iParam), "");

                FieldLineInArray(row, "DiagnosisCodePointer1", Eligibility.SubValue(120, iParam, 1), "");
                FieldLineInArray(row, "DiagnosisCodePointer2", Eligibility.SubValue(120, iParam, 2), "");
                FieldLineInArray(row, "DiagnosisCodePointer3", Eligibility.SubValue(120, iParam, 3), "");
                FieldLineInArray(row, "DiagnosisCodePointer4", Eligibility.SubValue(120, iParam, 4), "");

                IconvLine(row, "SpentDownAmount", "MR2", 69, iParam);
                IconvLine(row, "BilledAmount", "MR2", 122, iParam);

                // "ZZ" is written as the qualifier in field 70 only when a facility type code
                // exists for this row.
                if (FieldLineInArray(row, "FacilityTypeCode", Eligibility.SubValue(71, iParam, 1), ""))
                {
                    Eligibility.SubValue(70, iParam, 1).StringValue = "ZZ";
                }
                // Packs the referral and prior-authorization numbers into subvalues of field 124,
                // with codes "9F" and "G1" in field 123. With only a prior authorization, it takes
                // subvalue 1.
                int secondFieldPos = 1;

                if (FieldLineInArray(row, "ReferralNumber", Eligibility.SubValue(124, iParam, secondFieldPos),""))
                {
                    Eligibility.SubValue(123, iParam, secondFieldPos).StringValue = "9F";
                    secondFieldPos++;
                }

                if (FieldLineInArray(row, "PriorAuthorizationNumber", Eligibility.SubValue(124, iParam, secondFieldPos), "" ))
                {
                    Eligibility.SubValue(123, iParam, secondFieldPos).StringValue="G1";
                }
                // Same range rule as the header dates, but here the to date is first written one
                // level deeper, as text value 2 under subvalue 1 of field 74.
                if (FieldLineInArray(row, "EligibilityDateQual", Eligibility.SubValue(72, iParam, 1), "" ))
                {
                    DateDetailsInArray(row, "EligibilityDateFrom", Eligibility.SubValue(74, iParam, 1));
                    if (DateDetailsInArray(row, "EligibilityDateTo", Eligibility.TextValue(74, iParam, 1, 2)))
                    {
                        // The replace swaps the Unidata.TM delimiter between the from and to text
                        // values for a hyphen, so subvalue 1 ends up as "from-to" before 73
                        // becomes "RD8".
                        Eligibility.SubValue(74, iParam, 1).StringValue = Eligibility.SubValue(74, iParam, 1).StringValue.Replace(Unidata.TM, "-");
                        Eligibility.SubValue(73, iParam, 1).StringValue = "RD8";
                    }
                    else
                    {
                        Eligibility.SubValue(73, iParam, 1).StringValue = "D8";
                    }
                }
            }

        }


        /// <summary>
        /// The params array is the position path. For example, HeaderIconv("FileDate", "D", 7)
        /// reads the column into field 7 and then converts that text back into field 7. Nothing is
        /// converted when the column is unmapped or blank.
        /// </summary>
        private void HeaderIconv(string CurrentField, string value, params int[] fields) {
            DynamicArrayElement arrayElement = new DynamicArrayElement(Eligibility, fields);
            if (HeaderFieldInArray(CurrentField, arrayElement, "") && arrayElement.StringValue != "") {
                Eligibility.Iconv(arrayElement.StringValue, value, fields);
            }
        }


        /// <summary>
        /// Detail-row version of HeaderIconv. For example, ("SpentDownAmount", "MR2", 69, iParam)
        /// converts the amount into value iParam of field 69.
        /// </summary>
        private void IconvLine(DataRow row, string CurrentField, string value, params int[] fields) {
            DynamicArrayElement arrayElement = new DynamicArrayElement(Eligibility, fields);
            if (FieldLineInArray(row, CurrentField, arrayElement, "") && arrayElement.StringValue != "") {
                Eligibility.Iconv(arrayElement.StringValue, value, fields);
            }
        }

        /// <summary>
        /// Copies the trimmed header column into the element and returns true only when the field
        /// is mapped and non-blank. Passing a non-empty value writes that text instead of the
        /// column. Errors are shown and give false, so header processing continues.
        /// </summary>
        private  bool HeaderFieldInArray(string CurrentField, DynamicArrayElement arrayElement, string value="")
        {
            try
            {
                if (_fields.DictEligHeaderFields.ContainsKey(CurrentField))
                {
                    // Always the first row of the header query; RequestItemFromSQL stops early
                    // when there are none, so the row exists whenever this runs.
                    DataRow row = _dataTableEnrollment.Rows[0];
                    // A DBNull column gives an empty string through ToString, so it is treated as
                    // blank here rather than by the null test.
                    if (row[_fields.DictEligHeaderFields[CurrentField]] != null && row[_fields.DictEligHeaderFields[CurrentField]].ToString().Trim() != "")
                    {
                        arrayElement.StringValue = value=="" ? row[_fields.DictEligHeaderFields[CurrentField]].ToString().Trim():value;
                        return true;
                    }
                }
                return false;
            }
            catch (Exception exception)
            {
                ErrorMessageRead(CurrentField, exception);
            }
            return false;
        }

        /// <summary>
        /// Shows a read error for one field; whether processing continues depends on the caller,
        /// since the header and detail readers treat it differently.
        /// </summary>
        private static void ErrorMessageRead(string currentField, Exception ex)
        {
            HIPAAMessageBox.ShowError("Error trying read field '" + currentField + "'. " + ex.Message, ex.GetType().ToString());
        }

        /// <summary>
        /// Same rule as HeaderFieldInArray but for a detail row. It rethrows after showing the
        /// error, so one bad detail column ends the whole RequestItemFromSQL call.
        /// </summary>
        private bool FieldLineInArray(DataRow row, string CurrentField, DynamicArrayElement arrayElement,string value="")
        {
            try
            {
                if (_fields.DictEligDetailFields.ContainsKey(CurrentField) && row[_fields.DictEligDetailFields[CurrentField]] != null && row[_fields.DictEligDetailFields[CurrentField]].ToString().Trim() != "")
                {
                    arrayElement.StringValue = value=="" ? row[_fields.DictEligDetailFields[CurrentField]].ToString().Trim():value;
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                ErrorMessageRead(CurrentField, exception);
                throw;
            }
        }

        /// <summary>
        /// Date variant for the header row; DateInArray already catches its own errors, so this
        /// catch is reached mainly if reading Rows[0] itself fails.
        /// </summary>
        private  bool DateEligibilityInArray(string CurrentField, DynamicArrayElement arrayElement)
        {
            try
            {
                DataRow row = _dataTableEnrollment.Rows[0];
                return DateInArray(_fields.DictEligHeaderFields, row, CurrentField, arrayElement);
            }
            catch (Exception exception)
            {
                ErrorMessageRead(CurrentField, exception);
            }
            return false;
        }
        /// <summary>
        /// Date variant for one detail row, using the detail field dictionary.
        /// </summary>
        private bool DateDetailsInArray(DataRow row, string CurrentField, DynamicArrayElement arrayElement)
        {
            try
            {
                return DateInArray(_fields.DictEligDetailFields, row, CurrentField, arrayElement);
            }
            catch (Exception exception)
            {
                ErrorMessageRead(CurrentField, exception);
            }
            return false;
        }

        /// <summary>
        /// Returns true whenever the mapped column is non-blank, even if it does not parse as a
        /// date. In that case the element is left unchanged, so the caller's range logic may join
        /// or label an empty value.
        /// </summary>
        private bool DateInArray(Dictionary<string, string> dictTable, DataRow row, string CurrentField, DynamicArrayElement arrayElement)
        {
            try
            {
                if (dictTable.ContainsKey(CurrentField) && row[dictTable[CurrentField]] != null && row[dictTable[CurrentField]].ToString().Trim() != "")
                {
                    DateTime date;
                    // Only a successful parse other than DateTime.MinValue is written, as eight
                    // digits in year-month-day order; parsing follows the current culture.
                    if (DateTime.TryParse(row[dictTable[CurrentField]].ToString().Trim(), out date) && date != DateTime.MinValue)
                    {
                        arrayElement.StringValue = date.ToString("yyyyMMdd");
                    }

                    // true means "the column had a value", not "a date was written"; the RD8/D8
                    // choice above relies on this.
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                HIPAAMessageBox.ShowError("Error trying write field '" + CurrentField + "'. " + exception.Message, exception.GetType().ToString());
            }
            return false;
        }
        
    }
}
