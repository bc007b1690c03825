/*
 * Loads an eligibility response from database tables into a DynamicArray and writes status,
 * trading partner and file name changes back to a request header table. ItemFromSQL and
 * GetResponseDataFromTRN each start a new array in the Eligibility field. They fill it with header
 * fields and member rows, where each member row pulls in its benefit rows, and then with
 * validation rows. The private helpers write into whichever array Eligibility refers to, so they
 * depend on one of those entry points having set it first. Member, benefit and validation table
 * names come from registry values, and a blank value skips that stage; column names come from
 * dictionaries loaded in the constructor. The Update methods build SQL from id lists checked by
 * SqlIdList and log the affected row count instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Globalization;
using DynamicArrayNamespace;
using HIPAAUtilities;
using HIPAABase.Messages;

namespace HIPAAEligibility.Classes
{
    /// <summary>
    /// One instance carries the array being filled between calls, so its read methods on one
    /// instance run one at a time against a shared Eligibility field.
    /// </summary>
    internal class SqlToArray271
    {
        #region Variables, constructor

        /// <summary>
        /// Maps logical field names such as "SubscriberID" to the column names of each table; a
        /// name missing from a dictionary means that field is never read.
        /// </summary>
        private readonly DatabaseFieldsEligibility _fields;
        /// <summary>
        /// Replaced by every call to ItemFromSQL or GetResponseDataFromTRN, and reassigned by
        /// HeaderFieldsInDynArray and MemberInDynArray; helpers that take no array parameter
        /// (Iconv, validation loading) write here.
        /// </summary>
        private DynamicArray Eligibility;
        /// <summary>
        /// Supplies the provider factory for commands and adapters, the open connection they use,
        /// and ExecuteCommand for the update statements.
        /// </summary>
        private readonly DatabaseEligibility _db;

        public SqlToArray271(DatabaseEligibility db)
        {
            _db = db;
            _fields = new DatabaseFieldsEligibility();
            // Must run before any read, because FieldInString and the detail readers look up
            // column names in the dictionaries this fills.
            _fields.LoadResponseCollections();
        }
        #endregion Variables

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, e.g. O'Brien
        /// becomes O''Brien; null stays null, and concatenating null into a string adds nothing,
        /// giving ''.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Trims each id, skips null or blank ones, and throws ArgumentException for any that does
        /// not parse as a long with invariant culture (including values beyond the long range).
        /// Example: " 12", "", "7" gives "12,7"; input with only blanks gives an empty string.
        /// </summary>
        private static string SqlIdList(IEnumerable<string> ids)
        {
            List<string> list = new List<string>();
            foreach (string item in ids)
            {
                string trimmed = item == null ? "" : item.Trim();
                if (trimmed == "") continue;
                if (!long.TryParse(trimmed, NumberStyles.Integer, CultureInfo.InvariantCulture, out _))
                    throw new ArgumentException("Invalid record ID: '" + trimmed + "'");
                list.Add(trimmed);
            }
            return string.Join(",", list);
        }

        /// <summary>
        /// Reads the header row whose ID matches, then the member rows and validation rows keyed by
        /// that same value through their EligibilityID column. Only the first header row is used.
        /// Any exception is shown in a message box and rethrown.
        /// </summary>
        public DynamicArray ItemFromSQL(string ID, string headerTable, string detailTable)
        {
            try
            {
                DbCommand myCommand = _db.provider.CreateCommand();
                myCommand.Connection = _db.CurrentConnection;
                myCommand.CommandText = "Select * from " + headerTable + " where ID ='" + SqlEscape(ID) + "'";

                using (DbDataAdapter myAdapter = _db.provider.CreateDataAdapter())
                {
                    myAdapter.SelectCommand = myCommand;
                    using (DataTable source = new DataTable())
                    {
                        myAdapter.Fill(source);

                        // The new array is created before the row check, so a missing record still
                        // returns a fresh, empty array instead of the one from an earlier call.
                        Eligibility = new DynamicArray();
                        
                        // With no header row, the warning names the ID and neither members nor
                        // validation rows are queried.
                        if (source.Rows.Count == 0)
                        {
                            HIPAAMessageBox.ShowWarning("Record not found:'" + ID + "'", "");
                            return Eligibility;
                        }

                        // HeaderFieldsInDynArray also points Eligibility at this array, which it
                        // already is here.
                        HeaderFieldsInDynArray(source.Rows[0], Eligibility);
                        // Members go first so that each member's benefit rows land in the array
                        // before validation rows are appended after any existing entries at
                        // position 99.
                        GetMemberTableData(ID);
                        GetValidationData(ID);

                        return Eligibility;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown and then rethrown, so the caller still receives the original
                // exception.
                HIPAAMessageBox.ShowError("Error in method ItemFromSQL of Module SqlToArray271. " + ex.Message, ex.GetType().ToString());
                throw;
            }
        }

        /// <summary>
        /// Reads data from Response tables by supscriber TRN and/or dependent TRN
        /// </summary>
        /// <param name="subTRN">TRN from Subscriber level. Returns null string if not used</param>
        /// <param name="depTRN">TRN from Dependent level. Returns null string if not used</param>
        /// <returns></returns>
        public DynamicArray GetResponseDataFromTRN(string subTRN, string depTRN)
        {
            // The member lookup returns the EligibilityID of the last member row that matched, and
            // that id selects both the header row and the validation rows; when the member table
            // registry value is blank it returns "" and validation is queried with an empty id.
            Eligibility = new DynamicArray();
            string eligRequestValidationID= GetResponseTablesDataFromTRN(subTRN, depTRN);
            GetValidationData(eligRequestValidationID);
            return Eligibility;
        }
        
        
        /// <summary>
        /// Probes SEND_LOG with a query whose condition 1 = 0 returns no rows, so Fill loads only
        /// the column schema; the UPDATE runs only when both ErrorCode and ErrorMessage columns
        /// exist. Exceptions from the probe itself are outside the try and reach the caller, while
        /// a failed UPDATE is logged.
        /// </summary>
        public void UpdateErrorMessage(string ErrorCode, string ErrorMessage, string ID)
        {
            // check if send_log table exists
            DbCommand myCommand = _db.provider.CreateCommand();
            myCommand.Connection = _db.CurrentConnection;
            myCommand.CommandText = "Select * from SEND_LOG where 1 = 0";

            DbDataAdapter myAdapter = _db.provider.CreateDataAdapter();
            myAdapter.SelectCommand = myCommand;

            DataTable dataTable = new DataTable();
            myAdapter.Fill(dataTable);
            if (dataTable.Columns.Contains("ErrorCode") && dataTable.Columns.Contains("ErrorMessage"))
            {
                string query=string.Empty;
                query = "SELECT * FROM SEND_LOG where 1 = 0";
                _db.ExecuteCommand(query, false);

                // ErrorCode and ID have quotes doubled, while ErrorMessage has its single quotes
                // removed, so "can't" is stored as "cant".
                query = "UPDATE SEND_LOG SET ErrorCode ='" + SqlEscape(ErrorCode) + "' ,ErrorMessage = '" + ErrorMessage.Replace("'",string.Empty) + "' where ID = '" + SqlEscape(ID) + "'";
                try
                {
                    _db.ExecuteCommand(query, false);
                    LogEligibility.Instance.LogEvent("\tSend Log updated with error message");
                }
                catch (Exception ex)
                {
                    string errorString = "Error while updating Send_Log: " + Environment.NewLine;
                    if (query != String.Empty)
                        errorString = errorString + "Command: " + query + Environment.NewLine;
                    errorString = errorString + ex.Message;
                    LogEligibility.Instance.ErrorMessage(errorString, ex.GetType().ToString());
                }
            }
            else
            {
                string errorString = "Column ErrorCode or ErrorMessage does not exists. Please add columns to Send_Log Table.";
                LogEligibility.Instance.ErrorMessage(errorString, "Error");
            }
        }

        /// <summary>
        /// Joins the list with commas and then splits and validates it again, so an element that
        /// itself holds "3,4" becomes two ids; e.g. "5", " 6 " gives "5, 6 ," which trims and
        /// splits to "5,6". A null list, an invalid id or a missing column name throws inside the
        /// try and is only logged.
        /// </summary>
        public void UpdateStatus(List<string> ids, string headerTable, RequestStatus status)
        {
            string query = string.Empty;
            try
            {
                // An empty list returns without touching the database.
                if (ids.Count < 1) return;

                string id = String.Empty;
                foreach (string itemID in ids)
                {
                    id = id + itemID + ",";
                }
                id = id.TrimEnd(' ', ',');
                id = SqlIdList(id.Split(','));

                string arrayIndex = "Status";
                // The Status column name is resolved through the header dictionary; without that
                // key nothing is written and only a log line records it.
                if (!DatabaseEligibility.mDictEligRequestHeaderTable.ContainsKey(arrayIndex))
                {
                    LogEligibility.Instance.LogEvent("Table " + headerTable + " doesn't contain field '" + arrayIndex + "'");
                    return;
                }

                // The enum is stored as its integer value, while the filter column EligRequestID
                // is written literally rather than taken from the dictionary.
                query = "UPDATE " + headerTable + " SET " + DatabaseEligibility.mDictEligRequestHeaderTable["Status"] + "=" + ((int)status).ToString() +
                        " WHERE EligRequestID IN (" + id + ")";

                // The count ExecuteCommand returns is logged; zero means no row matched the id
                // list.
                int result = _db.ExecuteCommand(query, false); 
                if (result == 0)
                {
                    LogEligibility.Instance.LogEvent("\tRecords are not updated: Status was not changed!");
                }
                else
                {
                    LogEligibility.Instance.LogEvent("\t" + result.ToString() + " records are updated: Status is changed to \"" + 
                                                    status.ToString() + "\"");
                }
            }
            catch (Exception ex)
            {
                string errorString = "Error while updating status: " + Environment.NewLine;
                if (query != String.Empty)
                    errorString = errorString + "Command: " + query + Environment.NewLine;
                errorString = errorString + ex.Message;
                LogEligibility.Instance.ErrorMessage(errorString, ex.GetType().ToString());
            }
        }

        /// <summary>
        /// Accepts one id or a comma-separated list in a single string. It reads the trading
        /// partner through SqlToArrayExchange and closes that object's connection before building
        /// the UPDATE. SourceIDQual is set to 'PI' and SourceID to the partner id, and SourceName
        /// and SourceEntityID 'PR' are set only when a partner record was found.
        /// </summary>
        public void UpdateTP(string id, string headerTable, string tradingPartnerID, string tradingPartnerIDQual)
        {
            string query = string.Empty;

            try
            {
                if (String.IsNullOrEmpty(id)) return;

                string ids = id;
                ids = ids.TrimEnd(' ', ',');
                ids = SqlIdList(ids.Split(','));

                string arrayIndex = "Status";
                // The guard checks only the "Status" key; the other header keys are indexed
                // directly, so a missing one throws KeyNotFoundException, which the catch logs.
                if (!DatabaseEligibility.mDictEligRequestHeaderTable.ContainsKey(arrayIndex))
                {
                    LogEligibility.Instance.LogEvent("Table " + headerTable + " doesn't contain field '" + arrayIndex + "'");
                    return;
                }

                EDI_Exchange.Classes.SqlToArrayExchange sqlTo835 = new EDI_Exchange.Classes.SqlToArrayExchange();
                HIPAAUtilities.TradingPartnerUtility newTP = sqlTo835.ReadTradingPartnerUtilitySQLObject(tradingPartnerID);
                sqlTo835.CloseConnection();

                query = "UPDATE " + headerTable + " SET " + 
                        DatabaseEligibility.mDictEligRequestHeaderTable["TradingPartnerID"] + "='" + SqlEscape(tradingPartnerID) + "', " +
                        DatabaseEligibility.mDictEligRequestHeaderTable["TradingPartnerIDQual"] + "='" + SqlEscape(tradingPartnerIDQual) + "', " +
                        DatabaseEligibility.mDictEligRequestHeaderTable["SourceIDQual"] + "='PI', " +
                        DatabaseEligibility.mDictEligRequestHeaderTable["SourceID"] + "='" + SqlEscape(tradingPartnerID);
                // The SourceID literal above is left open: this branch closes it and opens the
                // SourceEntityID literal, and the next statement closes whichever literal is still
                // open.
                if (newTP != null)
                {
                    query = query + "', " +
                        DatabaseEligibility.mDictEligRequestHeaderTable["SourceName"] + "='" + SqlEscape(newTP.Name) + "', " +
                        DatabaseEligibility.mDictEligRequestHeaderTable["SourceEntityID"] + "='PR";
                }
                query = query + "' WHERE EligRequestID IN (" + ids + ")";

                int result = _db.ExecuteCommand(query, false);
                if (result == 0)
                {
                    LogEligibility.Instance.LogEvent("\tRecords are not updated: TradingPartner was not changed!");
                }
                else
                {
                    LogEligibility.Instance.LogEvent("\t" + result.ToString() + " records are updated: TradingPartner on record " + ids + " assigned to " + tradingPartnerID);
                }
            }
            catch (Exception ex)
            {
                string errorString = "Error while updating Trading Partner: " + Environment.NewLine;
                if (query != String.Empty)
                    errorString = errorString + "Command: " + query + Environment.NewLine;
                errorString = errorString + ex.Message;
                LogEligibility.Instance.ErrorMessage(errorString, ex.GetType().ToString());
            }
        }

        /// <summary>
        /// Issues one UPDATE and one partner lookup per element; each call has its own try, so a
        /// failing id is logged and later ids are still processed.
        /// </summary>
        public void UpdateTP(List<string> ids, string headerTable, string tradingPartnerID, string tradingPartnerIDQual)
        {
            foreach (string id in ids)
            {
                UpdateTP(id, headerTable, tradingPartnerID, tradingPartnerIDQual);
            }
        }

        /// <summary>
        /// Same id handling as UpdateTP, but with no Status key guard; a missing "FileName" key
        /// throws inside the try and is logged.
        /// </summary>
        public void UpdateFileName(string id, string headerTable, string fileName)
        {
            string query = string.Empty;
            try
            {
                if (String.IsNullOrEmpty(id)) return;

                string ids = id;
                ids = ids.TrimEnd(' ', ',');
                ids = SqlIdList(ids.Split(','));

                query = "UPDATE " + headerTable + " SET " +
                        DatabaseEligibility.mDictEligRequestHeaderTable["FileName"] + "='" + SqlEscape(fileName);
                       // Closes the literal that the previous statement opened after the file
                       // name.
                       query = query + "' WHERE EligRequestID IN (" + ids + ")";
                                
               
                int result = _db.ExecuteCommand(query, false);
                if (result == 0)
                {
                    LogEligibility.Instance.LogEvent("\tRecords are not updated: FileName was not changed!");
                }
                else
                {
                    LogEligibility.Instance.LogEvent("\t" + result.ToString() + " records are updated: FileName on record " + ids + " assigned to " + fileName);
                }
            }
            catch (Exception ex)
            {
                string errorString = "Error while updating FileName: " + Environment.NewLine;
                if (query != String.Empty)
                    errorString = errorString + "Command: " + query + Environment.NewLine;
                errorString = errorString + ex.Message;
                LogEligibility.Instance.ErrorMessage(errorString, ex.GetType().ToString());
            }
        }

        /// <summary>
        /// Each element gets its own UPDATE and its own error handling, unlike the four-argument
        /// overload that sends one statement for the whole list.
        /// </summary>
        public void UpdateFileName(List<string> ids, string headerTable, string fileName)
        {
            foreach (string id in ids)
            {
                UpdateFileName(id, headerTable, fileName);
            }
        }


        /// <summary>
        /// Writes file name and transaction id for the whole list in one UPDATE, using the same
        /// join, trim and SqlIdList validation as UpdateStatus.
        /// </summary>
        public void UpdateFileName(List<string> ids, string headerTable, string fileName, string transactionID)
        {
            string query = string.Empty;
            try
            {
                if (ids.Count < 1) return;

                string id = "";
                foreach (string itemID in ids)
                {
                    id = id + itemID + ",";
                }
                id = id.TrimEnd(' ', ',');
                id = SqlIdList(id.Split(','));
                query = "UPDATE " + headerTable + " SET " +
                        DatabaseEligibility.mDictEligRequestHeaderTable["FileName"] + "='" + SqlEscape(fileName) + "', " +
                        DatabaseEligibility.mDictEligRequestHeaderTable["TransactionID"] + "='" + SqlEscape(transactionID);
                query = query + "' WHERE EligRequestID IN (" + id + ")";

                int result = _db.ExecuteCommand(query, false);
                if (result == 0)
                {
                    LogEligibility.Instance.LogEvent("\tRecords are not updated: FileName was not changed.");
                }
                else
                {
                    // Picks the singular or plural wording from the count: 1 gives "1 record is
                    // updated", 3 gives "3 records are updated".
                    LogEligibility.Instance.LogEvent($"\t{result} record{(result == 1 ? " is" : "s are")} updated: FileName on record " + id + " assigned to " + fileName);
                }
            }
            catch (Exception ex)
            {
                string errorString = "Error while updating FileName: " + Environment.NewLine;
                if (query != String.Empty)
                    errorString = errorString + "Command: " + query + Environment.NewLine;
                errorString = errorString + ex.Message;
                LogEligibility.Instance.ErrorMessage(errorString, ex.GetType().ToString());
            }
        }
        
        ///<summary>
        ///  data is taken from EligResponseMembers by EligibilityID.
        ///  moves each member into an array
        /// </summary>
        private void GetMemberTableData(string ID)
        {
            string myMemberRespTable = RegistryEligibility.GetRegistryWrapper().RegistryValue("EligResponseMembers");
            if (myMemberRespTable == "")
                return;

            DbCommand MyCommand = _db.provider.CreateCommand();
            MyCommand.Connection = _db.CurrentConnection;
            MyCommand.CommandText = "Select * from " +  myMemberRespTable + " where EligibilityID ='" + SqlEscape(ID) + "'";

            DbDataAdapter MyAdapter = _db.provider.CreateDataAdapter();
            MyAdapter.SelectCommand = MyCommand;

            DataTable myTable = new DataTable();
            MyAdapter.Fill(myTable);

            for (int i = 0; i < myTable.Rows.Count; i++)
            {
                DataRow currentRow = myTable.Rows[i];
                MemberInDynArray(currentRow, Eligibility);
            }

            myTable.Dispose();
            MyCommand.Dispose();
            MyAdapter.Dispose();
        }

        /// <summary>
        /// get tableID from subTRN, get headerID
        /// then move it into an array
        /// then get EligRequestResponseMembers data 
        /// move it into an array
        /// </summary>
        private string GetResponseTablesDataFromTRN(string subTRN, string depTRN)
        {
            string query;

            RegistryEligibility registry = RegistryEligibility.GetRegistryWrapper();
            string myHeaderRespTable = registry.RegistryValue("EligResponseHeader");
            string myMemberRespTable = registry.RegistryValue("EligResponseMembers");
            // Only the member table name is checked for blank; the header table name is used as
            // read.
            if (myMemberRespTable == "")
                return "";

            // get tableID from subTRN, 
            query = "Select * from " + myMemberRespTable + " where ";
            if (!String.IsNullOrEmpty(subTRN) && !String.IsNullOrEmpty(depTRN))
            {
                 query= query +"TraceNumber1 ='" +SqlEscape(subTRN) + "' or TraceNumber1 = '" +SqlEscape(depTRN) +"'";
            }
            else
                if (!String.IsNullOrEmpty(subTRN))
                {
                    query = query + "TraceNumber1 ='" + SqlEscape(subTRN) + "'";
                }
                else
                {
                    query = query + "TraceNumber1 = '" + SqlEscape(depTRN) + "'";
                }
            // Also fills every matching member into Eligibility as a side effect; the returned id
            // belongs to the last row, or is "" when none matched.
            string memberReqID = StrGetMemberData(query);

            // get headerID and  then move it into an array
            GetHeaderData("Select * from " + myHeaderRespTable + " where ID = '"+SqlEscape(memberReqID) +"'");

            return memberReqID;
        }


        /// <summary>
        /// get EligResponseHeader table data
        /// move it into an array
        /// </summary>
        private void GetHeaderData(string query)
        {
            DbCommand MyCommand = _db.provider.CreateCommand();
            MyCommand.Connection = _db.CurrentConnection;
          
            MyCommand.CommandText = query;

            DbDataAdapter MyAdapter = _db.provider.CreateDataAdapter();
            MyAdapter.SelectCommand = MyCommand;

            DataTable dataTable = new DataTable();
            MyAdapter.Fill(dataTable);

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow currentRow = dataTable.Rows[i];
                HeaderFieldsInDynArray(currentRow, Eligibility);
            }
            
            dataTable.Dispose();
            MyCommand.Dispose();
            MyAdapter.Dispose();
        }

        private void HeaderFieldsInDynArray(DataRow currentRow, DynamicArray eligibility)
        {
            // Repointing Eligibility here makes the loop below, which uses the field, write into
            // the same array as the parameter.
            Eligibility = eligibility;

            // Each call copies a trimmed, non-blank column value into the given position and
            // leaves the position unchanged when the column is missing or blank.
            ResponseHeaderFieldInArray(currentRow, "TradingPartnerID", eligibility.Field(2));
            ResponseHeaderFieldInArray(currentRow, "TradingPartnerIDQual", eligibility.Field(1));
            
            ResponseHeaderFieldInArray(currentRow, "PurposeCode", eligibility.Field(11));
            ResponseHeaderFieldInArray(currentRow, "TransactionID", eligibility.Field(12));

            ResponseHeaderFieldInArray(currentRow, "SourceEntityID", eligibility.Field(19));
            ResponseHeaderFieldInArray(currentRow, "SourceName", eligibility.Value(20, 1));
            ResponseHeaderFieldInArray(currentRow, "SourceFirstName", eligibility.Value(20, 2));
            ResponseHeaderFieldInArray(currentRow, "SourceMiddleName", eligibility.Value(20, 3));
            ResponseHeaderFieldInArray(currentRow, "SourceSuffix", eligibility.Value(20, 4));
            ResponseHeaderFieldInArray(currentRow, "SourceIDQual", eligibility.Value(20, 5));
            ResponseHeaderFieldInArray(currentRow, "SourceID", eligibility.Value(20, 6));

            ResponseHeaderFieldInArray(currentRow, "ReceiverEntityID", eligibility.Field(27));
            ResponseHeaderFieldInArray(currentRow, "ReceiverName", eligibility.Value(28, 1));
            ResponseHeaderFieldInArray(currentRow, "ReceiverFirstName", eligibility.Value(28, 2));
            ResponseHeaderFieldInArray(currentRow, "ReceiverMiddleName", eligibility.Value(28, 3));
            ResponseHeaderFieldInArray(currentRow, "ReceiverSuffix", eligibility.Value(28, 4));
            ResponseHeaderFieldInArray(currentRow, "ReceiverIDQual", eligibility.Value(28, 5));
            ResponseHeaderFieldInArray(currentRow, "ReceiverID", eligibility.Value(28, 6));
            for (int i = 1; i <= 3; i++)
            {
                // The qualifier at position 29 is copied only when the matching ReceiverOtherID at
                // position 30 had a value, so a lone qualifier is not copied.
                if (ResponseHeaderFieldInArray(currentRow, $"ReceiverOtherID{i}", Eligibility.SubValue(30, i, 1)))
                {
                    ResponseHeaderFieldInArray(currentRow, $"ReceiverOtherIDQual{i}", Eligibility.Value(29, i));
                }
            }

            ResponseHeaderFieldInArray(currentRow, "ReceiverAddress1", eligibility.Value(31, 1));
            ResponseHeaderFieldInArray(currentRow, "ReceiverAddress2", eligibility.Value(31, 2));
            ResponseHeaderFieldInArray(currentRow, "ReceiverCity", eligibility.Value(32, 1));
            ResponseHeaderFieldInArray(currentRow, "ReceiverState", eligibility.Value(32, 2));
            ResponseHeaderFieldInArray(currentRow, "ReceiverZip", eligibility.Value(32, 3));
            ResponseHeaderFieldInArray(currentRow, "ReceiverCountry", eligibility.Value(32, 4));
            ResponseHeaderFieldInArray(currentRow, "ReceiverSubdivision", eligibility.Value(32, 5));
            ResponseHeaderFieldInArray(currentRow, "RecieverContact", eligibility.Value(35, 1));
            ResponseHeaderFieldInArray(currentRow, "ReceiverProviderCode", eligibility.Field(38));
            ResponseHeaderFieldInArray(currentRow, "ReceiverProviderTaxonomy", eligibility.Field(39));
        }

        /// <summary>
        /// Returns the EligibilityID of the last row read, or "" for an empty result, after mapping
        /// every row into Eligibility.
        /// </summary>
        private string StrGetMemberData(string query)
        {

            DbCommand MyCommand = _db.provider.CreateCommand();
            MyCommand.Connection = _db.CurrentConnection;
            MyCommand.CommandText = query;

            DbDataAdapter MyAdapter = _db.provider.CreateDataAdapter();
            MyAdapter.SelectCommand = MyCommand;

            DataTable myTable = new DataTable();
            MyAdapter.Fill(myTable);
            string memberReqID = "";

            for (int i = 0; i < myTable.Rows.Count; i++)
            {
                DataRow currentRow = myTable.Rows[i];
                memberReqID = StrMemberInDynArray(currentRow, Eligibility);
            }

            myTable.Dispose();
            MyCommand.Dispose();
            MyAdapter.Dispose();

            return memberReqID;
        }

        private string StrMemberInDynArray(DataRow currentRow, DynamicArray eligibility)
        {
            // The id is read before mapping so it comes from this row even though mapping also
            // loads the row's benefit details.
            string memberReqID = ResponseMemberFieldInString(currentRow, "EligibilityID");
            MemberInDynArray(currentRow, eligibility);
            return memberReqID;
        }

        private void MemberInDynArray(DataRow currentRow, DynamicArray eligibility)
        {
            // Repointing Eligibility lets ResponseMemberIconv, which writes through the field,
            // target the same array as the parameter.
            Eligibility = eligibility;

            ResponseMemberFieldInArray(currentRow, "SubscriberName", eligibility.Value(43, 1));
            ResponseMemberFieldInArray(currentRow, "SubscriberFirstName", eligibility.Value(43, 2));
            ResponseMemberFieldInArray(currentRow, "SubscriberMiddleName", eligibility.Value(43, 3));
            ResponseMemberFieldInArray(currentRow, "SubscriberSuffix", eligibility.Value(43, 4));
            ResponseMemberFieldInArray(currentRow, "SubscriberIDQual", eligibility.Value(43, 5));
            ResponseMemberFieldInArray(currentRow, "SubscriberID", eligibility.Value(43, 6));
            for (int i = 1; i <= 3; i++)
            {
                ResponseMemberFieldInArray(currentRow, "SubscriberOtherIDQual" + i, eligibility.Value(49, i));
                ResponseMemberFieldInArray(currentRow, "SubscriberOtherID" + i, eligibility.Value(50, i));
            }

            ResponseMemberFieldInArray(currentRow, "SubscriberAddress1", eligibility.Value(51, 1));
            ResponseMemberFieldInArray(currentRow, "SubscriberAddress2", eligibility.Value(51, 2));
            ResponseMemberFieldInArray(currentRow, "SubscriberCity", eligibility.Value(52, 1));
            ResponseMemberFieldInArray(currentRow, "SubscriberState", eligibility.Value(52, 2));
            ResponseMemberFieldInArray(currentRow, "SubscriberZip", eligibility.Value(52, 3));
            ResponseMemberFieldInArray(currentRow, "SubscriberCountry", eligibility.Value(52, 4));
            ResponseMemberFieldInArray(currentRow, "SubscriberSubdivision", eligibility.Value(52, 5));

            ResponseMemberFieldInArray(currentRow, "SubscriberSex", eligibility.Field(59));
            // The birth date text goes through DynamicArray.Iconv with conversion code "D" at
            // position 58, not through a plain string copy.
            ResponseMemberIconv(currentRow, "SubscriberBirthDate", "D", 58);
            ResponseMemberFieldInArray(currentRow, "SubBirthSequenceNumber", eligibility.Value(61, 2));
            
            // Subscriber date slots are written at positions 62 to 64; the dependent call below
            // uses 94 to 96.
            GetMemberDTP(currentRow, eligibility, false);

            ResponseMemberFieldInArray(currentRow, "DependentName", eligibility.Value(75, 1));
            ResponseMemberFieldInArray(currentRow, "DependentFirstName", eligibility.Value(75, 2));
            ResponseMemberFieldInArray(currentRow, "DependentMiddleName", eligibility.Value(75, 3));
            ResponseMemberFieldInArray(currentRow, "DependentSuffix", eligibility.Value(75, 4));
            ResponseMemberFieldInArray(currentRow, "DependentIDQual", eligibility.Value(75, 5));
            ResponseMemberFieldInArray(currentRow, "DependentID", eligibility.Value(75, 6));
            for (int i = 1; i <= 3; i++)
            {
                ResponseMemberFieldInArray(currentRow, "DependentOtherIDQual" + i, eligibility.Value(81, i));
                ResponseMemberFieldInArray(currentRow, "DependentOtherID" + i, eligibility.Value(82, i));
            }

            ResponseMemberFieldInArray(currentRow, "DependentAddress1", eligibility.Value(83, 1));
            ResponseMemberFieldInArray(currentRow, "DependentAddress2", eligibility.Value(83, 2));
            ResponseMemberFieldInArray(currentRow, "DependentCity", eligibility.Value(84, 1));
            ResponseMemberFieldInArray(currentRow, "DependentState", eligibility.Value(84, 2));
            ResponseMemberFieldInArray(currentRow, "DependentZip", eligibility.Value(84, 3));
            ResponseMemberFieldInArray(currentRow, "DependentCountry", eligibility.Value(84, 4));
            ResponseMemberFieldInArray(currentRow, "DependentSubdivision", eligibility.Value(84, 5));

            ResponseMemberFieldInArray(currentRow, "DependentSex", eligibility.Field(91));
            ResponseMemberIconv(currentRow, "DependentBirthDate", "D", 90);
            ResponseMemberFieldInArray(currentRow, "DepBirthSequenceNumber", eligibility.Field(93));

            string relation = ResponseMemberFieldInString(currentRow, "RelationshipToSubscriber");
            // An empty relationship or the value "18" is stored on the subscriber side at 61,1;
            // any other value goes to the dependent side at 92,1.
            if (relation == "" || relation == "18")
                eligibility.Value(61, 1).StringValue = relation;
            else
                eligibility.Value(92, 1).StringValue = relation;

            GetMemberDTP(currentRow, eligibility, true);

            // Up to three trace entries, each split into four subvalues under position 40 with the
            // entry number as the value index.
            for (int i = 1; i <= 3; i++)
            {
                ResponseMemberFieldInArray(currentRow, "TraceNumberType" + i, eligibility.SubValue(40, i, 1));
                ResponseMemberFieldInArray(currentRow, "TraceNumber" + i, eligibility.SubValue(40, i, 2));
                ResponseMemberFieldInArray(currentRow, "TraceEntityID" + i, eligibility.SubValue(40, i, 3));
                ResponseMemberFieldInArray(currentRow, "TraceAddiID" + i, eligibility.SubValue(40, i, 4));
            }

            ResponseMemberFieldInArray(currentRow, "MPIInfoStatusCode", eligibility.Value(115, 1));
            ResponseMemberFieldInArray(currentRow, "MPIEmploymentStatusCode", eligibility.Value(115, 2));
            ResponseMemberFieldInArray(currentRow, "MPIGovernmentServiceCode", eligibility.Value(115, 3));
            ResponseMemberFieldInArray(currentRow, "MPIDescription", eligibility.Value(115, 4));
            ResponseMemberFieldInArray(currentRow, "MPIRankCode", eligibility.Value(115, 5));
            // A date range is written only when MPIDateFrom parses: with a parsable MPIDateTo the
            // text is "yyyyMMdd-yyyyMMdd" with qualifier RD8, otherwise the single date with D8.
            if (DateFieldInString(_fields.DictEligResponseMembersFields, currentRow, "MPIDateFrom", out var dateFrom))
            {
                if (DateFieldInString(_fields.DictEligResponseMembersFields, currentRow, "MPIDateTo", out var dateTo))
                {
                    eligibility.Value(115, 7).StringValue = $"{dateFrom}-{dateTo}";
                    eligibility.Value(115, 6).StringValue = "RD8";
                }
                else
                {
                    eligibility.Value(115, 7).StringValue = dateFrom;
                    eligibility.Value(115, 6).StringValue = "D8";
                }
            }

            // The member's own ID column is read directly rather than through the dictionary, and
            // it keys that member's benefit rows.
            GetResponseDetailsData(currentRow["ID"].ToString(), eligibility);
        }
        
        /// <summary>
        /// Clears the three positions first so dates from an earlier member do not remain. Then for
        /// each of two slots it writes the date qualifier column, D8 or RD8, and either "from" or
        /// "from-to" in yyyyMMdd form. A slot whose from date is missing or unparsable is skipped,
        /// so slot 2 can be filled while slot 1 stays empty.
        /// </summary>
        private void GetMemberDTP(DataRow currentRow, DynamicArray eligibility, bool dependent)
        {

            int dtpIndex = dependent ? 94 : 62;
            int qualIndex = dependent ? 95 : 63;
            int timeIndex = dependent ? 96 : 64;
            string level = dependent ? "Dependent" : "Subscriber";

            eligibility.Field(dtpIndex).StringValue = "";
            eligibility.Field(qualIndex).StringValue = "";
            eligibility.Field(timeIndex).StringValue = "";

            for (int i = 1; i <= 2; i++)
            {
                string qual = "D8";
                if (!DateFieldInString(_fields.DictEligResponseMembersFields, currentRow, $"{level}DateFrom{i}", out var dateOne))
                    continue;
                string dtp = dateOne;

                if (DateFieldInString(_fields.DictEligResponseMembersFields, currentRow, $"{level}DateTo{i}", out var dateTo))
                {
                    qual = "RD8";
                    dtp = dtp + "-" + dateTo;
                }

                string dateQualifier = ResponseMemberFieldInString(currentRow, $"{level}DateQual{i}");
                eligibility.Value(dtpIndex, i).StringValue = dateQualifier;
                eligibility.Value(qualIndex, i).StringValue = qual;
                eligibility.Value(timeIndex, i).StringValue = dtp;
            }
        }


        /// <summary>
        /// Reads the benefit rows for one member; the k-th row fills value k of positions 103 to
        /// 114. The counter starts at 1 on every call, so a later member's benefits overwrite those
        /// of an earlier one. A column error here is rethrown by FieldResponseDetailInArray and
        /// ends the whole read.
        /// </summary>
        private void GetResponseDetailsData(string MemberID, DynamicArray eligibility)
        {
            string myResponseRequestTable = RegistryEligibility.GetRegistryWrapper().RegistryValue("EligResponseBenefits");
            if (myResponseRequestTable == "")
                return;

            DbCommand MyCommand = _db.provider.CreateCommand();
            MyCommand.Connection = _db.CurrentConnection;
            MyCommand.CommandText = "Select * from " + myResponseRequestTable + " where MemberID ='" + SqlEscape(MemberID) + "'";

            DbDataAdapter MyAdapter = _db.provider.CreateDataAdapter();
            MyAdapter.SelectCommand = MyCommand;

            DataTable dataTable = new DataTable();
            MyAdapter.Fill(dataTable);

            int k = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow currentRow = dataTable.Rows[i];
                k++;

                //Benefit Table
                FieldResponseDetailInArray(currentRow, "EligibilityStatus", eligibility.SubValue(104, k, 1));
                FieldResponseDetailInArray(currentRow, "CoverageLevel", eligibility.SubValue(104, k, 2));
                if (FieldResponseDetailInArray(currentRow, "ServiceTypeCode", eligibility.SubValue(104, k, 3)))
                {
                    // Colons in the stored service type codes are replaced with Unidata.TM.
                    eligibility.SubValue(104, k, 3).StringValue = eligibility.SubValue(104, k, 3).StringValue.Replace(":", Unidata.TM);
                }
                FieldResponseDetailInArray(currentRow, "InsuranceTypeCode", eligibility.SubValue(104, k, 4));
                FieldResponseDetailInArray(currentRow, "PlanCoverageDescription", eligibility.SubValue(104, k, 5));
                FieldResponseDetailInArray(currentRow, "BenefitAvailability", eligibility.SubValue(104, k, 6));
                FieldResponseDetailInArray(currentRow, "BenefitAmount", eligibility.SubValue(104, k, 7));
                FieldResponseDetailInArray(currentRow, "BenefitPercent", eligibility.SubValue(104, k, 8));
                FieldResponseDetailInArray(currentRow, "BenefitQuantityQual", eligibility.SubValue(104, k, 9));
                FieldResponseDetailInArray(currentRow, "BenefitQuantity", eligibility.SubValue(104, k, 10));
                FieldResponseDetailInArray(currentRow, "CertificationRequired", eligibility.SubValue(104, k, 11));
                FieldResponseDetailInArray(currentRow, "BenefitsInPlanNetwork", eligibility.SubValue(104, k, 12));
                FieldResponseDetailInArray(currentRow, "MedicalProcedureID", eligibility.SubValue(104, k, 13));

                for (int s = 1; s <= 10; s++)
                {
                    // The first message column has no suffix ("ResponseMessage"), and the rest run
                    // from "ResponseMessage2" to "ResponseMessage10".
                    var sfx = s == 1 ? "" : s.ToString();
                    FieldResponseDetailInArray(currentRow, $"ResponseMessage{sfx}", eligibility.SubValue(103, k, s));
                }

                for (int s = 1; s <= 10; s++)
                {
                    FieldResponseDetailInArray(currentRow, "AddInfoQual" + s, eligibility.TextValue(70, k, s, 1));
                    FieldResponseDetailInArray(currentRow, "AddInfo" + s, eligibility.TextValue(71, k, s, 1));
                    // The fixed "44" is written at text value 2 only when an injured body part
                    // name was found for that slot.
                    if (FieldResponseDetailInArray(currentRow, "InjuredBodyPartName" + s, eligibility.TextValue(71, k, s, 3)))
                    {
                        eligibility.TextValue(71, k, s, 2).StringValue = "44";
                    }
                }

                //Quantity Table
                FieldResponseDetailInArray(currentRow, "DeliveryQuantity", eligibility.TextValue(105, k, 1, 2));
                FieldResponseDetailInArray(currentRow, "DeliveryQuantityQual", eligibility.TextValue(105, k, 1, 1));
                FieldResponseDetailInArray(currentRow, "SamplingUnit", eligibility.TextValue(105, k, 1, 3));
                FieldResponseDetailInArray(currentRow, "SampleModulus", eligibility.TextValue(105, k, 1, 4));
                FieldResponseDetailInArray(currentRow, "TimePeriod", eligibility.TextValue(105, k, 1, 5));
                FieldResponseDetailInArray(currentRow, "PeriodCount", eligibility.TextValue(105, k, 1, 6));
                FieldResponseDetailInArray(currentRow, "DeliveryPattern", eligibility.TextValue(105, k, 1, 7));
                FieldResponseDetailInArray(currentRow, "DeliveryPatternTime", eligibility.TextValue(105, k, 1, 8));

                //Other Payer Table
                for (int s = 1; s <= 2; s++)
                {
                    FieldResponseDetailInArray(currentRow, "OtherIDQual" + s, eligibility.TextValue(106, k, s, 1));
                    FieldResponseDetailInArray(currentRow, "OtherID" + s, eligibility.TextValue(106, k, s, 2));
                    FieldResponseDetailInArray(currentRow, "OtherIDDescription" + s, eligibility.TextValue(106, k, s, 3));
                
                }

                //Date Time Table
                for (int s = 1; s <= 6; s++)
                {
                    // The from date goes to subvalue s of position 108 and the to date to text
                    // value 2 inside it; when a to column has text, each Unidata.TM in that
                    // subvalue is replaced with a dash and the qualifier at 109 becomes RD8. Every
                    // one of the six slots gets a qualifier, D8 otherwise, even when no from date
                    // exists.
                    FieldResponseDetailInArray(currentRow, "BenefitDateQual" + s, eligibility.SubValue(107, k, s));
                    DateResponseDetailInArray(currentRow, "BenefitDateFrom" + s, eligibility.SubValue(108, k, s));
                    if (DateResponseDetailInArray(currentRow, "BenefitDateTo" + s, eligibility.TextValue(108, k, s, 2)))
                    {
                        eligibility.SubValue(108, k, s).StringValue = eligibility.SubValue(108, k, s).StringValue.Replace(Unidata.TM, "-");
                        eligibility.SubValue(109, k, s).StringValue = "RD8";
                    }
                    else
                        eligibility.SubValue(109, k, s).StringValue = "D8";
                }

                //Addtl Entity Table
                FieldResponseDetailInArray(currentRow, "AddiEntityID", eligibility.TextValue(110, k, 1, 1));
                FieldResponseDetailInArray(currentRow, "AddiIDQual", eligibility.TextValue(110, k, 1, 8));
                FieldResponseDetailInArray(currentRow, "AddiID", eligibility.TextValue(110, k, 1, 9));
                FieldResponseDetailInArray(currentRow, "AddiLastName", eligibility.TextValue(110, k, 1, 3));
                FieldResponseDetailInArray(currentRow, "AddiFirstName", eligibility.TextValue(110, k, 1, 4));
                FieldResponseDetailInArray(currentRow, "AddiMiddleName", eligibility.TextValue(110, k, 1, 5));
                FieldResponseDetailInArray(currentRow, "AddiSuffix", eligibility.TextValue(110, k, 1, 7));
                //Addl Entity Address Table
                FieldResponseDetailInArray(currentRow, "AddiAddress1", eligibility.TextValue(111, k, 1, 1));
                FieldResponseDetailInArray(currentRow, "AddiAddress2", eligibility.TextValue(111, k, 1, 2));
                FieldResponseDetailInArray(currentRow, "AddiCity", eligibility.TextValue(112, k, 1, 1));
                FieldResponseDetailInArray(currentRow, "AddiState", eligibility.TextValue(112, k, 1, 2));
                FieldResponseDetailInArray(currentRow, "AddiZip", eligibility.TextValue(112, k, 1, 3));
                FieldResponseDetailInArray(currentRow, "AddiCountry", eligibility.TextValue(112, k, 1, 4));
                FieldResponseDetailInArray(currentRow, "AddiSubdivision", eligibility.TextValue(112, k, 1, 5));
                //Addtnl Entity Contact Table
                FieldResponseDetailInArray(currentRow, "AddiContact", eligibility.TextValue(113, k, 1, 1));
                // Contact entries fill pairs of qualifier and value starting at text value 1,
                // subtext 2; only fields that are present use a pair, so present entries pack
                // together.
                int PosTV = 1;
                int PosSTV = 2;
                GetPERForAddEntity(eligibility, currentRow, k, "AddiPhone", "TE", ref PosTV, ref PosSTV);
                GetPERForAddEntity(eligibility, currentRow, k, "AddiFax", "FX", ref PosTV, ref PosSTV);
                GetPERForAddEntity(eligibility, currentRow, k, "AddiEmail", "EM", ref PosTV, ref PosSTV);
                GetPERForAddEntity(eligibility, currentRow, k, "AddiAccessNumber", "ED", ref PosTV, ref PosSTV);
                GetPERForAddEntity(eligibility, currentRow, k, "AddiUrl", "UR", ref PosTV, ref PosSTV);
                GetPERForAddEntity(eligibility, currentRow, k, "AddiWorkPhone", "WP", ref PosTV, ref PosSTV);
                //PRV - Provider table
                FieldResponseDetailInArray(currentRow, "AddiProviderType", eligibility.TextValue(114, k, 1, 1));
                FieldResponseDetailInArray(currentRow, "AddiProviderIDQual", eligibility.TextValue(114, k, 1, 2));
                FieldResponseDetailInArray(currentRow, "AddiProviderID", eligibility.TextValue(114, k, 1, 3));
            }

            dataTable.Dispose();
            MyCommand.Dispose();
            MyAdapter.Dispose();
        }

        /// <summary>
        /// Writes the value at posSTV + 1 and its qualifier at posSTV, then moves on by two and
        /// wraps to the next text value after position 7. Trace from (1,2): phone at 1,3 with TE at
        /// 1,2, then fax at 1,5, email at 1,7, and the access number wraps to 2,3 with ED at 2,2.
        /// </summary>
        private void GetPERForAddEntity(DynamicArray eligibility, DataRow currentRow, int X, string fieldName, string qualifier, ref int posTV, ref int posSTV)
        {
            if (!FieldResponseDetailInArray(currentRow, fieldName, eligibility.SubTextValue(113, X, 1, posTV, posSTV + 1)))
                return;
            eligibility.SubTextValue(113, X, 1, posTV, posSTV).StringValue = qualifier;
            posSTV = posSTV + 2;
            if (posSTV > 7)
            {
                posSTV = 2;
                posTV = posTV + 1;
            }
        }

        /// <summary>
        /// Appends one entry per validation row that has a LoopID, at index count + 1 of position
        /// 99, so entries follow any already there (an empty position gives index 1); Valid,
        /// RejectReason and FollowUpCode share that index at 100 to 102. Rows without a LoopID are
        /// skipped.
        /// </summary>
        private void GetValidationData(string id)
        {
            string myValidationTable = RegistryEligibility.GetRegistryWrapper().RegistryValue("EligRequestValidation");
            if (myValidationTable == "")
                return;

            DbCommand MyCommand = _db.provider.CreateCommand();
            MyCommand.Connection = _db.CurrentConnection;
            MyCommand.CommandText = "Select * from " + myValidationTable + " where EligibilityID ='" + SqlEscape(id) + "'";

            DbDataAdapter MyAdapter = _db.provider.CreateDataAdapter();
            MyAdapter.SelectCommand = MyCommand;

            DataTable myTable = new DataTable();
            MyAdapter.Fill(myTable);

            foreach (DataRow currentRow in myTable.Rows)
            {
                int i;
                if (ValidationFieldInString(currentRow, "LoopID", out var loopID))
                {
                    i = Eligibility.Field(99).count + 1;

                    Eligibility.Value(99,  i).StringValue = loopID;
                    ValidationFieldInArray(currentRow, "Valid", Eligibility.Value(100,  i));
                    ValidationFieldInArray(currentRow, "RejectReason", Eligibility.Value(101,  i));
                    ValidationFieldInArray(currentRow, "FollowUpCode", Eligibility.Value(102,  i));
                }
            }

            myTable.Dispose();
            MyCommand.Dispose();
            MyAdapter.Dispose();
        }

        /// <summary>
        /// Reads from the validation column dictionary; the result is "" and the return value false
        /// when the field is absent or blank.
        /// </summary>
        private bool ValidationFieldInString(DataRow row, string CurrentField, out string result)
        {
            return FieldInString(_fields.DictValidationFields, row, CurrentField, out result);
        }

        private void ValidationFieldInArray(DataRow row, string CurrentField, DynamicArrayElement arrayElement)
        {
            FieldInArray(_fields.DictValidationFields, row, CurrentField, arrayElement);
        }

        private bool ResponseHeaderFieldInArray(DataRow row, string CurrentField, DynamicArrayElement arrayElement)
        {
            return FieldInArray(_fields.DictResponseHeaderFields, row, CurrentField, arrayElement);
        }

        /// <summary>
        /// Returns "" when the column is missing, blank or unreadable, so callers can compare
        /// against "" without checking a flag.
        /// </summary>
        private string ResponseMemberFieldInString(DataRow row, string CurrentField)
        {
            FieldInString(_fields.DictEligResponseMembersFields, row, CurrentField, out var result);
            return result;
        }
        private void ResponseMemberFieldInArray(DataRow row, string CurrentField, DynamicArrayElement arrayElement)
        {
            FieldInArray(_fields.DictEligResponseMembersFields, row, CurrentField, arrayElement);
        }
        
        /// <summary>
        /// Writes into the Eligibility field rather than a passed array, so Eligibility must
        /// already point at the array being filled.
        /// </summary>
        private void ResponseMemberIconv(DataRow row, string CurrentField, string Conversion, params int[] fields)
        {
            Iconv(_fields.DictEligResponseMembersFields, row, CurrentField, Eligibility, Conversion, fields);
        }

        /// <summary>
        /// A DBNull value passes the null test, but its ToString is empty, so it counts as blank
        /// and returns false. An exception, such as a dictionary column absent from the row, is
        /// shown in a message box and turned into false instead of being thrown.
        /// </summary>
        private static bool FieldInString(Dictionary<string, string> fieldsDictionary, DataRow row, string CurrentField, out string result)
        {
            result = "";
            try
            {
                if (fieldsDictionary.ContainsKey(CurrentField))
                {
                    string s = fieldsDictionary[CurrentField];
                    if (row[s] != null && row[s].ToString().Trim() != "")
                    {
                        result = row[s].ToString().Trim();
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                ErrorMessage(CurrentField, ex);
            }
            return false;
        }

        /// <summary>
        /// Parses with DateTime.TryParse and the current culture, treats DateTime.MinValue as no
        /// date, and formats as yyyyMMdd. When the text is present but does not parse, it returns
        /// false while result still holds the raw trimmed text.
        /// </summary>
        private static bool DateFieldInString(Dictionary<string, string> fieldsDictionary, DataRow row, string CurrentField, out string result)
        {
            if (!FieldInString(fieldsDictionary, row, CurrentField, out result)) return false;
            if (DateTime.TryParse(row[fieldsDictionary[CurrentField]].ToString().Trim(), out var date) && date != DateTime.MinValue)
            {
                result = date.ToString("yyyyMMdd");
                return true;
            }
            return false;
        }

        private static void ErrorMessage(string CurrentField, Exception ex)
        {
            HIPAAMessageBox.ShowError(@"Error trying read field '" + CurrentField + "'. " + ex.Message, ex.GetType().ToString());
        }

        /// <summary>
        /// When value is non-empty it is written instead of the column text, but only if the column
        /// itself has text; read errors are shown in a message box and return false.
        /// </summary>
        private static bool FieldInArray(Dictionary<string, string> fieldsDictionary, DataRow row, string CurrentField, DynamicArrayElement arrayElement, string value="")
        {
            try
            {
                if (!FieldInString(fieldsDictionary, row, CurrentField, out var result)) return false;
                arrayElement.StringValue = value == "" ? result : value;
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage(CurrentField, ex);
            }
            return false;
        }

        /// <summary>
        /// Passes the trimmed column text to DynamicArray.Iconv with the conversion code and target
        /// positions; a blank or missing column leaves the array unchanged.
        /// </summary>
        private static void Iconv(Dictionary<string, string> fieldsDictionary, DataRow row, string CurrentField, DynamicArray array, string Conversion, params int[] fields)
        {
            if (!FieldInString(fieldsDictionary, row, CurrentField, out var result)) return;
            array.Iconv(result, Conversion, fields);
        }

        private void IconvLine(DataRow row, string CurrentField, string value, params int[] fields)
        {
            // A temporary element over the target positions receives the raw text, which is then
            // converted in place by Iconv only when it is non-empty.
            DynamicArrayElement resultElement = new DynamicArrayElement(Eligibility, fields);
            if (FieldLineInArray(row, CurrentField, resultElement) && resultElement.StringValue != "")
            {
                Eligibility.Iconv(resultElement.StringValue, value, fields);
            }
        }

        /// <summary>
        /// Same rules as FieldInArray but with the detail dictionary, and unlike it this shows the
        /// error and then rethrows.
        /// </summary>
        private bool FieldLineInArray(DataRow row, string CurrentField, DynamicArrayElement arrayElement, string value = "")
        {
            try
            {
                if (_fields.DictEligDetailFields.ContainsKey(CurrentField) && row[_fields.DictEligDetailFields[CurrentField]] != null && row[_fields.DictEligDetailFields[CurrentField]].ToString().Trim() != "")
                {
                    arrayElement.StringValue = value == "" ? row[_fields.DictEligDetailFields[CurrentField]].ToString().Trim() : value;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(@"Error trying read field '" + CurrentField + "'. " + ex.Message, ex.GetType().ToString());
                throw;
            }
        }

        /// <summary>
        /// Like FieldLineInArray but with the benefits dictionary; the rethrow reaches
        /// ItemFromSQL's catch, or the caller of GetResponseDataFromTRN directly.
        /// </summary>
        private bool FieldResponseDetailInArray(DataRow row, string CurrentField, DynamicArrayElement arrayElement, string value = "")
        {
            try
            {
                if (_fields.DictEligResponseBenefitsFields.ContainsKey(CurrentField) && row[_fields.DictEligResponseBenefitsFields[CurrentField]] != null && row[_fields.DictEligResponseBenefitsFields[CurrentField]].ToString().Trim() != "")
                {
                    arrayElement.StringValue = value == "" ? row[_fields.DictEligResponseBenefitsFields[CurrentField]].ToString().Trim() : value;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(@"Error trying read field '" + CurrentField + "'. " + ex.Message, ex.GetType().ToString());
                throw;
            }
        }

        /// <summary>
        /// Catches and shows any exception from DateInArray for the detail dictionary and reports
        /// false instead of throwing.
        /// </summary>
        private bool DateDetailsInArray(DataRow row, string CurrentField, DynamicArrayElement arrayElement)
        {

            try
            {
                return DateInArray(_fields.DictEligDetailFields, row, CurrentField, arrayElement);

            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(@"Error trying write field '" + CurrentField + "'. " + ex.Message, ex.GetType().ToString());
            }
            return false;
        }

        private bool DateResponseDetailInArray(DataRow row, string CurrentField, DynamicArrayElement arrayElement)
        {

            try
            {
                return DateInArray(_fields.DictEligResponseBenefitsFields, row, CurrentField, arrayElement);

            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(@"Error trying write field '" + CurrentField + "'. " + ex.Message, ex.GetType().ToString());
            }
            return false;
        }

        /// <summary>
        /// Returns true whenever the column has text, even when it does not parse or equals
        /// DateTime.MinValue, and in that case the element is left unchanged; "abc" returns true
        /// and writes nothing. Only a parsable date is written, as yyyyMMdd.
        /// </summary>
        private bool DateInArray(Dictionary<string, string> dictTable, DataRow row, string CurrentField, DynamicArrayElement arrayElement)
        {
            try
            {
                if (dictTable.ContainsKey(CurrentField) && row[dictTable[CurrentField]] != null &&
                    row[dictTable[CurrentField]].ToString().Trim() != "")
                {
                    if (DateTime.TryParse(row[dictTable[CurrentField]].ToString().Trim(), out var date) && date != DateTime.MinValue)
                        arrayElement.StringValue = date.ToString("yyyyMMdd");
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(@"Error trying write field '" + CurrentField + "'. " + ex.Message, ex.GetType().ToString());
            }
            return false;
        }
    }
}
