/*
 * Turns one member's rows from a benefits table into EDI benefit segments. The table name is read
 * from the registry value CoveredBenefits. MemberBenefits loads the member's rows and drops those
 * whose date qualifiers do not cover the requested service dates. It splits money columns into
 * extra benefit rows, merges in the plan-wide rows (blank MemberID) of each plan the member has,
 * and keeps only the requested service types. It then folds duplicate rows together and renders
 * each row with GetEDifromRow. Every builder passes its text through TrimSegment, which drops
 * empty segments and counts the kept ones in _lngSegmentCounter. That counter is reset for each
 * call and added to the caller's SegmentCount at the end.
 */
using HIPAAEligibility.Classes;
using HIPAAUtilities.CreateFiles;
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using DynamicArrayNamespace;
using System.Collections.Generic;

namespace HIPAAEligibility.Classes
{
	/// <summary>
	/// Builds on CreateEDI, which supplies ES, ST, RS and ChES; these are used here to join fields,
	/// end segments, join service type codes and trim segments.
	/// </summary>
	public class GetBenefits : CreateEDI
	{
		/// <summary>
		/// Registry wrapper that supplies the name of the benefits table.
		/// </summary>
		private readonly RegistryEligibility _reg;
		/// <summary>
		/// Database helper that supplies the provider factory, the open connection and the close
		/// call used by MemberBenefits.
		/// </summary>
		private readonly DatabaseEligibility _db;
		/// <summary>
		/// Counts the segments that TrimSegment keeps during one MemberBenefits call; it is set to
		/// zero just before rendering starts.
		/// </summary>
		private long _lngSegmentCounter;
		/// <summary>
		/// Static, so one table is shared by every instance; each constructor call resets it to
		/// null and each successful MemberBenefits call replaces it with the final filtered table.
		/// </summary>
		public static DataTable Benefits;

		public GetBenefits()
		{
			// The registry wrapper comes from a static accessor rather than a constructor.
			_reg = RegistryEligibility.GetRegistryWrapper();
			_db = new DatabaseEligibility();
			Benefits = null;
		}

