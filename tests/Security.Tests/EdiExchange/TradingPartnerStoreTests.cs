/*
 * Saves a trading partner through the TradingPartner store and changes it through two separate
 * stores. It then reads the partner back with the same SendMethod = 'FTP' query the FTP scanner
 * uses, and deletes it. Any missing tables are created first inside MariaDbSettings.
 */
using System.Linq;
using EDI_Exchange;
using EDI_Exchange.Classes;
using HIPAAUtilities;
using Security.Tests.Database;
using Xunit;

namespace Security.Tests.EdiExchange
{
    public class TradingPartnerStoreTests
    {
        [Fact]
        public void PartnerSavedAndChangedIsReadBackByTheFtpScannersQueryAndDeleted()
        {
            // The same name is passed twice. Each result pairs a table name, which feeds
            // MariaDbSettings, with a script name, which feeds CreateTables.
            string[][] missing = ExchangeSettings.MissingTables(new[] { "TradingPartner", "TradingPartner" });
            using (var settings = new MariaDbSettings(missing.Select(table => table[0]).ToArray()))
            {
                settings.CreateTables(missing.Select(table => table[1]).ToArray()).CloseConnection();
                var partner = new TradingPartnerUtility { Name = "Partner Payer", SendMethod = "FTP", Status = "Test only" };
                partner.EdiIdentification.ReceiverID = "PARTNERTP";
                partner.EdiIdentification.ReceiverIDQualifier = "ZZ";
                partner.RemoteFTP.FTP = "127.0.0.1";
                partner.RemoteFTP.Port = "2121";
                partner.RemoteFTP.InboxFolder = "270|in270";
                partner.Folders.ProcessedFolder = "PARTNERTP";

                using (var store = new TradingPartner(DatabaseSettings.GetCommonDatabaseSettings("")))
                {
                    // The static isNew flag is set before each store writes a partner that has not
                    // been saved yet.
                    FrmTradingPartner.isNew = true;
                    Assert.True(store.WriteTradingPartner(partner));
                    partner.RemoteFTP.Put = "put";
                    Assert.True(store.WriteTradingPartner(partner));
                    // the lookup the jobs use answers only while the EDI Exchange licence is valid
                    Assert.Null(store.GetTradingPartner("PARTNERTP"));
                }
                // one store that adds a partner and then changes another one saved before
                var added = new TradingPartnerUtility { Name = "Added Payer", SendMethod = "Email", Status = "Test only" };
                added.EdiIdentification.ReceiverID = "PARTNERTP2";
                using (new Master999.DialogWatcher())
                using (var store = new TradingPartner(DatabaseSettings.GetCommonDatabaseSettings("")))
                {
                    FrmTradingPartner.isNew = true;
                    Assert.True(store.WriteTradingPartner(added));
                    // Put changes from "put" to "out" through the second store, and the read-back
                    // expects "out", so this store's update must reach the row saved earlier.
                    partner.RemoteFTP.Put = "out";
                    Assert.True(store.WriteTradingPartner(partner));
                    Assert.True(store.Delete("PARTNERTP2"));
                }

                var sql = new SqlToArrayExchange();
                var ftpPartners = sql.ReadTradingPartnerFromQuery("SELECT * FROM TradingPartner WHERE SendMethod = 'FTP'");
                sql.CloseConnection();
                // The query's result is keyed by the ReceiverID, here PARTNERTP.
                TradingPartnerUtility read = ftpPartners["PARTNERTP"];
                // The name was saved as "Partner Payer" and reads back upper-cased.
                Assert.Equal("PARTNER PAYER", read.Name);
                Assert.Equal("ZZ", read.EdiIdentification.ReceiverIDQualifier);
                Assert.Equal("127.0.0.1", read.RemoteFTP.FTP);
                Assert.Equal("2121", read.RemoteFTP.Port);
                Assert.Equal("270|in270", read.RemoteFTP.InboxFolder);
                Assert.Equal("out", read.RemoteFTP.Put);
                Assert.Equal("PARTNERTP", read.Folders.ProcessedFolder);
                Assert.Equal("Test only", read.Status);

                // Deleting through a fresh store must remove the partner from the same FTP query.
                using (var store = new TradingPartner(DatabaseSettings.GetCommonDatabaseSettings("")))
                    Assert.True(store.Delete("PARTNERTP"));
                sql = new SqlToArrayExchange();
                Assert.False(sql.ReadTradingPartnerFromQuery("SELECT * FROM TradingPartner WHERE SendMethod = 'FTP'").ContainsKey("PARTNERTP"));
                sql.CloseConnection();
            }
        }
    }
}
