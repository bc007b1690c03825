/*
 * Stores parsed eligibility responses, held in DynamicArray records, as rows in the response
 * header, members, benefits and validation tables, and can update matching request headers. The
 * constructor opens a second connection (_db), and Initialize resolves the table names and builds
 * the header schema on the inherited connection. WriteHeader inserts one header row and keeps its
 * new ID in _responseID. WriteSQLResponseRecord then writes a member row and keeps its ID in
 * _memberID, and hangs the benefit and reject rows from those two IDs. The flag _needToClearField
 * is shared by every row writer and decides whether an empty value blanks a column or leaves it
 * alone. Finish releases the tables, adapters and both connections.
 */
using DynamicArrayNamespace;
using HIPAABase;
using HIPAABase.License;
using HIPAAEligibilityResponder.Classes;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace HIPAAEligibility.Classes
{
	/// <summary>
	/// Inherits DatabaseEligibility for its connection, provider and helpers (CheckTableName,
	/// GetAllFields, FillDataTableWithInsertCommand, WriteInTableRow, GetLastID). It also holds a
	/// separate DatabaseEligibility in _db, which runs the raw validation INSERT.
	/// </summary>
	class SQLExport271 : DatabaseEligibility
	{
		#region Fields

		/// <summary>
		/// The five table-name fields are filled by CheckTableName in InitializeTablesForResponse
		/// and concatenated into every query below, so they must be set before any write method
		/// runs.
		/// </summary>
		string _responseMembersTableName;
		string _responseHeaderTableName;
		string _responseBenefitsTableName;
		string _validationTableName;
		string _requestHeaderTable;
		/// <summary>
		/// ID of the last header row written by WriteHeader. Every member and reject row of later
		/// records points to it until the next WriteHeader call replaces it.
		/// </summary>
		string _responseID;

		/// <summary>
		/// Opened in the constructor and closed in Finish. It is separate from the inherited
		/// connection that the adapters use.
		/// </summary>
		readonly DatabaseEligibility _db;
		readonly SqlToArrayCovered _sqlToArray;

		readonly DatabaseFieldsEligibility _fields;

		/// <summary>
		/// ID of the member row saved by SaveResponseMembersRow. Benefit and reject rows use it as
		/// their MemberID, and WriteResponseDetails returns at once when it is empty.
		/// </summary>
		string _memberID;

		/// <summary>
		/// When true, an empty source value sets the column to DBNull rather than skipping it, so
		/// stale data in an existing row is removed. WriteResponseMembers and
		/// WriteBenefitsInResponse set it. WriteInRow reads whatever value the last of them left
		/// behind.
		/// </summary>
		bool _needToClearField;
		/// <summary>
		/// Computed once from the schema loaded in InitializeHeader and passed to GetLastID
		/// whenever a header ID is fetched.
		/// </summary>
		bool _responseHeaderTableHasPK;

		#endregion

		#region Properties

		/// <summary>
		/// Counts headers that were inserted successfully. Initialize resets it to 0 and
		/// WriteHeader raises it after each successful Update.
		/// </summary>
		public int RecordCount { get; set; }

		public string ShortFileName { get; set; }

		/// <summary>
		/// The header table is kept for the whole run. It holds at most the one pending row,
		/// because WriteHeader clears it after each Update.
		/// </summary>
		DataTable _responseHeaderTable;
		DbDataAdapter _responseHeaderAdapter;
		/// <summary>
		/// WriteResponseMembers refills the members table and adapter on every call and clears the
		/// table's rows before it returns.
		/// </summary>
		DataTable _responseMembersTable;
		DbDataAdapter _responseMembersAdapter;
		/// <summary>
		/// WriteResponseDetails replaces this with a new table on each call, so it only describes
		/// the benefits batch being written.
		/// </summary>
		DataTable _responseBenefitsTable;

		/// <summary>
		/// When EDI exchange is licensed, WriteSQLResponseRecord stores response IDs in field 1 of
		/// this array.
		/// </summary>
		public DynamicArray RecordIDs;
		#endregion
		
		/// <summary>
		/// Builds the field dictionaries object, opens the _db connection and wraps it in a
		/// SqlToArrayCovered. The inherited connection is opened later by Initialize.
		/// </summary>
		public SQLExport271()
		{
			_fields = new DatabaseFieldsEligibility();

			_db = new DatabaseEligibility();
			_db.OpenDataConnection(false);

			_sqlToArray = new SqlToArrayCovered(_db);
		}

		/// <summary>
		/// Prepares the instance for writing and must be called before WriteHeader. On failure it
		/// calls Finish, but it still resets RecordIDs and RecordCount before it returns false.
		/// </summary>
		public bool Initialize()
		{
			bool bRetVal = InitializeTablesForResponse();

			if (!bRetVal)
				Finish();

			RecordIDs = new DynamicArray(); 
			RecordCount = 0;

			return bRetVal;
		}

		#region OnPrepare procedure

		/// <summary>
		/// Opens the inherited connection, loads the response field dictionaries and resolves the
		/// five table names. It stops at the first failure, logs it and returns false. Any
		/// exception is logged and also gives false.
		/// </summary>
		bool InitializeTablesForResponse()
		{
			try
			{
				if (!OpenDataConnection(false))
				{
					LogEligibility.Instance.ErrorMessage("Failed to open database connection!");
					return false;
				}

				// The response field dictionaries must be loaded here, because GetAllFields and
				// every WriteIn* helper below look columns up in them.
				_fields.LoadResponseCollections();

				RecordIDs = new DynamicArray();

				if (!CheckTableName(out _responseHeaderTableName, "EligResponseHeader", "Eligibility Response Header"))
				{
					LogEligibility.Instance.ErrorMessage("Failed to find response header table");
					return false;
				}

				if (!CheckTableName(out _responseMembersTableName, "EligResponseMembers", "Eligibility Response Members"))
				{
					LogEligibility.Instance.ErrorMessage("Failed to find response members table");
					return false;
				}

				if (!CheckTableName(out _responseBenefitsTableName, "EligResponseBenefits", "Eligibility Response Benefits"))
				{
					LogEligibility.Instance.ErrorMessage("Failed to find response benefits table");
					return false;
				}

				// InitializeHeader comes after the header table name is resolved, because its
				// SELECT is built from _responseHeaderTableName.
				if (!InitializeHeader())
				{
					LogEligibility.Instance.ErrorMessage("Failed to initialize header");
					return false;
				}

				if (!CheckTableName(out _validationTableName, "EligRequestValidation", "Request Validation"))
				{
					LogEligibility.Instance.ErrorMessage("Failed to find request validation table");
					return false;
				}

				if (!CheckTableName(out _requestHeaderTable, "EligRequestHeader", "Request Header"))
				{
					LogEligibility.Instance.ErrorMessage("Failed to find request header table");
					return false;
				}

			}
			catch (Exception ex)
			{
				LogEligibility.Instance.ErrorMessage(ex);

				return false;
			}

			return true;
		}
		#endregion

		#region OnBatchPost procedure

		/// <summary>
		/// Writes one response record below the current header: the member row, its benefit rows
		/// from the array and from GetBenefits.Benefits, and its reject rows. Benefits and rejects
		/// are written only when the member row was saved and _memberID was obtained. Any exception
		/// is logged and gives false. The responder and logEvents flags do not change the member
		/// writes.
		/// </summary>
		public bool WriteSQLResponseRecord(DynamicArray Eligibility, bool responder = true, bool logEvents = true)
		{
			try
			{
				// _responseID comes from the preceding WriteHeader call, so WriteHeader must run
				// first for the member row to be linked to a header.
				if (WriteResponseMembers(Eligibility, _responseID))
				{
					WriteResponseDetails(Eligibility, _memberID);

					// This call passes a DataTable, so it resolves to the DataTable overload,
					// which bulk-inserts the rows with the same member ID.
					WriteResponseDetails(GetBenefits.Benefits, _memberID);

					WriteRejectInResponse(Eligibility, _responseID, _memberID);
				}

				// Only in the non-responder path are the originating request headers marked as
				// answered.
				if (!responder)
				{
					UpdateRequestswithResponse(Eligibility);
				}

				// When field 1 is still empty, the ID is written with value position -1. Otherwise
				// it is written to value position 2.
				if (ProgramLicense.CurrentLicense.EdiExchangeIsLicensed)
				{
					if (RecordIDs.Field(1).StringValue == "")
						RecordIDs.Value(1, -1).StringValue = _responseID;
					else
						RecordIDs.Value(1, 2).StringValue = _responseID;
				}
			}
			catch (Exception ex)
			{
				LogEligibility.Instance.ErrorMessage(ex);
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Copies a ready-made benefits table into the benefits table as new rows under memberId.
		/// It returns false for a null table, an empty member ID, or a schema fill that fails. Once
		/// the fill succeeds it returns true, even if the Update threw and was only logged.
		/// </summary>
		bool WriteResponseDetails(DataTable dataTableBenefits, string memberId)
		{
			if (dataTableBenefits == null || string.IsNullOrEmpty(memberId))
				return false;

			try
			{
				// The source ID column is dropped so that no ID values from it are merged into the
				// target table.
				if (dataTableBenefits.Columns.Contains("ID"))
				{
					dataTableBenefits.Columns.Remove("ID");
				}

				string fields = GetAllFields(_fields.DictEligResponseBenefitsFields, "ID");

				string selectCommand = "SELECT " + fields + " FROM " + _responseBenefitsTableName + " where 1=2";

				DbDataAdapter adapter;
				if (!FillDataTableWithInsertCommand(out adapter, out _responseBenefitsTable, selectCommand))
					return false;

				try
				{
					foreach (DataRow item in dataTableBenefits.Rows)
					{
						item["MemberId"] = memberId;
					}

					// DataRow.SetAdded throws unless a row is Unchanged, so AcceptChanges runs
					// first. SetAdded then makes the adapter's Update issue an INSERT for every
					// row.
					dataTableBenefits.AcceptChanges();

					foreach (DataRow item in dataTableBenefits.Rows)
					{
						item.SetAdded();
					}

					// The merge brings the added rows into the table whose adapter holds the
					// generated insert command, matching columns by name.
					_responseBenefitsTable.Merge(dataTableBenefits);

					adapter.Update(_responseBenefitsTable);

					adapter.Dispose();
				}
				catch (Exception ex)
				{
					LogEligibility.Instance.ErrorMessage(ex);
					DatabaseUtil.ErrorWhileUpdate(LogEligibility.Instance, ex, _responseBenefitsTableName, "WriteResponseDetails");
				}
			}
			catch (Exception ex)
			{
				LogEligibility.Instance.ErrorMessage(ex);
			}

			return true;
		}

		/// <summary>
		/// Sets status 6 on request header rows whose subscriber or dependent trace number equals
		/// the first trace number in field 40. It returns false and logs if the command throws.
		/// </summary>
		bool UpdateRequestswithResponse(DynamicArray Eligibility)
		{
			try
			{
				// Single quotes are doubled because the value is placed inside a quoted SQL
				// literal. A null value becomes an empty string.
				string traceNumber = (Eligibility.SubValue(40, 1, 2).StringValue ?? "").Replace("'", "''");
				string query = string.Format("Update {0} set status = {1} where SubscriberTracenumber1 = '{2}' or DependentTracenumber1 = '{3}'", _requestHeaderTable, 6, traceNumber, traceNumber);
				DbCommand command = provider.CreateCommand();
				command.CommandText = query;
				command.Connection = CurrentConnection;
				command.ExecuteNonQuery();
				return true;
			}catch (Exception exception)
			{
				LogEligibility.Instance.ErrorMessage(exception);
				return false;
			}
		}
		#endregion

		#region HeaderWork

		/// <summary>
		/// Prepares the header adapter and an empty, schema-loaded table for WriteHeader. Any
		/// exception is logged and gives false.
		/// </summary>
		bool InitializeHeader()
		{
			try
			{
				string fields = GetAllFields(_fields.DictResponseHeaderFields, "ID");

				// The condition 1=0 is false for every row, so the SELECT returns only the column
				// layout and no data.
				string query = "SELECT " + fields + " FROM " + _responseHeaderTableName + " where 1=0";

				DbCommand selectCommand = provider.CreateCommand();
				selectCommand.CommandText = query;
				selectCommand.Connection = CurrentConnection;

				_responseHeaderAdapter = provider.CreateDataAdapter();
				_responseHeaderAdapter.SelectCommand = selectCommand;
				// The command builder derives an INSERT from the SELECT, so the header adapter can
				// insert rows but has no update or delete command.
				DbCommandBuilder build = provider.CreateCommandBuilder();
				build.DataAdapter = _responseHeaderAdapter;
				_responseHeaderAdapter.InsertCommand = build.GetInsertCommand();


				_responseHeaderTable = new DataTable();
				// FillSchema loads column types and any primary key. The key is what
				// _responseHeaderTableHasPK tests.
				_responseHeaderAdapter.FillSchema(_responseHeaderTable, SchemaType.Mapped);
				_responseHeaderAdapter.Fill(_responseHeaderTable);

				_responseHeaderTableHasPK = _responseHeaderTable.PrimaryKey.Length != 0;

				selectCommand.Dispose();
			}
			catch (Exception ex)
			{
				LogEligibility.Instance.ErrorMessage(ex);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Maps the file-level fields of the array onto one header row, inserts it and fetches its
		/// ID into _responseID. It returns false if the insert gives no ID, or if the user chooses
		/// OK after an insert error. Empty values are skipped or cleared through WriteInRow.
		/// </summary>
		public bool WriteHeader(DynamicArray Eligibility, string shortFileName)
		{
			DataRow newRow = _responseHeaderTable.NewRow();

			WriteInRow(newRow, "TradingPartnerID", Eligibility.Field(2).StringValue);
			WriteInRow(newRow, "TradingPartnerIDQual", Eligibility.Field(1).StringValue);
			WriteInRow(newRow, "FileName", shortFileName);
			// Oconv formats the raw field with the given conversion code: D4/ for the dates in
			// fields 7 and 9, MT for the times in fields 8 and 10.
			WriteInRow(newRow, "FileDate", Eligibility.Oconv("D4/", 7));
			WriteInRow(newRow, "FileTime", Eligibility.Oconv("MT", 8));
			WriteInRow(newRow, "ProcessDate", Eligibility.Oconv("D4/", 9));
			WriteInRow(newRow, "ProcessTime", Eligibility.Oconv("MT", 10));
			// The version string is chosen by whether HandlerEligibility.version contains "5010".
			// Any other version gets the older identifier.
			WriteInRow(newRow, "Version", HandlerEligibility.version.Contains("5010") ? "005010X279" : "004010X092A1");
			WriteInRow(newRow, "PurposeCode", Eligibility.Field(11).StringValue);
			WriteInRow(newRow, "TransactionID", Eligibility.Field(12).StringValue);

			WriteInRow(newRow, "TransactionType", "RT");
			WriteInRow(newRow, "SourceEntityID", Eligibility.Field(19).StringValue);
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

			int i;
			// Each receiver other-ID qualifier in field 29 is paired with sub-value 1 of the same
			// position in field 30. They go to numbered columns such as ReceiverOtherIDQual1 and
			// ReceiverOtherID1.
			for (i = 1; i <= Eligibility.Field(29).count; i++)
			{
				WriteInRow(newRow, string.Format("ReceiverOtherIDQual{0}", i), Eligibility.Value(29, i).StringValue);
				WriteInRow(newRow, string.Format("ReceiverOtherID{0}", i), Eligibility.SubValue(30, i, 1).StringValue);
			}

			WriteInRow(newRow, "ReceiverAddress1", Eligibility.Value(31, 1).StringValue);
			WriteInRow(newRow, "ReceiverAddress2", Eligibility.Value(31, 2).StringValue);
			WriteInRow(newRow, "ReceiverCity", Eligibility.Value(32, 1).StringValue);
			WriteInRow(newRow, "ReceiverState", Eligibility.Value(32, 2).StringValue);
			WriteInRow(newRow, "ReceiverZip", Eligibility.Value(32, 3).StringValue);
			WriteInRow(newRow, "ReceiverCountry", Eligibility.Value(32, 4).StringValue);
			WriteInRow(newRow, "ReceiverSubdivision", Eligibility.Value(32, 5).StringValue);

			WriteInRow(newRow, "RecieverContact", Eligibility.Value(35, 1).StringValue);
			// The flags keep the first phone, extension, email and fax found across all contacts.
			// For example, if contact 1 has no TE and contact 2 has two TE values, the header gets
			// contact 2's first TE.
			bool isWriteTE = false, isWriteEX = false, isWriteEM = false, isWriteFX = false;
			for (int k = 1; k <= Eligibility.Field(35).count; k++)
			{
				for (int j = 1; j <= Eligibility.Value(36, k).count; j++)
				{
					switch (Eligibility.SubValue(36, k, j).StringValue)
					{
						case "TE":
							if (isWriteTE)
								break;
							WriteInRow(newRow, "ReceiverTelefone", Eligibility.SubValue(37, k, j).StringValue);
							isWriteTE = true;
							break;

						case "EX":
							if (isWriteEX)
								break;
							WriteInRow(newRow, "ReceiverExtension", Eligibility.SubValue(37, k, j).StringValue);
							isWriteEX = true;
							break;

						case "EM":
							if (isWriteEM)
								break;
							WriteInRow(newRow, "ReceiverEmail", Eligibility.SubValue(37, k, j).StringValue);
							isWriteEM = true;
							break;

						case "FX":
							if (isWriteFX)
								break;
							WriteInRow(newRow, "ReceiverFax", Eligibility.SubValue(37, k, j).StringValue);
							isWriteFX = true;
							break;
					}
				}
			}

			WriteInRow(newRow, "ReceiverProviderCode", Eligibility.Field(38).StringValue);
			WriteInRow(newRow, "ReceiverProviderTaxonomy", Eligibility.Field(39).StringValue);

			try
			{
				_responseHeaderTable.Rows.Add(newRow);
				// Update inserts the row, and clearing the table straight away keeps the next
				// header from being sent again. The ID is fetched after the insert, so it belongs
				// to this row.
				_responseHeaderAdapter.Update(_responseHeaderTable);
				_responseHeaderTable.Rows.Clear();
				RecordCount++;
				_responseID = GetLastID(_responseHeaderTableHasPK, _responseHeaderTableName);

				if (string.IsNullOrEmpty(_responseID))
				{
					LogEligibility.Instance.ErrorMessage("Response details will not be added.");
					return false;
				}
			}
			catch (Exception ex)
			{
				// The pending row is cleared so the next file does not insert it again. Choosing
				// Cancel in the dialog rethrows the exception to the caller. Choosing OK continues
				// and returns false.
				_responseHeaderTable.Rows.Clear();
				LogEligibility.Instance.ErrorMessage(ex);

				string sMessage = "Error while updating table '" + _responseHeaderTableName + "'" + Environment.NewLine;
					sMessage += "Error: " + ex.Message + " in method 'WriteHeader'" + Environment.NewLine + Environment.NewLine;

				if (LogEligibility.Instance.LogEvent(sMessage, MessageBoxButtons.OKCancel, MessageBoxIcon.Stop) == DialogResult.Cancel)
					throw;
				return false;
			}
			return true;
		}

		#endregion

		#region EligResponseMembers

		/// <summary>
		/// Writes the member row for the current record and stores its ID in _memberID through
		/// SaveResponseMembersRow. When the query returns an existing row, that row is updated in
		/// place, and rows after the first are deleted along with their benefit rows. Any exception
		/// clears the cached rows and gives false.
		/// </summary>
		bool WriteResponseMembers(DynamicArray eligibility, string eligibilityId)
		{
			try
			{
				string selectCommand = "SELECT * FROM " + _responseMembersTableName + " where 1=2";

				if (!FillDataTableWithInsertCommand(out _responseMembersAdapter, out _responseMembersTable, selectCommand))
					return false;

				DateTime time = DateTime.Now;
				bool isNewRow;

				DataRow currentRow;
				// An existing first row is reused and updated. Otherwise a new detached row is
				// created and added only when it is saved.
				if (_responseMembersTable.Rows.Count > 0)
				{
					currentRow = _responseMembersTable.Rows[0];
					isNewRow = false;
				}
				else
				{
					currentRow = _responseMembersTable.NewRow();

					// a hack for Oracle to avoid "ORA-00900" error
					if (IsOracle)
						currentRow["ID"] = -1;

					isNewRow = true;
				}
				// Updating an existing row turns on clearing, so that fields now empty in the
				// array overwrite old values with DBNull.
				_needToClearField = !isNewRow;

				WriteSubscriber(currentRow, eligibility);

				WriteDependent(currentRow, eligibility);

				WriteTRNandMPI(currentRow, eligibility);

				WriteInRowResponseMembers(currentRow, "EligibilityID", eligibilityId);

				bool isSaved = SaveResponseMembersRow(isNewRow, currentRow);

				if (!isSaved) return false;

				// Rows from index 1 upward are surplus. Each row's benefit rows are deleted first,
				// and a failed delete stops the loop, leaving the remaining rows untouched.
				if (!isNewRow)
				{
					int i = 1;
					bool? updated = null;
					for (int k = i; k < _responseMembersTable.Rows.Count; k++)
					{
						DataRow curRow = _responseMembersTable.Rows[k];

						// A benefit delete that fails is logged and stops the loop before the
						// member row is deleted.
						bool isBenDeleted = DeleteRowsInBenefits(curRow["ID"].ToString());
						if (!isBenDeleted)
						{
							LogEligibility.Instance.ErrorMessage("Can't delete row with ID = " + curRow["ID"]);
							break;
						}

						curRow.Delete();

						updated = true;
					}

					// The nullable flag is set only when a row was marked deleted, so Update runs
					// only when there is something to remove.
					if (updated != null) _responseMembersAdapter.Update(_responseMembersTable);
				}
				// Clearing the rows keeps rows of this record from being reused by the next
				// WriteResponseMembers call.
				_responseMembersTable.Rows.Clear();
			}
			catch (Exception ex)
			{
				LogEligibility.Instance.ErrorMessage(ex);
				_responseMembersTable.Rows.Clear();

				return false;
			}
			return true;
		}

		/// <summary>
		/// Deletes every benefit row whose MemberID equals the given value. The value is placed
		/// into the SQL without quotes. It returns false and logs if the command throws.
		/// </summary>
		bool DeleteRowsInBenefits(string memberID)
		{
			try
			{
				string query = "DELETE FROM " + _responseBenefitsTableName + " where MemberID=" + memberID;
				ExecuteCommand(query);
				return true;
			}
			catch (Exception ex)
			{
				LogEligibility.Instance.ErrorMessage(ex);
				return false;
			}
		}

		/// <summary>
		/// Adds the row if it is new, sends the changes, then sets _memberID. A new row's ID comes
		/// from GetLastID, and an existing row's ID is read from the row. An empty ID or an
		/// exception gives false, and the caller then skips the benefits and rejects.
		/// </summary>
		bool SaveResponseMembersRow(bool isNewRow, DataRow currentRow)
		{
			try
			{
				if (isNewRow)
					_responseMembersTable.Rows.Add(currentRow);

				_responseMembersAdapter.Update(_responseMembersTable);

				// GetLastID receives whether the members table schema has a primary key, as for
				// the header.
				_memberID = isNewRow
					? GetLastID(_responseMembersTable.PrimaryKey.Length != 0, _responseMembersTableName)
					: currentRow["ID"].ToString();

				if (string.IsNullOrEmpty(_memberID))
				{
					LogEligibility.Instance.ErrorMessage("Can't get ResponseMember ID. Response Benefits will not be added.");
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				LogEligibility.Instance.ErrorMessage(ex);
				DatabaseUtil.ErrorWhileUpdate(LogEligibility.Instance, ex, _responseMembersTableName, "WriteResponseMembers");

				return false;
			}
		}

		/// <summary>
		/// Copies the subscriber name, IDs, address, demographics and up to two date ranges from
		/// the array into the member row.
		/// </summary>
		void WriteSubscriber(DataRow newRow, DynamicArray Eligibility)
		{
			WriteInRowResponseMembers(newRow, "SubscriberName", Eligibility.Value(43, 1).StringValue);
			WriteInRowResponseMembers(newRow, "SubscriberFirstName", Eligibility.Value(43, 2).StringValue);
			WriteInRowResponseMembers(newRow, "SubscriberMiddleName", Eligibility.Value(43, 3).StringValue);
			WriteInRowResponseMembers(newRow, "SubscriberSuffix", Eligibility.Value(43, 4).StringValue);
			WriteInRowResponseMembers(newRow, "SubscriberIDQual", Eligibility.Value(43, 5).StringValue);
			WriteInRowResponseMembers(newRow, "SubscriberID", Eligibility.Value(43, 6).StringValue);

			int index;
			// Each other-ID qualifier in field 49 is paired with sub-values 1 (the ID) and 2 (the
			// description) at the same position in field 50.
			for (index = 1; index <= Eligibility.Field(49).count; index++)
			{
				WriteInRowResponseMembers(newRow, "SubscriberOtherIDQual" + index, Eligibility.Value(49, index).StringValue);
				WriteInRowResponseMembers(newRow, "SubscriberOtherID" + index, Eligibility.SubValue(50, index, 1).StringValue);
				WriteInRowResponseMembers(newRow, "SubscriberOtherIDDescription" + index, Eligibility.SubValue(50, index, 2).StringValue);
			}

			WriteInRowResponseMembers(newRow, "SubscriberAddress1", Eligibility.Value(51, 1).StringValue);
			WriteInRowResponseMembers(newRow, "SubscriberAddress2", Eligibility.Value(51, 2).StringValue);
			WriteInRowResponseMembers(newRow, "SubscriberCity", Eligibility.Value(52, 1).StringValue);
			WriteInRowResponseMembers(newRow, "SubscriberState", Eligibility.Value(52, 2).StringValue);
			WriteInRowResponseMembers(newRow, "SubscriberZip", Eligibility.Value(52, 3).StringValue);
			WriteInRowResponseMembers(newRow, "SubscriberCountry", Eligibility.Value(52, 4).StringValue);
			WriteInRowResponseMembers(newRow, "SubscriberSubdivision", Eligibility.Value(52, 5).StringValue);

			WriteInRowResponseMembers(newRow, "SubscriberSex", Eligibility.Field(59).StringValue);
			WriteInRowResponseMembers(newRow, "SubscriberBirthDate", Eligibility.Oconv("D4/", 58));
			WriteInRowResponseMembers(newRow, "SubBirthSequenceNumber", Eligibility.Value(61, 2).StringValue);

			// The relationship comes from field 92 when that field has content, and falls back to
			// value 1 of field 61 when it is empty.
			WriteInRowResponseMembers(newRow, "RelationshipToSubscriber", Eligibility.Field(92).StringValue == "" ? Eligibility.Value(61, 1).StringValue : Eligibility.Value(92, 1).StringValue);

			WriteInRowResponseMembers(newRow, "SubscriberProviderCode", Eligibility.Field(55).StringValue);
			WriteInRowResponseMembers(newRow, "SubscriberProviderIDQual", Eligibility.Field(56).StringValue);
			WriteInRowResponseMembers(newRow, "SubscriberProviderTaxonomy", Eligibility.Field(57).StringValue);

			// Only the first two date qualifiers are stored, because the table has only the
			// columns suffixed 1 and 2.
			for (index = 1; index <= Eligibility.Field(62).count; index++)
			{
				if (index > 2) break;
				// StringFunc.DateFormat formats value 64 using the format in value 63, and the
				// result is split on '-'. A range "from-to" fills both columns, and a single date
				// fills only the From column.
				string[] date = StringFunc.DateFormat(Eligibility.Value(64, index).StringValue, Eligibility.Value(63, index).StringValue).Split('-');

				WriteInRowResponseMembers(newRow, "SubscriberDateQual" + index, Eligibility.Value(62, index).StringValue);
				if (date.Length >= 1)
					WriteInRowResponseMembers(newRow, "SubscriberDateFrom" + index, date[0]);
				if (date.Length >= 2)
					WriteInRowResponseMembers(newRow, "SubscriberDateTo" + index, date[1]);
			}
		}

		/// <summary>
		/// Does for the dependent what WriteSubscriber does for the subscriber, reading fields 75
		/// to 96 instead. The birth sequence comes straight from field 93.
		/// </summary>
		void WriteDependent(DataRow newRow, DynamicArray eligibility)
		{
			WriteInRowResponseMembers(newRow, "DependentName", eligibility.Value(75, 1).StringValue);
			WriteInRowResponseMembers(newRow, "DependentFirstName", eligibility.Value(75, 2).StringValue);
			WriteInRowResponseMembers(newRow, "DependentMiddleName", eligibility.Value(75, 3).StringValue);
			WriteInRowResponseMembers(newRow, "DependentSuffix", eligibility.Value(75, 4).StringValue);
			WriteInRowResponseMembers(newRow, "DependentIDQual", eligibility.Value(75, 5).StringValue);
			WriteInRowResponseMembers(newRow, "DependentID", eligibility.Value(75, 6).StringValue);

			int index;
			for (index = 1; index <= eligibility.Field(81).count; index++)
			{
				WriteInRowResponseMembers(newRow, "DependentOtherIDQual" + index, eligibility.Value(81, index).StringValue);
				WriteInRowResponseMembers(newRow, "DependentOtherID" + index, eligibility.SubValue(82, index, 1).StringValue);
				WriteInRowResponseMembers(newRow, "DependentOtherIDDescription" + index, eligibility.SubValue(82, index, 2).StringValue);
			}

			WriteInRowResponseMembers(newRow, "DependentAddress1", eligibility.Value(83, 1).StringValue);
			WriteInRowResponseMembers(newRow, "DependentAddress2", eligibility.Value(83, 2).StringValue);
			WriteInRowResponseMembers(newRow, "DependentCity", eligibility.Value(84, 1).StringValue);
			WriteInRowResponseMembers(newRow, "DependentState", eligibility.Value(84, 2).StringValue);
			WriteInRowResponseMembers(newRow, "DependentZip", eligibility.Value(84, 3).StringValue);
			WriteInRowResponseMembers(newRow, "DependentCountry", eligibility.Value(84, 4).StringValue);
			WriteInRowResponseMembers(newRow, "DependentSubdivision", eligibility.Value(84, 5).StringValue);

			WriteInRowResponseMembers(newRow, "DependentSex", eligibility.Field(91).StringValue);
			WriteInRowResponseMembers(newRow, "DependentBirthDate", eligibility.Oconv("D4/", 90));
			WriteInRowResponseMembers(newRow, "DepBirthSequenceNumber", eligibility.Field(93).StringValue);

			WriteInRowResponseMembers(newRow, "DependentProviderCode", eligibility.Field(87).StringValue);
			WriteInRowResponseMembers(newRow, "DependentProviderIDQual", eligibility.Field(88).StringValue);
			WriteInRowResponseMembers(newRow, "DependentProviderTaxonomy", eligibility.Field(89).StringValue);

			// As for the subscriber, at most two dependent date qualifiers are written, and each
			// range is split on '-'.
			for (index = 1; index <= eligibility.Field(94).count; index++)
			{
				if (index > 2) break;
				string[] date = StringFunc.DateFormat(eligibility.Value(96, index).StringValue, eligibility.Value(95, index).StringValue).Split('-');

				WriteInRowResponseMembers(newRow, "DependentDateQual" + index, eligibility.Value(94, index).StringValue);
				if (date.Length >= 1)
					WriteInRowResponseMembers(newRow, "DependentDateFrom" + index, date[0]);
				if (date.Length >= 2)
					WriteInRowResponseMembers(newRow, "DependentDateTo" + index, date[1]);
			}
		}

		/// <summary>
		/// Writes up to three trace numbers from field 40 and the military personnel fields from
		/// field 115. When no date is present, the MPI date columns are cleared.
		/// </summary>
		void WriteTRNandMPI(DataRow currentRow, DynamicArray eligibility)
		{
			int i;

			for (i = 1; i <= eligibility.Field(40).count; i++)
			{
				if (i <= 3)
				{
					// Every stored trace gets type "2". Sub-values 2, 3 and 4 of each field 40
					// value hold the trace number, entity ID and additional ID.
					WriteInRowResponseMembers(currentRow, "TraceNumberType" + i, "2");
					WriteInRowResponseMembers(currentRow, "TraceNumber" + i, eligibility.SubValue(40, i, 2).StringValue);
					WriteInRowResponseMembers(currentRow, "TraceEntityID" + i, eligibility.SubValue(40, i, 3).StringValue);
					WriteInRowResponseMembers(currentRow, "TraceAddiID" + i, eligibility.SubValue(40, i, 4).StringValue);
				}
				else
					break;
			}

			WriteInRowResponseMembers(currentRow, "MPIInfoStatusCode", eligibility.Value(115, 1).StringValue);
			WriteInRowResponseMembers(currentRow, "MPIEmploymentStatusCode", eligibility.Value(115, 2).StringValue);
			WriteInRowResponseMembers(currentRow, "MPIGovernmentServiceCode", eligibility.Value(115, 3).StringValue);
			WriteInRowResponseMembers(currentRow, "MPIDescription", eligibility.Value(115, 4).StringValue);
			WriteInRowResponseMembers(currentRow, "MPIRankCode", eligibility.Value(115, 5).StringValue);

			// Value 7 of field 115 is formatted with the format code in value 6, and the result is
			// split into a from part and a to part on '-'.
			string[] date = StringFunc.DateFormat(eligibility.Value(115, 7).StringValue, eligibility.Value(115, 6).StringValue).Split('-');

			// String.Split always returns at least one element, so MPIDateFrom always gets the
			// first part. MPIDateTo is cleared whenever no '-' was present.
			if (date.Length != 0)
				WriteInRowResponseMembers(currentRow, "MPIDateFrom", date[0]);
			else
				ClearValueInRow(currentRow, "MPIDateFrom");

			if (date.Length > 1)
				WriteInRowResponseMembers(currentRow, "MPIDateTo", date[1]);
			else
				ClearValueInRow(currentRow, "MPIDateTo");

		}

		/// <summary>
		/// Writes a non-empty value through WriteInTableRow, using the members dictionary to map
		/// names to columns. An empty value clears the column only while _needToClearField is set,
		/// and is otherwise ignored.
		/// </summary>
		void WriteInRowResponseMembers(DataRow currentRow, string currentField, string currentValue)
		{
			if (currentValue != "")
				WriteInTableRow(_responseMembersTable, currentRow, _fields.DictEligResponseMembersFields, _responseMembersTableName, "WriteResponseMembers", currentField, currentValue, LogEligibility.Instance);
			else if (_needToClearField)
				ClearValueInRow(currentRow, currentField);
		}
		#endregion

		/// <summary>
		/// Does for the header row what WriteInRowResponseMembers does for member rows. It reads
		/// the shared clear flag, which holds whatever the last member or benefit write left in it.
		/// </summary>
		void WriteInRow(DataRow currentRow, string currentField, string currentValue)
		{
			if (currentValue != "")
				WriteInTableRow(_responseHeaderTable, currentRow, _fields.DictResponseHeaderFields, _responseHeaderTableName, "WriteResponseHeader", currentField, currentValue, LogEligibility.Instance);
			else if (_needToClearField)
				ClearValueInRow(currentRow, currentField);
		}
		
		#region WriteResponseDetails

		/// <summary>
		/// Writes one benefit column, passing the benefit number as the line number for error
		/// reports. A value equal to the current culture's text of DateTime.MinValue is cleared
		/// rather than stored, just as an empty value is while clearing.
		/// </summary>
		void WriteInRowResponseDetails(DataRow newRow, int line, string currentField, string currentValue)
		{
			if (currentValue != "")
			{
				if (currentValue != DateTime.MinValue.ToString())
				{
					WriteInTableRow(_responseBenefitsTable, newRow, _fields.DictEligResponseBenefitsFields, _responseBenefitsTableName, "WriteInRowResponseDetails", currentField, currentValue, LogEligibility.Instance, line);
				}
				else
				{
					ClearValueInLineRowResponse(newRow, line, currentField);
				}
			}
			else if (_needToClearField)
				ClearValueInLineRowResponse(newRow, line, currentField);
		}

		/// <summary>
		/// Sets a column to DBNull after mapping its name through the members dictionary. Names
		/// missing from that dictionary are skipped. On error, choosing Cancel in the dialog
		/// rethrows and choosing OK continues.
		/// </summary>
		void ClearValueInRow(DataRow newRow, string currentField)
		{
			try
			{
				if (_fields.DictEligResponseMembersFields.ContainsKey(currentField))
					newRow[_fields.DictEligResponseMembersFields[currentField]] = DBNull.Value;
			}
			catch (Exception ex)
			{
				//set error message
				string sMessage = "Error while updating table '" + _responseMembersTableName + " in method 'WriteMPI'" + Environment.NewLine;
				sMessage += "    Error: " + ex.Message + " '" + Environment.NewLine;
				if (currentField != "")
					sMessage += "    Field: " + _fields.DictEligResponseMembersFields[currentField] + Environment.NewLine;

				//log error message
				if (LogEligibility.Instance.ErrorMessage(sMessage, ex.GetType().ToString(), MessageBoxButtons.OKCancel, MessageBoxIcon.Stop) == DialogResult.Cancel)
					throw;
			}
		}

		/// <summary>
		/// The benefits counterpart of ClearValueInRow. It maps through the benefits dictionary and
		/// adds the benefit line number to the error message when it is positive.
		/// </summary>
		void ClearValueInLineRowResponse(DataRow newRow, int line, string currentField)
		{
			try
			{
				if (_fields.DictEligResponseBenefitsFields.ContainsKey(currentField))
					newRow[_fields.DictEligResponseBenefitsFields[currentField]] = DBNull.Value;
			}
			catch (Exception ex)
			{
				//set error message
				string sMessage = "Error while updating table '" + _responseBenefitsTableName + " in method 'WriteResponse'" + Environment.NewLine;
				sMessage += "    Error: " + ex.Message + " '" + Environment.NewLine;
				if (currentField != "")
					sMessage += "    Field: " + _fields.DictEligResponseBenefitsFields[currentField] + Environment.NewLine;
				if (line > 0)
					sMessage += "    Line: " + line + Environment.NewLine;

				//log error message
				if (LogEligibility.Instance.ErrorMessage(sMessage, ex.GetType().ToString(), MessageBoxButtons.OKCancel, MessageBoxIcon.Stop) == DialogResult.Cancel)
					throw;
			}
		}
		#endregion

		/// <summary>
		/// Writes the benefit rows from field 104 for one member, reusing or adding rows through
		/// WriteBenefitsInResponse. It then marks surplus table rows deleted and sends one Update.
		/// Errors are logged and never passed to the caller.
		/// </summary>
		void WriteResponseDetails(DynamicArray eligibility, string memberID)
		{
			if (string.IsNullOrEmpty(memberID)) return;

			try
			{
				string fields = GetAllFields(_fields.DictEligResponseBenefitsFields, "ID");

				string selectCommand = "SELECT " + fields + " FROM " + _responseBenefitsTableName + " where 1=2";

				DbDataAdapter adapter;
				if (!FillDataTableWithInsertCommand(out adapter, out _responseBenefitsTable, selectCommand))
					return;

				// Comparing the table's row count with the number of benefits decides, per
				// benefit, between updating a row and adding one.
				int benefitsCount = _responseBenefitsTable.Rows.Count;
				int eligibilityCount = eligibility.Field(104).count;

				WriteBenefitsInResponse(eligibility, memberID, benefitsCount, eligibilityCount);

				// delete extra rows from the database
				if (benefitsCount > eligibilityCount)
				{
					// j rises while benefitsCount falls, so the loop stops once they meet. For
					// example, with 5 rows and 3 benefits only j=3 runs, because the next test
					// compares 4 with 4.
					for (int j = eligibilityCount; j < benefitsCount; benefitsCount--, j++)
					{
						_responseBenefitsTable.Rows[j].Delete();
					}
				}

				try
				{
					// The benefits table is disposed after a successful Update. Finish may dispose
					// it again later, because the field still refers to it.
					adapter.Update(_responseBenefitsTable);
					_responseBenefitsTable.Dispose();
					adapter.Dispose();
				}
				catch (Exception ex)
				{
					DatabaseUtil.ErrorWhileUpdate(LogEligibility.Instance, ex, _responseBenefitsTableName, "WriteResponseDetails");
				}
			}
			catch (Exception ex)
			{
				LogEligibility.Instance.ErrorMessage(ex);
			}
		}

		/// <summary>
		/// For each benefit i, either edits an existing table row or builds a new one, then fills
		/// it from every benefit segment group. Inside this method, isNewRow is true when an
		/// existing row is being edited. _needToClearField is set per row, so only edited rows have
		/// columns blanked.
		/// </summary>
		void WriteBenefitsInResponse(DynamicArray eligibility, string memberID, int countInDatabase, int countOfBenefits)
		{
			for (int i = 1; i <= countOfBenefits; i++)
			{
				bool isNewRow = false;

				DataRow newRow;
				// An existing row is chosen with Rows[i], where i counts from 1, and it is edited
				// between BeginEdit and EndEdit.
				if (countInDatabase > i)
				{
					newRow = _responseBenefitsTable.Rows[i];
					newRow.BeginEdit();
					isNewRow = true;
					_needToClearField = true;
				}
				else
				{
					// should be added new row
					newRow = _responseBenefitsTable.NewRow();
					_needToClearField = false;
				}

				WriteInRowResponseDetails(newRow, i, "MemberID", memberID);
				WriteEBinBenefits(eligibility, newRow, i);
				WriteDTPinBenefits(eligibility, newRow, i);
				WriteREFinBenefits(eligibility, newRow, i);
				WriteHSDinBenefits(eligibility, newRow, i);
				// At most ten messages are stored. The first goes to ResponseMessage, and later
				// ones go to ResponseMessage2 through ResponseMessage10.
				int count = eligibility.Value(103, i).count;
				if (count > 10) count = 10;
				for (int j = 1; j <= count; j++)
				{
					string postfix = j == 1 ? "" : j.ToString();
					WriteInRowResponseDetails(newRow, i, "ResponseMessage" + postfix, eligibility.SubValue(103, i, j).StringValue);
				}
				WriteIIIinBenefits(eligibility, newRow, i);
				Write2120CinBenefits(eligibility, newRow, i);

				// Edited rows are committed with EndEdit, and new rows are appended so that Update
				// inserts them.
				if (isNewRow)
					newRow.EndEdit();
				else
					_responseBenefitsTable.Rows.Add(newRow);
			}
		}

		/// <summary>
		/// For each entry in value X of field 71, stores the qualifier from field 70 and the text
		/// and body-part name from the same entry of field 71. They go to columns numbered by the
		/// entry.
		/// </summary>
		void WriteIIIinBenefits(DynamicArray eligibility, DataRow currentRow, int X)
		{
			int count = eligibility.Value(71, X).count;
			for (int i = 1; i <= count; i++)
			{
				WriteInRowResponseDetails(currentRow, X, "AddInfoQual" + i, eligibility.TextValue(70, X, i, 1).StringValue);
				WriteInRowResponseDetails(currentRow, X, "AddInfo" + i, eligibility.TextValue(71, X, i, 1).StringValue);
				WriteInRowResponseDetails(currentRow, X, "InjuredBodyPartName" + i, eligibility.TextValue(71, X, i, 3).StringValue);
			}
		}

		/// <summary>
		/// Maps the sub-values 1 to 13 of field 104, at benefit X, onto the benefit columns in
		/// order.
		/// </summary>
		void WriteEBinBenefits(DynamicArray eligibility, DataRow currentRow, int X)
		{
			WriteInRowResponseDetails(currentRow, X, "EligibilityStatus", eligibility.SubValue(104, X, 1).StringValue);
			WriteInRowResponseDetails(currentRow, X, "CoverageLevel", eligibility.SubValue(104, X, 2).StringValue);
			// The Unidata.TM marks are turned into ':' and repeated codes are dropped, keeping
			// first-seen order. For example, 30, 1, 30 becomes "30:1".
			WriteInRowResponseDetails(currentRow, X, "ServiceTypeCode", String.Join(":", eligibility.SubValue(104, X, 3).StringValue.Replace(Unidata.TM, ":").Split(':').Distinct()));
			WriteInRowResponseDetails(currentRow, X, "InsuranceTypeCode", eligibility.SubValue(104, X, 4).StringValue);
			WriteInRowResponseDetails(currentRow, X, "PlanCoverageDescription", eligibility.SubValue(104, X, 5).StringValue);
			WriteInRowResponseDetails(currentRow, X, "BenefitAvailability", eligibility.SubValue(104, X, 6).StringValue);
			WriteInRowResponseDetails(currentRow, X, "BenefitAmount", eligibility.SubValue(104, X, 7).StringValue);
			WriteInRowResponseDetails(currentRow, X, "BenefitPercent", eligibility.SubValue(104, X, 8).StringValue);
			WriteInRowResponseDetails(currentRow, X, "BenefitQuantityQual", eligibility.SubValue(104, X, 9).StringValue);
			WriteInRowResponseDetails(currentRow, X, "BenefitQuantity", eligibility.SubValue(104, X, 10).StringValue);
			WriteInRowResponseDetails(currentRow, X, "CertificationRequired", eligibility.SubValue(104, X, 11).StringValue);
			WriteInRowResponseDetails(currentRow, X, "BenefitsInPlanNetwork", eligibility.SubValue(104, X, 12).StringValue);
			WriteInRowResponseDetails(currentRow, X, "MedicalProcedureID", eligibility.SubValue(104, X, 13).StringValue);
		}

		/// <summary>
		/// Writes the benefit-related entity name, address, contact and provider data. When not
		/// clearing and fields 110 to 112 are all empty for this benefit, nothing is written.
		/// </summary>
		void Write2120CinBenefits(DynamicArray eligibility, DataRow currentRow, int X)
		{
			// On an edited row the section always runs, so missing data clears the old columns.
			if (!_needToClearField && eligibility.SubValue(110, X, 1).count == 0 && eligibility.SubValue(111, X, 1).count == 0
				&& eligibility.SubValue(112, X, 1).count == 0) return;


			WriteInRowResponseDetails(currentRow, X, "AddiEntityID", eligibility.TextValue(110, X, 1, 1).StringValue);
			WriteInRowResponseDetails(currentRow, X, "AddiIDQual", eligibility.TextValue(110, X, 1, 8).StringValue);
			WriteInRowResponseDetails(currentRow, X, "AddiID", eligibility.TextValue(110, X, 1, 9).StringValue);
			WriteInRowResponseDetails(currentRow, X, "AddiLastName", eligibility.TextValue(110, X, 1, 3).StringValue);
			WriteInRowResponseDetails(currentRow, X, "AddiFirstName", eligibility.TextValue(110, X, 1, 4).StringValue);
			WriteInRowResponseDetails(currentRow, X, "AddiMiddleName", eligibility.TextValue(110, X, 1, 5).StringValue);
			WriteInRowResponseDetails(currentRow, X, "AddiSuffix", eligibility.TextValue(110, X, 1, 7).StringValue);

			WriteInRowResponseDetails(currentRow, X, "AddiAddress1", eligibility.TextValue(111, X, 1, 1).StringValue);
			WriteInRowResponseDetails(currentRow, X, "AddiAddress2", eligibility.TextValue(111, X, 1, 2).StringValue);
			WriteInRowResponseDetails(currentRow, X, "AddiCity", eligibility.TextValue(112, X, 1, 1).StringValue);
			WriteInRowResponseDetails(currentRow, X, "AddiState", eligibility.TextValue(112, X, 1, 2).StringValue);
			WriteInRowResponseDetails(currentRow, X, "AddiZip", eligibility.TextValue(112, X, 1, 3).StringValue);
			WriteInRowResponseDetails(currentRow, X, "AddiCountry", eligibility.TextValue(112, X, 1, 4).StringValue);
			WriteInRowResponseDetails(currentRow, X, "AddiSubdivision", eligibility.TextValue(112, X, 1, 7).StringValue);

			// Text position 1 of the first contact is the contact name. The communication entries
			// follow as pairs: code at position 2 with value at 3, code at 4 with value at 5, and
			// so on.
			WriteInRowResponseDetails(currentRow, X, "AddiContact", eligibility.SubTextValue(113, X, 1, 1, 1).StringValue);
			int count = eligibility.SubValue(113, X, 1).count;
			for (int i = 1; i <= count; i++)
			{
				int count1 = eligibility.TextValue(113, X, 1, i).count;
				// Unlike the header, a later code of the same kind overwrites an earlier one, so
				// the last TE, FX, WP, EM, ED or UR found is the one kept.
				for (int j = 2; j <= count1; j += 2)
				{
					string key = eligibility.SubTextValue(113, X, 1, i, j).StringValue;
					string value = eligibility.SubTextValue(113, X, 1, i, j + 1).StringValue;

					switch (key)
					{
						case "TE":
							WriteInRowResponseDetails(currentRow, X, "AddiPhone", value);
							break;
						case "FX":
							WriteInRowResponseDetails(currentRow, X, "AddiFax", value);
							break;
						case "WP":
							WriteInRowResponseDetails(currentRow, X, "AddiWorkPhone", value);
							break;
						case "EM":
							WriteInRowResponseDetails(currentRow, X, "AddiEmail", value);
							break;
						case "ED":
							WriteInRowResponseDetails(currentRow, X, "AddiAccessNumber", value);
							break;
						case "UR":
							WriteInRowResponseDetails(currentRow, X, "AddiUrl", value);
							break;
					}
				}
			}

			// The provider columns are skipped only when not clearing and field 114 has nothing
			// for this benefit.
			if (!_needToClearField && eligibility.SubValue(114, X, 1).count < 1) return;

			WriteInRowResponseDetails(currentRow, X, "AddiProviderType", eligibility.TextValue(114, X, 1, 1).StringValue);
			WriteInRowResponseDetails(currentRow, X, "AddiProviderIDQual", eligibility.TextValue(114, X, 1, 2).StringValue);
			WriteInRowResponseDetails(currentRow, X, "AddiProviderID", eligibility.TextValue(114, X, 1, 3).StringValue);
		}

		/// <summary>
		/// Writes the delivery pattern fields from the first entry of field 105. It skips when the
		/// entry is empty, unless an existing row is being cleared.
		/// </summary>
		void WriteHSDinBenefits(DynamicArray eligibility, DataRow currentRow, int Y)
		{
			//if no need to perform action don't save data
			if (!_needToClearField && eligibility.Value(105, Y).count == 0) return;

			// The entry stores the quantity qualifier at position 1 and the quantity at position
			// 2, so they are read out of column order.
			WriteInRowResponseDetails(currentRow, Y, "DeliveryQuantity", eligibility.TextValue(105, Y, 1, 2).StringValue);
			WriteInRowResponseDetails(currentRow, Y, "DeliveryQuantityQual", eligibility.TextValue(105, Y, 1, 1).StringValue);
			WriteInRowResponseDetails(currentRow, Y, "SamplingUnit", eligibility.TextValue(105, Y, 1, 3).StringValue);
			WriteInRowResponseDetails(currentRow, Y, "SampleModulus", eligibility.TextValue(105, Y, 1, 4).StringValue);
			WriteInRowResponseDetails(currentRow, Y, "TimePeriod", eligibility.TextValue(105, Y, 1, 5).StringValue);
			WriteInRowResponseDetails(currentRow, Y, "PeriodCount", eligibility.TextValue(105, Y, 1, 6).StringValue);
			WriteInRowResponseDetails(currentRow, Y, "DeliveryPattern", eligibility.TextValue(105, Y, 1, 7).StringValue);
			WriteInRowResponseDetails(currentRow, Y, "DeliveryPatternTime", eligibility.TextValue(105, Y, 1, 8).StringValue);
		}

		/// <summary>
		/// Writes up to two reference IDs per benefit from field 106, each with a qualifier, ID and
		/// description.
		/// </summary>
		void WriteREFinBenefits(DynamicArray eligibility, DataRow currentRow, int X)
		{
			//set the number of rows in benefits - it equal to REF00 count, but wiuth limitation - 2
			int count = eligibility.Value(106, X).count;
			// When clearing, both slots are always visited so that unused ones are blanked.
			// Otherwise the count is capped at 2: for example, 3 references give 2, and 1 gives 1.
			count = _needToClearField ? 2 : count > 2 ? 2 : count;

			for (int i = 1; i <= count; i++)
			{
				WriteInRowResponseDetails(currentRow, X, "OtherIDQual" + i, eligibility.TextValue(106, X, i, 1).StringValue);
				WriteInRowResponseDetails(currentRow, X, "OtherID" + i, eligibility.TextValue(106, X, i, 2).StringValue);
				WriteInRowResponseDetails(currentRow, X, "OtherIDDescription" + i, eligibility.TextValue(106, X, i, 3).StringValue);
			}
		}

		/// <summary>
		/// Writes up to six benefit date qualifiers from field 107 and their dates from field 108.
		/// </summary>
		void WriteDTPinBenefits(DynamicArray eligibility, DataRow currentRow, int X)
		{
			//set the number of rows in benefits - it equal to DTP00 count with limitation - 6
			int count = eligibility.Value(107, X).count;
			// This follows the same rule as WriteREFinBenefits but with six slots. When clearing,
			// all six are visited; otherwise at most six are.
			count = _needToClearField ? 6 : count > 6 ? 6 : count;

			for (int i = 1; i <= count; i++)
			{
				WriteInRowResponseDetails(currentRow, X, "BenefitDateQual" + i, eligibility.SubValue(107, X, i).StringValue);
				// A value such as "20200101-20201231" splits into a from date and a to date. A
				// single date has no second part, so BenefitDateTo is cleared only while clearing.
				string[] date = eligibility.SubValue(108, X, i).StringValue.Split('-');

				if (date.Length != 0)
					WriteInRowResponseDetails(currentRow, X, "BenefitDateFrom" + i, StringFunc.DateFormat(date[0], "D8"));
				else if (_needToClearField)
					ClearValueInLineRowResponse(currentRow, X, "BenefitDateFrom" + i);

				if (date.Length > 1)
					WriteInRowResponseDetails(currentRow, X, "BenefitDateTo" + i, StringFunc.DateFormat(date[1], "D8"));
				else if (_needToClearField)
					ClearValueInLineRowResponse(currentRow, X, "BenefitDateTo" + i);
			}
		}

		#region WriteRejects

		/// <summary>
		/// Formats one VALUES tuple with a trailing comma. Single quotes are doubled in the quoted
		/// parts, and nulls become empty. The ID is written unquoted, and RejectServiceType is
		/// always an empty string.
		/// </summary>
		string GetLine(string eligibilityId, string valid, string reason, string code, string loop)
		{
			return "(" + eligibilityId + ", '" + (valid ?? "").Replace("'", "''") + "', '" + (reason ?? "").Replace("'", "''") + "', '" + (code ?? "").Replace("'", "''") + "', '', '" + (loop ?? "").Replace("'", "''") + "'),";

		}

		/// <summary>
		/// Builds one multi-row INSERT into the validation table from the reject data, in the order
		/// 2100C, 2110C, 2100D, 2110D. It runs the INSERT through _db only when at least one tuple
		/// was added.
		/// </summary>
		void WriteEligRequestValidation(DynamicArray eligibility, string eligibilityId, bool logEvents = true)
		{
			StringBuilder sBuilder = new StringBuilder();
			sBuilder.Append("INSERT INTO " + _validationTableName + " (EligibilityID, Valid, RejectReason, FollowUpCode, RejectServiceType, LoopID) VALUES ");
			bool isNeedToExec = false;

			int index;

			// Locate only checks whether any value of field 99 is "2100C". The loop then adds a
			// tuple for each such value that has a non-empty field 100 entry.
			if (eligibility.Field(99).Locate("2100C", out index))
				for (int i = 1; i <= eligibility.Field(99).count; i++)
				{
					if (eligibility.Value(99, i).StringValue == "2100C" && eligibility.Value(100, i).StringValue != "")
					{
						sBuilder.Append(GetLine(eligibilityId, eligibility.Value(100, i).StringValue, eligibility.Value(101, i).StringValue, eligibility.Value(102, i).StringValue, "2100C"));
						isNeedToExec = true;
					}
				}

			// Benefit-level rejects are read for positions 1 to the count of field 101, and only
			// where that position of field 104 has content. Each sub-value of field 99 equal to
			// "2110C" adds a tuple.
			for (int i = 1; i <= eligibility.Field(101).count; i++)
			{
				if (eligibility.Value(104, i).StringValue != "")
					for (int j = 1; j <= eligibility.Value(99, i).count; j++)
					{
						if (eligibility.SubValue(99, i, j).StringValue == "2110C")
						{
							sBuilder.Append(GetLine(eligibilityId, eligibility.SubValue(100, i, j).StringValue, eligibility.SubValue(101, i, j).StringValue, eligibility.SubValue(102, i, j).StringValue, "2110C"));
							isNeedToExec = true;
						}
					}
			}

			if (eligibility.Field(99).Locate("2100D", out index))
				for (int i = 1; i <= eligibility.Field(99).count; i++)
				{
					if (eligibility.Value(99, i).StringValue == "2100D" && eligibility.Value(100, i).StringValue != "")
					{
						sBuilder.Append(GetLine(eligibilityId, eligibility.Value(100, i).StringValue, eligibility.Value(101, i).StringValue, eligibility.Value(102, i).StringValue, "2100D"));
						isNeedToExec = true;
					}
				}

			for (int i = 1; i <= eligibility.Field(101).count; i++)
			{
				if (eligibility.Value(104, i).StringValue != "")
					for (int j = 1; j <= eligibility.Value(99, i).count; j++)
					{
						if (eligibility.SubValue(99, i, j).StringValue == "2110D")
						{
							sBuilder.Append(GetLine(eligibilityId, eligibility.SubValue(100, i, j).StringValue, eligibility.SubValue(101, i, j).StringValue, eligibility.SubValue(102, i, j).StringValue, "2110D"));
							isNeedToExec = true;
						}
					}
			}

			// For example, two tuples produce "...VALUES (..),(..)," and Trim removes the final
			// comma. The statement begins with INSERT, so no comma is lost at the front.
			if (isNeedToExec)
			{
				// remove ", " at the end of string
				_db.ExecuteCommand(sBuilder.ToString().Trim(','));
			}
		}

		/// <summary>
		/// Writes one validation row per value of field 100, linked to eligibilityId and memberId,
		/// then marks rows past the written count as deleted and sends one Update. The table and
		/// adapter are always disposed, and exceptions reach the caller.
		/// </summary>
		void WriteRejectInResponse(DynamicArray eligibility, string eligibilityId, string memberId)
		{
			DbDataAdapter adapter = null;
			DataTable table = null;

			try
			{
				int count = eligibility.Field(100).count;
				// No reject values means no query is run and no table is created.
				if (count == 0) return;

				int j = 0;
				DateTime time = DateTime.Now;

				string fields = GetAllFields(_fields.DictValidationFields, "ID");

				string selectCommand = "SELECT " + fields + " FROM " + _validationTableName + " where 1=2";

				if (!FillDataTableWithInsertCommand(out adapter, out table, selectCommand))
					return;

				// Comparing the loaded row count with each record number decides whether a row is
				// reused or created.
				int countInDatabase = table.Rows.Count;

				for (int i = 1; i <= count; i++)
				{
					j = i;
					DataRow currentRow = GetCurrentRowInValidation(table, countInDatabase, eligibilityId, j, time);

					WriteInValidationRow(currentRow, i, "MemberID", memberId);
					WriteInValidationRow(currentRow, i, "Valid", eligibility.Value(100, i).StringValue);
					WriteInValidationRow(currentRow, i, "RejectReason", eligibility.Value(101, i).StringValue);
					WriteInValidationRow(currentRow, i, "FollowUpCode", eligibility.Value(102, i).StringValue);
					WriteInValidationRow(currentRow, i, "LoopID", eligibility.Value(99, i).StringValue);
					ClearValueInRow(currentRow, "RejectServiceType");

					table.Rows.Add(currentRow);
				}

				// After the loop j equals count, so rows from index count onward are marked
				// deleted. For example, 3 rejects against 5 rows marks indexes 3 and 4.
				for (int i = j; i < table.Rows.Count; i++)
				{
					table.Rows[i].Delete();
				}

				adapter.Update(table);
			}
			finally
			{
				// The finally block runs on the early returns and on exceptions too, and the null
				// checks cover a fill that never assigned them.
				table?.Dispose();
				adapter?.Dispose();
			}
		}

		/// <summary>
		/// Returns the row for reject number currentRecordNo, which counts from 1. With 2 loaded
		/// rows, number 2 reuses Rows[1], and number 3 gets a new row with EligibilityID set.
		/// </summary>
		DataRow GetCurrentRowInValidation(DataTable table, int countInDatabase, string eligibilityId, int currentRecordNo, DateTime time)
		{
			DataRow newRow;
			if (countInDatabase < currentRecordNo)
			{
				// a new row will be created while updating
				newRow = table.NewRow();
				WriteInValidationRow(newRow, currentRecordNo, "EligibilityID", eligibilityId);
			}
			else
			{
				// update current row
				newRow = table.Rows[currentRecordNo - 1];
			}

			return newRow;
		}

		/// <summary>
		/// Writes validation columns through WriteInTableRow using the validation dictionary. Empty
		/// values are cleared through ClearValueInRow, which maps names with the members
		/// dictionary, only while _needToClearField is set.
		/// </summary>
		void WriteInValidationRow(DataRow currentRow, int lineNum, string currentField, string currentValue)
		{
			if (currentValue != "")
				WriteInTableRow(currentRow.Table, currentRow, _fields.DictValidationFields, _validationTableName, "WriteRejectInResponse", currentField, currentValue, LogEligibility.Instance, lineNum);
			else if (_needToClearField)
				ClearValueInRow(currentRow, currentField);
		}
		#endregion

		/// <summary>
		/// Releases the header, member and benefit tables and adapters, then closes the inherited
		/// connection. Each field is set to null, so calling this twice is harmless. The _db
		/// connection is closed as well.
		/// </summary>
		public void Finish()
		{
			if (_responseHeaderTable != null)
			{
				_responseHeaderTable.Dispose();
				_responseHeaderTable = null;
			}

			if (_responseHeaderAdapter != null)
			{
				_responseHeaderAdapter.Dispose();
				_responseHeaderAdapter = null;
			}

			if (_responseMembersTable != null)
			{
				_responseMembersTable.Dispose();
				_responseMembersTable = null;
			}

			if (_responseMembersAdapter != null)
			{
				_responseMembersAdapter.Dispose();
				_responseMembersAdapter = null;
			}

			if (_responseBenefitsTable != null)
			{
				_responseBenefitsTable.Dispose();
				_responseBenefitsTable = null;
			}

			// The inherited connection, used by the adapters, is closed before the separate _db
			// connection.
			CloseConnection();
			_db.CloseConnection();
		}
	}
}