		//return memberBenefits EDI 
		public StringBuilder MemberBenefits(GetBenefitsSearchParams searchParam, ref long SegmentCount)
		{
			try
			{
				// The finally block closes the connection on every path out of the try, including
				// the early null returns.
				_db.OpenDataConnection(false);

				string tableName = _reg.RegistryValue("CoveredBenefits");
				// With no table configured the method returns null, which callers can tell apart
				// from the empty builder returned when the member simply has no rows.
				if (tableName == "")
					return null;

				_db.OpenDataConnection(false);
				DbCommand cmd = _db.provider.CreateCommand();

				if (cmd == null)
					return null;

				cmd.Connection = _db.CurrentConnection;

				DbDataAdapter da = _db.provider.CreateDataAdapter();
				if (da == null)
					return null;

				// The table name is spliced into the SQL text because it cannot be a parameter,
				// while the member id goes in as a parameter.
				cmd.CommandText = $"Select * from {tableName} where MemberID = @MemberID";
				AddParameter(cmd, "@MemberID", searchParam.MemberId);
				da.SelectCommand = cmd;

				DataTable dtBenefits = new DataTable();
				da.Fill(dtBenefits);

				LogEligibility.Instance.LogEvent("\t\t" + dtBenefits.Rows.Count.ToString() + " Individual Benefits found");

				// An empty builder is returned here and SegmentCount is left unchanged.
				if (dtBenefits.Rows.Count == 0)
				{
					return new StringBuilder();
				}

				// Apply date filter: only keep benefits active within the requested service date range
				for (int i = dtBenefits.Rows.Count - 1; i >= 0; i--)
				{
					bool removeRow = false;
					DateTime serviceDateFrom = searchParam.ServiceDateFrom;
					DateTime serviceDateTo = searchParam.ServiceDateTo ?? searchParam.ServiceDateFrom;

					// DBNull values turn into empty strings through ToString, so a null qualifier
					// is treated like a blank one and no check is made for that slot.
					string qual1 = dtBenefits.Rows[i]["BenefitDateQual1"]?.ToString()?.Trim();
					string qual2 = dtBenefits.Rows[i]["BenefitDateQual2"]?.ToString()?.Trim();
					string fromDate1 = dtBenefits.Rows[i]["BenefitDateFrom1"]?.ToString()?.Trim();
					string toDate1 = dtBenefits.Rows[i]["BenefitDateTo1"]?.ToString()?.Trim();
					string toDate2 = dtBenefits.Rows[i]["BenefitDateTo2"]?.ToString()?.Trim();

					// Exclude if Qual=348 or 346 and BenefitDateFrom1 > ServiceDateFrom
					if (!string.IsNullOrWhiteSpace(qual1))
					{
						// The row survives only if the benefit had already started on the service
						// start date, so a BenefitDateFrom1 later than ServiceDateFrom removes it.
						// A missing or unparseable date also removes it.
						if (qual1 == "348" || qual1 == "346")
						{
							if (!string.IsNullOrWhiteSpace(fromDate1) && DateTime.TryParse(fromDate1, out DateTime fd1))
							{
								if (serviceDateFrom < fd1)
								{
									removeRow = true;
								}
							}
							else
							{
								removeRow = true; // Qual=348 requires a date, remove if no date
							}
						}
						// Exclude if Qual=292 or 291 and service date is outside the range
						else if (qual1 == "292" || qual1 == "291")
						{
							// Both ends must parse, and the whole requested range must sit inside
							// them. For example, a benefit running from the first to the fifteenth
							// of a month is removed when the request runs from the tenth to the
							// twentieth, because serviceDateTo is later than pt.
							if (!string.IsNullOrWhiteSpace(fromDate1) && !string.IsNullOrWhiteSpace(toDate1)
								&& DateTime.TryParse(fromDate1, out DateTime pf) && DateTime.TryParse(toDate1, out DateTime pt))
							{
								if (serviceDateFrom < pf || serviceDateTo > pt)
								{
									removeRow = true;
								}
							}
							else
							{
								removeRow = true; // Qual=291 requires dates, remove if no dates
							}
						}
						else
						{
							// Unknown qualifier type, remove
							removeRow = true;
						}
					}

					// Exclude if Qual=349 and BenefitDateTo2 < ServiceDateTo
					if (!string.IsNullOrWhiteSpace(qual2))
					{
						if (qual2 == "349")
						{
							if (!string.IsNullOrWhiteSpace(toDate2) && DateTime.TryParse(toDate2, out DateTime td2))
							{
								// The benefit must last at least until the end of the requested
								// range, so a BenefitDateTo2 earlier than serviceDateTo removes
								// the row.
								if (serviceDateTo > td2)
								{
									removeRow = true;
								}
							}
							else
							{
								removeRow = true; // Qual=349 requires a date, remove if no date
							}
						}
						else
						{
							// Unknown qualifier type, remove
							removeRow = true;
						}
					}

					if (removeRow)
					{
						dtBenefits.Rows.RemoveAt(i);
					}
				}

				LogEligibility.Instance.LogEvent("\t\t" + dtBenefits.Rows.Count.ToString() + " Individual Benefits found after applying date filter");

				// Runs before the plan names are collected. The rows it inserts copy PlanName from
				// their source row, so they add no new names.
				ConvertMonetaryFieldstoBenefitsIndividual(dtBenefits);

				LogEligibility.Instance.LogEvent("\t\t" + dtBenefits.Rows.Count.ToString() + " Benefit rows after monetary fields conversion");

				// Save the plan names in dtBenefts. We will need that later to add in rows from the common benefits.
				var uniquePlanNames = new Dictionary<string, Dictionary<string, int>>();
				for (int i = 0; i < dtBenefits.Rows.Count; i++)
				{
					string planname = dtBenefits.Rows[i]["PlanName"].ToString();

					if (!string.IsNullOrEmpty(planname) && !uniquePlanNames.ContainsKey(planname))
					{
						uniquePlanNames.Add(planname, new Dictionary<string, int>());
					}
				}

				DataTable dtCommonBenefits = new DataTable();

				// Add the common benefits to the dtBenefits if available
				foreach (var keyValue in uniquePlanNames)
				{
					// Reuses the same command and adapter. Clearing the parameters drops
					// @MemberID, so only @PlanName is bound. The query selects the plan-wide rows,
					// whose MemberID is null or empty.
					cmd.CommandText = "Select * from " + tableName + " where PlanName = @PlanName and (MemberID is NULL or MemberID = '')";
					cmd.Parameters.Clear();
					AddParameter(cmd, "@PlanName", keyValue.Key);
					da.SelectCommand = cmd;
					// Fill appends to dtCommonBenefits, so the Clear at the end of each pass keeps
					// one plan's rows from leaking into the next plan's pass.
					da.Fill(dtCommonBenefits);

					if (dtCommonBenefits.Rows.Count == 0)
						continue;

					LogEligibility.Instance.LogEvent("\t\t" + dtCommonBenefits.Rows.Count.ToString()
						+ " Common Benefits found in plan " + keyValue.Key);

					// use the plan name where PlanCoverageDescription has no data
					for (int i = 0; i < dtCommonBenefits.Rows.Count; i++)
					{
						// Fills a blank PlanCoverageDescription with the plan name so that the EB
						// segment still carries a description.
						if (string.IsNullOrEmpty(dtCommonBenefits.Rows[i]["PlanCoverageDescription"].ToString().Trim()))
						{
							dtCommonBenefits.Rows[i]["PlanCoverageDescription"] = keyValue.Key;
						}
					}

					ConvertMonetaryFieldstoBenefitsCommon(dtCommonBenefits);

					LogEligibility.Instance.LogEvent("\t\t" + dtCommonBenefits.Rows.Count.ToString()
					+ " Common Benefits rows after monetary field conversion");

					// A common row is left out only when dtBenefits already has a row with the
					// same trimmed ServiceTypeCode and both rows have EligibilityStatus "1". Rows
					// made by the money conversion have status C, B or A, so they never match and
					// are always imported. Rows imported for an earlier plan count as matches for
					// later plans too.
					for (int i = 0; i < dtCommonBenefits.Rows.Count; i++)
					{
						DataRow dr = dtCommonBenefits.Rows[i];
						bool found = false;

						for (int j = 0; j < dtBenefits.Rows.Count; j++)
						{
							if (dtBenefits.Rows[j]["ServiceTypeCode"].ToString().Trim() == dr["ServiceTypeCode"].ToString().Trim()
								&& dr["EligibilityStatus"].ToString().Trim() == "1"
								&& dtBenefits.Rows[j]["EligibilityStatus"].ToString().Trim() == "1"
							   )
							{
								found = true;
								break;
							}
						}

						if (!found)
						{
							//dr accepted
							dtBenefits.ImportRow(dr);
						}
					}
					dtCommonBenefits.Clear();
				}

				LogEligibility.Instance.LogEvent("\t\t" + dtBenefits.Rows.Count.ToString()
					+ " Individual Benefits after adding common benefits");

				cmd.Dispose();
				da.Dispose();

				// The service type filter is skipped only when exactly one type, "30", is
				// requested. Otherwise a row stays if its code was requested or if it is "30". For
				// example, a request for "1" and "33" keeps rows coded 1, 33 and 30 and removes a
				// row coded 47.
				if ((searchParam.RequestedBenefits.Count != 1) || (!searchParam.RequestedBenefits.Contains("30")))
				{
					for (int i = dtBenefits.Rows.Count - 1; i >= 0; i--)
					{
						string ServiceType = dtBenefits.Rows[i]["ServiceTypeCode"].ToString().Trim();
						if (!searchParam.RequestedBenefits.Contains(ServiceType) && ServiceType != "30")
						{
							dtBenefits.Rows.RemoveAt(i);
						}
					}
				}

				// Merging happens after filtering, so only surviving rows can be folded together.
				ConsolidateTableRows(dtBenefits);

				LogEligibility.Instance.LogEvent("\t\t" + dtBenefits.Rows.Count.ToString()
					+ " Individual Benefits after consolidation");

				Benefits = dtBenefits;

				// generate outbound ediware
				_lngSegmentCounter = 0;
				StringBuilder strBuff = new StringBuilder();

				for (int i = 0; i < dtBenefits.Rows.Count; i++)
				{
					// Each row is rendered separately, and the results are concatenated in table
					// order.
					string Row = GetEDifromRow(dtBenefits.Rows[i]);
					strBuff.Append(Row);
				}

				// Adds to the caller's running total rather than replacing it, so several calls
				// can share one count.
				SegmentCount += _lngSegmentCounter;
				dtCommonBenefits.Dispose();
				dtBenefits.Dispose();
				return strBuff;
			}
			finally
			{
				_db.CloseSQLConnection();
			}
		}

