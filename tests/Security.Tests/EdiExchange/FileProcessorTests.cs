/*
 * Runs the exchange's inbox handling on real files and checks where they end up. A 270 from an
 * unknown partner and a non-EDI file both go to suspense, in different subfolders. An 835 split
 * into one file per transaction has each part closed with its own trailers. The first two tests
 * point the database settings at the test DSN through MariaDbSettings, and the exchange settings
 * and folders at a temporary root through ExchangeSettings. The using blocks dispose both in
 * reverse order, which undoes their settings and folders.
 */
using System.IO;
using EDI_Exchange.Classes;
using Security.Tests.Database;
using Xunit;

namespace Security.Tests.EdiExchange
{
    public class FileProcessorTests
    {
        /// <summary>
        /// A single eligibility request whose sender id, PARTNERUNK, is one the test saves no
        /// trading partner for, so the check cannot match it.
        /// </summary>
        private const string Eligibility270 = "ISA*00*          *00*          *ZZ*PARTNERUNK     *ZZ*RECEIVER       *241209*1200*^*00501*000000001*0*T*:~" +
            "GS*HS*PARTNERUNK*RECEIVER*20241209*1200*1*X*005010X279A1~ST*270*0001*005010X279A1~BHT*0022*13*REF1*20241209*1200~" +
            "HL*1**20*1~NM1*PR*2*PAYER*****PI*12345~HL*2*1*21*1~NM1*1P*2*CLINIC*****XX*1234567893~HL*3*2*22*0~" +
            "TRN*1*TRACE1*9877281234~NM1*IL*1*DOE*JOHN****MI*W123~DMG*D8*19800101~EQ*30~SE*12*0001~GE*1*1~IEA*1*000000001~";

        [Fact]
        public void UnknownPartnersFileIsSuspendedUnderItsTransactionType()
        {
            using (new MariaDbSettings())
            using (var settings = new ExchangeSettings())
            {
                settings.License();
                settings["EdiExchangeChecked"] = "True";
                settings["SearchForAnotherProgram"] = "False";
                string inbox = settings.Folder("Inbox");
                string suspense = settings.Folder("Suspense");
                settings.Folder("Outbox");
                settings.Folder("Processed");
                File.WriteAllText(Path.Combine(inbox, "partner-unknown.270"), Eligibility270);

                // FileProcessor.ScanFile first lists the SEF files embedded in the entry program, which a test host
                // lacks; this is the check it then runs on the file, named as the inbox scan names it
                string newFilePath;
                using (var check = new ComplianceCheck())
                    Assert.False(check.ProcessFileFromInboxManager(inbox + "\\partner-unknown.270", null, out newFilePath));

                // The returned path is compared as a string, so it is built with the same
                // backslash joins as the path passed in. The file lands in a folder named by its
                // transaction type.
                Assert.Equal(suspense + "\\270\\partner-unknown.270", newFilePath);
                Assert.True(File.Exists(Path.Combine(suspense, "270", "partner-unknown.270")));
                Assert.False(File.Exists(Path.Combine(inbox, "partner-unknown.270")));
            }
        }
        [Fact]
        public void CheckingAnUnrecognizedFileSuspendsItInTheSuspenseFolder()
        {
            using (new MariaDbSettings())
            using (var settings = new ExchangeSettings())
            {
                settings.License();
                settings["EdiExchangeChecked"] = "True";
                settings["SearchForAnotherProgram"] = "False";
                string inbox = settings.Folder("Inbox");
                string suspense = settings.Folder("Suspense");
                settings.Folder("Outbox");
                settings.Folder("Processed");
                File.WriteAllText(Path.Combine(inbox, "notes.txt"), "These notes are not EDI data.");

                // the Inbox manager's Check of one file: a check-only run
                using (var check = new ComplianceCheck())
                    Assert.False(check.JustCheckFile(inbox + "\\notes.txt", null));

                // Unlike the 270, a file with no EDI content is filed under SuspendedFiles\Other,
                // not under a transaction-type folder.
                Assert.True(File.Exists(Path.Combine(suspense, "SuspendedFiles", "Other", "notes.txt")));
                Assert.False(File.Exists(Path.Combine(inbox, "notes.txt")));
            }
        }

        [Fact]
        public void Every835PartEndsWithItsGEAndIEAAlsoAfterAGroupEndsMidFile()
        {
            // Group 41 holds one transaction and group 42 holds two, so the third ST follows the
            // second SE with no GS between them.
            const string twoGroups835 = "ISA*00*          *00*          *ZZ*PAYER          *ZZ*CLINIC         *261214*0900*^*00501*000000041*0*T*:~" +
                "GS*HP*PAYER*CLINIC*20261214*0900*41*X*005010X221A1~ST*835*0001~BPR*I*100*C*CHK************20261214~TRN*1*CHECK1*1512345678~SE*3*0001~GE*1*41~" +
                "GS*HP*PAYER*CLINIC*20261214*0900*42*X*005010X221A1~ST*835*0002~BPR*I*200*C*CHK************20261214~TRN*1*CHECK2*1512345678~SE*3*0002~" +
                "ST*835*0003~BPR*I*300*C*CHK************20261214~TRN*1*CHECK3*1512345678~SE*3*0003~GE*2*42~IEA*2*000000041~";
            // A fixed folder under the temp path. The finally deletes it together with the input
            // and the parts written beside it.
            string folder = Path.Combine(Path.GetTempPath(), "split835");
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(Path.Combine(folder, "pay.835"), twoGroups835);

                // ComplianceCheck hands an 835 to the splitter this way
                var splitter = new FileSplitter.Splitter835(Path.Combine(folder, "pay.835"));
                Assert.True(splitter.Split());

                // One part per ST, named from the input's base name, the part number and the check
                // number in TRN.
                Assert.Equal(3, splitter.TransactionCounter);
                Assert.EndsWith("~SE*3*0001~GE*1*41~IEA*1*000000041~", File.ReadAllText(Path.Combine(folder, "pay_Part1_CheckNO_CHECK1.835")));
                Assert.EndsWith("~SE*3*0002~GE*1*42~IEA*1*000000042~", File.ReadAllText(Path.Combine(folder, "pay_Part2_CheckNO_CHECK2.835")));
                // Part 3 came from group 42 yet ends with number 43. Each part's GE carries a
                // count of 1 and the next number counting up from 41, and its IEA repeats that
                // number padded to nine digits.
                Assert.EndsWith("~SE*3*0003~GE*1*43~IEA*1*000000043~", File.ReadAllText(Path.Combine(folder, "pay_Part3_CheckNO_CHECK3.835")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
