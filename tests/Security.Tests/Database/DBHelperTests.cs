/*
 * Tests DBHelper's log reads and writes against tables set up by MariaDbSettings. One test saves
 * real-time log texts, writes them with BulkWrite and searches them back by payload id as HTML.
 * The other inserts TRANS_LOG rows directly and reads them filtered by partner or type, and in
 * slices. Each test creates its table, closes the DatabaseUtil that made it, then builds a
 * DBHelper from the common database settings.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Net;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using Xunit;

namespace Security.Tests.Database
{
    public class DBHelperTests
    {
        [Fact]
        public void RealTimeLogIsWrittenInBulkAndReadBackByPayload()
        {
            using (var settings = new MariaDbSettings("RealTime_Log"))
            {
                // The DatabaseUtil returned by CreateTables is only needed to make the table, so
                // its connection is closed at once.
                settings.CreateTables("RealTime_Log").CloseConnection();
                var helper = new DBHelper(DatabaseSettings.GetCommonDatabaseSettings(""));
                // The text mixes double quotes, a backslash, a percent sign and an apostrophe, so
                // the stored value and its HTML encoding below are both put to the test.
                const string text = "Read \"in\\270.x12\" at 10% of O'Neil's batch";

                Assert.True(helper.SaveToRealTimeLog("PAY-1", "Parser", text));
                Assert.True(helper.SaveToRealTimeLog("PAY-2", "Parser", "other payload"));
                // a long text is cut to its last 3000 characters, here next to a quote
                Assert.True(helper.SaveToRealTimeLog("PAY-3", "Parser", "'Payload' " + new string('x', 2989)));
                // An id holding a quote followed by SQL text, and an empty id, are both expected
                // to be refused with false.
                Assert.False(helper.SaveToRealTimeLog("PAY-1'; DROP TABLE RealTime_Log; --", "Parser", "refused"));
                Assert.False(helper.SaveToRealTimeLog("", "Parser", "no payload"));
                Assert.True(helper.BulkWrite());
                Assert.Empty(helper.RealTimeLogItems);

                string html = helper.SearchRealTimeLogHtml("PAY-1");
                // The search returns HTML, so the saved text must appear HTML-encoded, and the
                // PAY-1 search must not pick up the PAY-2 row.
                Assert.Contains(WebUtility.HtmlEncode(text), html);
                Assert.DoesNotContain("other payload", html);
                Assert.Contains("other payload", helper.SearchRealTimeLogHtml("PAY-2"));
                Assert.Contains("Payload", helper.SearchRealTimeLogHtml("PAY-3"));
            }
        }

        [Fact]
        public void TransLogIsFilteredByPartnerAndTypeAndPaged()
        {
            using (var settings = new MariaDbSettings("TRANS_LOG"))
            {
                DatabaseUtil db = settings.CreateTables("TransLog");
                // AddTransLog gives every row the same PROCESS_TIME, so order depends on
                // PROCESS_DATE alone: PAY-C is latest, then PAY-D, PAY-B, PAY-A.
                AddTransLog(db, "TP1*a.x12", "PAY-A", "TP1", new DateTime(2024, 11, 30), "999");
                AddTransLog(db, "TP1*b.x12", "PAY-B", "TP1", new DateTime(2024, 12, 1), "999");
                AddTransLog(db, "TP1*c.x12", "PAY-C", "TP1", new DateTime(2024, 12, 9), "270");
                AddTransLog(db, "TP2*d.x12", "PAY-D", "TP2", new DateTime(2024, 12, 5), "270");
                db.CloseConnection();
                var helper = new DBHelper(DatabaseSettings.GetCommonDatabaseSettings(""));

                DataTable partner = helper.GetTransLogDataTable(null, "TP1", null, null, null, null, null, null);
                Assert.Equal(new[] { "PAY-C", "PAY-B", "PAY-A" }, PayloadIds(partner));

                // Unfiltered, newest first, the rows are PAY-C, PAY-D, PAY-B, PAY-A; the expected
                // PAY-D and PAY-B are what is left after skipping one row and taking two.
                DataTable secondPage = helper.GetTransLogDataTable(null, null, null, null, null, null, 1, 2);
                Assert.Equal(new[] { "PAY-D", "PAY-B" }, PayloadIds(secondPage));

                // Only a and b carry type 999, so PAY-C (type 270) must not be listed.
                string html = helper.SearchTransLogHtml(null, null, "999", null, null, null);
                Assert.Contains("TP1*b.x12", html);
                Assert.Contains("TP1*a.x12", html);
                Assert.DoesNotContain("PAY-C", html);
            }
        }

        private static void AddTransLog(DatabaseUtil db, string id, string payloadId, string partner, DateTime processDate, string type)
        {
            using (DbCommand command = db.CurrentConnection.CreateCommand())
            {
                // The ? placeholders are positional, so the values below must keep the order of
                // the column list.
                command.CommandText = "INSERT INTO TRANS_LOG (ID, PayloadID, TRADING_PARTNER, TRANSACTION_TYPE, PROCESS_DATE, PROCESS_TIME) VALUES (?, ?, ?, ?, ?, ?)";
                foreach (object value in new object[] { id, payloadId, partner, type, processDate, new TimeSpan(10, 30, 0) })
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.Value = value;
                    command.Parameters.Add(parameter);
                }
                command.ExecuteNonQuery();
            }
        }

        private static string[] PayloadIds(DataTable table)
        {
            var ids = new string[table.Rows.Count];
            for (int i = 0; i < ids.Length; i++)
                ids[i] = table.Rows[i]["PayloadID"].ToString();
            return ids;
        }
    }
}