		private string GetEDifromRow(DataRow row)
		{
			// Segments are written in a fixed order: EB, HSD, REF, DTP, MSG, III. Any of them can
			// turn out empty when TrimSegment drops it.
			StringBuilder strBuffer = new StringBuilder();

			strBuffer.Append(EB(row));
			strBuffer.Append(HSD(row));
			strBuffer.Append(REF(row));
			strBuffer.Append(DTP(row));
			strBuffer.Append(MSG(row));
			strBuffer.Append(III(row));

			// The 2120 loop, with its LS and LE wrappers, is written only when AddiEntityID is
			// non-blank. The wrappers go through TrimSegment too, so they are counted as segments.
			if (row["AddiEntityID"].ToString().Trim() != "")
			{
				// LOOP 2120
				strBuffer.Append(TrimSegment("LS" + ES + "2120", 6));
				strBuffer.Append(NM1(row));
				strBuffer.Append(N3(row));
				strBuffer.Append(N4(row));
				strBuffer.Append(PER(row));
				strBuffer.Append(PRV(row));
				strBuffer.Append(TrimSegment("LE" + ES + "2120", 6));
			}

			return strBuffer.ToString();
		}

		/// <summary>
		/// Folds together rows that match in every column outside identifierColumns. The
		/// ServiceTypeCode values of the removed rows are appended to the surviving row with RS
		/// between them.
		/// </summary>
		private void ConsolidateTableRows(DataTable dtBenefits)
		{
			// strings used to identify data that does not need to be consolidated into another block
			var identifierColumns = new List<string>()
			{
				"ID", "MemberID", "ServiceTypeCode",
				"RemainingAnnualDedInNetworkIND", "RemainingAnnualDedInNetworkFAM", "RemainingAnnualDedOutNetworkIND",
				"RemainingAnnualDedOutNetworkFAM", "RemainingBenefitDedInNetworkIND", "RemainingBenefitDedInNetworkFAM",
				"RemainingBenefitDedOutNetworkIND", "RemainingBenefitDedOutNetworkFAM",
				//static 2110C ( common )
				"AnnualDedInNetworkIND",
				"AnnualDedInNetworkFAM",
				"AnnualDedOutNetworkIND",
				"AnnualDedOutNetworkFAM",
				"CoPayInNetwork",
				"CoPayOutNetwork",
				"CoInsuranceInNetwork",
				"CoInsuranceOutNetwork"
			};

			// Adds a helper column to hold each row's comparison key. Adding it twice to the same
			// table would throw, so the method runs once per table.
			dtBenefits.Columns.Add("BenefitString", typeof(string));

			StringBuilder TestString = new StringBuilder();

			// The key lists name:value for each compared column in column order, with blank values
			// written as an empty value. The new BenefitString column is still empty while each
			// key is built, so every key ends the same way and no comparison is affected.
			for (int i = 0; i < dtBenefits.Rows.Count; i++)
			{
				TestString.Clear();
				for (int j = 0; j < dtBenefits.Columns.Count; j++)
				{
					string currentCol = dtBenefits.Columns[j].ColumnName;
					string currentVal = dtBenefits.Rows[i].ItemArray[j].ToString().Trim();

					if (string.IsNullOrWhiteSpace(currentVal))
						currentVal = null;

					if (!identifierColumns.Contains(currentCol))
					{
						TestString.Append(currentCol + ":" + currentVal);
					}                  
				}

				dtBenefits.Rows[i]["BenefitString"] = TestString.ToString();
			}

			//remove duplicate rows
			//because benefit array sort is negatively impacted when we compare identifier columns we exclude it...
			for (int i = 0; i < dtBenefits.Rows.Count; i++)
			{
				string currentString = dtBenefits.Rows[i]["BenefitString"].ToString().Trim();

				// Tracks the codes already on row i so that a repeated code is not appended twice.
				// For example, rows coded 1, 33 and 1 with equal keys leave one row coded 1, RS,
				// 33.
				var seenServiceTypeCodes = new HashSet<string> { dtBenefits.Rows[i]["ServiceTypeCode"].ToString().Trim() };

				for (int j = i + 1; j < dtBenefits.Rows.Count; j++)
				{
					if (dtBenefits.Rows[j]["BenefitString"].ToString().Trim() == currentString)
					{
						string serviceType = dtBenefits.Rows[j]["ServiceTypeCode"].ToString().Trim();
						if (!seenServiceTypeCodes.Contains(serviceType))
						{
							var row = dtBenefits.Rows[i];
							row["ServiceTypeCode"] = row["ServiceTypeCode"]?.ToString() + RS + serviceType;
							seenServiceTypeCodes.Add(serviceType);
						}
						dtBenefits.Rows.RemoveAt(j);
						j--; // Stay at the same index since rows shifted
					}
				}
			}
		}

		/// <summary>
		/// Writes twelve fields after the tag, in order: status, coverage level, service type,
		/// insurance type, description, availability, amount, percent, quantity qualifier,
		/// quantity, certification and in-network flag. A ServiceTypeCode merged by
		/// ConsolidateTableRows comes out whole in the third field.
		/// </summary>
		private string EB(DataRow row)
		{
			string strEB;
			strEB = "EB" + ES + row["EligibilityStatus"].ToString().Trim() + ES + row["CoverageLevel"].ToString().Trim() + ES;
			strEB += row["ServiceTypeCode"].ToString().Trim() + ES + row["InsuranceTypeCode"].ToString().Trim() + ES;
			strEB += row["PlanCoverageDescription"].ToString().Trim() + ES + row["BenefitAvailability"].ToString().Trim() + ES;
			strEB += row["BenefitAmount"].ToString().Trim() + ES + row["BenefitPercent"].ToString().Trim() + ES;
			strEB += row["BenefitQuantityQual"].ToString().Trim() + ES + row["BenefitQuantity"].ToString().Trim() + ES;
			strEB += row["CertificationRequired"].ToString().Trim() + ES + row["BenefitsInPlanNetwork"].ToString().Trim();
			// With a threshold of 5, an EB segment whose trimmed text is five characters or fewer
			// is dropped.
			strEB = TrimSegment(strEB, 5);
			return strEB;
		}

		private string HSD(DataRow row)
		{
			string strHSD;
			// Writes eight delivery fields. When all of them are empty, trimming can leave too
			// little text, and the segment is dropped.
			strHSD = "HSD" + ES + row["DeliveryQuantityQual"].ToString().Trim() + ES + row["DeliveryQuantity"].ToString().Trim() + ES + row["SamplingUnit"].ToString().Trim() + ES;
			strHSD += row["SampleModulus"].ToString().Trim() + ES + row["TimePeriod"].ToString().Trim() + ES;
			strHSD += row["PeriodCount"].ToString().Trim() + ES + row["DeliveryPattern"].ToString().Trim() + ES;
			strHSD += row["DeliveryPatternTime"].ToString().Trim();
			strHSD = TrimSegment(strHSD, 5);
			return strHSD;
		}

