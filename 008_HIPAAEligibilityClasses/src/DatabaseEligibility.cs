/*
 * Wraps DatabaseUtil for eligibility work. It opens the connection through the base Oracle-aware
 * method with the eligibility log, and resolves table names from registry keys. For a select
 * query, it builds a DbDataAdapter with generated insert and update commands and a schema-filled
 * DataTable. A static map from request header field to column is shared by IfKeyInDict and
 * GetValue. GetValue does not load that map, so LoadCollections or IfKeyInDict must run before it.
 */
using DynamicArrayNamespace;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace HIPAAEligibility.Classes
{
    public class DatabaseEligibility : DatabaseUtil
    {
        public DatabaseEligibility() : base(true, false, false) { }
        public override bool OpenDataConnection(bool closeConnection = false)
        {
            return base.OpenDataConnectionWithOracle(LogEligibility.Instance, closeConnection);
        }
        /// <summary>
        /// tableName is always assigned. The method returns false and logs an error naming
        /// tableDescription only when the registry value is an empty string.
        /// </summary>
        public bool CheckTableName(out string tableName, string registryKey, string tableDescription)
        {
            RegistryEligibility reg = RegistryEligibility.GetRegistryWrapper();
            tableName = reg.RegistryValue(registryKey);
            if (tableName == string.Empty)
            {
                LogEligibility.Instance.ErrorMessage(string.Format("Write to database: Name of {0} table is not set!", tableDescription));
                return false;
            }
            return true;
        }



        #region Dictionaries - Request

        public static Dictionary<string, string> mDictEligRequestHeaderTable;
        public static Dictionary<string, string> mDictEligRequestDetailTable;

        public static void LoadCollections()
        {
            mDictEligRequestHeaderTable = new Dictionary<string, string>();
            LoadDictionary("EligRequestHeaderFields", mDictEligRequestHeaderTable, false);
            mDictEligRequestDetailTable = new Dictionary<string, string>();
            LoadDictionary("EligRequestDetailFields", mDictEligRequestDetailTable, false);
        }
        /// <summary>
        /// Loads both maps on first use, then returns the mapped column with add appended. For
        /// example, a key mapped to "MEMBER_ID" with add ", " gives "MEMBER_ID, ". A key that is
        /// not in the map gives an empty string.
        /// </summary>
        public static string IfKeyInDict(string key, string add)
        {
            if (mDictEligRequestHeaderTable == null) LoadCollections();
            if (mDictEligRequestHeaderTable != null && mDictEligRequestHeaderTable.ContainsKey(key))
                return mDictEligRequestHeaderTable[key] + add;
            return "";
        }
        #endregion


        /// <summary>
        /// The command builder derives INSERT and UPDATE from queryString. FillSchema runs before
        /// Fill, so the table carries column types and keys before the existing rows arrive. On any
        /// failure the method logs and returns false, and adapter may already be set while table is
        /// still null.
        /// </summary>
        protected bool FillDataTableWithInsertCommand(out DbDataAdapter adapter, out DataTable table, string queryString)
        {
            adapter = null;
            table = null;
            try
            {
                DbCommand selectCommand = provider.CreateCommand();
                if (selectCommand == null)
                {
                    LogEligibility.Instance.ErrorMessage("Write to database: Can't get the DbCommand object");
                    return false;
                }
                selectCommand.CommandText = queryString;
                selectCommand.Connection = CurrentConnection;

                adapter = provider.CreateDataAdapter();
                if (adapter == null)
                {
                    LogEligibility.Instance.ErrorMessage("Write to database: Can't get the Data Adapter object");
                    return false;
                }
                adapter.SelectCommand = selectCommand;

                DbCommandBuilder commandBuilder = provider.CreateCommandBuilder();
                if (commandBuilder == null)
                {
                    LogEligibility.Instance.ErrorMessage("Write to database: Can't get the Builder object");
                    return false;
                }
                commandBuilder.DataAdapter = adapter;
                adapter.InsertCommand = commandBuilder.GetInsertCommand();
                adapter.UpdateCommand = commandBuilder.GetUpdateCommand();
                table = new System.Data.DataTable();
                adapter.FillSchema(table, SchemaType.Mapped);
                adapter.Fill(table);
                // Only the select command is disposed here; the adapter and table pass to the
                // caller.
                selectCommand.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// Maps the field to a column through the header map, then checks that the row's table has
        /// that column. A miss at either step returns an empty string, and a DBNull value also
        /// yields an empty string through ToString.
        /// </summary>
        public string GetValue(DataRow row, string field)
        {
            if (!mDictEligRequestHeaderTable.ContainsKey(field))
                return "";

            string dbField = mDictEligRequestHeaderTable[field];
            if (!row.Table.Columns.Contains(dbField)) 
                return "";

            return row[dbField].ToString();
        }
    }
}
