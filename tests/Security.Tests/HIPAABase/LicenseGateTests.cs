/*
 * Tests the licence gate of two programs, each starting from an empty settings store. A
 * command-line start must log why it refuses, close the log and return true. A window start must
 * show the registration form and leave the product unlicensed. Dispose removes both programs'
 * registry keys so that the next test starts fresh.
 */
using System;
using HIPAABase;
using HIPAABase.License;
using Microsoft.Win32;
using Xunit;

namespace Security.Tests.HIPAABase
{
    public class LicenseGateTests : IDisposable
    {
        public void Dispose()
        {
            // Passing false means no exception is thrown when the key does not exist.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\HIPAAsuite\HIPAA999Master", false);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\HIPAAsuite\HIPAAEligibilityResponder", false);
        }

        [Fact]
        public void CommandLineStartOf999MasterLogsTheRefusalAndAborts()
        {
            var log = new RecordingLog(false);
            var stopped = false;
            var license = ProgramLicenseCreator.License999(log, new TestRegistry("HIPAA 999 Master"));
            // The checker is built for a command-line start; the last assertion shows that its
            // stop callback is never called by the command-line check.
            new ProgramLicenseChecker(license, true, log, () => stopped = true);

            Assert.True(license.CheckIncorrectLicenseInCmd(log));

            Assert.Contains(log.Errors, e => e.Contains("Registration key: <HIPAA_999_MASTER_TRIAL_KEY> is not valid"));
            Assert.Contains(log.Errors, e => e.Contains("Provided key is invalid") && e.Contains("Aborting at"));
            Assert.True(log.Closed);
            Assert.False(stopped);
        }

        [Fact]
        public void CommandLineStartWithARevokedKeyLogsTheRevocationAndAborts()
        {
            var log = new RecordingLog(false);
            var settings = new TestRegistry("HIPAA 999 Master");
            // With Rev set to 1 the key counts as revoked, and the revocation message takes the
            // place of the invalid-registration-key message.
            settings["Rev"] = 1;
            var license = ProgramLicenseCreator.License999(log, settings);

            Assert.True(license.MainKeyIsRevoked);
            Assert.True(license.CheckIncorrectLicenseInCmd(log));
            Assert.Contains(log.Errors, e => e.Contains("Your license has been revoked") && e.Contains("Aborting at"));
            Assert.DoesNotContain(log.Errors, e => e.Contains("Registration key"));
        }

        [Fact]
        public void WindowStartOfEligibilityResponderOpensTheRegistrationFormAndIsRefused()
        {
            var log = new RecordingLog(true);
            var license = ProgramLicenseCreator.License270(log, new TestRegistry("HIPAA Eligibility Responder"));
            var checker = new ProgramLicenseChecker(license, false, log, () => { });
            using (var mainForm = new TestMainForm())
            {
                // The form's timer closes the registration dialog, so ShowLicenseOnStartIfNeeded
                // returns true (refused) without calling SetVisibleElements.
                checker.MainForm = mainForm;

                Assert.True(checker.ShowLicenseOnStartIfNeeded());

                Assert.Contains(mainForm.DialogsSeen, d => d.StartsWith("FrmLicenseRegistrationNoTrial"));
                Assert.False(mainForm.ElementsSet);
            }
            Assert.False(license.EdiExchangeIsLicensed);
        }
    }
}