		private string REF(DataRow row)
		{
			var strBuff = new StringBuilder();

			// Handles up to two REF segments, from the columns numbered 1 and 2; a slot with a
			// blank qualifier is skipped even if its id has a value.
			for (int i = 1; i <= 2; i++)
			{
				string idQual = row["OtherIDQual" + i].ToString().Trim();
				string otherID = row["OtherID" + i].ToString().Trim();
				string otherIDDescription = row["OtherIDDescription" + i].ToString().Trim();

				if (string.IsNullOrEmpty(idQual))
					continue;

				string REF1 = "REF" + ES + idQual + ES + otherID + ES + otherIDDescription;
				REF1 = TrimSegment(REF1, 4);
				strBuff.Append(REF1);
			}
			return strBuff.ToString();
		}

		private string DTP(DataRow row)
		{
			var strBuff = new StringBuilder();

			// Handles up to two date slots. A slot with a blank qualifier writes nothing, just as
			// the date filter ignores it.
			for (int i = 1; i <= 2; i++)
			{
				string qual = row["BenefitDateQual" + i].ToString().Trim();

				if (string.IsNullOrEmpty(qual))
					continue;

				string from = row["BenefitDateFrom" + i].ToString().Trim();
				if (from != "")
				{
					// The result of TryParse is not checked, so an unparseable date is written as
					// the text of DateTime.MinValue, which is 00010101.
					DateTime.TryParse(from, out DateTime tmpDate);
					from = tmpDate.ToString("yyyyMMdd");
				}
				string to = row["BenefitDateTo" + i].ToString().Trim();
				if (to != "")
				{
					DateTime.TryParse(to, out DateTime tmpDate);
					to = tmpDate.ToString("yyyyMMdd");
				}

				// With an end date the slot writes an RD8 range, from-to. Without one it writes a
				// single D8 date, and a blank from then leaves only the qualifier text for
				// TrimSegment to judge.
				if (!string.IsNullOrEmpty(to))
				{
					string DTP2 = "DTP" + ES + qual + ES + "RD8" + ES + from + "-" + to;
					DTP2 = TrimSegment(DTP2, 15);
					strBuff.Append(DTP2);
				}
				else
				{
					string DTP1 = "DTP" + ES + qual + ES + "D8" + ES + from;
					DTP1 = TrimSegment(DTP1, 10);
					strBuff.Append(DTP1);
				}
			}

			return strBuff.ToString();
		}

		private string MSG(DataRow row)
		{
			var strBuff = new StringBuilder();

			// The first message column has no suffix; the others are ResponseMessage2 to
			// ResponseMessage9. Reading stops at the first blank one, so a message after a gap is
			// never written.
			for (int i = 1; i < 10; i++)
			{
				string idx = (i == 1) ? "" : i.ToString();
				string msg = row["ResponseMessage" + idx].ToString().Trim();
				if (string.IsNullOrEmpty(msg))
					break;
				string MSG2 = "MSG" + ES + msg;
				MSG2 = TrimSegment(MSG2, 5);
				strBuff.Append(MSG2);
			}

			return strBuff.ToString();
		}

		private string III(DataRow row)
		{
			var strBuff = new StringBuilder();

			// Reads slots 1 to 9 and stops at the first slot where qualifier, value and body part
			// name are all blank. The fourth field is always the fixed text 44.
			for (int i = 1; i < 10; i++)
			{
				string qual = row[$"AddInfoQual{i}"].ToString().Trim();
				string value = row[$"AddInfo{i}"].ToString().Trim();
				string bodyPartName = row[$"InjuredBodyPartName{i}"].ToString().Trim();
				if (string.IsNullOrEmpty(qual) && string.IsNullOrEmpty(value) && string.IsNullOrEmpty(bodyPartName))
					break;
				string III2 = "III" + ES + qual + ES + value + ES + "44" + ES + bodyPartName;
				III2 = TrimSegment(III2, 5);
				strBuff.Append(III2);
			}

			return strBuff.ToString();
		}

		private string NM1(DataRow row)
		{
			// A blank first name makes the entity type "2", and then only the last name follows,
			// with five empty positions. Otherwise the type is "1", followed by last, first and
			// middle name, an empty position and the suffix. The id qualifier and id come last
			// either way.
			string NM2 = "NM1" + ES + row["AddiEntityID"].ToString().Trim() + ES;
			if (string.IsNullOrEmpty(row["AddiFirstName"].ToString().Trim()))
			{
				// The last name is not trimmed here, unlike the other fields.
				NM2 += "2" + ES + row["AddiLastName"]?.ToString() + ES + ES + ES + ES + ES;
			}
			else
			{
				NM2 += "1" + ES + row["AddiLastName"]?.ToString() + ES + row["AddiFirstName"].ToString().Trim() + ES + row["AddiMiddleName"].ToString().Trim() + ES + ES + row["AddiSuffix"].ToString().Trim() + ES;
			}
			NM2 += row["AddiIdQual"].ToString().Trim() + ES + row["AddiID"].ToString().Trim();
			NM2 = TrimSegment(NM2, 8);
			return NM2;
		}

		private string N3(DataRow row)
		{
			// Both address lines go into a single segment; it is dropped when its trimmed text is
			// six characters or fewer.
			string N3S = "N3" + ES + row["AddiAddress1"].ToString().Trim() + ES + row["AddiAddress2"].ToString().Trim();
			N3S = TrimSegment(N3S, 6);
			return N3S;
		}

		private string N4(DataRow row)
		{
			// Writes city, state, zip and country in that order, with the same six-character
			// threshold as N3.
			string N4S = "N4" + ES + row["AddiCity"].ToString().Trim() + ES + row["AddiState"].ToString().Trim() + ES + row["AddiZip"].ToString().Trim() + ES + row["AddiCountry"].ToString().Trim();
			N4S = TrimSegment(N4S, 6);
			return N4S;
		}

