/*
 * Runs the de-identify window through a DialogDriver on a small 270 file written to a temporary
 * folder, then checks the copy written beside it: which segments keep their data and how the
 * person's data is masked.
 */
using System;
using System.IO;
using System.Windows.Forms;
using HIPAAUtilities;
using Security.Tests.Database;
using Xunit;

namespace Security.Tests.Utilities
{
    public class DeIdentifyUtilTests : IDisposable
    {
        /// <summary>
        /// A fixed name under the temp folder, created in the constructor and deleted recursively
        /// in Dispose.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "DeIdentifyUtilTests");

        public DeIdentifyUtilTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void TheCopyOfAFileHasThePersonalDataOfThePatientMasked()
        {
            string fileName = Path.Combine(_folder, "request.270");
            // Each segment ends in "~" plus CRLF, so ReadAllLines later gives one segment per
            // line: index 0 is ISA, 1 is GS, 2 is the payer NM1, and so on.
            File.WriteAllText(fileName,
                "ISA*00*          *00*          *ZZ*SENDER         *ZZ*RECEIVER       *241213*1200*^*00501*000000001*0*T*:~\r\n" +
                "GS*HS*SENDER*RECEIVER*20241213*1200*1*X*005010X279A1~\r\n" +
                "NM1*PR*2*ACME HEALTH PLAN*****PI*12345~\r\n" +
                "NM1*IL*1*SMITH*JOHN*Q***MI*W123456789~\r\n" +
                "REF*SY*123456789~\r\n" +
                "N3*12 MAIN STREET~\r\n" +
                "N4*SPRINGFIELD*IL*62704~\r\n" +
                "DMG*D8*19650412*M~\r\n" +
                "GE*1*1~\r\n");
            // Set only by the callback passed to ShowDeIdentifyUtil, which shows that the Report
            // Issue button reaches it.
            var reportIssueClicked = false;

            using (var settings = new TestSettings())
            using (new DialogDriver<DeIdentifyUtil>(form =>
            {
                DialogDriver<DeIdentifyUtil>.Find<TextBox>(form, "txtFile").Text = fileName;
                DialogDriver<DeIdentifyUtil>.Find<Button>(form, "btnDeIdentify").PerformClick();
                DialogDriver<DeIdentifyUtil>.Find<Button>(form, "btnReportIssue").PerformClick();
            }))
            {
                // the user turned the note before de-identifying off
                settings["MessageBeforeDeidentify"] = false;
                // The driver is created before this call, so its timer is already running when the
                // window opens.
                DeIdentifyUtil.ShowDeIdentifyUtil(settings, new RecordingLog(), (sender, e) => reportIssueClicked = true);
            }

            string[] copy = File.ReadAllLines(Path.Combine(_folder, "request_deidentified.270"));
            Assert.Equal("NM1*PR*2*ACME HEALTH PLAN*****PI*12345~", copy[2]);
            // Letters become X and digits become 9, with lengths and separators kept: "W123456789"
            // becomes "X999999999" and "12 MAIN STREET" becomes "99 XXXX XXXXXX". The birth date
            // becomes 19000101, while the payer line, the state "IL" and the gender "M" are left
            // as they were.
            Assert.Equal("NM1*IL*1*XXXXX*XXXX*X***MI*X999999999~", copy[3]);
            Assert.Equal("REF*SY*999999999~", copy[4]);
            Assert.Equal("N3*99 XXXX XXXXXX~", copy[5]);
            Assert.Equal("N4*XXXXXXXXXXX*IL*99999~", copy[6]);
            Assert.Equal("DMG*D8*19000101*M~", copy[7]);
            Assert.Equal("GE*1*1~", copy[8]);
            Assert.StartsWith("ISA*00*", copy[0]);
            Assert.True(reportIssueClicked);
        }
    }
}
