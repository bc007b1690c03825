/*
 * Rewrites SELECT statements and maps column names for reading tables. AddIdAndOrderByToQuery
 * replaces * in the select list with the ID column and works with a list of sort fields that the
 * caller holds. It merges or adds an ORDER BY from that list and updates the list in place. The
 * two column helpers translate requested names through a dictionary and keep the ID column even
 * when the dictionary lacks it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace HIPAAUtilities.Database
{
    public static class SqlFieldsHelper
    {
        /// <summary>
        /// Returns false after logging when the query is blank or has no FROM or SELECT part;
        /// otherwise queryString is rewritten in place and true is returned.
        /// </summary>
        public static bool AddIdAndOrderByToQuery(LogUtil log, List<string> orderByList, ref string queryString, string idName = "ID")
        {
            // When the query already has its own ORDER BY, the list is emptied, so the ordering
            // block below is skipped and the query's clause stays as written.
            if (queryString.ToLower().Contains("order by"))
                orderByList.Clear();
            if (string.IsNullOrWhiteSpace(queryString))
            {
                log.ErrorMessage("Read from database: query is empty.");
                return false;
            }
            queryString = queryString.Replace(Environment.NewLine, " ");
            int fromIndex = queryString.ToUpper().IndexOf("FROM");
            // An index below 6 means FROM is missing (-1) or too early to follow SELECT and a
            // field, so the query is rejected.
            if (fromIndex < 6)
            {
                log.ErrorMessage("Read from database: query is not correct. Can't find FROM part");
                return false;
            }
            if (queryString.Contains("DISTINCT"))
            {
                //check if we include all fields of order by list
                string order = idName;
                foreach (string item in orderByList)
                {
                    // ASC and DESC are removed so only field names reach the select list. Example:
                    // idName ID with list [Name DESC] gives the replacement text ID, Name. It only
                    // takes effect where the select list has *.
                    string s = item.Replace("DESC", "").Replace("ASC", "").Trim();
                    if (s != order)
                        idName += ", " + s;
                }
            }
            // Only the text before FROM is searched, so SELECT * FROM T becomes SELECT ID FROM T.
            string includedFields = queryString.Substring(0, fromIndex).Replace("*", idName);
            if (!includedFields.ToUpper().Contains("SELECT"))
            {
                log.ErrorMessage("Read from database: query is not correct. Can't find SELECT part");
                return false;
            }
            queryString = includedFields + queryString.Substring(fromIndex);
            
            if (orderByList != null && orderByList.Count > 0)
            {
                // A query ordered by SENDERSAPPLICATIONCODE gets the list appended to its ORDER
                // BY, placed before any LIMIT, without merging the two.
                if (queryString.ToUpper().Contains("ORDER BY SENDERSAPPLICATIONCODE"))
                {
                    fromIndex = queryString.ToUpper().IndexOf(" LIMIT");
                    if (fromIndex < 0)
                        queryString += "," + GetComaSeparatedString(orderByList);
                    else
                        queryString = queryString.Insert(fromIndex, "," + GetComaSeparatedString(orderByList));
                    return true;
                }

                // Existing ORDER BY items are read token by token into the list; the text after
                // the clause is kept in theRestOfQuery and placed after the rebuilt list. Example:
                // list [ID] and ORDER BY Name DESC LIMIT 5 becomes ORDER BY ID, Name DESC LIMIT 5.
                fromIndex = queryString.ToUpper().IndexOf(" ORDER BY");
                if (fromIndex > 0)
                {
                    fromIndex += " ORDER BY".Length;
                    //check fields
                    string[] fieldsParts = queryString.Substring(fromIndex).Split(' ');
                    int len = fieldsParts.Length;
                    bool startTheCut = false;
                    string theRestOfQuery = "";
                    for (int i = 0; i < len; i++)
                    {
                        if (startTheCut)
                            theRestOfQuery += " " + fieldsParts[i];
                        else
                        {
                            string fld = fieldsParts[i];
                            if (string.IsNullOrWhiteSpace(fld))
                                continue;
                            if (fld.EndsWith(","))
                            {
                                var f = fld.Substring(0, fld.Length - 1);
                                if (!orderByList.Contains(f))
                                    orderByList.Add(f);
                                continue;
                            }
                            if (i < len - 1)
                            {
                                // A field followed by ASC or DESC is stored with its direction and
                                // replaces a plain entry for the same field at the same position;
                                // a comma on the direction means more items follow.
                                string next = fieldsParts[i + 1].TrimEnd(',', ' ').ToUpper();
                                if (next == "ASC" || next == "DESC")
                                {
                                    if (!orderByList.Contains(fld))
                                        orderByList.Add(fld + " " + next);
                                    else
                                    {
                                        int ind = orderByList.IndexOf(fld);
                                        orderByList.RemoveAt(ind);
                                        orderByList.Insert(ind, fld + " " + next);
                                    }
                                    ++i;
                                    startTheCut = !fieldsParts[i].Contains(',');
                                }
                                else
                                    startTheCut = true;
                            }
                            else
                            {
                                if (!orderByList.Contains(fld))
                                    orderByList.Add(fld);
                            }
                        }
                    }

                    queryString = queryString.Substring(0, fromIndex) + GetComaSeparatedString(orderByList) + theRestOfQuery;
                }
                else
                {
                    // Without an ORDER BY, one is added from the list, before LIMIT if present:
                    // list [ID] turns SELECT ID FROM T LIMIT 5 into SELECT ID FROM T ORDER BY ID
                    // LIMIT 5.
                    fromIndex = queryString.ToUpper().IndexOf(" LIMIT");
                    if (fromIndex < 0)
                        queryString += " ORDER BY" + GetComaSeparatedString(orderByList);
                    else
                        queryString = queryString.Insert(fromIndex, " ORDER BY" + GetComaSeparatedString(orderByList));
                }
            }
            return true;
        }

        /// <summary>
        /// Prefixes each item with a space and separates items with commas, e.g. [ID, Name DESC]
        /// gives " ID, Name DESC", so the result can follow ORDER BY or a comma directly; an empty
        /// list gives an empty string.
        /// </summary>
        private static string GetComaSeparatedString(List<string> list)
        {
            var sb = new StringBuilder();
            foreach (string field in list)
                sb.AppendFormat(" {0},", field);
            return sb.ToString().TrimEnd(',');
        }

        /// <summary>
        /// Maps each requested name through the dictionary and joins the results with commas in the
        /// order of columnNames; unknown names are dropped, except idColumn, which is kept
        /// unchanged.
        /// </summary>
        public static string ExistingColumnsString(Dictionary<string, string> tableDictionary,
            string[] columnNames, string idColumn = "ID")
        {
            if (tableDictionary == null)
                throw new ArgumentNullException("tableDictionary");
            if (columnNames == null)
                throw new ArgumentNullException("columnNames");
            var list = new List<string>(columnNames.Length);
            foreach (string v in columnNames)
            {
                if (tableDictionary.ContainsKey(v))
                    list.Add(tableDictionary[v]);
                else
                    if (v == idColumn)
                        list.Add(idColumn);
            }
            return string.Join(", ", list);
        }

        /// <summary>
        /// Like ExistingColumnsString, but returns a list, and each entry may carry a sort suffix:
        /// the first and second space-separated parts taken by StringFunc.Range are handled
        /// separately. The first part is mapped and the second is added back, so Name DESC with
        /// Name mapped to FullName gives FullName DESC.
        /// </summary>
        public static List<string> ExistingColumns(Dictionary<string, string> tableDictionary,
            string[] columnNames, string idColumn = "ID")
        {
            if (tableDictionary == null)
                throw new ArgumentNullException("tableDictionary");
            if (columnNames == null)
                throw new ArgumentNullException("columnNames");
            var list = new List<string>(columnNames.Length);
            foreach (string v in columnNames)
            {
                string s = StringFunc.Range(v, 1, " "),
                    p1 = StringFunc.Range(v, 2, " ");
                string order = "";
                if (!string.IsNullOrEmpty(p1))
                    order = " " + p1;
                if (tableDictionary.ContainsKey(s))
                    list.Add(tableDictionary[s] + order);
                else
                    if (s == idColumn)
                        list.Add(s + order);
            }
            return list;
        }
    }
}