		private string PER(DataRow row)
		{
			string PER2;
			string PER3 = "";
			string PER4 = "";

			// The first PER carries the contact name, followed by a TE, WP or FX pair for each
			// number that is present; a missing number leaves no empty pair behind.
			PER2 = "PER" + ES + "IC" + ES + row["AddiContact"].ToString().Trim();
			if (!string.IsNullOrEmpty(row["AddiPhone"].ToString().Trim()))
			{
				PER2 += ES + "TE" + ES + row["AddiPhone"].ToString().Trim();
			}
			if (!string.IsNullOrEmpty(row["AddiWorkPhone"].ToString().Trim()))
			{
				PER2 += ES + "WP" + ES + row["AddiWorkPhone"].ToString().Trim();
			}
			if (!string.IsNullOrEmpty(row["AddiFax"].ToString().Trim()))
			{
				PER2 += ES + "FX" + ES + row["AddiFax"].ToString().Trim();
			}
			PER2 = TrimSegment(PER2, 7);
			// The URL and the email each get their own PER with an empty contact name. They are
			// returned after the main PER with the email first, whatever order they were built in.
			if (!string.IsNullOrEmpty(row["AddiUrl"].ToString().Trim()))
			{
				PER4 = "PER" + ES + "IC" + ES + ES + "UR" + ES + row["AddiUrl"].ToString().Trim();
				PER4 = TrimSegment(PER4, 7);
			}
			if (!string.IsNullOrEmpty(row["AddiEmail"].ToString().Trim()))
			{
				PER3 = "PER" + ES + "IC" + ES + ES + "EM" + ES + row["AddiEmail"].ToString().Trim();
				PER3 = TrimSegment(PER3, 7);
			}
			return PER2 + PER3 + PER4;
		}

		private string PRV(DataRow row)
		{
			// Writes provider type, id qualifier and id, and is dropped when its trimmed text is
			// seven characters or fewer.
			string PRV2 = "PRV" + ES + row["AddiProviderType"].ToString().Trim() + ES + row["AddiProviderIDQual"].ToString().Trim() + ES + row["AddiProviderID"].ToString().Trim();
			PRV2 = TrimSegment(PRV2, 7);
			return PRV2;
		}

