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
    }
}
