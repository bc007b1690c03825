using DynamicArrayNamespace;
using EDI_Exchange.Classes;
using Security.Tests.Database;
using Xunit;

namespace Security.Tests.EdiExchange
{
    public class TransLogTests
    {
        [Fact]
        public void TheProcessingOfA271IsLoggedWithItsImplementationVersion()
        {
            using (new ExchangeSettings())
            using (var settings = new MariaDbSettings("TRANS_LOG", "TRANS_LOG_ERRORS"))
            {
                var db = settings.CreateTables("TransLog", "TransLogErrors");
                // the entry ComplianceCheck.WriteProcessingInTransLog makes of a processed file
                var record = new DynamicArray();
                record.Field(1).StringValue = "271";
                record.Field(9).StringValue = "LOGGINGTP";
                record.Field(19).StringValue = "005010X279A1";
                record.Field(20).StringValue = "True";

                var sql = new SqlToArrayExchange();
                Assert.True(sql.WriteInTransLog("LOGGINGTP*answer.271", record, null, true));
                // written again with the values it holds, as by a second file of the partner in one run
                Assert.True(sql.WriteInTransLog("LOGGINGTP*answer.271", record, null, true));
                sql.CloseConnection();

                Assert.Equal("005010X279A1", db.GetData("SELECT EDIVersion FROM TRANS_LOG WHERE ID = 'LOGGINGTP*answer.271'").Rows[0][0]);
                db.CloseConnection();
            }
        }

        /// <summary>
        /// A send is logged in a SEND_LOG without the optional group control number column, and a failed send is
        /// marked as not sent.
        /// </summary>
        [Fact]
        public void ASendIsLoggedWithoutTheOptionalGroupControlNumberAndAFailedSendIsMarkedSo()
        {
            using (new ExchangeSettings())
            using (var settings = new MariaDbSettings("SEND_LOG"))
            {
                var db = settings.CreateTables("SendLog");
                db.ExecuteCommand("ALTER TABLE SEND_LOG DROP COLUMN GROUP_CTRL_NO");
                // the entry SendFile makes of a file sent to the partner
                var record = new DynamicArray();
                record.Field(1).StringValue = "LOGGINGTP";
                record.Field(2).StringValue = "271";
                record.Field(5).StringValue = "sent.271";
                record.Field(12).StringValue = "913131";

                var sql = new SqlToArrayExchange();
                Assert.True(sql.WriteInSendLog("LOGGINGTP*sent.271", record));
                sql.CloseConnection();
                new SendLog(new RecordingLog()).UpdateAfterSend("LOGGINGTP*sent.271", "FTP", false);

                Assert.Equal("0|FTP", string.Join("|", db.GetData("SELECT SendOK, SENDMETHOD FROM SEND_LOG WHERE ID = 'LOGGINGTP*sent.271'").Rows[0].ItemArray));
                db.CloseConnection();
            }
        }
    }
}
