/*
 * Keeps a flag saying whether the current database type is one of two Oracle types, and while it
 * is set, swaps names sent through SQLSetupUtil.CheckName for their entries in a lookup filled by
 * the caller. The tree refresh callback runs only when that flag changes.
 */
using System;
using System.Collections.Generic;

namespace HIPAAUtilities.Database
{
    public class OracleSetupHelper
    {
        private readonly Dictionary<string, string> _oracleNames;
        public bool IsOracle;

        private readonly List<string> _dbOracle;

        public OracleSetupHelper(DatabaseUtil db, Action<Dictionary<string, string>> fillOracleNames)
        {
            _dbOracle = new List<string> { db.DatabaseTypes["ODBC_Oracle"], db.DatabaseTypes["Oracle"] };
            _oracleNames = new Dictionary<string, string>();
            fillOracleNames(_oracleNames);
            SQLSetupUtil.CheckName = CheckOracleName;
        }

        private string CheckOracleName(string text)
        {
            if ( IsOracle && _oracleNames.ContainsKey(text) )
                text = _oracleNames[text];
            return text;
        }

        public void CheckIfWeNeedToRefreshTree(string dbType, Action FillTreeViewAndCheck)
        {
            // Equal values mean the flag already matches dbType, so the tree is not rebuilt.
            if ( _dbOracle.Contains(dbType) == IsOracle )
                return;
            IsOracle = _dbOracle.Contains(dbType);
            FillTreeViewAndCheck();
        }
    }
}
