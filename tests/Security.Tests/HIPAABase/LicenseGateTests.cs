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
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\HIPAAsuite\HIPAA999Master", false);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\HIPAAsuite\HIPAAEligibilityResponder", false);
        }

        [Fact]
        public void CommandLineStartOf999MasterLogsTheRefusalAndAborts()
        {
            var log = new RecordingLog(false);
            var stopped = false;
            var license = ProgramLicenseCreator.License999(log, RegistryBase.GetInstance("HIPAA 999 Master"));
            new ProgramLicenseChecker(license, true, log, () => stopped = true);

            Assert.True(license.CheckIncorrectLicenseInCmd(log));

            Assert.Contains(log.Errors, e => e.Contains("Registration key: <HIPAA_999_MASTER_TRIAL_KEY> is not valid"));
            Assert.Contains(log.Errors, e => e.Contains("Provided key is invalid") && e.Contains("Aborting at"));
            Assert.True(log.Closed);
            Assert.False(stopped);
        }

        [Fact]
        public void WindowStartOfEligibilityResponderOpensTheRegistrationFormAndIsRefused()
        {
            var log = new RecordingLog(true);
            var license = ProgramLicenseCreator.License270(log, RegistryBase.GetInstance("HIPAA Eligibility Responder"));
            var checker = new ProgramLicenseChecker(license, false, log, () => { });
            using (var mainForm = new TestMainForm())
            {
                checker.MainForm = mainForm;

                Assert.True(checker.ShowLicenseOnStartIfNeeded());

                Assert.Contains("FrmLicenseRegistrationNoTrial", mainForm.DialogsSeen);
                Assert.False(mainForm.ElementsSet);
            }
            Assert.False(license.EdiExchangeIsLicensed);
        }
    }
}
