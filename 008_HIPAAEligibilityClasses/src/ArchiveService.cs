/*
 * Moves eligibility rows dated on or before a cutoff out of the source database and into archive
 * tables in a separate archive database, and can create those archive tables by copying the source
 * tables' columns. It handles three groups: TRANS_LOG with its TRANS_LOG_ERRORS and RealTime_Log
 * rows, request headers with their details, and response headers with their members, benefits and
 * validations. Each archive run works in batches. It reads a page of parent rows, fetches their
 * child rows by key, turns every row into INSERT text for the archive and DELETE text for the
 * source, and runs both sets inside one transaction per connection. The async variants run on the
 * thread pool, report running counts through an optional callback and stop between batches when
 * the matching Stop flag is set. The ForCmd variants use a fixed batch of 50 and log failures
 * instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Globalization;
using System.Threading.Tasks;
using HIPAAUtilities;
using System.Data;
using System.Linq;
using HIPAABase;
using ManagedAesWrapper;

namespace HIPAAEligibility.Classes
{
    /// <summary>
    /// Holds the registry wrapper and three stop flags; every database connection it opens is local
    /// to a single helper call and is closed or disposed before that call returns.
    /// </summary>
    public class ArchiveService
    {
        /// <summary>
        /// Indexed by value name to look up configured table names; returns null for a missing
        /// name, which is why most lookups below use ?. or an explicit null check.
        /// </summary>
        private readonly RegistryEligibility _reg;
        /// <summary>
        /// Read at the top of each batch iteration inside ArchiveRequests. Setting it from another
        /// thread ends the loop before the next batch, while the batch already running still
        /// completes and commits.
        /// </summary>
        public bool StopRequestArchive { get; set; }
        /// <summary>
        /// Same role as StopRequestArchive, but for the batch loop in ArchiveResponses.
        /// </summary>
        public bool StopResponseArchive { get; set; }
        /// <summary>
        /// Checked by both loops in ArchiveTransLogs, so setting it also skips the second pass over
        /// the 'NoPayloadId' realtime rows.
        /// </summary>
        public bool StopLogsArchive { get; set; }

        public ArchiveService()
        {
            // The wrapper is fetched once per service instance and reused by every method that
            // reads table names through the indexer.
            _reg = RegistryEligibility.GetRegistryWrapper();
        }

        /// <summary>
        /// Creates the three log archive tables, using names supplied by the caller rather than
        /// read from the registry. It checks all three names first so that a blank name fails
        /// before any table is created.
        /// </summary>
        public void CreateTransLogArchiveTables(string transLogArchiveTableName, string transLogErrorArchiveTableName, string realtimeLogArchiveTableName)
        {
            if (string.IsNullOrWhiteSpace(transLogArchiveTableName))
                throw new Exception("Please fill Trans Log table name in Archive Setup");

            if (string.IsNullOrWhiteSpace(transLogErrorArchiveTableName))
                throw new Exception("Please fill Trans Log Error table name in Archive Setup");

            if (string.IsNullOrWhiteSpace(realtimeLogArchiveTableName))
                throw new Exception("Please fill Realtime Log table name in Archive Setup");

            // The source log table names are fixed here, while the request and response source
            // names come from the registry.
            string transLogTableName = "TRANS_LOG";
            string transLogErrorTableName = "TRANS_LOG_ERRORS";
            string realtimeLogTableName = "RealTime_Log";

            // For TRANS_LOG, CreateTableFromExistingTable gives the ID key a VARCHAR(200) type
            // instead of BIGINT. A destination table that already exists is left as it is.
            CreateTableFromExistingTable(transLogTableName, transLogArchiveTableName, "ID");
            CreateTableFromExistingTable(transLogErrorTableName, transLogErrorArchiveTableName, "ID");
            CreateTableFromExistingTable(realtimeLogTableName, realtimeLogArchiveTableName, "ID");
        }

        /// <summary>
        /// Checks that the registry names both source request tables and that both archive names
        /// are filled in, then copies each source table's columns into a new archive table with its
        /// own primary key.
        /// </summary>
        public void CreateRequestsArchiveTables(string eligRequestHeaderArchiveTableName, string eligRequestDetailArchiveTableName)
        {
            DatabaseFieldsEligibility dbFields = new DatabaseFieldsEligibility();
            dbFields.LoadRequestCollections();

            // The registry value holds the real source table name. A missing or blank value stops
            // the method before any archive table is created.
            if (_reg["EligRequestHeader"] == null || string.IsNullOrWhiteSpace(_reg["EligRequestHeader"].ToString()))
            {
                throw new Exception("EligRequestHeader table not exists in source db");
            }

            if (_reg["EligRequestDetail"] == null || string.IsNullOrWhiteSpace(_reg["EligRequestDetail"].ToString()))
            {
                throw new Exception("EligRequestDetail table not exists in source db");
            }

            string eligRequestHeaderTableName = _reg["EligRequestHeader"].ToString();
            string eligRequestDetailTableName = _reg["EligRequestDetail"].ToString();

            if (string.IsNullOrWhiteSpace(eligRequestHeaderArchiveTableName))
                throw new Exception("Please fill EligRequestHeaderArchive table name in Archive Setup");

            if (string.IsNullOrWhiteSpace(eligRequestDetailArchiveTableName))
                throw new Exception("Please fill EligRequestDetailArchive table name in Archive Setup");

            // The header key is EligRequestID and the detail key is EligibilityDetailId, matching
            // the columns that ArchiveRequests later deletes by.
            CreateTableFromExistingTable(eligRequestHeaderTableName, eligRequestHeaderArchiveTableName, "EligRequestID");
            CreateTableFromExistingTable(eligRequestDetailTableName, eligRequestDetailArchiveTableName, "EligibilityDetailId");
        }

        /// <summary>
        /// Works like CreateRequestsArchiveTables for the four response-side tables. All four keyed
        /// on ID, and every source name and archive name is checked before the first table is
        /// created.
        /// </summary>
        public void CreateResponseArchiveTables(string eligResponseHeaderArchiveTableName, string eligResponseMembersArchiveTableName,
            string eligResponseBenefitsArchiveTableName, string eligRequestValidationArchiveTableName)
        {
            DatabaseFieldsEligibility dbFields = new DatabaseFieldsEligibility();
            dbFields.LoadResponseCollections();

            if (_reg["EligResponseHeader"] == null || string.IsNullOrWhiteSpace(_reg["EligResponseHeader"].ToString()))
            {
                throw new Exception("EligResponseHeader table not exists in source db");
            }

            if (_reg["EligResponseMembers"] == null || string.IsNullOrWhiteSpace(_reg["EligResponseMembers"].ToString()))
            {
                throw new Exception("EligResponseMembers table not exists in source db");
            }

            if (_reg["EligResponseBenefits"] == null || string.IsNullOrWhiteSpace(_reg["EligResponseBenefits"].ToString()))
            {
                throw new Exception("EligResponseBenefits table not exists in source db");
            }

            if (_reg["EligRequestValidation"] == null || string.IsNullOrWhiteSpace(_reg["EligRequestValidation"].ToString()))
            {
                throw new Exception("EligRequestValidation table not exists in source db");
            }

            string eligResponseHeaderTableName = _reg["EligResponseHeader"].ToString();
            string eligResponseMembersTableName = _reg["EligResponseMembers"].ToString();
            string eligResponseBenefitsTableName = _reg["EligResponseBenefits"].ToString();
            string eligRequestValidationTableName = _reg["EligRequestValidation"].ToString();

            if (string.IsNullOrWhiteSpace(eligResponseHeaderArchiveTableName))
                throw new Exception("Please fill EligResponseHeaderArchive table name in Archive Setup");

            if (string.IsNullOrWhiteSpace(eligResponseMembersArchiveTableName))
                throw new Exception("Please fill EligResponseMembersArchive table name in Archive Setup");

            if (string.IsNullOrWhiteSpace(eligResponseBenefitsArchiveTableName))
                throw new Exception("Please fill EligResponseBenefitsArchive table name in Archive Setup");

            if (string.IsNullOrWhiteSpace(eligRequestValidationArchiveTableName))
                throw new Exception("Please fill EligRequestValidationArchive table name in Archive Setup");

            // The tables are created one after another, so if one creation fails, the tables
            // created before it remain in place.
            CreateTableFromExistingTable(eligResponseHeaderTableName, eligResponseHeaderArchiveTableName, "ID");
            CreateTableFromExistingTable(eligResponseMembersTableName, eligResponseMembersArchiveTableName, "ID");
            CreateTableFromExistingTable(eligResponseBenefitsTableName, eligResponseBenefitsArchiveTableName, "ID");
            CreateTableFromExistingTable(eligRequestValidationTableName, eligRequestValidationArchiveTableName, "ID");
        }

        /// <summary>
        /// Archives log rows in batches of takeCount. The setUIReport arguments are (total, trans
        /// logs archived, errors archived, realtime logs archived, isInitial). Because the method
        /// is async, the validation exceptions below are not thrown at the call. They fault the
        /// returned Task instead.
        /// </summary>
        public async Task ArchiveTransLogs(int takeCount, DateTime archivingDate, Action<int, int, int, int, bool> setUIReport = null)
        {
            // Archive names come from the registry here, not from parameters, so they must match
            // the names that were passed to CreateTransLogArchiveTables.
            string transLogArchiveTableName = _reg["TransLogArchive"]?.ToString();
            string transLogErrorsArchiveTableName = _reg["TransLogErrorsArchive"]?.ToString();
            string realtimeLogsArchiveTableName = _reg["RealtimeLogsArchive"]?.ToString();

            if (string.IsNullOrWhiteSpace(transLogArchiveTableName))
                throw new Exception("Please fill TransLogArchive table name in Archive Setup");

            if (string.IsNullOrWhiteSpace(transLogErrorsArchiveTableName))
                throw new Exception("Please fill TransLogErrorsArchive table name in Archive Setup");

            if (string.IsNullOrWhiteSpace(realtimeLogsArchiveTableName))
                throw new Exception("Please fill RealtimeLogsArchive table name in Archive Setup");

            string transLogTableName = "TRANS_LOG";
            string transLogErrorsTableName = "TRANS_LOG_ERRORS";
            string realtimeLogsTableName = "RealTime_Log";

            // Task.Run with an async lambda returns a Task that finishes only when the whole
            // lambda finishes, so awaiting it covers both passes. The callback runs on a
            // thread-pool thread, so a UI caller must marshal its updates.
            await Task.Run(async () =>
            {
                int archivedTransLogCount = 0;
                int archivedTransLogErrorCount = 0;
                int archivedRealtimeLogCount = 0;

                // The initial count runs only when a callback is given. With a zero count the
                // method returns at once, which also skips the 'NoPayloadId' pass below.
                if (setUIReport != null)
                {
                    // The total counts only TRANS_LOG rows, so it can be compared with the first
                    // running count but not with the error or realtime counts.
                    int totalTransLogCount = GetTransLogCount(transLogTableName, archivingDate);
                    setUIReport(totalTransLogCount, 0, 0, 0, true);
                    if (totalTransLogCount == 0)
                        return;
                }

                int i = 0;
                while (true)
                {
                    // Pauses 50 ms before each batch. Between batches it gives a point where a
                    // stop request made from another thread is seen.
                    await Task.Delay(50);
                    if (StopLogsArchive) return;
                    // Skip is always 0 because each committed batch deletes the rows it read, so
                    // the next read from the top returns the next unarchived rows.
                    DataTable transLogs = GetTransLog(0, takeCount, archivingDate);

                    // An empty page means no TRANS_LOG rows up to the cutoff remain, and only then
                    // does the first pass end. An exception from any batch leaves the loop and
                    // faults the Task.
                    if (transLogs.Rows.Count == 0)
                        break;

                    // Child rows are fetched for exactly this batch: errors by the batch's ID
                    // values and realtime logs by its PayloadID values.
                    DataTable transLogErrors = GetTransLogErrors(transLogs);
                    DataTable realtimeLogs = GetRealtimeLogs(transLogs);

                    // The counters are cumulative across batches and are sent as running totals,
                    // not as per-batch counts.
                    archivedTransLogCount = archivedTransLogCount + transLogs.Rows.Count;
                    archivedTransLogErrorCount = archivedTransLogErrorCount + transLogErrors.Rows.Count;
                    archivedRealtimeLogCount = archivedRealtimeLogCount + realtimeLogs.Rows.Count;

                    // Each table's rows become INSERT text for the matching archive table. For a
                    // batch of takeCount rows, each list holds a single string.
                    List<string> insertQueryTransLog = GenerateInsertQueryFromDataTable(transLogArchiveTableName, transLogs);
                    List<string> insertQueryTransLogErrors = GenerateInsertQueryFromDataTable(transLogErrorsArchiveTableName, transLogErrors);
                    List<string> insertQueryRealtimeLogs = GenerateInsertQueryFromDataTable(realtimeLogsArchiveTableName, realtimeLogs);

                    // Deletes are built from the same DataTables that were just turned into
                    // inserts, so only rows that are copied in this batch get removed.
                    List<string> deleteQueryTransLog = GenerateDeleteQuery(transLogTableName, "ID", transLogs);
                    List<string> deleteQueryTransLogErrors = GenerateDeleteQuery(transLogErrorsTableName, "ID", transLogErrors);
                    List<string> deleteQueryRealtimeLogs = GenerateDeleteQuery(realtimeLogsTableName, "ID", realtimeLogs);

                    // The delete lists are passed children first (errors, then realtime logs, then
                    // TRANS_LOG), and ArchiveAndDeleteLogs runs them in that order.
                    ArchiveAndDeleteLogs(insertQueryTransLog, insertQueryTransLogErrors, insertQueryRealtimeLogs,
                    deleteQueryTransLogErrors, deleteQueryRealtimeLogs, deleteQueryTransLog);

                    if (setUIReport != null)
                        setUIReport(0, archivedTransLogCount, archivedTransLogErrorCount, archivedRealtimeLogCount, false);

                    i++;
                }

                // Resets the unused iteration counter before the second pass.
                i = 0;

                // The second pass archives RealTime_Log rows whose PayloadId is the literal
                // 'NoPayloadId'. It selects them by their WrittenOn date, not through a TRANS_LOG
                // parent.
                while (true)
                {
                    await Task.Delay(50);
                    if (StopLogsArchive) return;
                    DataTable realtimeLogs = GetRealtimeLogsWithNoPayloadId(0, takeCount, archivingDate);

                    if (realtimeLogs.Rows.Count == 0)
                        break;

                    archivedRealtimeLogCount = archivedRealtimeLogCount + realtimeLogs.Rows.Count;

                    List<string> insertQueryRealtimeLogs = GenerateInsertQueryFromDataTable(realtimeLogsArchiveTableName, realtimeLogs);
                    List<string> deleteQueryRealtimeLogs = GenerateDeleteQuery(realtimeLogsTableName, "ID", realtimeLogs);

                    // Null lists are skipped by ArchiveAndDeleteLogs, so only the realtime insert
                    // and delete run in this pass.
                    ArchiveAndDeleteLogs(null, null, insertQueryRealtimeLogs,
                    null, deleteQueryRealtimeLogs, null);

                    if (setUIReport != null)
                        setUIReport(0, archivedTransLogCount, archivedTransLogErrorCount, archivedRealtimeLogCount, false);

                    i++;
                }
            });


        }

        /// <summary>
        /// Runs the same two passes synchronously with a fixed batch of 50, with no delay, stop
        /// flag or progress callback. Any exception is logged and swallowed, so the caller cannot
        /// tell a failed run from a finished one by the return.
        /// </summary>
        public void ArchiveTransLogsForCmd(DateTime archivingDate)
        {
            try
            {
                int takeCount = 50;
                string transLogArchiveTableName = _reg["TransLogArchive"]?.ToString();
                string transLogErrorsArchiveTableName = _reg["TransLogErrorsArchive"]?.ToString();
                string realtimeLogsArchiveTableName = _reg["RealtimeLogsArchive"]?.ToString();

                if (string.IsNullOrWhiteSpace(transLogArchiveTableName))
                    throw new Exception("Please fill TransLogArchive table name in Archive Setup");

                if (string.IsNullOrWhiteSpace(transLogErrorsArchiveTableName))
                    throw new Exception("Please fill TransLogErrorsArchive table name in Archive Setup");

                if (string.IsNullOrWhiteSpace(realtimeLogsArchiveTableName))
                    throw new Exception("Please fill RealtimeLogsArchive table name in Archive Setup");

                string transLogTableName = "TRANS_LOG";
                string transLogErrorsTableName = "TRANS_LOG_ERRORS";
                string realtimeLogsTableName = "RealTime_Log";

                int i = 0;

                // The loop reads from offset 0 each time for the same reason as in
                // ArchiveTransLogs: each committed batch has already removed the rows it read.
                while (true)
                {
                    DataTable transLogs = GetTransLog(0, takeCount, archivingDate);

                    if (transLogs.Rows.Count == 0)
                        break;

                    DataTable transLogErrors = GetTransLogErrors(transLogs);
                    DataTable realtimeLogs = GetRealtimeLogs(transLogs);

                    List<string> insertQueryTransLog = GenerateInsertQueryFromDataTable(transLogArchiveTableName, transLogs);
                    List<string> insertQueryTransLogErrors = GenerateInsertQueryFromDataTable(transLogErrorsArchiveTableName, transLogErrors);
                    List<string> insertQueryRealtimeLogs = GenerateInsertQueryFromDataTable(realtimeLogsArchiveTableName, realtimeLogs);

                    List<string> deleteQueryTransLog = GenerateDeleteQuery(transLogTableName, "ID", transLogs);
                    List<string> deleteQueryTransLogErrors = GenerateDeleteQuery(transLogErrorsTableName, "ID", transLogErrors);
                    List<string> deleteQueryRealtimeLogs = GenerateDeleteQuery(realtimeLogsTableName, "ID", realtimeLogs);

                    ArchiveAndDeleteLogs(insertQueryTransLog, insertQueryTransLogErrors, insertQueryRealtimeLogs,
                    deleteQueryTransLogErrors, deleteQueryRealtimeLogs, deleteQueryTransLog);

                    i++;
                }

                i = 0;

                while (true)
                {
                    DataTable realtimeLogs = GetRealtimeLogsWithNoPayloadId(0, takeCount, archivingDate);

                    if (realtimeLogs.Rows.Count == 0)
                        break;

                    List<string> insertQueryRealtimeLogs = GenerateInsertQueryFromDataTable(realtimeLogsArchiveTableName, realtimeLogs);
                    List<string> deleteQueryRealtimeLogs = GenerateDeleteQuery(realtimeLogsTableName, "ID", realtimeLogs);

                    ArchiveAndDeleteLogs(null, null, insertQueryRealtimeLogs,
                    null, deleteQueryRealtimeLogs, null);

                    i++;
                }
            }
            catch (Exception ex)
            {
                // Catches validation errors and database or commit failures alike. Batches that
                // committed before the failure stay archived.
                LogEligibility.Instance.ErrorMessage(ex);
            }

        }

        /// <summary>
        /// Archives request headers and their details in batches of takeCount. The setUIReport
        /// arguments are (total headers, headers archived, details archived, isInitial). As in
        /// ArchiveTransLogs, validation errors fault the returned Task rather than being thrown at
        /// the call.
        /// </summary>
        public async Task ArchiveRequests(int takeCount, DateTime archivingDate, Action<int, int, int, bool> setUIReport = null)
        {
            string eligRequestHeaderArchiveTableName = _reg["EligRequestHeaderArchive"]?.ToString();
            string eligRequestDetailArchiveTableName = _reg["EligRequestDetailArchive"]?.ToString();

            if (string.IsNullOrWhiteSpace(eligRequestHeaderArchiveTableName))
                throw new Exception("Please fill EligRequestHeaderArchive table name in Archive Setup");

            if (string.IsNullOrWhiteSpace(eligRequestDetailArchiveTableName))
                throw new Exception("Please fill EligRequestDetailArchive table name in Archive Setup");

            // Source table names come from the registry. These two reads have no null-conditional,
            // unlike the archive names above.
            string eligRequestHeaderTableName = _reg["EligRequestHeader"].ToString();
            string eligRequestDetailTableName = _reg["EligRequestDetail"].ToString();

            if (string.IsNullOrWhiteSpace(eligRequestHeaderTableName))
            {
                throw new Exception("Please create EligRequestHeader table in source db");
            }

            if (string.IsNullOrWhiteSpace(eligRequestDetailTableName))
            {
                throw new Exception("Please create EligRequestDetail table in source db");
            }

            await Task.Run(async () =>
            {
                int archivedRequestHeaderCount = 0;
                int archivedRequestDetailCount = 0;

                if (setUIReport != null)
                {
                    // The total counts only header rows up to the cutoff, using the same WHERE
                    // clause as the page query.
                    int totalRequestHeaderCount = GetRequestHeadersCount(eligRequestHeaderTableName, archivingDate);
                    setUIReport(totalRequestHeaderCount, 0, 0, true);
                    if (totalRequestHeaderCount == 0)
                        return;
                }

                int i = 0;
                while (true)
                {
                    await Task.Delay(50);
                    if (StopRequestArchive) return;
                    // The read always starts at offset 0, since the previous batch's headers have
                    // been deleted by the time the loop returns here.
                    DataTable requestHeaders = GetRequestHeaders(eligRequestHeaderTableName, 0, takeCount, archivingDate);

                    if (requestHeaders.Rows.Count == 0)
                        break;

                    // Details are matched by their EligibilityId column against the batch's
                    // EligRequestID values.
                    DataTable requestDetails = GetRequestDetails(eligRequestDetailTableName, requestHeaders);
                    archivedRequestHeaderCount = archivedRequestHeaderCount + requestHeaders.Rows.Count;
                    archivedRequestDetailCount = archivedRequestDetailCount + requestDetails.Rows.Count;


                    List<string> insertQueryRequestHeaders = GenerateInsertQueryFromDataTable(eligRequestHeaderArchiveTableName, requestHeaders);
                    List<string> insertQueryRequestDetails = GenerateInsertQueryFromDataTable(eligRequestDetailArchiveTableName, requestDetails);

                    // The details' delete list is built and passed before the headers' list, so
                    // child rows leave the source before their parent headers.
                    List<string> deleteQueryRequestDetails = GenerateDeleteQuery(eligRequestDetailTableName, "EligibilityDetailId", requestDetails);
                    List<string> deleteQueryRequestHeaders = GenerateDeleteQuery(eligRequestHeaderTableName, "EligRequestID", requestHeaders);

                    ArchiveAndDeleteRequests(insertQueryRequestHeaders, insertQueryRequestDetails,
                    deleteQueryRequestDetails, deleteQueryRequestHeaders);

                    if (setUIReport != null)
                        setUIReport(0, archivedRequestHeaderCount, archivedRequestDetailCount, false);
                    i++;
                }
            });
        }

        /// <summary>
        /// The synchronous request variant: a fixed batch of 50, no stop flag or progress, and
        /// failures logged instead of thrown.
        /// </summary>
        public void ArchiveRequestsForCmd(DateTime archivingDate)
        {
            try
            {
                int takeCount = 50;
                string eligRequestHeaderArchiveTableName = _reg["EligRequestHeaderArchive"]?.ToString();
                string eligRequestDetailArchiveTableName = _reg["EligRequestDetailArchive"]?.ToString();

                if (string.IsNullOrWhiteSpace(eligRequestHeaderArchiveTableName))
                    throw new Exception("Please fill EligRequestHeaderArchive table name in Archive Setup");

                if (string.IsNullOrWhiteSpace(eligRequestDetailArchiveTableName))
                    throw new Exception("Please fill EligRequestDetailArchive table name in Archive Setup");

                string eligRequestHeaderTableName = _reg["EligRequestHeader"].ToString();
                string eligRequestDetailTableName = _reg["EligRequestDetail"].ToString();

                if (string.IsNullOrWhiteSpace(eligRequestHeaderTableName))
                {
                    throw new Exception("Please create EligRequestHeader table in source db");
                }

                if (string.IsNullOrWhiteSpace(eligRequestDetailTableName))
                {
                    throw new Exception("Please create EligRequestDetail table in source db");
                }

                int i = 0;
                // Loops until a page comes back empty. Each pass commits its own pair of
                // transactions, so the batches before a failure remain archived.
                while (true)
                {
                    DataTable requestHeaders = GetRequestHeaders(eligRequestHeaderTableName, 0, takeCount, archivingDate);

                    if (requestHeaders.Rows.Count == 0)
                        break;

                    DataTable requestDetails = GetRequestDetails(eligRequestDetailTableName, requestHeaders);

                    List<string> insertQueryRequestHeaders = GenerateInsertQueryFromDataTable(eligRequestHeaderArchiveTableName, requestHeaders);
                    List<string> insertQueryRequestDetails = GenerateInsertQueryFromDataTable(eligRequestDetailArchiveTableName, requestDetails);

                    List<string> deleteQueryRequestDetails = GenerateDeleteQuery(eligRequestDetailTableName, "EligibilityDetailId", requestDetails);
                    List<string> deleteQueryRequestHeaders = GenerateDeleteQuery(eligRequestHeaderTableName, "EligRequestID", requestHeaders);

                    ArchiveAndDeleteRequests(insertQueryRequestHeaders, insertQueryRequestDetails,
                    deleteQueryRequestDetails, deleteQueryRequestHeaders);
                    i++;
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }

        }

        /// <summary>
        /// Archives response headers with their members, benefits and validations. The setUIReport
        /// arguments are (total headers, headers, members, benefits, validations archived,
        /// isInitial), and the counts after the first call are cumulative.
        /// </summary>
        public async Task ArchiveResponses(int takeCount, DateTime archivingDate, Action<int, int, int, int, int, bool> setUIReport = null)
        {
            string eligResponseHeaderArchiveTableName = _reg["EligResponseHeaderArchive"]?.ToString();
            string eligResponseMembersArchiveTableName = _reg["EligResponseMembersArchive"]?.ToString();
            string eligResponseBenefitsArchiveTableName = _reg["EligResponseBenefitsArchive"]?.ToString();
            string eligRequestValidationArchiveTableName = _reg["EligRequestValidationArchive"]?.ToString();

            if (string.IsNullOrWhiteSpace(eligResponseHeaderArchiveTableName))
                throw new Exception("Please fill EligResponseHeaderArchive table name in Archive Setup");

            if (string.IsNullOrWhiteSpace(eligResponseMembersArchiveTableName))
                throw new Exception("Please fill EligResponseMembersArchive table name in Archive Setup");

            if (string.IsNullOrWhiteSpace(eligResponseBenefitsArchiveTableName))
                throw new Exception("Please fill EligResponseBenefitsArchive table name in Archive Setup");

            if (string.IsNullOrWhiteSpace(eligRequestValidationArchiveTableName))
                throw new Exception("Please fill EligRequestValidationArchive table name in Archive Setup");

            // The source names are read without a null-conditional, then checked for blank values
            // before any work starts.
            string eligResponseHeaderTableName = _reg["EligResponseHeader"].ToString();
            string eligResponseMembersTableName = _reg["EligResponseMembers"].ToString();
            string eligResponseBenefitsTableName = _reg["EligResponseBenefits"].ToString();
            string eligRequestValidationTableName = _reg["EligRequestValidation"].ToString();

            if (string.IsNullOrWhiteSpace(eligResponseHeaderTableName))
            {
                throw new Exception("Please create EligResponseHeader table in source db");
            }

            if (string.IsNullOrWhiteSpace(eligResponseMembersTableName))
            {
                throw new Exception("Please create EligResponseMembers table in source db");
            }

            if (string.IsNullOrWhiteSpace(eligResponseBenefitsTableName))
            {
                throw new Exception("Please create EligResponseBenefits table in source db");
            }

            if (string.IsNullOrWhiteSpace(eligRequestValidationTableName))
            {
                throw new Exception("Please create EligRequestValidation table in source db");
            }

            await Task.Run(async () =>
            {
                int archivedResponseHeaderCount = 0;
                int archivedResponseMemberCount = 0;
                int archivedResponseBenefitCount = 0;
                int archivedRequestValidationCount = 0;

                if (setUIReport != null)
                {
                    // The total covers response headers only. Child counts have no total and
                    // appear only as running sums.
                    int totalResponseHeaderCount = GetResponseHeadersCount(eligResponseHeaderTableName, archivingDate);
                    setUIReport(totalResponseHeaderCount, 0, 0, 0, 0, true);
                    if (totalResponseHeaderCount == 0)
                        return;
                }

                int i = 0;
                while (true)
                {
                    await Task.Delay(50);
                    if (StopResponseArchive) return;
                    DataTable responseHeaders = GetResponseHeaders(eligResponseHeaderTableName, 0, takeCount, archivingDate);

                    if (responseHeaders.Rows.Count == 0)
                        break;

                    // Members are fetched by header ID, benefits by the IDs of those members, and
                    // validations by header ID, so benefits must be read after members.
                    DataTable responseMembers = GetResponseMembers(eligResponseMembersTableName, responseHeaders);
                    DataTable responseBenefits = GetResponseBenefits(eligResponseBenefitsTableName, responseMembers);
                    DataTable requestValidations = GetRequestValidations(eligRequestValidationTableName, responseHeaders);

                    archivedResponseHeaderCount = archivedResponseHeaderCount + responseHeaders.Rows.Count;
                    archivedResponseMemberCount = archivedResponseMemberCount + responseMembers.Rows.Count;
                    archivedResponseBenefitCount = archivedResponseBenefitCount + responseBenefits.Rows.Count;
                    archivedRequestValidationCount = archivedRequestValidationCount + requestValidations.Rows.Count;

                    List<string> insertQueryResponseHeaders = GenerateInsertQueryFromDataTable(eligResponseHeaderArchiveTableName, responseHeaders);
                    List<string> insertQueryResponseMembers = GenerateInsertQueryFromDataTable(eligResponseMembersArchiveTableName, responseMembers);
                    List<string> insertQueryResponseBenefits = GenerateInsertQueryFromDataTable(eligResponseBenefitsArchiveTableName, responseBenefits);
                    List<string> insertQueryRequestValidations = GenerateInsertQueryFromDataTable(eligRequestValidationArchiveTableName, requestValidations);


                    // Every response-side table is deleted by its ID column, in the order given to
                    // ArchiveAndDeleteResponses.
                    List<string> deleteQueryResponseHeaders = GenerateDeleteQuery(eligResponseHeaderTableName, "ID", responseHeaders);
                    List<string> deleteQueryResponseMembers = GenerateDeleteQuery(eligResponseMembersTableName, "ID", responseMembers);
                    List<string> deleteQueryResponseBenefits = GenerateDeleteQuery(eligResponseBenefitsTableName, "ID", responseBenefits);
                    List<string> deleteQueryRequestValidations = GenerateDeleteQuery(eligRequestValidationTableName, "ID", requestValidations);

                    RegistryEligibility.GetRegistryWrapper();

                    // Deletes are passed grandchildren first (benefits), then validations and
                    // members, then headers, so no row is removed before the rows that reference
                    // it.
                    ArchiveAndDeleteResponses(insertQueryResponseHeaders, insertQueryResponseMembers, insertQueryResponseBenefits, insertQueryRequestValidations,
                    deleteQueryResponseBenefits, deleteQueryRequestValidations, deleteQueryResponseMembers, deleteQueryResponseHeaders);

                    if (setUIReport != null)
                        setUIReport(0, archivedResponseHeaderCount, archivedResponseMemberCount, archivedResponseBenefitCount, archivedRequestValidationCount, false);
                    i++;
                }
            });
        }

        /// <summary>
        /// The synchronous response variant: batch size 50, with no delay, stop flag or progress.
        /// Any exception is logged instead of propagated.
        /// </summary>
        public void ArchiveResponsesForCmd(DateTime archivingDate)
        {
            try
            {
                int takeCount = 50;
                string eligResponseHeaderArchiveTableName = _reg["EligResponseHeaderArchive"]?.ToString();
                string eligResponseMembersArchiveTableName = _reg["EligResponseMembersArchive"]?.ToString();
                string eligResponseBenefitsArchiveTableName = _reg["EligResponseBenefitsArchive"]?.ToString();
                string eligRequestValidationArchiveTableName = _reg["EligRequestValidationArchive"]?.ToString();

                if (string.IsNullOrWhiteSpace(eligResponseHeaderArchiveTableName))
                    throw new Exception("Please fill EligResponseHeaderArchive table name in Archive Setup");

                if (string.IsNullOrWhiteSpace(eligResponseMembersArchiveTableName))
                    throw new Exception("Please fill EligResponseMembersArchive table name in Archive Setup");

                if (string.IsNullOrWhiteSpace(eligResponseBenefitsArchiveTableName))
                    throw new Exception("Please fill EligResponseBenefitsArchive table name in Archive Setup");

                if (string.IsNullOrWhiteSpace(eligRequestValidationArchiveTableName))
                    throw new Exception("Please fill EligRequestValidationArchive table name in Archive Setup");

                string eligResponseHeaderTableName = _reg["EligResponseHeader"].ToString();
                string eligResponseMembersTableName = _reg["EligResponseMembers"].ToString();
                string eligResponseBenefitsTableName = _reg["EligResponseBenefits"].ToString();
                string eligRequestValidationTableName = _reg["EligRequestValidation"].ToString();

                if (string.IsNullOrWhiteSpace(eligResponseHeaderTableName))
                {
                    throw new Exception("Please create EligResponseHeader table in source db");
                }

                if (string.IsNullOrWhiteSpace(eligResponseMembersTableName))
                {
                    throw new Exception("Please create EligResponseMembers table in source db");
                }

                if (string.IsNullOrWhiteSpace(eligResponseBenefitsTableName))
                {
                    throw new Exception("Please create EligResponseBenefits table in source db");
                }

                if (string.IsNullOrWhiteSpace(eligRequestValidationTableName))
                {
                    throw new Exception("Please create EligRequestValidation table in source db");
                }

                int i = 0;
                // Each iteration repeats the read, child lookup, insert and delete cycle from
                // offset 0 until no response headers up to the cutoff remain.
                while (true)
                {
                    DataTable responseHeaders = GetResponseHeaders(eligResponseHeaderTableName, 0, takeCount, archivingDate);

                    if (responseHeaders.Rows.Count == 0)
                        break;

                    DataTable responseMembers = GetResponseMembers(eligResponseMembersTableName, responseHeaders);
                    DataTable responseBenefits = GetResponseBenefits(eligResponseBenefitsTableName, responseMembers);
                    DataTable requestValidations = GetRequestValidations(eligRequestValidationTableName, responseHeaders);

                    List<string> insertQueryResponseHeaders = GenerateInsertQueryFromDataTable(eligResponseHeaderArchiveTableName, responseHeaders);
                    List<string> insertQueryResponseMembers = GenerateInsertQueryFromDataTable(eligResponseMembersArchiveTableName, responseMembers);
                    List<string> insertQueryResponseBenefits = GenerateInsertQueryFromDataTable(eligResponseBenefitsArchiveTableName, responseBenefits);
                    List<string> insertQueryRequestValidations = GenerateInsertQueryFromDataTable(eligRequestValidationArchiveTableName, requestValidations);


                    List<string> deleteQueryResponseHeaders = GenerateDeleteQuery(eligResponseHeaderTableName, "ID", responseHeaders);
                    List<string> deleteQueryResponseMembers = GenerateDeleteQuery(eligResponseMembersTableName, "ID", responseMembers);
                    List<string> deleteQueryResponseBenefits = GenerateDeleteQuery(eligResponseBenefitsTableName, "ID", responseBenefits);
                    List<string> deleteQueryRequestValidations = GenerateDeleteQuery(eligRequestValidationTableName, "ID", requestValidations);

                    ArchiveAndDeleteResponses(insertQueryResponseHeaders, insertQueryResponseMembers, insertQueryResponseBenefits, insertQueryRequestValidations,
                    deleteQueryResponseBenefits, deleteQueryRequestValidations, deleteQueryResponseMembers, deleteQueryResponseHeaders);

                    i++;
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }

        }

        #region Response Archiving

        /// <summary>
        /// Returns the number of response headers up to the cutoff. Convert.ToInt32 handles
        /// providers that return COUNT(*) as a long or a decimal.
        /// </summary>
        private int GetResponseHeadersCount(string responseHeaderTableName, DateTime archivingDate)
        {
            DatabaseEligibility eligDb = null;
            try
            {
                eligDb = new DatabaseEligibility();
                // Each helper opens its own source connection and closes it in finally, so nothing
                // is held open between batches even when the query throws.
                eligDb.OpenDataConnection(false);

                using DbCommand responseHeaderCmd = eligDb.CurrentConnection.CreateCommand();

                // The cutoff is formatted as yyyy-MM-dd with the invariant culture, so the time of
                // day in archivingDate is dropped from the comparison.
                string commandText = $"SELECT COUNT(*) FROM {responseHeaderTableName} " +
                      $"WHERE ProcessDate <= '{archivingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}'";

                responseHeaderCmd.CommandText = commandText;

                var res = responseHeaderCmd.ExecuteScalar();
                return Convert.ToInt32(res);
            }
            finally
            {
                if (eligDb != null)
                    eligDb.CloseConnection();
            }
        }
        /// <summary>
        /// Reads one page of response headers up to the cutoff, newest ProcessDate first, into a
        /// DataTable that is detached from the connection.
        /// </summary>
        private DataTable GetResponseHeaders(string responseHeaderTableName, int skip, int take, DateTime archivingDate)
        {
            DatabaseEligibility eligDb = null;
            try
            {
                eligDb = new DatabaseEligibility();
                eligDb.OpenDataConnection(false);

                using DbCommand responseHeaderCmd = eligDb.CurrentConnection.CreateCommand();

                string commandText = $"SELECT * FROM {responseHeaderTableName} " +
                      $"WHERE ProcessDate <= '{archivingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}'";

                commandText = commandText + $" order by ProcessDate desc";

                // Servers whose type names neither SQL Server nor Oracle get the LIMIT form. With
                // skip 0 and take 50 it appends " LIMIT 0, 50;", while SQL Server and Oracle get "
                // OFFSET 0 ROWS FETCH NEXT 50 ROWS ONLY", which needs the ORDER BY above.
                if (!eligDb.DbSettings.ServerType.Contains("SQL Server") && !eligDb.DbSettings.ServerType.Contains("Oracle"))
                {
                    commandText = commandText + $" LIMIT {skip}, {take};";
                }
                else
                {
                    commandText = commandText + $" OFFSET {skip} ROWS FETCH NEXT {take}" +
                   $" ROWS ONLY";
                }

                responseHeaderCmd.CommandText = commandText;
                using DbDataReader r = responseHeaderCmd.ExecuteReader();
                DataTable responseHeaders = new DataTable();
                // DataTable.Load reads the reader to its end, so the rows remain usable after the
                // connection is closed in finally.
                responseHeaders.Load(r);
                return responseHeaders;
            }
            finally
            {
                if (eligDb != null)
                    eligDb.CloseConnection();
            }
        }
        /// <summary>
        /// Returns every member row whose EligibilityID is among the given headers' ID values.
        /// </summary>
        private DataTable GetResponseMembers(string responseMembersTableName, DataTable responseHeaders)
        {
            DatabaseEligibility eligDb = null;
            try
            {
                eligDb = new DatabaseEligibility();
                eligDb.OpenDataConnection(false);
                List<string> responseHeaderIds = new List<string>(responseHeaders.Rows.Count);

                foreach (DataRow responseHeaderIdRow in responseHeaders.Rows)
                {
                    // ToString turns each key into text for the IN list, so numeric keys are
                    // compared as quoted literals.
                    responseHeaderIds.Add(responseHeaderIdRow["ID"].ToString());
                }

                string responseHeaderIdValues = JoinQuotedValues(responseHeaderIds);

                using DbCommand cmd = eligDb.CurrentConnection.CreateCommand();

                // JoinQuotedValues supplies only the inner separators, so the outer quotes are
                // written here. The IDs 7 and 9 give IN ('7', '9').
                cmd.CommandText = $"SELECT * FROM {responseMembersTableName} WHERE EligibilityID IN ('{responseHeaderIdValues}')";
                using DbDataReader r = cmd.ExecuteReader();

                DataTable data = new DataTable();
                data.Load(r);
                return data;
            }
            finally
            {
                if (eligDb != null)
                    eligDb.CloseConnection();
            }
        }
        /// <summary>
        /// Returns the benefit rows whose MemberID matches one of the given member rows' ID values.
        /// </summary>
        private DataTable GetResponseBenefits(string responseBenefitsTableName, DataTable responseMembers)
        {
            DatabaseEligibility eligDb = null;
            try
            {
                eligDb = new DatabaseEligibility();
                eligDb.OpenDataConnection(false);
                List<string> responseMemberIds = new List<string>(responseMembers.Rows.Count);

                foreach (DataRow responseMembersIdRow in responseMembers.Rows)
                {
                    responseMemberIds.Add(responseMembersIdRow["ID"].ToString());
                }

                string responseMemberIdValues = JoinQuotedValues(responseMemberIds);
                using DbCommand cmd = eligDb.CurrentConnection.CreateCommand();

                cmd.CommandText = $"SELECT * FROM {responseBenefitsTableName} WHERE MemberID IN ('{responseMemberIdValues}')";
                using DbDataReader r = cmd.ExecuteReader();

                DataTable data = new DataTable();
                data.Load(r);
                return data;
            }
            finally
            {
                if (eligDb != null)
                    eligDb.CloseConnection();
            }
        }

        #endregion Response Archiving

        #region Request Archiving
        /// <summary>
        /// Reads one page of request headers up to the cutoff, newest ProcessDate first, using the
        /// same paging choice as GetResponseHeaders.
        /// </summary>
        private DataTable GetRequestHeaders(string requestHeaderTableName, int skip, int take, DateTime archivingDate)
        {
            DatabaseEligibility eligDb = null;
            try
            {
                eligDb = new DatabaseEligibility();
                eligDb.OpenDataConnection(false);

                using DbCommand requestHeaderCmd = eligDb.CurrentConnection.CreateCommand();

                string commandText = $"SELECT * FROM {requestHeaderTableName} " +
                      $"WHERE ProcessDate <= '{archivingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}'";

                commandText = commandText + $" order by ProcessDate desc";

                if (!eligDb.DbSettings.ServerType.Contains("SQL Server") && !eligDb.DbSettings.ServerType.Contains("Oracle"))
                {
                    commandText = commandText + $" LIMIT {skip}, {take};";
                }
                else
                {
                    commandText = commandText + $" OFFSET {skip} ROWS FETCH NEXT {take}" +
                    $" ROWS ONLY";
                }

                requestHeaderCmd.CommandText = commandText;
                using DbDataReader r = requestHeaderCmd.ExecuteReader();
                DataTable requestHeaders = new DataTable();
                requestHeaders.Load(r);
                return requestHeaders;
            }
            finally
            {
                if (eligDb != null)
                    eligDb.CloseConnection();

            }
        }
        /// <summary>
        /// Counts request headers up to the cutoff with the same WHERE clause as GetRequestHeaders,
        /// so the total matches what the loop reads if no rows are added meanwhile.
        /// </summary>
        private int GetRequestHeadersCount(string requestHeaderTableName, DateTime archivingDate)
        {
            DatabaseEligibility eligDb = null;
            try
            {
                eligDb = new DatabaseEligibility();
                eligDb.OpenDataConnection(false);

                using DbCommand requestHeaderCmd = eligDb.CurrentConnection.CreateCommand();

                string commandText = $"SELECT COUNT(*) FROM {requestHeaderTableName} " +
                      $"WHERE ProcessDate <= '{archivingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}'";

                requestHeaderCmd.CommandText = commandText;

                var res = requestHeaderCmd.ExecuteScalar();
                return Convert.ToInt32(res);
            }
            finally
            {
                if (eligDb != null)
                    eligDb.CloseConnection();

            }
        }
        /// <summary>
        /// Returns the detail rows whose EligibilityId matches one of the given headers'
        /// EligRequestID values.
        /// </summary>
        private DataTable GetRequestDetails(string requestDetailsTableName, DataTable requestHeaders)
        {
            DatabaseEligibility eligDb = null;
            try
            {
                eligDb = new DatabaseEligibility();
                eligDb.OpenDataConnection(false);
                List<string> requestHeaderIds = new List<string>(requestHeaders.Rows.Count);

                foreach (DataRow requestHeaderIdRow in requestHeaders.Rows)
                {
                    requestHeaderIds.Add(requestHeaderIdRow["EligRequestID"].ToString());
                }

                string requestHeaderIdValues = JoinQuotedValues(requestHeaderIds);

                using DbCommand cmd = eligDb.CurrentConnection.CreateCommand();

                cmd.CommandText = $"SELECT * FROM {requestDetailsTableName} WHERE EligibilityId IN ('{requestHeaderIdValues}')";
                using DbDataReader r = cmd.ExecuteReader();

                DataTable data = new DataTable();
                data.Load(r);
                return data;
            }
            finally
            {
                if (eligDb != null)
                    eligDb.CloseConnection();
            }
        }
        /// <summary>
        /// Used for response headers: it collects their ID column and returns the validation rows
        /// whose EligibilityID is among those values.
        /// </summary>
        private DataTable GetRequestValidations(string requestValidationsTableName, DataTable requestHeaders)
        {
            DatabaseEligibility eligDb = null;
            try
            {
                eligDb = new DatabaseEligibility();
                eligDb.OpenDataConnection(false);

                List<string> requestHeaderIds = new List<string>(requestHeaders.Rows.Count);

                foreach (DataRow requestHeaderIdRow in requestHeaders.Rows)
                {
                    requestHeaderIds.Add(requestHeaderIdRow["ID"].ToString());
                }

                string requestHeaderIdValues = JoinQuotedValues(requestHeaderIds);

                using DbCommand cmd = eligDb.CurrentConnection.CreateCommand();

                cmd.CommandText = $"SELECT * FROM {requestValidationsTableName} WHERE EligibilityID IN ('{requestHeaderIdValues}')";
                using DbDataReader r = cmd.ExecuteReader();

                DataTable data = new DataTable();
                data.Load(r);
                return data;
            }
            finally
            {
                if (eligDb != null)
                    eligDb.CloseConnection();
            }
        }

        #endregion Request Archiving

        #region Logs Archiving

        /// <summary>
        /// Returns the RealTime_Log rows linked to the given trans logs through their PayloadID
        /// values.
        /// </summary>
        private DataTable GetRealtimeLogs(DataTable transLogs)
        {
            DatabaseEligibility eligDb = null;
            try
            {
                eligDb = new DatabaseEligibility();
                eligDb.OpenDataConnection(false);

                List<string> transLogPayloadIds = new List<string>(transLogs.Rows.Count);

                foreach (DataRow transLogRow in transLogs.Rows)
                {
                    transLogPayloadIds.Add(transLogRow["PayloadID"].ToString());
                }

                string transLogPayloadIdValues = JoinQuotedValues(transLogPayloadIds);

                using DbCommand cmd = eligDb.CurrentConnection.CreateCommand();

                // The table name is fixed here and not passed in, matching the fixed name used by
                // the log delete queries.
                cmd.CommandText = $"SELECT * FROM RealTime_Log WHERE PayloadId IN ('{transLogPayloadIdValues}')";
                using DbDataReader r = cmd.ExecuteReader();

                DataTable data = new DataTable();
                data.Load(r);
                return data;
            }
            finally
            {
                if (eligDb != null)
                    eligDb.CloseConnection();
            }
        }
        /// <summary>
        /// Returns the TRANS_LOG_ERRORS rows whose TRANS_LOG_ID matches one of the given trans
        /// logs' ID values.
        /// </summary>
        private DataTable GetTransLogErrors(DataTable transLogs)
        {
            DatabaseEligibility eligDb = null;
            try
            {
                eligDb = new DatabaseEligibility();
                eligDb.OpenDataConnection(false);

                List<string> transLogIds = new List<string>(transLogs.Rows.Count);

                foreach (DataRow transLogRow in transLogs.Rows)
                {
                    transLogIds.Add(transLogRow["ID"].ToString());
                }

                string transLogIdValues = JoinQuotedValues(transLogIds);

                using DbCommand cmd = eligDb.CurrentConnection.CreateCommand();

                cmd.CommandText = $"SELECT * FROM TRANS_LOG_ERRORS WHERE TRANS_LOG_ID IN ('{transLogIdValues}')";
                using DbDataReader r = cmd.ExecuteReader();

                DataTable data = new DataTable();
                data.Load(r);
                return data;
            }
            finally
            {
                if (eligDb != null)
                    eligDb.CloseConnection();
            }
        }
        /// <summary>
        /// Reads one page of TRANS_LOG rows up to the cutoff from the fixed table name, using the
        /// same server-dependent paging as the header readers.
        /// </summary>
        private DataTable GetTransLog(int skip, int take, DateTime archivingDate)
        {
            DatabaseEligibility eligDb = null;
            try
            {
                eligDb = new DatabaseEligibility();
                eligDb.OpenDataConnection(false);

                using DbCommand transLogCmd = eligDb.CurrentConnection.CreateCommand();

                string commandText = $"SELECT * FROM TRANS_LOG " +
                      $"WHERE PROCESS_DATE <= '{archivingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}'";

                // Rows are sorted by date and then by time, both newest first, giving a stable
                // order within a single day.
                commandText = commandText + $" order by PROCESS_DATE desc, Process_Time desc";

                if (!eligDb.DbSettings.ServerType.Contains("SQL Server") && !eligDb.DbSettings.ServerType.Contains("Oracle"))
                {
                    commandText = commandText + $" LIMIT {skip}, {take};";
                }
                else
                {
                    commandText = commandText + $" OFFSET {skip} ROWS FETCH NEXT {take}" +
                    $" ROWS ONLY";
                }

                transLogCmd.CommandText = commandText;
                using DbDataReader r = transLogCmd.ExecuteReader();
                DataTable transLogs = new DataTable();
                transLogs.Load(r);
                return transLogs;
            }
            finally
            {
                if (eligDb != null)
                    eligDb.CloseConnection();

            }
        }

        /// <summary>
        /// Reads one page of RealTime_Log rows written up to the cutoff whose PayloadId is the
        /// literal 'NoPayloadId', newest WrittenOn first.
        /// </summary>
        private DataTable GetRealtimeLogsWithNoPayloadId(int skip, int take, DateTime archivingDate)
        {
            DatabaseEligibility eligDb = null;
            try
            {
                eligDb = new DatabaseEligibility();
                eligDb.OpenDataConnection(false);

                using DbCommand realtimeLogsCmd = eligDb.CurrentConnection.CreateCommand();

                string commandText = $"SELECT * FROM RealTime_Log WHERE WrittenOn <= '{archivingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}' AND PayloadId = 'NoPayloadId'";
                commandText = commandText + $" order by WrittenOn desc";

                if (!eligDb.DbSettings.ServerType.Contains("SQL Server") && !eligDb.DbSettings.ServerType.Contains("Oracle"))
                {
                    commandText = commandText + $" LIMIT {skip}, {take};";
                }
                else
                {
                    commandText = commandText + $" OFFSET {skip} ROWS FETCH NEXT {take}" +
                    $" ROWS ONLY";
                }

                realtimeLogsCmd.CommandText = commandText;
                using DbDataReader r = realtimeLogsCmd.ExecuteReader();

                DataTable realtimeLogs = new DataTable();
                realtimeLogs.Load(r);
                return realtimeLogs;
            }
            finally
            {
                if (eligDb != null)
                    eligDb.CloseConnection();

            }
        }

        /// <summary>
        /// Counts rows up to the cutoff in the named table. Both callers pass TRANS_LOG, the same
        /// table that GetTransLog pages through.
        /// </summary>
        private int GetTransLogCount(string transLogTableName, DateTime archivingDate)
        {
            DatabaseEligibility eligDb = null;
            try
            {
                eligDb = new DatabaseEligibility();
                eligDb.OpenDataConnection(false);

                using DbCommand transLogCmd = eligDb.CurrentConnection.CreateCommand();

                string commandText = $"SELECT COUNT(*) FROM {transLogTableName} WHERE PROCESS_DATE <= '{archivingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}'";

                transLogCmd.CommandText = commandText;

                var res = transLogCmd.ExecuteScalar();
                return Convert.ToInt32(res);
            }
            finally
            {
                if (eligDb != null)
                    eligDb.CloseConnection();

            }
        }

        #endregion Logs Archiving

        /// <summary>
        /// Turns every row into a separate INSERT statement and puts up to 10000 statements, joined
        /// without separators, into each string of the result. An empty table gives an empty list.
        /// </summary>
        private List<string> GenerateInsertQueryFromDataTable(string tableName, DataTable dataTable)
        {
            List<string> insertQueries = new List<string>();

            StringBuilder queryBuilder = new StringBuilder();
            // The archive database's kind picks how column names are quoted.
            DatabaseEligibility archiveDb = new DatabaseEligibility { ServerType = GetArchiveDatabaseSettings().ServerType ?? "" };

            int counter = 0;
            foreach (DataRow row in dataTable.Rows)
            {
                // The check runs before a row is appended, so a string is flushed only when
                // another row follows. With 25000 rows the list holds 10000, 10000 and 5000
                // statements.
                if (counter == 10000)
                {
                    insertQueries.Add(queryBuilder.ToString());
                    counter = 0;
                    queryBuilder.Clear();
                }

                // Every statement lists its column names explicitly, so it still works when the
                // archive table's columns are in a different order from the source's.
                queryBuilder.AppendFormat("INSERT INTO {0} (", tableName);

                foreach (DataColumn column in dataTable.Columns)
                {
                    // Column names are quoted in the archive server's own way, so names that are
                    // reserved words or contain spaces still work.
                    queryBuilder.AppendFormat("{0}, ", archiveDb.QuatName(column.ColumnName));
                }

                // Assumes at least one column; removing the trailing separator turns "a, b, " into
                // "a, b".
                queryBuilder.Length -= 2; // Remove last comma and space
                queryBuilder.AppendFormat(") VALUES (");

                foreach (DataColumn column in dataTable.Columns)
                {
                    // A database null is written as the bare keyword NULL. Every other value,
                    // numbers included, is written as a quoted literal that the archive server
                    // converts to the column type.
                    if (row[column] == DBNull.Value)
                    {
                        queryBuilder.Append("NULL, ");
                    }
                    else
                    {
                        // Single quotes are doubled so that text values stay inside their literal;
                        // for example, O'Neil becomes 'O''Neil'. Other values are formatted with
                        // the invariant culture.
                        string columnValue = FormatColumnValue(row[column]).Replace("'", "''");
                        queryBuilder.AppendFormat("'{0}', ", columnValue);
                    }
                }

                queryBuilder.Length -= 2; // Remove last comma and space
                queryBuilder.AppendFormat(");");
                counter++;
            }

            // Adds the last, partly filled chunk. Nothing is added when the table had no rows.
            if (queryBuilder.Length != 0)
            {
                insertQueries.Add(queryBuilder.ToString());
            }

            return insertQueries;
        }
        /// <summary>
        /// Builds DELETE ... IN statements on primaryColumnName, putting up to 10000 keys in each
        /// statement. With 25000 rows it returns three statements with 10000, 10000 and 5000 keys,
        /// and with no rows it returns an empty list.
        /// </summary>
        private List<string> GenerateDeleteQuery(string tableName, string primaryColumnName, DataTable dataTable)
        {
            List<string> deleteQueries = new List<string>();

            if (dataTable.Rows.Count == 0)
                return deleteQueries;

            List<string> primaryKeyBulkList = new List<string>();

            foreach (DataRow row in dataTable.Rows)
            {
                // The list is flushed before the current key is added, so a full statement holds
                // exactly 10000 keys and the current key starts the next list.
                if (primaryKeyBulkList.Count() == 10000)
                {
                    string primaryKeyValues = JoinQuotedValues(primaryKeyBulkList);
                    string deleteQuery = $"DELETE FROM {tableName} WHERE {primaryColumnName} IN ('{primaryKeyValues}')";
                    deleteQueries.Add(deleteQuery);
                    primaryKeyBulkList.Clear();
                }

                // Keys are read from the given column of each row and turned into text with
                // ToString before quoting.
                primaryKeyBulkList.Add(row[primaryColumnName].ToString());
            }

            // Adds the last group of keys, which holds at least one and fewer than or equal to
            // 10000.
            if (primaryKeyBulkList.Count() > 0)
            {
                string primaryKeyValues = JoinQuotedValues(primaryKeyBulkList);
                string deleteQuery = $"DELETE FROM {tableName} WHERE {primaryColumnName} IN ('{primaryKeyValues}')";
                deleteQueries.Add(deleteQuery);
            }

            return deleteQueries;
        }

        /// <summary>
        /// Joins values with "', '" and doubles any single quote inside them, leaving the caller to
        /// add the outer quotes. The values 1, O'Neil give "1', 'O''Neil", and a null value becomes
        /// empty text.
        /// </summary>
        private static string JoinQuotedValues(IEnumerable<string> values)
        {
            return string.Join("', '", values.Select(v => (v ?? string.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// Gives each value a text form that does not depend on the machine's culture, so the
        /// archive receives the same literal on every host.
        /// </summary>
        private static string FormatColumnValue(object value)
        {
            // A DateTime keeps milliseconds and is written as, for example, 14:05:09.123 after the
            // T, with no offset.
            if (value is DateTime dateTime)
                return dateTime.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
            // A DateTimeOffset also adds its offset through zzz, for example +02:00, so the moment
            // in time is kept.
            if (value is DateTimeOffset dateTimeOffset)
                return dateTimeOffset.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz", CultureInfo.InvariantCulture);
            // The invariant culture keeps a dot as the decimal separator. 1234.5 stays "1234.5"
            // even where the current culture would write "1234,5".
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Tests for a table by running a query that returns no rows but still needs the table. Any
        /// exception, including a failure to connect, is reported as false.
        /// </summary>
        private bool CheckTableExists(string tableName, DatabaseSettings dbsettings)
        {
            try
            {
                DatabaseEligibility eligDb = new DatabaseEligibility();
                using (DbConnection connd = eligDb.OpenConnection(dbsettings))
                {
                    using DbCommand dbCms = connd.CreateCommand();
                    // WHERE 1 = 0 lets the server check the table name without reading any data.
                    dbCms.CommandText = $"SELECT 1 FROM {tableName} WHERE 1 = 0";
                    dbCms.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates destinationTableName in the archive database with the source table's columns and
        /// its own primary key on primaryKeyColumnName. It does nothing when the destination
        /// already exists, and throws when the source is missing.
        /// </summary>
        private void CreateTableFromExistingTable(string sourceTableName, string destinationTableName, string primaryKeyColumnName)
        {
            DatabaseSettings eligDbSettings = DatabaseSettings.GetCommonDatabaseSettings("");

            if (!CheckTableExists(sourceTableName, eligDbSettings))
            {
                throw new Exception($"{sourceTableName} not exists in source database");
            }

            DatabaseSettings archiveDbSettings = GetArchiveDatabaseSettings();

            // Because an existing destination is returned from untouched, running setup again is
            // harmless, but a table created earlier with other columns is not changed.
            if (CheckTableExists(destinationTableName, GetArchiveDatabaseSettings()))
            {
                return;
            }

            try
            {
                DatabaseEligibility eligDb = new DatabaseEligibility();
                using DbConnection conn = eligDb.OpenConnection(archiveDbSettings);
                // Oracle gets NUMBER(19) and other servers BIGINT, both 64-bit integer types, for
                // the re-added key column.
                string primaryKeyType = eligDb.IsOracle ? "NUMBER(19)" : "BIGINT";

                // TRANS_LOG keys are given a text type of up to 200 characters instead of the
                // numeric type.
                if (sourceTableName == "TRANS_LOG")
                {
                    primaryKeyType = eligDb.IsOracle ? "VARCHAR2(200)" : "VARCHAR(200)";
                }

                string alterString = $"ALTER TABLE {destinationTableName}";

                // Oracle and SQL Server take ADD followed by the column, while other servers get
                // ADD COLUMN, as MySQL-style syntax uses.
                if (eligDb.IsOracle || eligDb.ServerType.Contains("SQL Server"))
                    alterString = alterString + $" ADD {primaryKeyColumnName} {primaryKeyType} NOT NULL;";
                else
                    alterString = alterString + $" ADD COLUMN {primaryKeyColumnName} {primaryKeyType} NOT NULL;";


                using DbCommand dbCmd = conn.CreateCommand();
                // The first statement copies the source's columns with no rows through a
                // three-part name that reads the source database from the archive connection. The
                // key column is then dropped and re-added as a plain NOT NULL column of the chosen
                // type, so archived rows can carry their original key values. The constraint name
                // joins both names, for example PK_ARCH_ID for table ARCH and key ID.
                dbCmd.CommandText = $@"SELECT * INTO {destinationTableName} 
                                                    FROM {eligDbSettings.Database}.dbo.{sourceTableName} WHERE 1 = 0;
                                                ALTER TABLE {destinationTableName}
                                                DROP COLUMN {primaryKeyColumnName};
                                                {alterString}
                                                ALTER TABLE {destinationTableName}
                                                ADD CONSTRAINT PK_{destinationTableName}_{primaryKeyColumnName} PRIMARY KEY ({primaryKeyColumnName});";
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Any failure is raised again as a new exception that carries only the original
                // message text.
                throw new Exception($"Error create table {ex.Message}");
            }

        }

        /// <summary>
        /// Copies one batch of log rows into the archive and deletes them from the source, using a
        /// transaction on each of two connections. Null or empty lists are skipped.
        /// </summary>
        private void ArchiveAndDeleteLogs(List<string> insertQueryTransLog, List<string> insertQueryTransLogErrors, List<string> insertQueryRealtimeLogs,
            List<string> deleteQueryTransLogErrors, List<string> deleteQueryRealtimeLogs, List<string> deleteQueryTransLog)
        {
            // There are two instances because one connection goes to the source database, for the
            // deletes, and the other to the archive database, for the inserts.
            DatabaseEligibility eligDbDelete = new DatabaseEligibility();
            DatabaseEligibility eligDbInsert = new DatabaseEligibility();

            using DbConnection connDelete = eligDbDelete.OpenConnection(DatabaseSettings.GetCommonDatabaseSettings(""));
            using DbConnection connInsert = eligDbInsert.OpenConnection(GetArchiveDatabaseSettings());

            using DbTransaction eligDbDeleteTransaction = connDelete.BeginTransaction();
            using DbTransaction eligDbInsertTransaction = connInsert.BeginTransaction();

            // All inserts run before any delete. A failure anywhere in the batch rolls back both
            // transactions, so the source keeps the batch's rows.
            try
            {
                // Parent rows are inserted before child rows, in the same order as the delete
                // lists in reverse.
                if (insertQueryTransLog != null && insertQueryTransLog.Any())
                {
                    foreach (string query in insertQueryTransLog)
                    {
                        using DbCommand archiveCommand = connInsert.CreateCommand();
                        archiveCommand.Transaction = eligDbInsertTransaction;
                        archiveCommand.CommandText = query;
                        archiveCommand.ExecuteNonQuery();
                    }
                }

                if (insertQueryTransLogErrors != null && insertQueryTransLogErrors.Any())
                {
                    foreach (string query in insertQueryTransLogErrors)
                    {
                        using DbCommand archiveCommand = connInsert.CreateCommand();
                        archiveCommand.Transaction = eligDbInsertTransaction;
                        archiveCommand.CommandText = query;
                        archiveCommand.ExecuteNonQuery();
                    }
                }

                if (insertQueryRealtimeLogs != null && insertQueryRealtimeLogs.Any())
                {
                    foreach (string query in insertQueryRealtimeLogs)
                    {
                        using DbCommand archiveCommand = connInsert.CreateCommand();
                        archiveCommand.Transaction = eligDbInsertTransaction;
                        archiveCommand.CommandText = query;
                        archiveCommand.ExecuteNonQuery();
                    }
                }

                // Errors and realtime rows are deleted before TRANS_LOG, the parent table, is
                // touched.
                if (deleteQueryTransLogErrors != null && deleteQueryTransLogErrors.Any())
                {
                    foreach (string query in deleteQueryTransLogErrors)
                    {
                        using DbCommand deleteCommand = connDelete.CreateCommand();
                        deleteCommand.Transaction = eligDbDeleteTransaction;
                        deleteCommand.CommandText = query;
                        deleteCommand.ExecuteNonQuery();
                    }
                }

                if (deleteQueryRealtimeLogs != null && deleteQueryRealtimeLogs.Any())
                {
                    foreach (string query in deleteQueryRealtimeLogs)
                    {
                        using DbCommand deleteCommand = connDelete.CreateCommand();
                        deleteCommand.Transaction = eligDbDeleteTransaction;
                        deleteCommand.CommandText = query;
                        deleteCommand.ExecuteNonQuery();
                    }
                }

                if (deleteQueryTransLog != null && deleteQueryTransLog.Any())
                {
                    foreach (string query in deleteQueryTransLog)
                    {
                        using DbCommand deleteCommand = connDelete.CreateCommand();
                        deleteCommand.Transaction = eligDbDeleteTransaction;
                        deleteCommand.CommandText = query;
                        deleteCommand.ExecuteNonQuery();
                    }
                }

                // The archive commit comes first, so a failure before or during it leaves the
                // source rows in place.
                eligDbInsertTransaction.Commit();
                eligDbDeleteTransaction.Commit();
            }
            catch (Exception)
            {
                // Both transactions are rolled back and the original exception is rethrown to the
                // batch loop, which ends that run.
                eligDbInsertTransaction.Rollback();
                eligDbDeleteTransaction.Rollback();
                throw;
            }
        }
        /// <summary>
        /// Same pattern as ArchiveAndDeleteLogs for request batches: headers then details are
        /// inserted into the archive, and details then headers are deleted from the source.
        /// </summary>
        private void ArchiveAndDeleteRequests(List<string> insertQueryRequestHeaders, List<string> insertQueryRequestDetails,
            List<string> deleteQueryRequestDetails, List<string> deleteQueryRequestHeaders)
        {
            DatabaseEligibility eligDbDelete = new DatabaseEligibility();
            DatabaseEligibility eligDbInsert = new DatabaseEligibility();

            using DbConnection connDelete = eligDbDelete.OpenConnection(DatabaseSettings.GetCommonDatabaseSettings(""));
            using DbConnection connInsert = eligDbInsert.OpenConnection(GetArchiveDatabaseSettings());

            using DbTransaction eligDbDeleteTransaction = connDelete.BeginTransaction();
            using DbTransaction eligDbInsertTransaction = connInsert.BeginTransaction();

            try
            {
                if (insertQueryRequestHeaders != null && insertQueryRequestHeaders.Any())
                {
                    foreach (string query in insertQueryRequestHeaders)
                    {
                        using DbCommand archiveCommand = connInsert.CreateCommand();
                        archiveCommand.Transaction = eligDbInsertTransaction;
                        archiveCommand.CommandText = query;
                        archiveCommand.ExecuteNonQuery();
                    }
                }

                if (insertQueryRequestDetails != null && insertQueryRequestDetails.Any())
                {
                    foreach (string query in insertQueryRequestDetails)
                    {
                        using DbCommand archiveCommand = connInsert.CreateCommand();
                        archiveCommand.Transaction = eligDbInsertTransaction;
                        archiveCommand.CommandText = query;
                        archiveCommand.ExecuteNonQuery();
                    }
                }

                // Details are deleted first so that no detail row is left in the source without
                // its header.
                if (deleteQueryRequestDetails != null && deleteQueryRequestDetails.Any())
                {
                    foreach (string query in deleteQueryRequestDetails)
                    {
                        using DbCommand deleteCommand = connDelete.CreateCommand();
                        deleteCommand.Transaction = eligDbDeleteTransaction;
                        deleteCommand.CommandText = query;
                        deleteCommand.ExecuteNonQuery();
                    }
                }

                if (deleteQueryRequestHeaders != null && deleteQueryRequestHeaders.Any())
                {
                    foreach (string query in deleteQueryRequestHeaders)
                    {
                        using DbCommand deleteCommand = connDelete.CreateCommand();
                        deleteCommand.Transaction = eligDbDeleteTransaction;
                        deleteCommand.CommandText = query;
                        deleteCommand.ExecuteNonQuery();
                    }
                }

                // The archive transaction commits before the source transaction, as in the log and
                // response versions.
                eligDbInsertTransaction.Commit();
                eligDbDeleteTransaction.Commit();
            }
            catch (Exception)
            {
                eligDbInsertTransaction.Rollback();
                eligDbDeleteTransaction.Rollback();
                throw;
            }
        }
        /// <summary>
        /// Same pattern for response batches: four insert lists go to the archive, then four delete
        /// lists go to the source in the order benefits, validations, members, headers.
        /// </summary>
        private void ArchiveAndDeleteResponses(List<string> insertQueryResponseHeaders, List<string> insertQueryResponseMembers,
            List<string> insertQueryResponseBenefits, List<string> insertQueryRequestValidations,
            List<string> deleteQueryResponseBenefits, List<string> deleteQueryRequestValidations, List<string> deleteQueryResponseMembers,
            List<string> deleteQueryResponseHeaders)
        {
            DatabaseEligibility eligDbDelete = new DatabaseEligibility();
            DatabaseEligibility eligDbInsert = new DatabaseEligibility();

            using DbConnection connDelete = eligDbDelete.OpenConnection(DatabaseSettings.GetCommonDatabaseSettings(""));
            using DbConnection connInsert = eligDbInsert.OpenConnection(GetArchiveDatabaseSettings());

            using DbTransaction eligDbDeleteTransaction = connDelete.BeginTransaction();
            using DbTransaction eligDbInsertTransaction = connInsert.BeginTransaction();

            try
            {
                if (insertQueryResponseHeaders != null && insertQueryResponseHeaders.Any())
                {
                    foreach (string query in insertQueryResponseHeaders)
                    {
                        using DbCommand archiveCommand = connInsert.CreateCommand();
                        archiveCommand.Transaction = eligDbInsertTransaction;
                        archiveCommand.CommandText = query;
                        archiveCommand.ExecuteNonQuery();
                    }
                }

                if (insertQueryResponseMembers != null && insertQueryResponseMembers.Any())
                {
                    foreach (string query in insertQueryResponseMembers)
                    {
                        using DbCommand archiveCommand = connInsert.CreateCommand();
                        archiveCommand.Transaction = eligDbInsertTransaction;
                        archiveCommand.CommandText = query;
                        archiveCommand.ExecuteNonQuery();
                    }
                }

                if (insertQueryResponseBenefits != null && insertQueryResponseBenefits.Any())
                {
                    foreach (string query in insertQueryResponseBenefits)
                    {
                        using DbCommand archiveCommand = connInsert.CreateCommand();
                        archiveCommand.Transaction = eligDbInsertTransaction;
                        archiveCommand.CommandText = query;
                        archiveCommand.ExecuteNonQuery();
                    }
                }

                if (insertQueryRequestValidations != null && insertQueryRequestValidations.Any())
                {
                    foreach (string query in insertQueryRequestValidations)
                    {
                        using DbCommand archiveCommand = connInsert.CreateCommand();
                        archiveCommand.Transaction = eligDbInsertTransaction;
                        archiveCommand.CommandText = query;
                        archiveCommand.ExecuteNonQuery();
                    }
                }

                // Benefits, which reference members, are removed before members, and members
                // before headers.
                if (deleteQueryResponseBenefits != null && deleteQueryResponseBenefits.Any())
                {
                    foreach (string query in deleteQueryResponseBenefits)
                    {
                        using DbCommand deleteCommand = connDelete.CreateCommand();
                        deleteCommand.Transaction = eligDbDeleteTransaction;
                        deleteCommand.CommandText = query;
                        deleteCommand.ExecuteNonQuery();
                    }
                }

                if (deleteQueryRequestValidations != null && deleteQueryRequestValidations.Any())
                {
                    foreach (string query in deleteQueryRequestValidations)
                    {
                        using DbCommand deleteCommand = connDelete.CreateCommand();
                        deleteCommand.Transaction = eligDbDeleteTransaction;
                        deleteCommand.CommandText = query;
                        deleteCommand.ExecuteNonQuery();
                    }
                }

                if (deleteQueryResponseMembers != null && deleteQueryResponseMembers.Any())
                {
                    foreach (string query in deleteQueryResponseMembers)
                    {
                        using DbCommand deleteCommand = connDelete.CreateCommand();
                        deleteCommand.Transaction = eligDbDeleteTransaction;
                        deleteCommand.CommandText = query;
                        deleteCommand.ExecuteNonQuery();
                    }
                }

                if (deleteQueryResponseHeaders != null && deleteQueryResponseHeaders.Any())
                {
                    foreach (string query in deleteQueryResponseHeaders)
                    {
                        using DbCommand deleteCommand = connDelete.CreateCommand();
                        deleteCommand.Transaction = eligDbDeleteTransaction;
                        deleteCommand.CommandText = query;
                        deleteCommand.ExecuteNonQuery();
                    }
                }

                // The commit order matches the other two archive methods: archive first, then
                // source.
                eligDbInsertTransaction.Commit();
                eligDbDeleteTransaction.Commit();
            }
            catch (Exception)
            {
                eligDbInsertTransaction.Rollback();
                eligDbDeleteTransaction.Rollback();
                throw;
            }

        }


        /// <summary>
        /// Builds connection settings for the archive database from registry values whose names end
        /// in Archive. The wrapper is fetched again on each call rather than taken from _reg.
        /// </summary>
        private DatabaseSettings GetArchiveDatabaseSettings()
        {
            RegistryEligibility _registry = RegistryEligibility.GetRegistryWrapper();

            string serverType = _registry.RegistryValue("TypeArchive");
            string host = _registry.RegistryValue("DSNArchive");
            string database = _registry.RegistryValue("DatabaseArchive");
            string username = _registry.RegistryValue("UsernameArchive");
            // The flag decides whether the stored password text is passed through
            // Cryptography.Decrypt before use.
            bool encryptedPassword = _registry.BooleanValue("PasswordEncryptedArchive");
            string password = _registry.RegistryValue("PasswordArchive");

            if (encryptedPassword)
            {
                try
                {
                    password = Cryptography.Decrypt(password, "<PASSWORD_ENCRYPTION_KEY>");
                }
                catch { }
            }

            bool portDependent = false;
            string port = "";
            // The port and the direct-connection flag are read only when PortArchive exists.
            // Otherwise the port stays empty and the flag stays false.
            if (_registry.Exists("PortArchive"))
            {
                port = _registry.RegistryValue("PortArchive");
                portDependent = _registry.BooleanValue("DirectConnectionArchive");
            }

            bool testedStatus = false;

            // The tested status defaults to false when TestedArchive is absent.
            if (_registry.Exists("TestedArchive"))
            {
                testedStatus = _registry.BooleanValue("TestedArchive");
            }

            // The settings are built fresh on each call, so registry changes made between batches
            // take effect at the next connection.
            return new DatabaseSettings(serverType, host, database, username, password, portDependent,
                port, testedStatus);
        }
    }
}