		private void ConvertMonetaryFieldstoBenefitsIndividual(DataTable dtBenefits)
		{
			// this function splits the monetary columns of an individual benefits row
			// into separate benefit rows

			// columns to use are:
			//  RemainingAnnualDedInNetworkIND, RemainingAnnualDedInNetworkFAM, RemainingAnnualDedOutNetworkIND,
			//  RemainingAnnualDedOutNetworkFAM, RemainingBenefitDedInNetworkIND, RemainingBenefitDedInNetworkFAM,
			//  RemainingBenefitDedOutNetworkIND, RemainingBenefitDedOutNetworkFAM,
			// converted to:
			// EligibilityStatus = C, BenefitAmount
			//    CoverageLevel = IND, BenefitAvailability = 29, BenefitsInPlanNetwork = Y, BenefitAmount=x
			//    CoverageLevel = FAM, BenefitAvailability = 29, BenefitsInPlanNetwork = Y, BenefitAmount=x
			//    CoverageLevel = IND, BenefitAvailability = 29, BenefitsInPlanNetwork = N, BenefitAmount=x
			//    CoverageLevel = FAM, BenefitAvailability = 29, BenefitsInPlanNetwork = N, BenefitAmount=x
			// EligibilityStatus = F, BenefitAmount
			//    CoverageLevel = IND, BenefitAvailability = 33, BenefitsInPlanNetwork = Y, BenefitAmount=x
			//    CoverageLevel = FAM, BenefitAvailability = 33, BenefitsInPlanNetwork = Y, BenefitAmount=x
			//    CoverageLevel = IND, BenefitAvailability = 33, BenefitsInPlanNetwork = N, BenefitAmount=x
			//    CoverageLevel = FAM, BenefitAvailability = 33, BenefitsInPlanNetwork = N, BenefitAmount=x

			int listCount = dtBenefits.Rows.Count;
			// Only the rows present at the start are visited as sources. Each inserted row moves i
			// past itself and raises listCount by one, so the loop never treats a new row as a
			// source.
			DataRow row, currRow;
			bool blnCreateRow;

			for (int i = 0; i < listCount; ++i)
			{
				currRow = dtBenefits.Rows[i];

				// A row with status "1" keeps its own values, and each non-empty money column
				// becomes a new row inserted just after it and after its earlier siblings. Any
				// other row is rewritten in place, so when several money columns are filled, the
				// last one checked wins.
				if (currRow["EligibilityStatus"].ToString().Trim() == "1")
				{
					row = null;
					blnCreateRow = true;
				}
				else
				{
					row = currRow;
					blnCreateRow = false;
				}

				// DBNull turns into an empty string through ToString, so a null money column makes
				// no row.
				if (!string.IsNullOrEmpty(currRow["RemainingAnnualDedInNetworkIND"].ToString()))
				{
					if (blnCreateRow)
					{
						// A new row copies only the member, plan, service type, insurance type and
						// description; every other column starts empty, so EB prints empty
						// positions for them.
						row = dtBenefits.NewRow();
						row["MemberID"] = currRow["MemberID"].ToString().Trim();
						row["PlanName"] = currRow["PlanName"].ToString().Trim();
						row["ServiceTypeCode"] = currRow["ServiceTypeCode"].ToString().Trim();
						row["InsuranceTypeCode"] = currRow["InsuranceTypeCode"].ToString().Trim();
						row["PlanCoverageDescription"] = currRow["PlanCoverageDescription"].ToString().Trim();
					}
					row["EligibilityStatus"] = "C";
					row["CoverageLevel"] = "IND";
					row["BenefitAvailability"] = "29";
					row["BenefitAmount"] = ConvertToMoney(currRow["RemainingAnnualDedInNetworkIND"].ToString().Trim());
					row["BenefitsInPlanNetwork"] = "Y";

					if (blnCreateRow)
					{
						// For example, a status "1" row with both in-network IND and
						// out-of-network FAM amounts gets two rows after it: C, IND, 29, Y and
						// then C, FAM, 29, N.
						dtBenefits.Rows.InsertAt(row, i + 1);
						i++;
						listCount += 1;
					}
				}

				if (!string.IsNullOrEmpty(currRow["RemainingAnnualDedInNetworkFAM"].ToString()))
				{
					if (blnCreateRow)
					{
						row = dtBenefits.NewRow();
						row["MemberID"] = currRow["MemberID"].ToString().Trim();
						row["PlanName"] = currRow["PlanName"].ToString().Trim();
						row["ServiceTypeCode"] = currRow["ServiceTypeCode"].ToString().Trim();
						row["InsuranceTypeCode"] = currRow["InsuranceTypeCode"].ToString().Trim();
						row["PlanCoverageDescription"] = currRow["PlanCoverageDescription"].ToString().Trim();
					}
					row["EligibilityStatus"] = "C";
					row["CoverageLevel"] = "FAM";
					row["BenefitAvailability"] = "29";
					row["BenefitAmount"] = ConvertToMoney(currRow["RemainingAnnualDedInNetworkFAM"].ToString().Trim());
					row["BenefitsInPlanNetwork"] = "Y";

					if (blnCreateRow)
					{
						dtBenefits.Rows.InsertAt(row, i + 1);
						i++;
						listCount += 1;
					}
				}

				if (!string.IsNullOrEmpty(currRow["RemainingAnnualDedOutNetworkIND"].ToString().Trim()))
				{
					if (blnCreateRow)
					{
						row = dtBenefits.NewRow();
						row["MemberID"] = currRow["MemberID"].ToString().Trim();
						row["PlanName"] = currRow["PlanName"].ToString().Trim();
						row["ServiceTypeCode"] = currRow["ServiceTypeCode"].ToString().Trim();
						row["InsuranceTypeCode"] = currRow["InsuranceTypeCode"].ToString().Trim();
						row["PlanCoverageDescription"] = currRow["PlanCoverageDescription"].ToString().Trim();
					}
					row["EligibilityStatus"] = "C";
					row["CoverageLevel"] = "IND";
					row["BenefitAvailability"] = "29";
					row["BenefitAmount"] = ConvertToMoney(currRow["RemainingAnnualDedOutNetworkIND"].ToString().Trim());
					row["BenefitsInPlanNetwork"] = "N";

					if (blnCreateRow)
					{
						dtBenefits.Rows.InsertAt(row, i + 1);
						i++;
						listCount += 1;
					}
				}

				if (!string.IsNullOrEmpty(currRow["RemainingAnnualDedOutNetworkFAM"].ToString().Trim()))
				{
					if (blnCreateRow)
					{
						row = dtBenefits.NewRow();
						row["MemberID"] = currRow["MemberID"].ToString().Trim();
						row["PlanName"] = currRow["PlanName"].ToString().Trim();
						row["ServiceTypeCode"] = currRow["ServiceTypeCode"].ToString().Trim();
						row["InsuranceTypeCode"] = currRow["InsuranceTypeCode"].ToString().Trim();
						row["PlanCoverageDescription"] = currRow["PlanCoverageDescription"].ToString().Trim();
					}
					row["EligibilityStatus"] = "C";
					row["CoverageLevel"] = "FAM";
					row["BenefitAvailability"] = "29";
					row["BenefitAmount"] = ConvertToMoney(currRow["RemainingAnnualDedOutNetworkFAM"].ToString().Trim());
					row["BenefitsInPlanNetwork"] = "N";

					if (blnCreateRow)
					{
						dtBenefits.Rows.InsertAt(row, i + 1);
						i++;
						listCount += 1;
					}
				}

				// The remaining-benefit columns follow the same steps as the annual deductible
				// columns, but use status F and availability 33.
				if (!string.IsNullOrEmpty(currRow["RemainingBenefitDedInNetworkIND"].ToString().Trim()))
				{
					if (blnCreateRow)
					{
						row = dtBenefits.NewRow();
						row["MemberID"] = currRow["MemberID"].ToString().Trim();
						row["PlanName"] = currRow["PlanName"].ToString().Trim();
						row["ServiceTypeCode"] = currRow["ServiceTypeCode"].ToString().Trim();
						row["InsuranceTypeCode"] = currRow["InsuranceTypeCode"].ToString().Trim();
						row["PlanCoverageDescription"] = currRow["PlanCoverageDescription"].ToString().Trim();
					}
					row["EligibilityStatus"] = "F";
					row["CoverageLevel"] = "IND";
					row["BenefitAvailability"] = "33";
					row["BenefitAmount"] = ConvertToMoney(currRow["RemainingBenefitDedInNetworkIND"].ToString().Trim());
					row["BenefitsInPlanNetwork"] = "Y";

					if (blnCreateRow)
					{
						dtBenefits.Rows.InsertAt(row, i + 1);
						i++;
						listCount += 1;
					}
				}

				if (!string.IsNullOrEmpty(currRow["RemainingBenefitDedInNetworkFAM"].ToString().Trim()))
				{
					if (blnCreateRow)
					{
						row = dtBenefits.NewRow();
						row["MemberID"] = currRow["MemberID"].ToString().Trim();
						row["PlanName"] = currRow["PlanName"].ToString().Trim();
						row["ServiceTypeCode"] = currRow["ServiceTypeCode"].ToString().Trim();
						row["InsuranceTypeCode"] = currRow["InsuranceTypeCode"].ToString().Trim();
						row["PlanCoverageDescription"] = currRow["PlanCoverageDescription"].ToString().Trim();
					}
					row["EligibilityStatus"] = "F";
					row["CoverageLevel"] = "FAM";
					row["BenefitAvailability"] = "33";
					row["BenefitAmount"] = ConvertToMoney(currRow["RemainingBenefitDedInNetworkFAM"].ToString().Trim());
					row["BenefitsInPlanNetwork"] = "Y";

					if (blnCreateRow)
					{
						dtBenefits.Rows.InsertAt(row, i + 1);
						i++;
						listCount += 1;
					}
				}

				if (!string.IsNullOrEmpty(currRow["RemainingBenefitDedOutNetworkIND"].ToString().Trim()))
				{
					if (blnCreateRow)
					{
						row = dtBenefits.NewRow();
						row["MemberID"] = currRow["MemberID"].ToString().Trim();
						row["PlanName"] = currRow["PlanName"].ToString().Trim();
						row["ServiceTypeCode"] = currRow["ServiceTypeCode"].ToString().Trim();
						row["InsuranceTypeCode"] = currRow["InsuranceTypeCode"].ToString().Trim();
						row["PlanCoverageDescription"] = currRow["PlanCoverageDescription"].ToString().Trim();
					}
					row["EligibilityStatus"] = "F";
					row["CoverageLevel"] = "IND";
					row["BenefitAvailability"] = "33";
					row["BenefitAmount"] = ConvertToMoney(currRow["RemainingBenefitDedOutNetworkIND"].ToString().Trim());
					row["BenefitsInPlanNetwork"] = "N";

					if (blnCreateRow)
					{
						dtBenefits.Rows.InsertAt(row, i + 1);
						i++;
						listCount += 1;
					}
				}

				if (!string.IsNullOrEmpty(currRow["RemainingBenefitDedOutNetworkFAM"].ToString().Trim()))
				{
					if (blnCreateRow)
					{
						row = dtBenefits.NewRow();
						row["MemberID"] = currRow["MemberID"].ToString().Trim();
						row["PlanName"] = currRow["PlanName"].ToString().Trim();
						row["ServiceTypeCode"] = currRow["ServiceTypeCode"].ToString().Trim();
						row["InsuranceTypeCode"] = currRow["InsuranceTypeCode"].ToString().Trim();
						row["PlanCoverageDescription"] = currRow["PlanCoverageDescription"].ToString().Trim();
					}
					row["EligibilityStatus"] = "F";
					row["CoverageLevel"] = "FAM";
					row["BenefitAvailability"] = "33";
					row["BenefitAmount"] = ConvertToMoney(currRow["RemainingBenefitDedOutNetworkFAM"].ToString().Trim());
					row["BenefitsInPlanNetwork"] = "N";

					if (blnCreateRow)
					{
						dtBenefits.Rows.InsertAt(row, i + 1);
						i++;
						listCount += 1;
					}
				}
			}
		}

