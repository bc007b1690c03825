using System;
using System.Windows.Forms;

namespace HIPAABase.License
{
    /// <summary>
    /// The start gate of a program: shows the registration form when the license needs it and
    /// refuses the start when it stays refused. When a later server check refuses a license that
    /// was accepted, a window start shows the form again (and closes the main form unless the
    /// license is put right), and a command-line run is stopped.
    /// </summary>
    public class ProgramLicenseChecker
    {
        private readonly ProgramLicense _license;
        private readonly bool _commandLine;
        private readonly ILogUtil _log;
        private readonly Action _stopProcess;
        private bool _licenseAccepted;

        public ProgramLicenseChecker(ProgramLicense license, bool commandLine, ILogUtil log, Action stopProcess)
        {
            _license = license;
            _commandLine = commandLine;
            _log = log;
            _stopProcess = stopProcess;
            _licenseAccepted = commandLine && !LicenseRefused;
            _license.MainLicenseValidated += License_MainLicenseValidated;
        }

        public ILicenseMainForm MainForm { get; set; }

        /// <summary>
        /// The command-line gate (ProgramLicense.CheckIncorrectLicenseInCmd) with a revoked key
        /// added.
        /// </summary>
        private bool LicenseRefused => _license.MainKeyIsRevoked || _license.NeedToShowFormLicense && _license.DaysRemain == 0;

        /// <summary>
        /// Returns true when the program must not start.
        /// </summary>
        public bool ShowLicenseOnStartIfNeeded()
        {
            if (_license.NeedToShowFormLicense && _license.ShowFrmLicenseWithoutTrial() != DialogResult.OK)
                return true;

            _licenseAccepted = true;
            MainForm.SetVisibleElements();
            return false;
        }

        public void CheckLicenseValidationResultsForCommandLine()
        {
            _license.MainLicenseValidationTask?.Wait();
            if (LicenseRefused)
                _log.ErrorMessage($"{_license.Lv.Status()}{Environment.NewLine}License is not valid at {DateTime.Now}");
        }

        private void License_MainLicenseValidated(object sender, EventArgs e)
        {
            if (!_licenseAccepted || !LicenseRefused)
                return;

            _licenseAccepted = false;
            if (_commandLine)
            {
                _log.ErrorMessage($"{_license.Lv.Status()}{Environment.NewLine}Stopping at {DateTime.Now}");
                _stopProcess?.Invoke();
                return;
            }

            var form = MainForm?.MainForm;
            if (form != null && form.IsHandleCreated)
                form.BeginInvoke(new Action(ShowLicenseAgain));
        }

        private void ShowLicenseAgain()
        {
            MainForm.Hide();
            if (_license.ShowFrmLicenseWithoutTrial() != DialogResult.OK)
            {
                MainForm.Close();
                return;
            }

            _licenseAccepted = true;
            MainForm.SetVisibleElements();
            MainForm.Show();
            MainForm.Activate();
        }
    }
}
