/*
 * Checks that ValidateDataBeforeSave, run against a table that is not in the database, marks the
 * row Failed and writes the database's error into the named message column.
 */
using System.Data;
using EDI_Exchange.Classes;
using Security.Tests.Database;
using Xunit;

namespace Security.Tests.EdiExchange
{
    public class ImportValidationTests
    {
        /// <summary>Rows checked against a table that the database lacks are failed with the database's error.</summary>
        [Fact]
        public void RowsThatTheChecksCannotReachAreFailed()
        {
            using (new ExchangeSettings())
            using (new MariaDbSettings())
            {
                var rows = new DataTable();
                rows.Columns.Add("TRADING_PARTNER");
                rows.Rows.Add("IMPORTTP");

                var sql = new SqlToArrayExchange();
                // The last two arguments name the columns the method writes into. The table lacks
                // them beforehand, and the asserts index them afterwards, so the method must have
                // added them.
                sql.ValidateDataBeforeSave(rows, "IMPORT_NO_SUCH_TABLE", "ErrorMessage", "Status");
                sql.CloseConnection();

                Assert.Equal("Failed", rows.Rows[0]["Status"]);
                // The check ignores case, since the table name in the error text need not keep the
                // case it was given in.
                Assert.Contains("IMPORT_NO_SUCH_TABLE", rows.Rows[0]["ErrorMessage"].ToString(), System.StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
