/*
 * Tests DatabaseUtil on connections configured through MariaDbSettings. The tests cover reading
 * back the id of a row inserted through a data adapter, comparing a table with its CREATE TABLE
 * script, and building a whole-day date filter. They also check choosing the connection class from
 * the saved database type and reporting a server that cannot be reached. Most tests close their
 * DatabaseUtil in a finally block so a failed assertion still releases the connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.IO;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using HIPAAUtilities.dbCompare;
using Xunit;

namespace Security.Tests.Database
{
    public class DatabaseUtilTests
    {
        [Fact]
        public void GetLastIdGivesTheRowJustInsertedThroughTheAdapter()
        {
            using (var settings = new MariaDbSettings("TRANS_LOG_ERRORS"))
            {
                DatabaseUtil db = settings.CreateTables("TransLogErrors");
                try
                {
                    // WHERE 1=0 returns no rows; the select only gives the command builder and
                    // FillSchema the column list.
                    DbDataAdapter adapter = db.provider.CreateDataAdapter();
                    adapter.SelectCommand = db.CurrentConnection.CreateCommand();
                    adapter.SelectCommand.CommandText = "SELECT " + db.GetAllFields(new Dictionary<string, string> { { "Id", "TRANS_LOG_ID" } }, "ID") +
                                                        " FROM TRANS_LOG_ERRORS WHERE 1=0";
                    DbCommandBuilder builder = db.provider.CreateCommandBuilder();
                    builder.DataAdapter = adapter;
                    adapter.InsertCommand = builder.GetInsertCommand();
                    var table = new DataTable();
                    adapter.FillSchema(table, SchemaType.Mapped);

                    var ids = new List<string>();
                    foreach (string logId in new[] { "TP1*a.x12", "TP1*b.x12" })
                    {
                        DataRow row = table.NewRow();
                        row["TRANS_LOG_ID"] = logId;
                        table.Rows.Add(row);
                        // Update inserts the single added row; clearing the rows afterwards keeps
                        // the next Update from sending it again.
                        adapter.Update(table);
                        table.Rows.Clear();
                        // GetLastID is told whether FillSchema found a primary key, and the id it
                        // returns must select back the TRANS_LOG_ID just inserted.
                        string id = db.GetLastID(table.PrimaryKey.Length != 0, "TRANS_LOG_ERRORS");
                        Assert.Equal(logId, db.GetData("SELECT TRANS_LOG_ID FROM TRANS_LOG_ERRORS WHERE ID=" + id).Rows[0][0]);
                        ids.Add(id);
                    }
                    Assert.NotEqual(ids[0], ids[1]);
                    // After two inserts the overload naming the ID column must give the second id,
                    // and a missing table must give an empty string.
                    Assert.Equal(ids[1], db.GetLastID(false, "TRANS_LOG_ERRORS", "ID"));
                    Assert.Equal("", db.GetLastID(false, "NO_SUCH_TABLE"));
                }
                finally
                {
                    db.CloseConnection();
                }
            }
        }

        /// <summary>The compare of a table with its script, written with the "(" on the line after CREATE TABLE.</summary>
        [Fact]
        public void ComparingATableWithItsScriptOffersTheMissingColumn()
        {
            using (var settings = new MariaDbSettings("COMPARED_TABLE"))
            using (var watcher = new Master999.DialogWatcher())
            {
                DatabaseUtil db = settings.CreateTables();
                string script = Path.Combine(Path.GetTempPath(), "COMPARED_TABLE_MySQL.sql");
                try
                {
                    // The table starts with ID only while the script also declares Note, so the
                    // compare has exactly one column to add.
                    db.ExecuteCommand("CREATE TABLE COMPARED_TABLE (`ID` int NOT NULL)");
                    File.WriteAllText(script, "CREATE TABLE COMPARED_TABLE\r\n(\r\n    `ID` int NOT NULL,\r\n    `Note` varchar(20) NULL\r\n)\r\n");

                    new DbCompare { dbConnection = db.CurrentConnection }.CompareTableWithScript(script, false, true, false, false);

                    // The script's "`Note` varchar(20) NULL" is expected to come out in the ALTER
                    // text as "ADD COLUMN `Note` varchar(20) DEFAULT NULL".
                    Assert.Contains(watcher.Seen, s => s.StartsWith("FrmAlterTable") && s.Contains("Alter Table COMPARED_TABLE\r\n\tADD COLUMN `Note` varchar(20) DEFAULT NULL"));
                }
                finally
                {
                    // The script is written to the temp folder, so it is deleted whether or not
                    // the compare succeeded.
                    File.Delete(script);
                    db.CloseConnection();
                }
            }
        }

        [Fact]
        public void DatePeriodTakesWholeDaysFromFirstToLast()
        {
            using (var settings = new MariaDbSettings("TRANS_LOG"))
            {
                DatabaseUtil db = settings.CreateTables("TransLog");
                try
                {
                    db.ExecuteCommand("INSERT INTO TRANS_LOG (ID, ProcessStartDateTime) VALUES " +
                                      "('before', '2024-11-30 23:59:59'), ('first', '2024-12-01 00:00:00'), " +
                                      "('last', '2024-12-03 23:30:00'), ('after', '2024-12-04 00:00:00')", true);

                    // The bounds fall mid-afternoon on the first day and in the morning on the
                    // last. Yet 'first' at midnight and 'last' at 23:30 must match, while the row
                    // a second before and the one at the following midnight must not. The period
                    // runs from the start of the first day up to the start of the day after the
                    // last.
                    string where = db.DatePeriod("ProcessStartDateTime", new DateTime(2024, 12, 1, 15, 0, 0), new DateTime(2024, 12, 3, 8, 0, 0));
                    // ORDER BY ID sorts 'first' before 'last', which the index checks below rely
                    // on.
                    DataTable rows = db.GetData("SELECT ID FROM TRANS_LOG WHERE " + where + " ORDER BY ID");

                    Assert.Equal(2, rows.Rows.Count);
                    Assert.Equal("first", rows.Rows[0]["ID"]);
                    Assert.Equal("last", rows.Rows[1]["ID"]);
                }
                finally
                {
                    db.CloseConnection();
                }
            }
        }

        [Fact]
        public void TheSavedTypeChoosesTheConnectionKind()
        {
            using (var settings = new MariaDbSettings())
            {
                // GetDbTypes maps each kind name to the value saved under Type. Each ODBC kind
                // must yield an open OdbcConnection, with IsOracle true only for ODBC_Oracle.
                Dictionary<string, string> types = DatabaseUtil.GetDbTypes(true, true, true);
                foreach (string kind in new[] { "ODBC", "ODBC_Oracle", "ODBC_Db2" })
                {
                    settings["Type"] = types[kind];
                    var db = new DatabaseUtil(true, false, false);
                    var log = new RecordingLog();

                    // The recorded errors become the failure message, so a failed open shows its
                    // cause.
                    Assert.True(db.OpenDataConnectionWithOracle(log), string.Join(Environment.NewLine, log.Errors));
                    Assert.IsType<OdbcConnection>(db.CurrentConnection);
                    Assert.Equal(ConnectionState.Open, db.CurrentConnection.State);
                    Assert.Equal(kind == "ODBC_Oracle", db.IsOracle);
                    db.CloseConnection();
                    Assert.Equal(ConnectionState.Closed, db.CurrentConnection.State);
                }

                // With Type cleared, OpenSQLConnection is expected to throw ArgumentException.
                settings["Type"] = "";
                Assert.Throws<ArgumentException>(() => new DatabaseUtil(true, false, false).OpenSQLConnection(DatabaseSettings.GetCommonDatabaseSettings("")));
            }
        }

        [Fact]
        public void AnUnreachableServerIsLoggedAndGivesFalse()
        {
            using (var settings = new MariaDbSettings())
            {
                // With a DSN that does not exist, the open must return false, log exactly one
                // error and leave CurrentConnection null. OpenSQLConnection lets the DbException
                // through, and BulkWrite with one item in RealTimeLogItems reports false.
                settings["DSN"] = "NoSuchSecurityDsn";
                var db = new DatabaseUtil(true, false, false);
                var log = new RecordingLog();

                Assert.False(db.OpenDataConnectionWithOracle(log));
                Assert.Single(log.Errors);
                Assert.Null(db.CurrentConnection);
                Assert.ThrowsAny<DbException>(() => db.OpenSQLConnection(DatabaseSettings.GetCommonDatabaseSettings("")));
                Assert.False(new DBHelper(DatabaseSettings.GetCommonDatabaseSettings("")) { RealTimeLogItems = { new RealTimeLogItem() } }.BulkWrite());

                // After Unset the failure is a missing configuration rather than a failed connect,
                // reported as the single error below.
                MariaDbSettings.Unset();
                log.Errors.Clear();
                Assert.False(db.OpenDataConnectionWithOracle(log));
                Assert.Equal("You need to configure the connection to database first (menu item Connection and Data Fields)!", Assert.Single(log.Errors));
            }
        }
    }
}
