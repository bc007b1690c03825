/*
 * Tests how exchange file names are built. It covers the default outgoing name made from an id,
 * the date, the transaction type, the version and the partner; a partner's custom scheme, chosen
 * by transaction type; and the dated subfolder that a registry setting switches off.
 * ExchangeSettings writes the licence and the settings the naming code reads, and puts them back
 * on Dispose.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using EDI_Exchange.Classes;
using EDI_Exchange.Classes.FileNames;
using HIPAAUtilities;
using HIPAAUtilities.CreateFiles;
using Xunit;

namespace Security.Tests.EdiExchange
{
    public class FileNamingTests
    {
        /// <summary>
        /// Holds only the values the naming code reads for an outgoing file.
        /// </summary>
        private sealed class OutgoingString : ICreateString
        {
            public string TradingPartnerID { get; set; }
            public DateTime DateToUse { get; set; }
            public EDIVersion FileVersion { get; set; }
            public string InterchangeID { get; set; }
        }

        [Fact]
        public void OutgoingFileIsNamedFromIdDateTypeVersionAndPartner()
        {
            using (var settings = new ExchangeSettings())
            {
                settings.License();
                settings["EdiExchangeChecked"] = "True";
                var createStr = new OutgoingString { TradingPartnerID = "PARTNERTP", DateToUse = new DateTime(2024, 12, 9), FileVersion = EDIVersion.Version5010, InterchangeID = "000000001" };
                // The last argument is the folder that the full FileName is rooted in.
                var creator = new FileNameCreator("270", "", "", settings.Root);

                Assert.True(creator.GetDefaultFileName("F1", "", createStr, null, null));
                // The six digits between date and type are not fixed by the inputs, so they are
                // matched by pattern.
                Assert.Matches(new Regex(@"^F1_20241209_\d{6}_270_5010_PARTNERTP\.270$"), creator.ShortFileName);
                Assert.Equal(Path.Combine(settings.Root, creator.ShortFileName), creator.FileName);

                createStr.FileVersion = EDIVersion.OriginalVersion;
                // With an empty prefix and no extension the name is bare, and OriginalVersion
                // shows as 4010.
                Assert.Matches(new Regex(@"^20241209_\d{6}_270_4010_PARTNERTP$"), creator.CreateFileName("", null, null, createStr, "270"));
            }
        }

        [Fact]
        public void PartnersCustomSchemeReadsItsTypesSlotAndDateFoldersFollowTheSetting()
        {
            var partner = new TradingPartnerUtility();
            partner.EdiIdentification.ReceiverID = "PARTNERTP";
            // one slot per type in the order 837;835;834;820;278;277;276;271;270: 271 is the eighth
            partner.Folders.CustomFileNames = "D;;;;;;;D:TPID:FT:TID:OFN;Y";
            var date = new DateTime(2010, 8, 20);

            // Each colon-separated code in the slot adds one underscore-joined part. The original
            // name in.270.x12 comes out as in_270.
            Assert.Equal("20100820_PARTNERTP_271_000000007_in_270", CustomFileNaming.GetDefaultNameFor(partner, null, "271", date, "5010", "", "000000007", "in.270.x12"));
            // The 835 slot is empty and 999 has no slot, so neither gets a custom name.
            Assert.Equal("", CustomFileNaming.GetDefaultNameFor(partner, null, "835", date, "5010", "", "1"));
            Assert.Equal("", CustomFileNaming.GetDefaultNameFor(partner, null, "999", date, "5010", "", "1"));

            using (var settings = new ExchangeSettings())
            {
                settings["DoNotHashFilesAccrossFolders"] = "False";
                // The expected path uses the same MMM format, so the month name matches under any
                // culture. Set to True, the setting gives no dated folder.
                Assert.Equal(Path.Combine("2010", date.ToString("MMM"), "20"), EDI_Exchange.Classes.EdiExchange.GetDirectoryPathByDate(date));
                settings["DoNotHashFilesAccrossFolders"] = "True";
                Assert.Equal("", EDI_Exchange.Classes.EdiExchange.GetDirectoryPathByDate(date));
            }
        }
    }
}
