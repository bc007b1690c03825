/*
 * Describes how one column maps to a database name, with a fixed default, a one-argument value
 * function, or a two-argument function that also takes a second column. Every constructor chains
 * to the three-argument one, which sets DependsOnColumnNo to -1 so no dependency is recorded
 * unless a later constructor body sets it.
 */
using System;


namespace HIPAAEligibilityResponder
{
    class Mapping
    {
        public string DbName { get; }

        public string DefaultValue { get; private set; }

        public int ColumnNo { get; set; }

        public int DependsOnColumnNo { get; set; }

        public Func<string, string> GetCurrentValue { get; private set; }

        public Func<string, string, string> GetCurrentValueDep { get; private set; }

        /// <summary>
        /// Starts true; only the dependent-function constructor can set it otherwise.
        /// </summary>
        public bool NeedValue { get; set; } = true;

        public Mapping(int colNo, string dbName) : this(colNo, dbName, "")
        {

        }
        public Mapping(int colNo, string dbName, Func<string, string> getValue) : this(colNo, dbName, "")
        {
            this.GetCurrentValue = getValue;
        }
        public Mapping(int colNo, string dbName, int depColNo, bool needValue, Func<string, string, string> getValue) : this(colNo, dbName, "")
        {
            this.GetCurrentValueDep = getValue;
            this.DependsOnColumnNo = depColNo;
            this.NeedValue = needValue;
        }

        /// <summary>
        /// Argument order differs from the others: ColumnNo becomes -1 and colNo is stored as the
        /// dependency column instead.
        /// </summary>
        public Mapping(string dbName, string defaultValue, int colNo) : this(-1, dbName, defaultValue)
        {
            this.DependsOnColumnNo = colNo;
        }
        public Mapping(int colNo, string dbName, string defaultValue)
        {
            this.ColumnNo = colNo;
            this.DbName = dbName;
            this.DefaultValue = defaultValue;
            this.DependsOnColumnNo = -1;
        }
    }
}