		private void ConvertMonetaryFieldstoBenefitsCommon(DataTable dtBenefits)
		{
			// this function splits the monetary columns of a common (plan) benefits row
			// into separate benefit rows

			// columns to use are:
			//  AnnualDedInNetworkIND, AnnualDedInNetworkFAM, AnnualDedOutNetworkIND
			//  AnnualDedOutNetworkFAM, CoPayInNetwork, CoPayOutNetwork,
			//  CoInsuranceInNetwork, CoInsuranceOutNetwork

			// converted to:
			// EligibilityStatus = C, BenefitAmount
			//    CoverageLevel = IND, BenefitAvailability = 22, BenefitsInPlanNetwork = Y
			//    CoverageLevel = FAM, BenefitAvailability = 22, BenefitsInPlanNetwork = Y
			//    CoverageLevel = IND, BenefitAvailability = 22, BenefitsInPlanNetwork = N
			//    CoverageLevel = FAM, BenefitAvailability = 22, BenefitsInPlanNetwork = N
			//   EligibilityStatus = B, BenefitAmount
			//    CoverageLevel = IND, BenefitsInPlanNetwork = Y
			//    CoverageLevel = FAM, BenefitsInPlanNetwork = Y
			//    CoverageLevel = IND, BenefitsInPlanNetwork = N
			//    CoverageLevel = FAM, BenefitsInPlanNetwork = N
			//   EligibilityStatus = A, BenefitPercent
			//    CoverageLevel = IND, BenefitsInPlanNetwork = Y
			//    CoverageLevel = FAM, BenefitsInPlanNetwork = Y
			//    CoverageLevel = IND, BenefitsInPlanNetwork = N
			//    CoverageLevel = FAM, BenefitsInPlanNetwork = N

			int listCount = dtBenefits.Rows.Count;
			// Works like the individual version for rows from the plan-wide query. New rows get no
			// MemberID, so they stay plan-wide rows.
			DataRow row, currRow;
			bool blnCreateRow;

			for (int i = 0; i < listCount; ++i)
			{
				currRow = dtBenefits.Rows[i];

				if (currRow["EligibilityStatus"].ToString().Trim() == "1")
				{
					row = null;
					blnCreateRow = true;
				}
				else
				{
					row = currRow;
					blnCreateRow = false;
				}

				// Deductible columns become status C rows with availability 22. Copay columns
				// become status B and coinsurance columns status A; those two keep the source
				// row's CoverageLevel and set no availability.
				if (!string.IsNullOrEmpty(currRow["AnnualDedInNetworkIND"].ToString().Trim()))
				{
					if (blnCreateRow)
					{
						row = dtBenefits.NewRow();
						row["PlanName"] = currRow["PlanName"].ToString().Trim();
						row["ServiceTypeCode"] = currRow["ServiceTypeCode"].ToString().Trim();
						row["InsuranceTypeCode"] = currRow["InsuranceTypeCode"].ToString().Trim();
						row["PlanCoverageDescription"] = currRow["PlanCoverageDescription"].ToString().Trim();
					}
					row["EligibilityStatus"] = "C";
					row["CoverageLevel"] = "IND";
					row["BenefitAvailability"] = "22";
					row["BenefitAmount"] = ConvertToMoney(currRow["AnnualDedInNetworkIND"].ToString().Trim());
					row["BenefitsInPlanNetwork"] = "Y";

					if (blnCreateRow)
					{
						dtBenefits.Rows.InsertAt(row, i + 1);
						i++;
						listCount += 1;
					}
				}

				if (!string.IsNullOrEmpty(currRow["AnnualDedInNetworkFAM"].ToString()))
				{
					if (blnCreateRow)
					{
						row = dtBenefits.NewRow();
						row["PlanName"] = currRow["PlanName"].ToString().Trim();
						row["ServiceTypeCode"] = currRow["ServiceTypeCode"].ToString().Trim();
						row["InsuranceTypeCode"] = currRow["InsuranceTypeCode"].ToString().Trim();
						row["PlanCoverageDescription"] = currRow["PlanCoverageDescription"].ToString().Trim();
					}
					row["EligibilityStatus"] = "C";
					row["CoverageLevel"] = "FAM";
					row["BenefitAvailability"] = "22";
					row["BenefitAmount"] = ConvertToMoney(currRow["AnnualDedInNetworkFAM"].ToString().Trim());
					row["BenefitsInPlanNetwork"] = "Y";

					if (blnCreateRow)
					{
						dtBenefits.Rows.InsertAt(row, i + 1);
						i++;
						listCount += 1;
					}
				}

				if (!string.IsNullOrEmpty(currRow["AnnualDedOutNetworkIND"].ToString().Trim()))
				{
					if (blnCreateRow)
					{
						row = dtBenefits.NewRow();
						row["PlanName"] = currRow["PlanName"].ToString().Trim();
						row["ServiceTypeCode"] = currRow["ServiceTypeCode"].ToString().Trim();
						row["InsuranceTypeCode"] = currRow["InsuranceTypeCode"].ToString().Trim();
						row["PlanCoverageDescription"] = currRow["PlanCoverageDescription"].ToString().Trim();
					}
					row["EligibilityStatus"] = "C";
					row["CoverageLevel"] = "IND";
					row["BenefitAvailability"] = "22";
					row["BenefitAmount"] = ConvertToMoney(currRow["AnnualDedOutNetworkIND"].ToString().Trim());
					row["BenefitsInPlanNetwork"] = "N";

					if (blnCreateRow)
					{
						dtBenefits.Rows.InsertAt(row, i + 1);
						i++;
						listCount += 1;
					}
				}

				if (!string.IsNullOrEmpty(currRow["AnnualDedOutNetworkFAM"].ToString().Trim()))
				{
					if (blnCreateRow)
					{
						row = dtBenefits.NewRow();
						row["PlanName"] = currRow["PlanName"].ToString().Trim();
						row["ServiceTypeCode"] = currRow["ServiceTypeCode"].ToString().Trim();
						row["InsuranceTypeCode"] = currRow["InsuranceTypeCode"].ToString().Trim();
						row["PlanCoverageDescription"] = currRow["PlanCoverageDescription"].ToString().Trim();
					}
					row["EligibilityStatus"] = "C";
					row["CoverageLevel"] = "FAM";
					row["BenefitAvailability"] = "22";
					row["BenefitAmount"] = ConvertToMoney(currRow["AnnualDedOutNetworkFAM"].ToString().Trim());
					row["BenefitsInPlanNetwork"] = "N";

					if (blnCreateRow)
					{
						dtBenefits.Rows.InsertAt(row, i + 1);
						i++;
						listCount += 1;
					}
				}

				if (!string.IsNullOrEmpty(currRow["CoPayInNetwork"].ToString().Trim()))
				{
					if (blnCreateRow)
					{
						row = dtBenefits.NewRow();
						row["PlanName"] = currRow["PlanName"].ToString().Trim();
						row["ServiceTypeCode"] = currRow["ServiceTypeCode"].ToString().Trim();
						row["InsuranceTypeCode"] = currRow["InsuranceTypeCode"].ToString().Trim();
						row["PlanCoverageDescription"] = currRow["PlanCoverageDescription"].ToString().Trim();
					}
					row["EligibilityStatus"] = "B";
					// For a row rewritten in place, this reads its CoverageLevel after any
					// deductible step above has already overwritten it.
					row["CoverageLevel"] = currRow["CoverageLevel"].ToString().Trim();
					row["BenefitAmount"] = ConvertToMoney(currRow["CoPayInNetwork"].ToString().Trim());
					row["BenefitsInPlanNetwork"] = "Y";

					if (blnCreateRow)
					{
						dtBenefits.Rows.InsertAt(row, i + 1);
						i++;
						listCount += 1;
					}
				}

				if (!string.IsNullOrEmpty(currRow["CoPayOutNetwork"].ToString()))
				{
					if (blnCreateRow)
					{
						row = dtBenefits.NewRow();
						row["PlanName"] = currRow["PlanName"].ToString().Trim();
						row["ServiceTypeCode"] = currRow["ServiceTypeCode"].ToString().Trim();
						row["InsuranceTypeCode"] = currRow["InsuranceTypeCode"].ToString().Trim();
						row["PlanCoverageDescription"] = currRow["PlanCoverageDescription"].ToString().Trim();
					}
					row["EligibilityStatus"] = "B";
					row["CoverageLevel"] = currRow["CoverageLevel"].ToString().Trim();
					row["BenefitAmount"] = ConvertToMoney(currRow["CoPayOutNetwork"].ToString().Trim());
					row["BenefitsInPlanNetwork"] = "N";

					if (blnCreateRow)
					{
						dtBenefits.Rows.InsertAt(row, i + 1);
						i++;
						listCount += 1;
					}
				}

				if (!string.IsNullOrEmpty(currRow["CoInsuranceInNetwork"].ToString()))
				{
					if (blnCreateRow)
					{
						row = dtBenefits.NewRow();
						row["PlanName"] = currRow["PlanName"].ToString().Trim();
						row["ServiceTypeCode"] = currRow["ServiceTypeCode"].ToString().Trim();
						row["InsuranceTypeCode"] = currRow["InsuranceTypeCode"].ToString().Trim();
						row["PlanCoverageDescription"] = currRow["PlanCoverageDescription"].ToString().Trim();
					}
					row["EligibilityStatus"] = "A";
					row["CoverageLevel"] = currRow["CoverageLevel"].ToString().Trim();
					// The coinsurance value goes into BenefitPercent through the same money
					// conversion as the amounts, and BenefitAmount is set to null so that EB
					// writes an empty amount position.
					row["BenefitPercent"] = ConvertToMoney(currRow["CoInsuranceInNetwork"].ToString().Trim());
					row["BenefitAmount"] = System.DBNull.Value;
					row["BenefitsInPlanNetwork"] = "Y";

					if (blnCreateRow)
					{
						dtBenefits.Rows.InsertAt(row, i + 1);
						i++;
						listCount += 1;
					}
				}

				if (!string.IsNullOrEmpty(currRow["CoInsuranceOutNetwork"].ToString()))
				{
					if (blnCreateRow)
					{
						row = dtBenefits.NewRow();
						row["PlanName"] = currRow["PlanName"].ToString().Trim();
						row["ServiceTypeCode"] = currRow["ServiceTypeCode"].ToString().Trim();
						row["InsuranceTypeCode"] = currRow["InsuranceTypeCode"].ToString().Trim();
						row["PlanCoverageDescription"] = currRow["PlanCoverageDescription"].ToString().Trim();
					}
					row["EligibilityStatus"] = "A";
					row["CoverageLevel"] = currRow["CoverageLevel"].ToString().Trim();
					row["BenefitPercent"] = ConvertToMoney(currRow["CoInsuranceOutNetwork"].ToString().Trim());
					row["BenefitAmount"] = System.DBNull.Value;
					row["BenefitsInPlanNetwork"] = "N";

					if (blnCreateRow)
					{
						dtBenefits.Rows.InsertAt(row, i + 1);
						i++;
						listCount += 1;
					}
				}
			}
		}

		/// <summary>
		/// Trims ChES characters from both ends. Only text longer than Length is kept: it gets ST
		/// appended and the segment counter goes up by one. Shorter text becomes an empty string
		/// and is not counted. For example, with Length 5 a trimmed result of five characters is
		/// dropped, while one of six is kept.
		/// </summary>
		protected string TrimSegment(string Instring, int Length)
		{
			string Outstring = Instring.Trim(ChES);
			if (Outstring.Length > Length)
			{
				Outstring += ST;
				_lngSegmentCounter++;
			}
			else
			{
				Outstring = "";
			}
			return Outstring;
		}

		private static void AddParameter(DbCommand cmd, string name, object value)
		{
			DbParameter parameter = cmd.CreateParameter();
			parameter.ParameterName = name;
			// A null value is sent as DBNull.Value, because a provider parameter cannot carry a C#
			// null.
			parameter.Value = value ?? DBNull.Value;
			cmd.Parameters.Add(parameter);
		}

		private string ConvertToMoney(string Value)
		{
			// Formats the value with DynamicArray.OconvStr using the conversion code N-EDI; every
			// amount and percent written by the two money converters goes through here.
			Value = DynamicArray.OconvStr(Value, "N-EDI");
			return Value;
		}
	}
}
