/*
 * Checks that reporting an issue with no site set up opens a warning message box, which
 * TestMainForm closes and records.
 */
using HIPAABase;
using Xunit;

namespace Security.Tests.HIPAABase
{
    public class HelpTests
    {
        [Fact]
        public void ReportingAnIssueWithoutASiteWarnsInAMessageBox()
        {
            using (var mainForm = new TestMainForm())
            {
                HelpBase.ReportIssue();

                Assert.Equal(new[] { "Form: Warning" }, mainForm.DialogsSeen);
            }
        }
    }
}
