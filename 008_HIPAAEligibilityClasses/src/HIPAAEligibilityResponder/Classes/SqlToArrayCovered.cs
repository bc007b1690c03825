/*
 * Looks up one covered member for an eligibility request in a database table whose name comes from
 * the registry, then copies the matched member's data, coverage dates and benefit rows into
 * DynamicArray fields. FindMember drives the search: it runs a fixed series of search options
 * through FindMemberBySearchOption and QueryToFindMember until one returns rows, narrows them by
 * gender and FilterMembersByNotRequiredSearchConditions to a single row, loads the subscriber row
 * when the match is a dependent, and then calls CoveredMemberInDynArray and GetMemberDTP. Search
 * failures are recorded as parallel entries in request fields 99 to 102 through AddAAAsegment.
 * State persists across calls: Eligibility holds the array last written, and _affectedMembersIDs
 * collects matched row IDs until SetFileNameAndTimeForMembers stamps them and resets the list.
 * GetMemberItem loads a record's benefits through GetCoveredBenefitsData, which fills field 104
 * and related fields via BenefitsRecordInArray.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using DynamicArrayNamespace;
using HIPAABase;
using HIPAABase.Messages;
using HIPAAEligibility.Classes;
using HIPAAUtilities;

namespace HIPAAEligibilityResponder.Classes
{
	internal class SqlToArrayCovered
	{
		/// <summary>
		/// The array the member and benefit writers fill. CoveredMemberInDynArray points it at the
		/// request being answered and GetMemberData creates it when null, so it keeps the last
		/// array written between calls. CoveredMemberIconv writes into this field rather than into
		/// a parameter, so it must be set before that helper runs.
		/// </summary>
		private DynamicArray Eligibility;
		private readonly DatabaseEligibility _db;
		/// <summary>
		/// Maps logical field names such as MemberID to real column names for the covered-members,
		/// benefits and response-members tables; loaded once in the constructor. Whether a name is
		/// in these maps decides which conditions and columns any query or copy may use.
		/// </summary>
		internal DatabaseFieldsEligibility _fields;
		/// <summary>
		/// IDs of rows matched by FindMember, one appended per successful search; null until the
		/// first match, and set back to null once SetFileNameAndTimeForMembers has run its update
		/// without an exception.
		/// </summary>
		private List<string> _affectedMembersIDs;
		private enum MemberState { Subscriber, Dependent, Unknown};
        /// <summary>
        /// Benefits field map, assigned from _fields inside GetCoveredBenefitsData; every
        /// FieldBenefits helper reads it, so those helpers can only run after that assignment.
        /// </summary>
        private Dictionary<string, string> _benefitsDict;
		/// <summary>
		/// Supplies the table names CoveredMembers, EligResponseMembers and CoveredBenefits, and
		/// the MatchGender switch read in FindMember.
		/// </summary>
		private RegistryEligibility _reg;

		#region --- construct / destruct ---
		/// <summary>
		/// Field maps and the registry wrapper are set up once and reused by every search; the
		/// database connection is opened per search inside FindMember instead.
		/// </summary>
		public SqlToArrayCovered(DatabaseEligibility db)
		{
			_db = db;
			_fields = new DatabaseFieldsEligibility();
			_fields.LoadAllCollections();
			_reg = RegistryEligibility.GetRegistryWrapper();
		}
		#endregion

		#region --- create the query to find a member ---
		/// <summary>
		/// Builds a SELECT on the covered-members table whose WHERE clause holds only the
		/// conditions the search option requires and the request can fill. With MemberID A1, an
		/// additional ID B2 and a required last name, it yields SELECT * FROM t WHERE (idcol IN
		/// ('A1','B2'))  AND namecol = 'normalized last name'. An empty string means no query: null
		/// search parameters, an empty table name, a field map with one entry or fewer, or no
		/// condition added at all.
		/// </summary>
		private string QueryToFindMember(string coveredMembersTableName, CoveredMemberSearchParams coveredMember, MemberSearchOption memberSearchCondition)
		{
			if (coveredMember == null)
			{
				return "";
			}

			if (coveredMembersTableName == "")
			{
				return "";
			}

			// A map with at most one entry is treated as an unconfigured table, so no query is
			// attempted and the error is logged.
			if (_fields.DictCoveredMembersFields.Count <= 1)
			{
				LogEligibility.Instance.ErrorMessage("Can't construct a query to Covered Members Table. Response table fields are not set up.");
				return "";
			}

			string query = "SELECT * FROM " + coveredMembersTableName + " WHERE ";

			string wherePart = "";
			// needAnd records whether wherePart already holds a condition, so each later condition
			// is joined with AND only when something precedes it.
			bool needAnd = false;

			// starting search block
			// 1. determine if we need to search by id
			// add members ID to query
			if (memberSearchCondition.MemberIdRequired)
			{
				// The ID part is wrapped in parentheses because a dependent lookup can join two ID
				// tests with OR, and the AND conditions that follow must apply to the whole ID
				// test rather than only to its second half.
				AddIDsToQuery(ref wherePart, coveredMember);
				if (!string.IsNullOrWhiteSpace(wherePart))
				{
					wherePart = "(" + wherePart + ") ";
					needAnd = true;
				}
			}

			if (memberSearchCondition.LastNameRequired)
			{
				// needAnd is OR-ed with the result so a skipped condition (unmapped field or blank
				// value) does not undo an AND requirement already set by an earlier condition.
				needAnd |= AddConditionToQuery(ref wherePart, "MemberName", coveredMember.NormalizeText(coveredMember.LastName), coveredMembersTableName, needAnd);
			}

			if (memberSearchCondition.FirstNameRequired)
			{
				needAnd |= AddConditionToQuery(ref wherePart, "MemberFirstName", coveredMember.NormalizeText(coveredMember.FirstName), coveredMembersTableName, needAnd);
			}

            if (memberSearchCondition.MemberBirthdayRequired)
            {
                // The return value is not kept because no condition follows the birth date.
                AddConditionToQuery(ref wherePart, "MemberBirthDate", coveredMember.DOB, coveredMembersTableName, needAnd);
            }

            // If every required condition was skipped the query would have no filter at all, so
            // nothing is returned and the caller treats the option as not found.
            if (string.IsNullOrWhiteSpace(wherePart))
            {
                return "";
            }

            // add the where part to the query	            
            return query + wherePart;
		}

		// -------------------------------------------------//
		//		Create member query helpers					//
		// -------------------------------------------------//
		
		private static string SqlQuote(string value)
		{
			// Doubles every single quote so the value stays inside its SQL string literal, e.g.
			// O'Brien becomes O''Brien; a null value passes through as null.
			return value?.Replace("'", "''");
		}

		/// <summary>
		/// Appends one equality test, column = 'value', to wherePart, preceded by AND when needAnd
		/// is set. Returns true only when a test was appended; an unmapped field is logged and
		/// skipped, a blank value is skipped silently, and in both cases wherePart is left
		/// unchanged.
		/// </summary>
		private bool AddConditionToQuery(ref string wherePart, string fieldName, string value, string coveredMemeberTableName, bool needAnd)
		{
            if (!_fields.DictCoveredMembersFields.ContainsKey(fieldName))
            {
                LogEligibility.Instance.LogEvent("\t\t " + fieldName + " not in selected fields for table " + coveredMemeberTableName);
                return false;
            }

			if (string.IsNullOrWhiteSpace(value))
			{
				return false;
			}

			if (needAnd)
			{
				wherePart += " AND ";
			}
			wherePart += (_fields.DictCoveredMembersFields[fieldName] + " = '" + SqlQuote(value) + "'");

			return true;
		}

		/// <summary>
		/// Adds the member ID test: the request's MemberID plus any additional IDs are matched
		/// against the mapped MemberID column. For a dependent with a MemberID, the same list is
		/// also matched, joined by OR, against the SubscriberID column taken from the
		/// response-members map, so rows whose subscriber column holds one of the IDs match too.
		/// Returns false only when MemberID is not mapped.
		/// </summary>
		private bool AddIDsToQuery(ref string pstrQuery, CoveredMemberSearchParams coveredMember)
		{
			string fieldName = "MemberID";
            if (!_fields.DictCoveredMembersFields.ContainsKey(fieldName))
            {
                return false;
            }

            string fieldIdInTable = _fields.DictCoveredMembersFields[fieldName];

			List<string> allIDs = new List<string>();
			// An empty MemberID is left out of the list, so a request with only additional IDs
			// still yields a test, and a request with neither yields none.
			if (coveredMember.MemberID != "")
			{
				allIDs.Add(coveredMember.MemberID);
			}
			if (coveredMember.AddIDs != null)
			{
				allIDs.AddRange(coveredMember.AddIDs);
			}

            ValuesIDInQuery(ref pstrQuery, allIDs, fieldIdInTable);

			// The OR branch requires a non-empty MemberID, which guarantees allIDs is not empty
			// and the text after OR is a complete test.
			if (coveredMember.IsDependent && coveredMember.MemberID != "")
			{
				fieldName = "SubscriberID";
				if (_fields.DictEligResponseMembersFields.ContainsKey(fieldName))
				{
					fieldIdInTable = _fields.DictEligResponseMembersFields[fieldName];
					pstrQuery += " OR ";
					ValuesIDInQuery(ref pstrQuery, allIDs, fieldIdInTable);
				}
			}

			return true;
		}

		/// <summary>
		/// Appends an ID test on idColumn: several values become IN ('a','b'), one value becomes =
		/// 'a', and an empty list appends nothing. Example: IDs 7 and 9 give idColumn IN ('7','9');
		/// the comma left after the last quoted value is removed by Trim(',').
		/// </summary>
		private static void ValuesIDInQuery(ref string pstrQuery, List<string> valuesList, string idColumn)
		{
			if (valuesList.Count > 1)
			{
				pstrQuery += (idColumn + " IN (");
				string valuesTokenList = "";
				foreach (string id in valuesList)
				{
					valuesTokenList = valuesTokenList + "'" + SqlQuote(id) + "',";
				}
				pstrQuery += (valuesTokenList.Trim(',') + ")");
			}
			else if (valuesList.Count == 1)
			{
				pstrQuery += idColumn + " = '" + SqlQuote(valuesList[0]) + "'";
			}
		}
		#endregion

		#region --- Covered Member's Search ---
		/// <summary>
		/// Searches for the covered member described by searchParameters, writes the match into
		/// request and returns Success, or returns an error code, in most failure paths after
		/// appending an AAA entry to request. The connection is opened at the start and closed in
		/// the finally block on every exit path, including the early returns and exceptions.
		/// </summary>
		public CoveredMembersSearchResults FindMember(DynamicArray request, CoveredMemberSearchParams searchParameters, bool logEvents = true)
		{
			try
			{
				_db.OpenDataConnection(false);

				//clear any old errors
				for (int i = 99; i <= 102; i++)
				{
					// Fields 99 to 102 hold this request's AAA entries, so leftovers from earlier
					// processing are cleared before new ones are appended.
					request.Field(i).StringValue = "";
				}

				//	setting proper loop for each kind of member
				string eligibilityLoop = searchParameters.IsDependent
					? "2100D"	// Dependent
					: "2100C";	// Subscriber
				// The loop ID chosen above is 2100D for a dependent request and 2100C otherwise,
				// and is used for search errors. When the CoveredMembers registry value is empty,
				// no search can be built and the reply is that the system cannot respond now,
				// reported against loop 2100A.
				string coveredMembersTableName = _reg.RegistryValue("CoveredMembers");

				DataRow subscriberRow = null; // the subscriber row of a matched dependent

				if (coveredMembersTableName == string.Empty)
				{
					AddAAAsegment(request, "2100A", "Y", CoveredMembersSearchResults.UnabletoRespondatCurrentTime, "R");
					return CoveredMembersSearchResults.UnabletoRespondatCurrentTime;
				}

				if (request == null || searchParameters == null)
				{
					AddAAAsegment(request, "2100A", "Y", CoveredMembersSearchResults.InputErrors, "R");
					return CoveredMembersSearchResults.InputErrors;
				}

				// The search options are tried in a fixed order and the first one returning at
				// least one row wins: primary, then ID with birth date and last name, ID with
				// birth date and first name, ID with name, name with birth date, and ID with birth
				// date. selectedSearchCondition records which one matched for the summary log.
				var selectedSearchCondition = MemberSearchOptionNameEnum.PrimarySearch;
                (DataTable matchingMembersTable, CoveredMembersSearchResults foundMembersResult) = FindMemberBySearchOption(coveredMembersTableName, searchParameters, MemberSearchOptionNameEnum.PrimarySearch, logEvents);

				if (matchingMembersTable == null || matchingMembersTable.Rows.Count == 0)
				{
					selectedSearchCondition = MemberSearchOptionNameEnum.MemberIDDateOfBirthLastNameSearch;
					(matchingMembersTable, foundMembersResult) = FindMemberBySearchOption(coveredMembersTableName, searchParameters, MemberSearchOptionNameEnum.MemberIDDateOfBirthLastNameSearch, logEvents);
				}

				if (matchingMembersTable == null || matchingMembersTable.Rows.Count == 0)
				{
					selectedSearchCondition = MemberSearchOptionNameEnum.MemberIDDateOfBirthFirstNameSearch;
					(matchingMembersTable, foundMembersResult) = FindMemberBySearchOption(coveredMembersTableName, searchParameters, MemberSearchOptionNameEnum.MemberIDDateOfBirthFirstNameSearch, logEvents);
				}

				if (matchingMembersTable == null || matchingMembersTable.Rows.Count == 0)
				{
					selectedSearchCondition = MemberSearchOptionNameEnum.MemberIDNameSearch;
					(matchingMembersTable, foundMembersResult) = FindMemberBySearchOption(coveredMembersTableName, searchParameters, MemberSearchOptionNameEnum.MemberIDNameSearch, logEvents);
				}

				if (matchingMembersTable == null || matchingMembersTable.Rows.Count == 0)
				{
					selectedSearchCondition = MemberSearchOptionNameEnum.NameDateOfBirthSearch;
					(matchingMembersTable, foundMembersResult) = FindMemberBySearchOption(coveredMembersTableName, searchParameters, MemberSearchOptionNameEnum.NameDateOfBirthSearch, logEvents);
				}

				if (matchingMembersTable == null || matchingMembersTable.Rows.Count == 0)
				{
					selectedSearchCondition = MemberSearchOptionNameEnum.MemberIDDateOfBirthSearch;
					(matchingMembersTable, foundMembersResult) = FindMemberBySearchOption(coveredMembersTableName, searchParameters, MemberSearchOptionNameEnum.MemberIDDateOfBirthSearch, logEvents);
				}

				//we didn't find anything
				if (matchingMembersTable == null || matchingMembersTable.Rows.Count == 0)
				{
					if (logEvents)
					{
						LogEligibility.Instance.LogEvent(String.Format("\t\tError Code {0}({1}) in loop {2} encountered", foundMembersResult, (int)foundMembersResult, eligibilityLoop));
					}
					// When every option failed, foundMembersResult holds the code from the last
					// option tried, which is either its validation error or the not-found code for
					// this member type, and that code is what gets reported.
					AddAAAsegment(request, eligibilityLoop, "Y", foundMembersResult, "C");
					return foundMembersResult;
				}

				////	gender check	////
				if ((_reg["MatchGender"] != null) && Convert.ToBoolean(_reg["MatchGender"]) && !String.IsNullOrWhiteSpace(searchParameters.Gender))
				{
					// The gender filter runs only when the registry value MatchGender exists and
					// converts to true and the request carries a gender. Each row failing
					// CheckGender appends a gender AAA entry; the rows that pass are copied into
					// goodGenderTable with the same schema.
					DataTable goodGenderTable = matchingMembersTable.Clone();
					foreach (DataRow row in matchingMembersTable.Rows)
					{
						if (!CheckGender(searchParameters, row))
						{
							if (logEvents)
							{
								LogEligibility.Instance.LogEvent("\t\tGender does not match with database");
							}

							if(!searchParameters.IsDependent)
							    AddAAAsegment(request, eligibilityLoop, "Y", CoveredMembersSearchResults.InvalidOrMissingSubscriberOrInsuredGenderCode, "C");
							else
                                AddAAAsegment(request, eligibilityLoop, "Y", CoveredMembersSearchResults.InvalidOrMissingPatientGenderCode, "C");
						}
						else
						{
							goodGenderTable.ImportRow(row);
							if (logEvents)
							{
								LogEligibility.Instance.LogEvent("\t\tGender Check passed");
							}
						}
					}
					// If any row passed, the gender entries appended above are wiped by clearing
					// fields 99 to 102, so a mismatch on one candidate is not reported when
					// another candidate matches.
					matchingMembersTable = goodGenderTable.Copy();
					if (matchingMembersTable.Rows.Count > 0)
					{
						for (int i = 99; i <= 102; i++)
						{
							request.Field(i).StringValue = "";
						}
					}
					// No row passed: the gender AAA entries stay and a not-found entry is appended
					// after them.
					if (matchingMembersTable.Rows.Count == 0)
					{
						if (logEvents)
						{
							LogEligibility.Instance.LogEvent("\t\tNo matching row after Gender Check");
						}

						if(!searchParameters.IsDependent)
						{
						        AddAAAsegment(request, eligibilityLoop, "Y", CoveredMembersSearchResults.SubscriberOrInsurednotFound, "C");
						        return CoveredMembersSearchResults.SubscriberOrInsurednotFound;
						}

                        AddAAAsegment(request, eligibilityLoop, "Y", CoveredMembersSearchResults.PatientnotFound, "C");
                        return CoveredMembersSearchResults.PatientnotFound;
					}
				}

				// -------------------------------------------------//
				//		checking if we found more then one member	//
				// -------------------------------------------------//
				if (matchingMembersTable.Rows.Count > 1)
				{
					// Several rows matched, so the optional criteria (partial names, birth date,
					// birth sequence number) are applied to try to leave one.
					matchingMembersTable = FilterMembersByNotRequiredSearchConditions(matchingMembersTable, searchParameters);

					if (logEvents)
					{
						LogEligibility.Instance.LogEvent("\t\t" + matchingMembersTable.Rows.Count.ToString() + " Records Found with partial name search");
					}
				}

				// Zero or several rows after filtering end the search with the not-found code for
				// this member type; no AAA entry is appended on this path.
				if (matchingMembersTable.Rows.Count != 1)
				{
					if (logEvents)
					{
						LogEligibility.Instance.LogEvent("\t\t After filtering still " + matchingMembersTable.Rows.Count.ToString() + " Records match. Aborting");
					}

					return searchParameters.IsDependent ? CoveredMembersSearchResults.PatientnotFound : CoveredMembersSearchResults.SubscriberOrInsurednotFound;
				}

				LogEligibility.Instance.LogSummaryMessage($"\t\t Member found with search option {selectedSearchCondition} ({((int)selectedSearchCondition + 1)})");
				DataRow selectedRow = matchingMembersTable.Rows[0];

				foundMembersResult = CoveredMembersSearchResults.Success;
				// caseNumber combines who the request describes with what the row is, using the
				// row's SubscriberID: empty means the row is a subscriber. The four tests cover
				// every combination, so exactly one sets it: 1 subscriber request and subscriber
				// row, 2 dependent and dependent, 3 subscriber request matched to a dependent row,
				// 4 dependent request matched to a subscriber row.
				int caseNumber = 0;
				if (!searchParameters.IsDependent && string.IsNullOrEmpty( selectedRow["SubscriberID"].ToString())) {
					caseNumber = 1;
					if (logEvents) { LogEligibility.Instance.LogEvent( "\t\tCase identified as 1: Request came in with Subscriber and match is subscriber");}
				}
				if (searchParameters.IsDependent && ! string.IsNullOrEmpty(selectedRow["SubscriberID"].ToString())){
					caseNumber = 2;
					if (logEvents) { LogEligibility.Instance.LogEvent( "\t\tCase identified as 2: Request came in with dependent and match is dependent");}
				}
				if (!searchParameters.IsDependent && ! string.IsNullOrEmpty( selectedRow["SubscriberID"].ToString()))  {
					caseNumber = 3;
					if (logEvents) { LogEligibility.Instance.LogEvent( "\t\tCase identified as 3: Request came in with Subscriber and match is dependent");}
				}
				if (searchParameters.IsDependent && string.IsNullOrEmpty( selectedRow["SubscriberID"].ToString())) {
					caseNumber = 4;
					if (logEvents) { LogEligibility.Instance.LogEvent( "\t\tCase identified as 4: Request came in with dependent information but match is subscriber");}
				}
				
				// When the matched row is a dependent, its subscriber is loaded by matching the
				// row's SubscriberID against MemberID among rows with no SubscriberID of their
				// own. The column names are written literally here rather than taken from the
				// field map. Exactly one subscriber row is required; otherwise the search ends
				// with the subscriber not-found code and no AAA entry.
				if (caseNumber == 2 || caseNumber == 3) {
					//we have all required fields
					string strQryForSubscriber = "Select * from " + coveredMembersTableName + " Where MemberID = '" + SqlQuote(selectedRow["SubscriberID"].ToString()) + "' and (SubscriberID IS Null or SubscriberID = '')";

					using (DbCommand comm = _db.provider.CreateCommand())
					{
						comm.Connection = _db.CurrentConnection;
						comm.CommandText = strQryForSubscriber;
						if (logEvents) { LogEligibility.Instance.LogEvent("\t\tQuery to find Subscriber: " + strQryForSubscriber); }
						using (DbDataAdapter oleDA = _db.provider.CreateDataAdapter())
						{
							oleDA.SelectCommand = comm;
							// A new DataTable replaces the member results; selectedRow still
							// refers to the matched dependent from the earlier table.
							matchingMembersTable = new DataTable();
							oleDA.FillSchema(matchingMembersTable, SchemaType.Mapped);
							oleDA.Fill(matchingMembersTable);
						}
					}
					
					if (matchingMembersTable.Rows.Count != 1) {
						//no subscriber
						string SubscriberInQuery = selectedRow["SubscriberID"].ToString();
						LogEligibility.Instance.LogEvent( "\t\tThe Subscriber with Id: " + SubscriberInQuery + " is not in db");
						return CoveredMembersSearchResults.SubscriberOrInsurednotFound;
					}
					subscriberRow = matchingMembersTable.Rows[0];
				}
				//found a match
				if (foundMembersResult == 0) {
					// ItemID takes the matched row's ID, and CoveredMemberInDynArray copies the
					// row, plus the subscriber row in cases 2 and 3, into request while also
					// pointing Eligibility at request.
					request.ItemID = selectedRow["ID"].ToString();
					CoveredMemberInDynArray(selectedRow, request, caseNumber, subscriberRow);
					if (logEvents) { LogEligibility.Instance.LogEvent( "\t\tPatient-Subscriber Record updated from Database"); }
				}
				
				if (foundMembersResult != 0)
					return foundMembersResult;
				
				var resultID = selectedRow["ID"].ToString();
				// GetMemberDTP receives Eligibility, which CoveredMemberInDynArray has just set to
				// request, so the coverage dates land in the same array as the member data.
				GetMemberDTP(selectedRow, Eligibility, subscriberRow, searchParameters.IsDependent);
					
				// The matched row ID is remembered so SetFileNameAndTimeForMembers can later stamp
				// the file name and time on every member answered since the last stamp.
				if (_affectedMembersIDs == null)
				{
					_affectedMembersIDs = new List<string>();
				}
				_affectedMembersIDs.Add(resultID);
				return CoveredMembersSearchResults.Success;
			}
			finally
			{
				_db.CloseSQLConnection();
			}
		}
		
		/// <summary>
		/// Returns all covered members matching current search condition.
		/// </summary>
		private (DataTable, CoveredMembersSearchResults) FindMemberBySearchOption(
			string responseTable, 
			CoveredMemberSearchParams searchParameters, 
			MemberSearchOptionNameEnum memberSearchOptionEnum,
			bool logEvents
			)
		{
			// Runs one search option and returns its rows with a result code. The enum value is
			// used as an index into DefaultMemberSearchOptions, so that list's order has to match
			// the enum's order.
			var searchCondition = MemberSearchOption.DefaultMemberSearchOptions[(int)memberSearchOptionEnum];

			// The option checks whether the request carries what it needs; if not, it is skipped
			// with the validation code and a null table, which FindMember treats like zero rows
			// before moving to the next option.
			var (resultIsValid, searchParamsValidationResult) = searchCondition.ValidateSearchParams(searchParameters);

			if ( ! resultIsValid)
			{
				if (logEvents)
				{
					LogEligibility.Instance.LogEvent($"\t\tSearch parameteres not valid for search option: {searchCondition.SearchOptionName} ({(int)memberSearchOptionEnum + 1}), error: {searchParamsValidationResult}");
				}
				return (null, searchParamsValidationResult);
			}

			var qry = QueryToFindMember(responseTable, searchParameters, searchCondition);
			
			if (logEvents)
			{
				LogEligibility.Instance.LogEvent("\t\tQuery: " + qry);
			}

			// An empty query means QueryToFindMember had nothing to filter on, so the option
			// counts as not found instead of running an unfiltered SELECT.
			if (string.IsNullOrWhiteSpace(qry))
			{
				// the member query could not be constructed, so it can't be executed
				return (null, searchParameters.IsDependent ? CoveredMembersSearchResults.PatientnotFound : CoveredMembersSearchResults.SubscriberOrInsurednotFound);
			}

			using (DbCommand comm = _db.provider.CreateCommand())
			{
				comm.Connection = _db.CurrentConnection;
				comm.CommandText = qry;
				using (DbDataAdapter oleDA = _db.provider.CreateDataAdapter())
				{
					oleDA.SelectCommand = comm;
					DataTable dtMembersMatching = new DataTable();
					// FillSchema before Fill gives the table the database column types and keys,
					// so the Clone and Copy calls in FindMember and the filter carry that schema
					// along.
					oleDA.FillSchema(dtMembersMatching, SchemaType.Mapped);
					oleDA.Fill(dtMembersMatching);

					if (logEvents)
					{
						LogEligibility.Instance.LogEvent("\t\t" + dtMembersMatching.Rows.Count.ToString() + $" Records Found with search option {searchCondition.SearchOptionName} ({(int)memberSearchOptionEnum + 1})");
					}

					//	If the query gave no results then return an error
					if (dtMembersMatching.Rows.Count == 0)
					{
						// The table is returned even when empty so the caller can test its row
						// count; the code only tells whether anything matched.
						return (dtMembersMatching, searchParameters.IsDependent ? CoveredMembersSearchResults.PatientnotFound : CoveredMembersSearchResults.SubscriberOrInsurednotFound);
					}
					// we found at least one member
					return (dtMembersMatching, CoveredMembersSearchResults.Success);
				}
			}
		}


		// -------------------------------------------------//
		//		Various helper functions 					//
		// -------------------------------------------------//

		private DataTable FilterMembersByNotRequiredSearchConditions(DataTable membersDataTable, CoveredMemberSearchParams searchParameters)
		{
			// Keeps rows that do not contradict the request's optional data; a criterion is
			// satisfied when either side is blank. Names match when the database value contains
			// the normalized request value ignoring case, e.g. request SMITH matches SMITHSON but
			// not SMYTHE. Birth dates are compared as DateTime values, and the birth sequence
			// number only when a birth date exists on both sides and the table has that column.
			// MemberBirthDate is always read, and the name mappings whenever the request has that
			// name, all by indexer, so they must be mapped.
			DataTable matchingMembers = membersDataTable.Clone();

			foreach (DataRow row in membersDataTable.Rows)
			{
				bool isMatched = true;

				// as we are filtering by not required conditions, the conditions are considered to be satisfied if there no info in request
				if (!string.IsNullOrWhiteSpace(searchParameters.LastName))
				{
					string lastNameFieldInDB = _fields.DictCoveredMembersFields["MemberName"];
					string lastNameInDB = row[lastNameFieldInDB]?.ToString()?.Trim();
					string lastNameCondition = searchParameters.NormalizeText(searchParameters.LastName);

					if (!string.IsNullOrWhiteSpace(lastNameInDB) 
						&& !string.IsNullOrWhiteSpace(lastNameCondition)
						&& lastNameInDB.IndexOf(lastNameCondition, StringComparison.OrdinalIgnoreCase) < 0)
					{
						isMatched = false;
					}
				}

				if (!string.IsNullOrWhiteSpace(searchParameters.FirstName))
				{					
					string firstNameFieldInDB = _fields.DictCoveredMembersFields["MemberFirstName"];
					string firstNameInDB = row[firstNameFieldInDB].ToString().Trim();
					string firstNameCondition = searchParameters.NormalizeText(searchParameters.FirstName);

					if (!string.IsNullOrWhiteSpace(firstNameInDB) 
						&& !string.IsNullOrWhiteSpace(firstNameCondition)
						&& firstNameInDB.IndexOf(firstNameCondition, StringComparison.OrdinalIgnoreCase) < 0
                        )
					{
						isMatched = false;
					}
				}

                string memberBirthDateFieldInDB = _fields.DictCoveredMembersFields["MemberBirthDate"];
                string memberBirthDateInDB = row[memberBirthDateFieldInDB]?.ToString();

                if (!string.IsNullOrWhiteSpace(searchParameters.DOB) && !string.IsNullOrWhiteSpace(memberBirthDateInDB))
                {
                    // An unparsable date on either side leaves the row matched; only two valid,
                    // different dates reject it.
                    if(DateTime.TryParse(searchParameters.DOB, out var dtmDOB) && DateTime.TryParse(memberBirthDateInDB, out var dtmBirthDateInDB))
                        if (dtmDOB != dtmBirthDateInDB)
                        {
                            isMatched = false;
                        }

					// The sequence number is compared as exact text, so 1 and 01 differ.
					if (membersDataTable.Columns.Contains("BirthSequenceNumber") && !string.IsNullOrEmpty(searchParameters.BirthSequenceNumber))
					{
						if( ! (string.Equals(row["BirthSequenceNumber"]?.ToString(), searchParameters.BirthSequenceNumber)))
						{
							isMatched = false;
						}
					}
                }

				if (isMatched)
				{
					matchingMembers.ImportRow(row);
				}
			}

			return matchingMembers;
		}

		/// <summary>
		/// Compares the request gender with the row's MemberSex column after trimming and
		/// lower-casing both, e.g. " F" matches "f". A blank value on either side returns false, so
		/// a row with no stored sex fails whenever the request gives a gender. The MemberSex
		/// mapping must exist because it is read by indexer.
		/// </summary>
		private bool CheckGender(CoveredMemberSearchParams coveredMember, DataRow selectedRow)
		{
			//let s do a gender check
			string dtMemberSex = selectedRow[_fields.DictCoveredMembersFields["MemberSex"]]?.ToString()?.Trim();

			//	check whether the 270 has a Gender matching the database
			if (!string.IsNullOrWhiteSpace(coveredMember.Gender) && !string.IsNullOrWhiteSpace(dtMemberSex) && coveredMember.Gender.Trim().ToLower() == dtMemberSex.ToLower())
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Picks the single member row, eliminating members whose date of birth differs from the request.
		/// </summary>
		/// <param name="coveredMember">Search parameters; the date of birth is used to eliminate members</param>
		/// <param name="dtResponse">DataTable found entries. All members have different last names</param>
		/// <param name="selectedRow">Out, entry of dtResponse, if we eliminated unnecessary entries</param>
		/// <returns>
		/// False - if a single row was selected
		/// True - if no single row could be selected
		/// </returns>
		private bool GetUniqueLine(CoveredMemberSearchParams coveredMember, DataTable dtResponse, out DataRow selectedRow)
		{
			// selectedRow stays null on every path that returns true, so callers can rely on it
			// only when the result is false.
			selectedRow = null;

			//	we have more than one name returned
			if (dtResponse.Rows.Count != 1)
			{
				// the request doesn't have info for comparison
				if (string.IsNullOrEmpty(coveredMember.DOB))
				{
					// no filtering, we didn't find better
					return true;
				}

				// the DOB should be parsed
				if (!DateTime.TryParse(coveredMember.DOB, out var dtmDOB) || dtmDOB == DateTime.MinValue)
				{
					LogEligibility.Instance.LogEvent("\t\tUnrecognized DOB (" + coveredMember.DOB + "). Member with ID " + coveredMember.MemberID);
					return true;
				}

				string MemberBirthDateField = _fields.DictCoveredMembersFields["MemberBirthDate"];
				// Builds a DataTable.Select filter using the #...# date literal of DataColumn
				// expressions, e.g. a DOB parsed as 15 March 1980 gives BirthCol = #1980-03-15#.
				// Select throws on an expression it cannot evaluate, such as an unknown column
				// name, and the catch below turns that into no selection.
				string qry = string.Format("{0} = #{1:yyyy-MM-dd}#", MemberBirthDateField, dtmDOB);
				// we have DOB to eliminate by
				DataRow[] setByDOB;
				try
				{
					setByDOB = dtResponse.Select(qry);
				}
				catch
				{
					LogEligibility.Instance.LogEvent("\t\tCan't check DOB in database(" + coveredMember.DOB + "). Query: " + qry + ". Member with ID " + coveredMember.MemberID);
					// no filtering, we didn't find better
					return true;
				}
				// Exactly one row with that birth date is required; no row or several rows leave
				// selectedRow null and return true.
				if (setByDOB.Length != 1)
				{
					LogEligibility.Instance.LogEvent("\t\tQuery returned several records for member with ID " + coveredMember.MemberID);
					return true;
				}

				selectedRow = setByDOB[0];
			}
			// we found the member
			else
			{
				selectedRow = dtResponse.Rows[0];
			}

			return false;
		}
		#endregion
		
		#region --- Set File Name And Time For Members---
		/// <summary>
		/// Stamps the given file name, date and time on the rows whose IDs FindMember collected, in
		/// the table named by the EligResponseMembers registry value. Only FileName, FileDate and
		/// FileTime columns present in the response-members map are set, and rows are selected by
		/// their ID column. Returns true when at least one row changed; an empty table name, no
		/// collected IDs, a failed command creation or an exception return false.
		/// </summary>
		public bool SetFileNameAndTimeForMembers(string fileName, DateTime fileTime)
		{
			string strTable = _reg.RegistryValue("EligResponseMembers");
			if (strTable == "")
			{
				return false;
			}

			// Nothing has been matched since the last stamp, so there is nothing to update.
			if (_affectedMembersIDs == null || _affectedMembersIDs.Count == 0)
			{
				return false;
			}

			string qry = "UPDATE " + strTable + " SET ";
			if (_fields.DictEligResponseMembersFields.ContainsKey("FileName"))
				qry += " FileName = '" + SqlQuote(fileName) + "',";
			if (_fields.DictEligResponseMembersFields.ContainsKey("FileDate"))
			{
				qry += " FileDate = ";
				// ToShortDateString follows the current culture; for Oracle the text is wrapped in
				// TO_DATE with an MM/DD/YYYY mask, while other databases get it as a quoted
				// string.
				string stf = fileTime.ToShortDateString();
				if (_db.IsOracle)
					stf = "TO_DATE('" + stf + "','MM/DD/YYYY')";
				else
					stf = "'" + stf + "'";
				qry += stf + ",";
			}
			if (_fields.DictEligResponseMembersFields.ContainsKey("FileTime"))
			{
				qry += " FileTime = '";
				// TimeOfDay.ToString() includes fractional seconds when present, e.g.
				// 14:05:09.1234567, and is then cut to its first 10 characters, 14:05:09.1; a
				// whole-second time such as 14:05:09 is kept as it is.
				if (fileTime.TimeOfDay.ToString().Length > 10)
					qry += fileTime.TimeOfDay.ToString().Substring(0, 10) + "'";
				else qry += fileTime.TimeOfDay.ToString() + "'";
			}

			// The comma after the last SET item is removed before the WHERE clause is added; e.g.
			// collected IDs 12 and 15 give WHERE ID IN ('12','15').
			qry = qry.TrimEnd(',');
			qry += " WHERE ";
			ValuesIDInQuery(ref qry, _affectedMembersIDs, "ID");

			bool result = false;
			using (DbCommand comm = _db.provider.CreateCommand())
			{
				if (comm == null)
				{
					return false;
				}
				comm.Connection = _db.CurrentConnection;

				comm.CommandText = qry;
				try
				{
					if (comm.ExecuteNonQuery() > 0)
					{
						result = true;
					}
				}
				catch
				{
					// On an exception the collected IDs are kept, so a later call works on the
					// same rows again.
					return false;
				}
			}
			// Cleared after the command ran, even if it changed no rows, so the next batch of
			// searches starts with an empty list.
			_affectedMembersIDs = null;
			return result;
		}

		#endregion

		#region --- Get an Item from a table ---		
		/// <summary>
		/// Loads the record with the given ID from headerTable and returns the shared Eligibility
		/// array with that record's benefits added; an empty table name returns null.
		/// </summary>
		public DynamicArray GetMemberItem(string ID, string headerTable)
		{
			if (headerTable == "")
			{
				return null;
			}
			return GetMemberData("Select * from " + headerTable + " where ID ='" + SqlQuote(ID) + "'");
		}

		/// <summary>
		/// Runs the query and uses only the ID column of the first row: the benefit rows for that
		/// ID are written into Eligibility, which is created here when null. Returns null when no
		/// row matches or the provider cannot create a command or adapter, and otherwise returns
		/// Eligibility whether or not any benefits were found. Because Eligibility persists on the
		/// instance, it may still be the request array from the last FindMember.
		/// </summary>
		private DynamicArray GetMemberData(string comand)
		{
			DbCommand comm = _db.provider.CreateCommand();
			if (comm == null)
			{
				return null;
			}
			comm.Connection = _db.CurrentConnection;
			comm.CommandText = comand;
			DbDataAdapter oleDA = _db.provider.CreateDataAdapter();
			if (oleDA == null)
			{
				return null;
			}
			oleDA.SelectCommand = comm;
			DataTable oleDT = new DataTable();
			oleDA.Fill(oleDT);
			if (oleDT.Rows.Count == 0)
			{
				return null;
			}
			DataRow oleDR = oleDT.Rows[0];
			if (Eligibility == null)
			{
				Eligibility = new DynamicArray();
			}

			string memberID = oleDT.Rows[0]["ID"].ToString();
			GetCoveredBenefitsData(memberID, Eligibility);
			oleDT.Dispose();
			comm.Dispose();
			oleDA.Dispose();
			return Eligibility;
		}

        /// <summary>
        /// Copies the matched member row into eligibility by case. In cases 1 and 4 the row fills
        /// the subscriber positions (43, 49 to 52, 58 to 61) and field 60 becomes Y; in cases 2 and
        /// 3 the row fills the dependent positions (75 to 93), SubscriberRow fills the subscriber
        /// positions and field 60 becomes N. FieldInArray writes only non-blank columns, so request
        /// values stay where the database has none. The MPI fields in 115 then come from the
        /// matched row in every case.
        /// </summary>
        private void CoveredMemberInDynArray(DataRow currentRow, DynamicArray eligibility, int CaseNumber,DataRow SubscriberRow=null)
		{
			string MemberID = CoveredMemberFieldInString(currentRow, "SubscriberID");
            // Eligibility must point at this array before CoveredMemberIconv runs, because that
            // helper writes the birth date into Eligibility rather than into the parameter.
            Eligibility = eligibility;

            if (CaseNumber == 1 || CaseNumber == 4) //the case : Subscriber with no patient or patient with not Patient registered
            {
                CoveredMemberFieldInArray(currentRow, "MemberName", eligibility.Value(43, 1));
                CoveredMemberFieldInArray(currentRow, "MemberFirstName", eligibility.Value(43, 2));
                CoveredMemberFieldInArray(currentRow, "MemberMiddleName", eligibility.Value(43, 3));
                CoveredMemberFieldInArray(currentRow, "MemberSuffix", eligibility.Value(43, 4));
                CoveredMemberFieldInArray(currentRow, "MemberIDQual", eligibility.Value(43, 5));
                CoveredMemberFieldInArray(currentRow, "MemberID", eligibility.Value(43, 6));
                for (int i = 1; i <= 3; i++)
                {
                    CoveredMemberFieldInArray(currentRow, "MemberOtherIDQual" + i.ToString(), eligibility.Value(49, i));
                    CoveredMemberFieldInArray(currentRow, "MemberOtherID" + i.ToString(), eligibility.Value(50, i));
                }
                CoveredMemberFieldInArray(currentRow, "MemberAddress1", eligibility.Value(51, 1));
                CoveredMemberFieldInArray(currentRow, "MemberAddress2", eligibility.Value(51, 2));
                CoveredMemberFieldInArray(currentRow, "MemberCity", eligibility.Value(52, 1));
                CoveredMemberFieldInArray(currentRow, "MemberState", eligibility.Value(52, 2));
                CoveredMemberFieldInArray(currentRow, "MemberZip", eligibility.Value(52, 3));
                CoveredMemberFieldInArray(currentRow, "MemberCountry", eligibility.Value(52, 4));
                CoveredMemberFieldInArray(currentRow, "MemberSubdivision", eligibility.Value(52, 5));
                CoveredMemberFieldInArray(currentRow, "MemberSex", eligibility.Field(59));
                CoveredMemberIconv(currentRow, "MemberBirthDate", "D", 58);
                CoveredMemberFieldInArray(currentRow, "BirthSequenceNumber", eligibility.Value(61, 2));
                eligibility.Field(60).StringValue = "Y";
                // A dependent request matched a subscriber, so the dependent fields 75 to 93 are
                // cleared and each value of field 40 has its first subvalue set to 2000C.
                if (CaseNumber == 4) // for case 4 we need to clear the data in the patient section so there is not issue reading the file.
                {
                    for (int i = 75; i <= 93; i++)
                    {eligibility.Field(i).StringValue = "";} 
                    if (eligibility.Field(40).StringValue != string.Empty) 
                    {
                        for (int i = 1; i <= eligibility.Field(40).count; i++)
                        {eligibility.SubValue(40, i, 1).StringValue = "2000C";}
                    }
                }
            }
            else if (CaseNumber == 2 || CaseNumber == 3)// the case can be Patient with a register
            {
                //if we are in case 3 we have a subscriber HL is 1 and patient HL is 2. Case 2 has only a patient HL is 1
                eligibility.Value(43, 6).StringValue = MemberID;
                
                CoveredMemberFieldInArray(currentRow, "MemberName", eligibility.Value(75, 1));
                CoveredMemberFieldInArray(currentRow, "MemberFirstName", eligibility.Value(75, 2));
                CoveredMemberFieldInArray(currentRow, "MemberMiddleName", eligibility.Value(75, 3));
                CoveredMemberFieldInArray(currentRow, "MemberSuffix", eligibility.Value(75, 4));
                CoveredMemberFieldInArray(currentRow, "MemberIDQual", eligibility.Value(75, 5));
                CoveredMemberFieldInArray(currentRow, "MemberID", eligibility.Value(75, 6));
                for (int i = 1; i <= 3; i++)
                {
                    CoveredMemberFieldInArray(currentRow, "MemberOtherIDQual" + i.ToString(), eligibility.Value(81, i));
                    CoveredMemberFieldInArray(currentRow, "MemberOtherID" + i.ToString(), eligibility.Value(82, i));
                }
                CoveredMemberFieldInArray(currentRow, "MemberAddress1", eligibility.Value(83, 1));
                CoveredMemberFieldInArray(currentRow, "MemberAddress2", eligibility.Value(83, 2));
                CoveredMemberFieldInArray(currentRow, "MemberCity", eligibility.Value(84, 1));
                CoveredMemberFieldInArray(currentRow, "MemberState", eligibility.Value(84, 2));
                CoveredMemberFieldInArray(currentRow, "MemberZip", eligibility.Value(84, 3));
                CoveredMemberFieldInArray(currentRow, "MemberCountry", eligibility.Value(84, 4));
                CoveredMemberFieldInArray(currentRow, "MemberSubdivision", eligibility.Value(84, 5));
                CoveredMemberFieldInArray(currentRow, "MemberSex", eligibility.Field(91));
                CoveredMemberIconv(currentRow, "MemberBirthDate", "D", 90);
                CoveredMemberFieldInArray(currentRow, "BirthSequenceNumber", eligibility.Field(93));
                CoveredMemberFieldInArray(currentRow, "RelationshipToSubscriber", eligibility.Field(92));

                // Position 43.6 was set to the dependent row's SubscriberID above; the subscriber
                // row's MemberID overwrites it here when non-blank, and that row was fetched by
                // the same ID.
                CoveredMemberFieldInArray(SubscriberRow, "MemberName", eligibility.Value(43, 1));
                CoveredMemberFieldInArray(SubscriberRow, "MemberFirstName", eligibility.Value(43, 2));
                CoveredMemberFieldInArray(SubscriberRow, "MemberMiddleName", eligibility.Value(43, 3));
                CoveredMemberFieldInArray(SubscriberRow, "MemberSuffix", eligibility.Value(43, 4));
                CoveredMemberFieldInArray(SubscriberRow, "MemberIDQual", eligibility.Value(43, 5));
                CoveredMemberFieldInArray(SubscriberRow, "MemberID", eligibility.Value(43, 6));
                for (int i = 1; i <= 3; i++)
                {
                    CoveredMemberFieldInArray(SubscriberRow, "MemberOtherIDQual" + i.ToString(), eligibility.Value(49, i));
                    CoveredMemberFieldInArray(SubscriberRow, "MemberOtherID" + i.ToString(), eligibility.Value(50, i));
                }
                CoveredMemberFieldInArray(SubscriberRow, "MemberAddress1", eligibility.Value(51, 1));
                CoveredMemberFieldInArray(SubscriberRow, "MemberAddress2", eligibility.Value(51, 2));
                CoveredMemberFieldInArray(SubscriberRow, "MemberCity", eligibility.Value(52, 1));
                CoveredMemberFieldInArray(SubscriberRow, "MemberState", eligibility.Value(52, 2));
                CoveredMemberFieldInArray(SubscriberRow, "MemberZip", eligibility.Value(52, 3));
                CoveredMemberFieldInArray(SubscriberRow, "MemberCountry", eligibility.Value(52, 4));
                CoveredMemberFieldInArray(SubscriberRow, "MemberSubdivision", eligibility.Value(52, 5));
                eligibility.Field(60).StringValue = "N";
                // A subscriber request matched a dependent, so the first subvalue of each value in
                // field 40 is set to 2000D.
                if (CaseNumber == 3) // For case 3 we need to clear the 2000D segment for the return file.
                {
                    if (eligibility.Field(40).StringValue != string.Empty)
                    {
                        for (int i = 1; i <= eligibility.Field(40).count; i++)
                        {
                            eligibility.SubValue(40, i, 1).StringValue = "2000D";
                        }
                    }
                }
            }

			CoveredMemberFieldInArray(currentRow, "MPIInfoStatusCode", eligibility.Value(115, 1));
			CoveredMemberFieldInArray(currentRow, "MPIEmploymentStatusCode", eligibility.Value(115, 2));
			CoveredMemberFieldInArray(currentRow, "MPIGovernmentServiceCode", eligibility.Value(115, 3));
			CoveredMemberFieldInArray(currentRow, "MPIDescription", eligibility.Value(115, 4));
			CoveredMemberFieldInArray(currentRow, "MPIRankCode", eligibility.Value(115, 5));
			string dateFromString;
			// MPI dates are read through the response-members field map, not the covered-members
			// map. Both dates present give RD8 and a from-to range, e.g. 20200101-20201231; only a
			// from date gives D8 and 20200101; no valid from date writes no date at all, even when
			// a to date exists.
			if (DateFieldInString(_fields.DictEligResponseMembersFields, currentRow, "MPIDateFrom", out dateFromString))
			{
				string dateToString;
				if (DateFieldInString(_fields.DictEligResponseMembersFields, currentRow, "MPIDateTo", out dateToString))
				{
					eligibility.Value(115, 7).StringValue = (dateFromString + "-" + dateToString);
					eligibility.Value(115, 6).StringValue = "RD8";
				}
				else
				{
					eligibility.Value(115, 7).StringValue = (dateFromString);
					eligibility.Value(115, 6).StringValue = "D8";
				}
			}
		}

        /// <summary>
        /// Rebuilds the member date segments. The three request fields at the offset for the
        /// request's member type (62 for a subscriber, 94 for a dependent) are copied to 201 to
        /// 203, then both sets 62 to 64 and 94 to 96 are cleared and refilled from the database:
        /// without SubscriberRow the matched row's dates go to 62 to 64; with one, the matched
        /// row's dates go to 94 to 96 and the subscriber's to 62 to 64.
        /// </summary>
        private void GetMemberDTP(DataRow currentRow, DynamicArray eligibility, DataRow SubscriberRow,bool isDependent)
		{
			var dictTable = _fields.DictCoveredMembersFields;
            var DTPOffset = isDependent ? 94 : 62;

			// Copying must happen before the clearing below, or fields 201 to 203 would receive
			// empty text.
			eligibility.Field(201).StringValue = eligibility.Field(DTPOffset).StringValue;
			eligibility.Field(202).StringValue = eligibility.Field(DTPOffset+1).StringValue;
			eligibility.Field(203).StringValue = eligibility.Field(DTPOffset+2).StringValue; //Preserve the DTP loop for 2000B
            
			//Clear Both DTP segments. 2100D and 2100C  
			eligibility.Field(62).StringValue = "";
			eligibility.Field(63).StringValue = "";
            eligibility.Field(64).StringValue = "";
            eligibility.Field(94).StringValue = "";
            eligibility.Field(95).StringValue = "";
            eligibility.Field(96).StringValue = "";
			
			if (SubscriberRow == null)
			{	
				// For each of the row's two date slots, a valid from date writes a qualifier,
				// format and date at index -1 of fields 62, 63 and 64 together, keeping the three
				// aligned; a valid to date turns D8 into RD8 with a from-to range. The qualifier
				// is written even when blank, since FieldInString then yields an empty string.
				for (int i = 1; i <= 2; i++)
				{
					FieldInString(dictTable, currentRow, "MemberDateQual" + i.ToString(), out string memberDateQualifier);
					var MemberDateType = "D8";
					if (DateFieldInString(dictTable, currentRow, "MemberDateFrom" + i.ToString(), out var memberDateFrom))
					{
						var memberDate = memberDateFrom;
						if (DateFieldInString(dictTable, currentRow, "MemberDateTo" + i.ToString(), out var memberDateTo))
						{
							MemberDateType = "RD8";
							memberDate += "-" + memberDateTo;
						}
						eligibility.Value(62, -1).StringValue = memberDateQualifier;
						eligibility.Value(63, -1).StringValue = MemberDateType;
						eligibility.Value(64, -1).StringValue = memberDate;
					}
				}
			}
			else   // Adding the record for the Subscriber date ranges into dependent date ranges.
			{
				for (int i = 1; i <= 2; i++)
				{
					FieldInString(dictTable, currentRow, "MemberDateQual" + i.ToString(), out string memberDateQualifier);
					var MemberDateType = "D8";
					if (DateFieldInString(dictTable, currentRow, "MemberDateFrom" + i.ToString(), out var memberDateFrom))
					{
						var memberDate = memberDateFrom;
						if (DateFieldInString(dictTable, currentRow, "MemberDateTo" + i.ToString(), out var memberDateTo))
						{
							MemberDateType = "RD8";
							memberDate += "-" + memberDateTo;
						}
						eligibility.Value(94, -1).StringValue = memberDateQualifier;
						eligibility.Value(95, -1).StringValue = MemberDateType;
						eligibility.Value(96, -1).StringValue = memberDate;
					}
				}
				for (int i = 1; i <= 2; i++)
				{
					FieldInString(dictTable, SubscriberRow, "MemberDateQual" + i.ToString(), out string memberDateQualifier);
					var MemberDateType = "D8";
					if (DateFieldInString(dictTable, SubscriberRow, "MemberDateFrom" + i.ToString(), out var memberDateFrom))
					{
						var memberDate = memberDateFrom;
						if (DateFieldInString(dictTable, SubscriberRow, "MemberDateTo" + i.ToString(), out var memberDateTo))
						{
							MemberDateType = "RD8";
							memberDate += "-" + memberDateTo;
						}
						eligibility.Value(62, -1).StringValue = memberDateQualifier;
						eligibility.Value(63, -1).StringValue = MemberDateType;
						eligibility.Value(64, -1).StringValue = memberDate;
					}
				}
			}
		}

		/// <summary>
		/// Writes the benefit rows stored for MemberID into eligibility, one value of field 104 and
		/// its companion fields per row, then adds the plan-level rows of each plan those rows
		/// name. X is the last used position, and each BenefitsRecordInArray call returns the last
		/// position it filled, since a row can append calculated records after its own. Returns
		/// false when the registry has no CoveredBenefits table, command or adapter creation fails,
		/// or the member has no rows.
		/// </summary>
		private bool GetCoveredBenefitsData(string MemberID, DynamicArray eligibility)
		{
			string strTable = _reg.RegistryValue("CoveredBenefits");
			if (strTable == "")
			{
				return false;
			}
			DbCommand comm = _db.provider.CreateCommand();
			if (comm == null)
			{
				return false;
			}
			comm.Connection = _db.CurrentConnection;
			DbDataAdapter oleDA = _db.provider.CreateDataAdapter();
			if (oleDA == null)
			{
				return false;
			}
            _benefitsDict = _fields.DictCoveredBenefitsFields;
			int X = 0;
			
			comm.CommandText = ("Select * from " + strTable + " where MemberID ='" + SqlQuote(MemberID) + "'");
			
			oleDA.SelectCommand = comm;
			DataTable oleDT = new DataTable();

			oleDA.Fill(oleDT);

			if (oleDT.Rows.Count == 0)
			{
				return false;
			}

			// The eligibilitystatus column is trimmed in place before any mapping reads it; this
			// column name is used literally.
			foreach (DataRow row in oleDT.Rows)
			{
				row["eligibilitystatus"] = row["eligibilitystatus"].ToString().Trim();
			}
			LogEligibility.Instance.LogEvent("\t\t" + oleDT.Rows.Count.ToString() + " Individual Benefits found");
					
			var productDictionary = new Dictionary<string,Dictionary<string,int>>();
			bool planExists = _fields.DictCoveredBenefitsFields.ContainsKey("PlanName");
						
			for (int i = 0; i < oleDT.Rows.Count; i++)
			{
				DataRow currentRow = oleDT.Rows[i];

				// X advances for every member row, so a row whose sixth column is blank still
				// takes a position that stays empty. Example: member rows R1, which adds two
				// calculated records, and R2: R1 is written at 1 and the call returns 3, so R2
				// goes to 4.
				X++;
				int productIndex = X;
				if (!string.IsNullOrWhiteSpace(currentRow[5].ToString()))
				{
					X = BenefitsRecordInArray(eligibility, X, currentRow, false);
				}

				// gathering a list of Benefits keyed by plan name
				if(planExists)
				{
					// Rows are grouped by plan name so plan-level rows are fetched once per plan;
					// the inner key is the text at value productIndex of field 104 after this row
					// was written.
					string planName = FieldBenefitsInString(currentRow, "PlanName");
					if (!string.IsNullOrEmpty(planName))
					{
						if (!productDictionary.ContainsKey(planName))
						{
							productDictionary.Add(planName, new Dictionary<string, int>());
						}
						
						productDictionary[planName][eligibility.Value(104, productIndex).StringValue] = productIndex;
					}
				}

            }
			oleDT.Dispose();

			// bring in additional records based on plan
			foreach (var productGroup in productDictionary)
			{
				// Plan-level rows are those of the same plan whose MemberID is null or empty.
				comm.CommandText = $"Select * from {strTable} where {_benefitsDict["PlanName"]} ='{SqlQuote(productGroup.Key)}' and (MemberID IS NULL or MemberID = '')";

				oleDA.SelectCommand = comm;
				DataTable dt = new DataTable();

				oleDA.Fill(dt);

				if (dt.Rows.Count == 0)
				{
					continue;
				}

				for (int i = 0; i < dt.Rows.Count; i++)
				{
					DataRow currentRow = dt.Rows[i];

					// true if the current row corresponds to a Benefit already added
					bool existingRow = false;

					// Each plan-level row starts one past the highest position used so far, so
					// plan rows follow the member rows and each other without overlap.
					int productIndex = X;

					productIndex++;
                    productIndex = BenefitsRecordInArray(eligibility, productIndex, currentRow, existingRow);
					if (productIndex > X)
					{
						X = productIndex;
					}
				}

				dt.Dispose();
			}

			comm.Dispose();
			oleDA.Dispose();
			return true;
		}
        

        /// <summary>
        /// Writes one benefit row at position X of fields 103 to 114, then appends a calculated
        /// record for each non-empty amount column, returning the last position used. When
        /// existingRow is false, the core benefit data is first written by GetEBInArray. Example: X
        /// = 4 with only AnnualDedInNetworkIND and CoPayInNetwork filled writes the row at 4, the
        /// deductible at 5, the copay at 6, and returns 6.
        /// </summary>
        private int BenefitsRecordInArray(DynamicArray eligibility, int X, DataRow currentRow, bool existingRow)
        {
			if (!existingRow)
			{
				GetEBInArray(eligibility, X, currentRow);
			}

			// information explaining the response contained 2210/AAA in the second loop
			for (int i = 1; i <= 10; i++)
			{
				// The first message column has no suffix; ResponseMessage2 to ResponseMessage10
				// then fill subvalues 2 to 10.
				string suf = i == 1 ? "" : i.ToString();
				FieldBenefitsInArray(currentRow, "ResponseMessage" + suf, eligibility.SubValue(103, X, i));
			}

			for (int i = 1; i <= 10; i++)
			{
                FieldBenefitsInArray(currentRow, "AddInfoQual" + i.ToString(), eligibility.TextValue(70, X,i,1));
                FieldBenefitsInArray(currentRow, "AddInfo" + i.ToString(), eligibility.TextValue(71, X,i,1));
                if (FieldBenefitsInArray(currentRow, "InjuredBodyPartName" + i.ToString(), eligibility.TextValue(71, X, i,3)))
                {
					// an injured body part in the additional info needs '44' beside it
                    eligibility.TextValue(71,X,i,2).StringValue = "44";
				}
			}

			FieldBenefitsInArray(currentRow, "DeliveryQuantity", eligibility.TextValue(105, X, 1, 2), "");
			FieldBenefitsInArray(currentRow, "DeliveryQuantityQual", eligibility.TextValue(105, X, 1, 1), "");
			FieldBenefitsInArray(currentRow, "SamplingUnit", eligibility.TextValue(105, X, 1, 3), "");
			FieldBenefitsInArray(currentRow, "SampleModulus", eligibility.TextValue(105, X, 1, 4), "");
			FieldBenefitsInArray(currentRow, "TimePeriod", eligibility.TextValue(105, X, 1, 5), "");
			FieldBenefitsInArray(currentRow, "PeriodCount", eligibility.TextValue(105, X, 1, 6), "");
			FieldBenefitsInArray(currentRow, "DeliveryPattern", eligibility.TextValue(105, X, 1, 7), "");
			FieldBenefitsInArray(currentRow, "DeliveryPatternTime", eligibility.TextValue(105, X, 1, 8), "");
            
            for (int i = 1; i <= 2; i++)
            {
                FieldBenefitsInArray(currentRow, "OtherIDQual" + i.ToString(), eligibility.TextValue(106, X,i,1));
                FieldBenefitsInArray(currentRow, "OtherID" + i.ToString(), eligibility.TextValue(106, X, i, 2));
                FieldBenefitsInArray(currentRow, "OtherIDDescription" + i.ToString(), eligibility.TextValue(106, X, i, 3));
            }

            for (int i = 1; i <= 6; i++)
            {
                // The BenefitDate columns are read directly by name, not through the benefits map,
                // so all six sets must exist in the table, and DateTime.Parse throws on text that
                // is not a date. A to date gives RD8 with yyyyMMdd-yyyyMMdd, e.g.
                // 20240101-20241231; otherwise D8 carries the from date alone.
                if (currentRow["BenefitDateQual" + i.ToString()].ToString() != "")
                {
                    FieldBenefitsInArray(currentRow, "BenefitDateQual" + i.ToString(), eligibility.SubValue(107, X, i));
                    DateTime dtb = DateTime.MinValue, dte = DateTime.MinValue;
                    if (!string.IsNullOrEmpty(currentRow["BenefitDateFrom" + i.ToString()].ToString())) dtb = DateTime.Parse(currentRow["BenefitDateFrom" + i.ToString()].ToString());
                    if (!string.IsNullOrEmpty(currentRow["BenefitDateTo" + i.ToString()].ToString())) dte = DateTime.Parse(currentRow["BenefitDateTo" + i.ToString()].ToString());
                    if (!string.IsNullOrEmpty(dte.ToString()) && dte != DateTime.MinValue)
                    {
                        eligibility.SubValue(109, X, i).StringValue = "RD8";
						eligibility.SubValue(108, X, i).StringValue = dtb.ToString("yyyyMMdd") + "-" + dte.ToString("yyyyMMdd");
                    }
                    else
                    {
                        eligibility.SubValue(109, X, i).StringValue = "D8";
						eligibility.SubValue(108, X, i).StringValue = dtb.ToString("yyyyMMdd");
					}
                }
            }
            FieldBenefitsInArray(currentRow, "AddiEntityID", eligibility.SubValue(110, X, 1), "");
            // The entity name, address, contact and provider positions 110 to 114 are filled only
            // when an entity identifier was written at this position.
            if (eligibility.Value(110, X).StringValue != "")
            {
                FieldBenefitsInArray(currentRow, "AddiIDQual", eligibility.SubValue(110, X, 7), "");
                FieldBenefitsInArray(currentRow, "AddiID", eligibility.SubValue(110, X, 8), "");
                FieldBenefitsInArray(currentRow, "AddiLastName", eligibility.SubValue(110, X, 2));
                FieldBenefitsInArray(currentRow, "AddiFirstName", eligibility.SubValue(110, X, 3));
                FieldBenefitsInArray(currentRow, "AddiMiddleName", eligibility.SubValue(110, X, 4), "");
                FieldBenefitsInArray(currentRow, "AddiSuffix", eligibility.SubValue(110, X, 6));
                FieldBenefitsInArray(currentRow, "AddiAddress1", eligibility.SubValue(111, X, 1));
                FieldBenefitsInArray(currentRow, "AddiAddress2", eligibility.SubValue(111, X, 2));
                FieldBenefitsInArray(currentRow, "AddiCity", eligibility.SubValue(112, X, 1));
                FieldBenefitsInArray(currentRow, "AddiState", eligibility.SubValue(112, X, 2));
                FieldBenefitsInArray(currentRow, "AddiZip", eligibility.SubValue(112, X, 3));
                FieldBenefitsInArray(currentRow, "AddiCountry", eligibility.SubValue(112, X, 4));
                FieldBenefitsInArray(currentRow, "AddiSubdivision", eligibility.SubValue(112, X, 5));
                FieldBenefitsInArray(currentRow, "AddiContact", eligibility.SubValue(113, X, 1), "");

                // Contact numbers fill consecutive slots of field 113 in a fixed order, each
                // tagged with its qualifier in the neighbouring slot; a missing one takes no slot.
                // E.g. with no phone but a fax and an email, the fax takes slot 1 as FX and the
                // email slot 2 as EM.
                var phoneIndex = 1;
                if (FieldBenefitsInArray(currentRow, "AddiPhone", eligibility.TextValue(113,X,3,phoneIndex)))
                {
                    eligibility.TextValue(113, X, 2, phoneIndex).StringValue = "TE";
                    phoneIndex++;
                }
                if (FieldBenefitsInArray(currentRow, "AddiFax", eligibility.TextValue(113, X, 3, phoneIndex)))
				{
                    eligibility.TextValue(113, X, 2, phoneIndex).StringValue = "FX";
                    phoneIndex++;
				}
                if (FieldBenefitsInArray(currentRow, "AddiEmail", eligibility.TextValue(113, X, 3, phoneIndex)))
				{
                    eligibility.TextValue(113, X, 2, phoneIndex).StringValue = "EM";
                    phoneIndex++;
				}
				if (FieldBenefitsInArray(currentRow, "AddiAccessNumber", eligibility.TextValue(113, X, 3, phoneIndex)))
				{
					eligibility.TextValue(113, X, 2, phoneIndex).StringValue = "ED";
                    phoneIndex++;
				}
				if (FieldBenefitsInArray(currentRow, "AddiUrl", eligibility.TextValue(113, X, 3, phoneIndex)))
				{
					eligibility.TextValue(113, X, 2, phoneIndex).StringValue = "UR";
                    phoneIndex++;
				}
				if (FieldBenefitsInArray(currentRow, "AddiWorkPhone", eligibility.TextValue(113, X, 3, phoneIndex)))
				{
					eligibility.TextValue(113, X, 2, phoneIndex).StringValue = "WP";
				}

				FieldBenefitsInArray(currentRow, "AddiProviderType", eligibility.SubValue(114, X, 1), "");
                FieldBenefitsInArray(currentRow, "AddiProviderIDQual", eligibility.SubValue(114, X, 2), "");
                FieldBenefitsInArray(currentRow, "AddiProviderID", eligibility.SubValue(114, X, 3), "");
            }

            // A CoverageLevel from the row replaces the IND or FAM default on the deductible
            // records; the copay and coinsurance records use it as it is, even when blank.
            string coverageLvl = FieldBenefitsInString(currentRow, "CoverageLevel");

            string value = ConvertToMoney(currentRow, "RemainingAnnualDedInNetworkIND");
            // For a row marked as existing, appending starts after the current last value of field
            // 104 instead of after X.
            if (existingRow)
            {
                X = eligibility.Field(104).count;
            }
            // Each amount column that converts to a non-empty value adds one calculated record at
            // the next position, in this fixed order. Remaining deductibles pass availability 29
            // and annual deductibles 22, each with Y or N for the in-network or out-of-network
            // column.
            if (!string.IsNullOrEmpty(value))
            {
                X++;
                CalculatedRecord(eligibility, X, currentRow, value, "C", !string.IsNullOrEmpty(coverageLvl) ? coverageLvl : "IND", "29", "Y");
            }

            value = ConvertToMoney(currentRow, "RemainingAnnualDedInNetworkFAM");
            if (!string.IsNullOrEmpty(value))
            {
                X++;
                CalculatedRecord(eligibility, X, currentRow, value, "C", !string.IsNullOrEmpty(coverageLvl) ? coverageLvl : "FAM", "29", "Y");
            }

            value = ConvertToMoney(currentRow, "RemainingAnnualDedOutNetworkIND");
            if (!string.IsNullOrEmpty(value))
            {
                X++;
                CalculatedRecord(eligibility, X, currentRow, value, "C", !string.IsNullOrEmpty(coverageLvl) ? coverageLvl : "IND", "29", "N");
            }

            value = ConvertToMoney(currentRow, "RemainingAnnualDedOutNetworkFAM");
            if (!string.IsNullOrEmpty(value))
            {
                X++;
                CalculatedRecord(eligibility, X, currentRow, value, "C", !string.IsNullOrEmpty(coverageLvl) ? coverageLvl : "FAM", "29", "N");
            }

            value = ConvertToMoney(currentRow, "RemainingBenefitDedInNetworkIND");
            if (!string.IsNullOrEmpty(value))
            {
                X++;
                CalculatedRecord(eligibility, X, currentRow, value, "C", !string.IsNullOrEmpty(coverageLvl) ? coverageLvl : "IND", "29", "Y");
            }

            value = ConvertToMoney(currentRow, "RemainingBenefitDedInNetworkFAM");
            if (!string.IsNullOrEmpty(value))
            {
                X++;
                CalculatedRecord(eligibility, X, currentRow, value, "C", !string.IsNullOrEmpty(coverageLvl) ? coverageLvl : "FAM", "29", "Y");
            }

            value = ConvertToMoney(currentRow, "RemainingBenefitDedOutNetworkIND");
            if (!string.IsNullOrEmpty(value))
            {
                X++;
                CalculatedRecord(eligibility, X, currentRow, value, "C", !string.IsNullOrEmpty(coverageLvl) ? coverageLvl : "IND", "29", "N");
            }

            value = ConvertToMoney(currentRow, "RemainingBenefitDedOutNetworkFAM");
            if (!string.IsNullOrEmpty(value))
            {
                X++;
                CalculatedRecord(eligibility, X, currentRow, value, "C", !string.IsNullOrEmpty(coverageLvl) ? coverageLvl : "FAM", "29", "N");
            }

            value = ConvertToMoney(currentRow, "AnnualDedInNetworkIND");
            if (!string.IsNullOrEmpty(value))
            {
                X++;
                CalculatedRecord(eligibility, X, currentRow, value, "C", !string.IsNullOrEmpty(coverageLvl) ? coverageLvl : "IND", "22", "Y");
            }

            value = ConvertToMoney(currentRow, "AnnualDedInNetworkFAM");
            if (!string.IsNullOrEmpty(value))
            {
                X++;
                CalculatedRecord(eligibility, X, currentRow, value, "C", !string.IsNullOrEmpty(coverageLvl) ? coverageLvl : "FAM", "22", "Y");
            }

            value = ConvertToMoney(currentRow, "AnnualDedOutNetworkIND");
            if (!string.IsNullOrEmpty(value))
            {
                X++;
                CalculatedRecord(eligibility, X, currentRow, value, "C", !string.IsNullOrEmpty(coverageLvl) ? coverageLvl : "IND", "22", "N");
            }

            value = ConvertToMoney(currentRow, "AnnualDedOutNetworkFAM");
            if (!string.IsNullOrEmpty(value))
            {
                X++;
                CalculatedRecord(eligibility, X, currentRow, value, "C", !string.IsNullOrEmpty(coverageLvl) ? coverageLvl : "FAM", "22", "N");
            }

            // Copays use status B with their own qualifier column as availability; coinsurance
            // uses status A, the BenefitAvailability column and the percent position.
            value = ConvertToMoney(currentRow, "CoPayInNetwork");
            if (!string.IsNullOrEmpty(value))
            {
                X++;
                CalculatedRecord(eligibility, X, currentRow, value, "B", coverageLvl, FieldBenefitsInString(currentRow, "CoPayInNetworkQual"), "Y");
            }

            value = ConvertToMoney(currentRow, "CoPayOutNetwork");
            if (!string.IsNullOrEmpty(value))
            {
                X++;
                CalculatedRecord(eligibility, X, currentRow, value, "B", coverageLvl, FieldBenefitsInString(currentRow, "CoPayOutNetworkQual"), "N");
            }

            value = ConvertToMoney(currentRow, "CoInsuranceInNetwork");
            if (!string.IsNullOrEmpty(value))
            {
                X++;
                CalculatedRecord(eligibility, X, currentRow, value, "A", coverageLvl, FieldBenefitsInString(currentRow, "BenefitAvailability"), "Y", true);
            }

            value = ConvertToMoney(currentRow, "CoInsuranceOutNetwork");
            if (!string.IsNullOrEmpty(value))
            {
                X++;
                CalculatedRecord(eligibility, X, currentRow, value, "A", coverageLvl, FieldBenefitsInString(currentRow, "BenefitAvailability"), "N", true);
            }

            return X;
        }


        /// <summary>
        /// Copies the benefit columns into subvalues 1 to 13 of value X of field 104; the positions
        /// come from the indices, not from the order of the calls, and a blank column leaves its
        /// subvalue unchanged.
        /// </summary>
        private void GetEBInArray(DynamicArray eligibility, int X, DataRow currentRow)
        {
            FieldBenefitsInArray(currentRow, "EligibilityStatus", eligibility.SubValue(104, X, 1));
			FieldBenefitsInArray(currentRow, "CoverageLevel", eligibility.SubValue(104, X, 2));
			FieldBenefitsInArray(currentRow, "ServiceTypeCode", eligibility.SubValue(104, X, 3));
			FieldBenefitsInArray(currentRow, "InsuranceTypeCode", eligibility.SubValue(104, X, 4));
			FieldBenefitsInArray(currentRow, "PlanCoverageDescription", eligibility.SubValue(104, X, 5));
			FieldBenefitsInArray(currentRow, "BenefitsInPlanNetwork", eligibility.SubValue(104, X, 12));
			FieldBenefitsInArray(currentRow, "CertificationRequired", eligibility.SubValue(104, X, 11));
			FieldBenefitsInArray(currentRow, "BenefitAvailability", eligibility.SubValue(104, X, 6));
			FieldBenefitsInArray(currentRow, "BenefitAmount", eligibility.SubValue(104, X, 7));
			FieldBenefitsInArray(currentRow, "BenefitPercent", eligibility.SubValue(104, X, 8));
			FieldBenefitsInArray(currentRow, "BenefitQuantityQual", eligibility.SubValue(104, X, 9));
			FieldBenefitsInArray(currentRow, "BenefitQuantity", eligibility.SubValue(104, X, 10));
            FieldBenefitsInArray(currentRow, "MedicalProcedureID", eligibility.SubValue(104, X, 13));
        }

        /// <summary>
        /// Writes a derived benefit record at value X of field 104: the given status, coverage
        /// level and availability, service, insurance and plan data copied from the row, the
        /// network flag in subvalue 12, and the amount in 7 or, when percent is set, the percentage
        /// in 8.
        /// </summary>
        private void CalculatedRecord(DynamicArray eligibility, int X, DataRow currentRow, string currentFieldValue, string eligStatus, string coverageLvl, string availability, string planNetwork, bool percent = false)
        {
            eligibility.SubValue(104, X, 1).StringValue = eligStatus;
            eligibility.SubValue(104, X, 2).StringValue = coverageLvl;
            
            FieldBenefitsInArray(currentRow, "ServiceTypeCode", eligibility.SubValue(104, X, 3));
            FieldBenefitsInArray(currentRow, "InsuranceTypeCode", eligibility.SubValue(104, X, 4));
            FieldBenefitsInArray(currentRow, "PlanCoverageDescription", eligibility.SubValue(104, X, 5));
            eligibility.SubValue(104, X, 6).StringValue = availability;

            if (percent)
            {
				// a zero percentage is sent as it is, others lose their leading zeros
				if (!long.TryParse(currentFieldValue, out var percentValue) || percentValue != 0)
				{
					// Text that parses as a nonzero whole number or does not parse at all is
					// trimmed, e.g. 050 becomes 50; 000 parses as zero and is kept as 000.
					eligibility.SubValue(104, X, 8).StringValue = currentFieldValue?.TrimStart('0');
				}
				else
				{
					eligibility.SubValue(104, X, 8).StringValue = currentFieldValue;
				}
			}
            else
            {
				eligibility.SubValue(104, X, 7).StringValue = currentFieldValue;
			}
   
            FieldBenefitsInArray(currentRow, "CertificationRequired", eligibility.SubValue(104, X, 11));
            eligibility.SubValue(104, X, 12).StringValue = planNetwork;
        }

        /// <summary>
        /// Passes the benefit column's trimmed text through DynamicArray.OconvStr with the N-EDI
        /// conversion; a missing or blank column gives an empty input, and callers add a record
        /// only when the result is non-empty.
        /// </summary>
        private string ConvertToMoney(DataRow row, string currentField)
        {
            return DynamicArray.OconvStr(FieldBenefitsInString(row, currentField), "N-EDI");
        }


        // -------------------------------------------------//
        //		Various helper functions 					//
        // -------------------------------------------------//
        private string CoveredMemberFieldInString(DataRow row, string CurrentField)
        {
            // Returns the trimmed covered-members column for a logical field name, or an empty
            // string when the field is unmapped or blank.
            string result;
            FieldInString(_fields.DictCoveredMembersFields, row, CurrentField, out result);
            return result;
        }

        private void CoveredMemberFieldInArray(DataRow row, string CurrentField, DynamicArrayElement arrayElement)
        {
            FieldInArray(_fields.DictCoveredMembersFields, row, CurrentField, arrayElement);
        }

		/// <summary>
		/// Converts the column through Eligibility.Iconv into the listed fields; an unmapped or
		/// blank column leaves them untouched. The target is the Eligibility field, so it must be
		/// set first.
		/// </summary>
		private void CoveredMemberIconv(DataRow row, string CurrentField,string Conversion, params int[] fields)
        {
            Iconv(_fields.DictCoveredMembersFields, row, CurrentField, Eligibility, Conversion,fields);
        }

        /// <summary>
        /// Looks up the column mapped to CurrentField and returns true with its trimmed text when
        /// it is non-blank. An unmapped field or a blank or DBNull value returns false with result
        /// empty; an exception, such as a mapped column missing from the row, is shown through
        /// HIPAAMessageBox and also returns false.
        /// </summary>
        private static bool FieldInString(Dictionary<string, string> fieldsDictionary, DataRow row, string CurrentField, out string result)
        {
	        result = "";
	        try
            {
                if (fieldsDictionary.ContainsKey(CurrentField))
                {
                    string field = fieldsDictionary[CurrentField];
                    if (row[field] != null && row[field].ToString().Trim() != "")
                    {
                        result = row[field].ToString().Trim();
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
        /// Returns the column as yyyyMMdd when it parses as a date other than DateTime.MinValue,
        /// e.g. 3/15/1980 gives 19800315 under a US culture. On a parse failure it returns false
        /// while result still holds the raw text from FieldInString, so callers must use result
        /// only when true.
        /// </summary>
        private static bool DateFieldInString(Dictionary<string, string> fieldsDictionary, DataRow row, string CurrentField, out string result)
        {
            result = "";
	        if (string.IsNullOrEmpty(CurrentField))
	        {
		        return false;
	        }

	        if(!FieldInString(fieldsDictionary, row, CurrentField, out result))
	        {
				return false;
	        }

			DateTime dt;
			if (DateTime.TryParse(row[fieldsDictionary[CurrentField]].ToString().Trim(), out dt) && dt != DateTime.MinValue)
			{
				result = dt.ToString("yyyyMMdd");
				return true;
			}

            return false;
        }

        private static void ErrorMessage(string CurrentField, Exception ex)
        {
            HIPAAMessageBox.ShowError("Error trying read field '" + CurrentField + "'. " + ex.Message, ex.GetType().ToString());
        }

        /// <summary>
        /// Writes the trimmed column text to arrayElement and returns true; when the column is
        /// unmapped or blank the element keeps its current value.
        /// </summary>
        private static bool FieldInArray(Dictionary<string, string> fieldsDictionary, DataRow row, string CurrentField, DynamicArrayElement arrayElement)
        {
            try
            {
                string val;
	            if(!FieldInString(fieldsDictionary, row, CurrentField, out val))
	            {
		            return false;
	            }
				arrayElement.StringValue = val.Trim();
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage(CurrentField, ex);
            }
            return false;
        }

        private static void Iconv(Dictionary<string, string> fieldsDictionary, DataRow row,string CurrentField, DynamicArray array, string Conversion, params int[] fields)
        {
            if (!FieldInString(fieldsDictionary, row, CurrentField, out var val))
            {
                return;
            }
            array.Iconv(val, Conversion, fields);
        }
        
        /// <summary>
        /// Writes the trimmed benefit column to arrayElement, or value instead when value is
        /// non-empty, and returns true; an unmapped or blank column writes nothing. Unlike the
        /// covered-member helpers, exceptions are shown and then rethrown, so a failure propagates
        /// out of GetCoveredBenefitsData.
        /// </summary>
        private bool FieldBenefitsInArray(DataRow row, string CurrentField, DynamicArrayElement arrayElement, string value="")
        {
            try
            {
                if (_benefitsDict.ContainsKey(CurrentField) && row[_benefitsDict[CurrentField]] != null && row[_benefitsDict[CurrentField]].ToString().Trim() != "")
                {
                    arrayElement.StringValue = value == "" ? row[_benefitsDict[CurrentField]].ToString().Trim() : value;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError("Error trying write field '" + CurrentField + "'. " + ex.Message, ex.GetType().ToString());
                throw;
            }
        }                                               
    
        /// <summary>
        /// Returns the trimmed benefit column, or an empty string when it is unmapped or blank;
        /// exceptions are shown and rethrown.
        /// </summary>
        private string FieldBenefitsInString(DataRow row, string CurrentField)
        {
            try
            {
                if (_benefitsDict.ContainsKey(CurrentField))
                {
                    string field = _benefitsDict[CurrentField];
                    if (row[field] != null && row[field].ToString().Trim() != "")
                    {
                        return row[field].ToString().Trim();
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError("Error trying write field '" + _benefitsDict[CurrentField] + "'. " + ex.Message, ex.GetType().ToString());
                throw;
            }
        }

        /// <summary>
        /// Same lookup as FieldBenefitsInString: trimmed text, or an empty string when unmapped or
        /// blank, with exceptions shown and rethrown.
        /// </summary>
        private string FieldCoverageLevelInString(DataRow row, string CurrentField)
        {
            try
            {
                if (_benefitsDict.ContainsKey(CurrentField))
                {
                    string field = _benefitsDict[CurrentField];
                    if (row[field] != null && row[field].ToString().Trim() != "")
                    {
                        return row[field].ToString().Trim();
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError("Error trying write field '" + _benefitsDict[CurrentField] + "'. " + ex.Message, ex.GetType().ToString());
                throw;
            }
        }

        /// <summary>
        /// Writes a benefit date as yyyyMMdd by passing the benefits map to DateInArray, showing
        /// any exception that reaches it and returning false.
        /// </summary>
        private bool DateBenefitsInArray(DataRow row, string CurrentField, DynamicArrayElement arrayElement)
        {
            try
            {
                return DateInArray(_benefitsDict, row, CurrentField, arrayElement);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError("Error trying write field '" + CurrentField + "'. " + ex.Message, ex.GetType().ToString());
            }

            return false;
        }

        /// <summary>
        /// Returns true whenever the mapped column is non-blank, even if it does not parse as a
        /// date; only a parsed date other than DateTime.MinValue is written, as yyyyMMdd, so an
        /// unparsable value leaves the element unchanged.
        /// </summary>
        private bool DateInArray(Dictionary<string, string> dictTable, DataRow row, string CurrentField, DynamicArrayElement arrayElement)
        {
            try
            {
                if (dictTable.ContainsKey(CurrentField) && row[dictTable[CurrentField]] != null && row[dictTable[CurrentField]].ToString().Trim() != "")
                {
                    if (DateTime.TryParse(row[dictTable[CurrentField]].ToString().Trim(), out var date) && date != DateTime.MinValue)
                    {
                        arrayElement.StringValue = date.ToString("yyyyMMdd");
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError("Error trying write field '" + CurrentField + "'. " + ex.Message, ex.GetType().ToString());
            }
            return false;
        }
        #endregion
        #region --- Add AAA Segment ---
        /// <summary>
        /// Appends one AAA entry as four parallel values: the loop ID in 99, the validity flag in
        /// 100, the numeric value of the result code in 101 and the follow-up code in 102. Each
        /// call writes at index -1 of all four fields together so entries stay aligned, and
        /// FindMember clears all four before each search.
        /// </summary>
        private void AddAAAsegment(DynamicArray Request, string LoopID, string Validation, CoveredMembersSearchResults res, string FollowupCode)
		{
			Request.Value(99, -1).StringValue = LoopID;
			Request.Value(100, -1).StringValue = Validation;
			Request.Value(101, -1).StringValue = ((int)res).ToString();
			Request.Value(102, -1).StringValue = FollowupCode;
		}
        #endregion
    }
}
