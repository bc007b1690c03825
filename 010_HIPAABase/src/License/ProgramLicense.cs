/*
 * Validates the main product license and, when the feature set enables them, separate EDI Exchange
 * and Dashboard licenses, each through its own LicenseValidator built from a LicenseDetails. The
 * constructor runs these validations in sequence, stores itself in the static CurrentLicense, and
 * shows expiry or missing-validation warnings for each one. Afterwards the main license is
 * rechecked on the server by one process-wide midnight timer and on resume from sleep. Each
 * validator's LicenseValidated event is re-raised as a public event. The IsLicensed properties
 * combine a validator flag with a settings switch that counts as on unless it reads exactly "0".
 */
using System;
using Microsoft.Win32;
using HIPAABase.Messages;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace HIPAABase.License
{
    public class ProgramLicense
    {
        /// <summary>
        /// Every constructor call overwrites this, so the most recently built instance is the one
        /// returned.
        /// </summary>
        public static ProgramLicense CurrentLicense;
        //  Variables    -----------------------------------------
        internal LicenseValidator Lv;
        /// <summary>
        /// Stays null unless Features.EDIExchange was true when the constructor ran.
        /// </summary>
        internal LicenseValidator LvEdiExchange;
        /// <summary>
        /// Stays null unless Features.Dashboard was true when the constructor ran.
        /// </summary>
        internal LicenseValidator LvDashboard;
        /// <summary>
        /// Kept so the EDI Exchange registration form and the request mail use the same details its
        /// validator was built from.
        /// </summary>
        private LicenseDetails _detailsEdiExchange;
        private LicenseDetails _detailsDashboard;
        /// <summary>
        /// A valid, non-trial evaluation license with this many days or fewer left triggers the
        /// expiry warning, both in the UI and in the command-line check.
        /// </summary>
        public const int DAYS_REMAIN_TO_SHOW_MESSAGE = 15;
        /// <summary>
        /// Grace period for server validation. Warnings start when at most one day of it remains,
        /// so from DaysWithoutValidation 4 upward.
        /// </summary>
        public const int TOTAL_DAYS_WITHOUT_VALIDATION = 5;
        /// <summary>
        /// Static, so only one timer exists per process even if several instances are built;
        /// SetTimer binds its handler to the first instance only.
        /// </summary>
        private static IMidnightTimer _midnightTimer;

        public event EventHandler MainLicenseValidated;
        public event EventHandler EdiLicenseValidated;
        public event EventHandler DashboardLicenseValidated;

        internal ILogUtil Log { get; }

        public bool MainKeyIsRevoked => Lv.KeyIsRevoked;
        public Task MainLicenseValidationTask => Lv.ValidationTask;

        public ProgramLicense(int productID, string productName, string productCode,
                              int majorVersion, int minorVersion, string encriptionKey,
                              string persistenceKey, string publicKey, string trialKey,
                              ProgramFeatures features, ILogUtil logUtil, ILicenseSettingsProvider settingsProvider)
        {
            Features = features;
            Log = logUtil;
            // Published before any validation runs, so CurrentLicense already points at this
            // instance while the rest of the constructor is still working.
            CurrentLicense = this;
            Details = new LicenseDetails(productID, productName, productCode, majorVersion, minorVersion, encriptionKey,
                                         persistenceKey, publicKey, trialKey, features, settingsProvider);

            // The main license is validated first. The optional licenses follow only when their
            // feature flags are set, and each validation is followed at once by its own warnings,
            // with a product name used as the dialog caption.
            ValidateMainLicense(logUtil);
            WarningsIfNeeded(Lv, productName);

            if (features.EDIExchange)
            {
                ValidateEdiExchangeLicense(settingsProvider, logUtil);
                WarningsIfNeeded(LvEdiExchange, "EDI Exchange");
            }

            if (features.Dashboard)
            {
                ValidateDashboardLicense(settingsProvider, logUtil);
                WarningsIfNeeded(LvDashboard, "HIPAA Dashboard");
            }
        }

        /// <summary>
        /// Shows up to two notices for one validator. The first is an expiry dialog for a valid,
        /// non-trial evaluation license near its end, shown only in UI mode; for example,
        /// DaysRemain 12 qualifies because 12 &lt;= 15. The second fires when the license is not
        /// validated on the server and the grace period is nearly used up; it goes to a message box
        /// in UI mode and to the log otherwise.
        /// </summary>
        private void WarningsIfNeeded(LicenseValidator lv, string productName)
        {
            if (Log.UIMode && lv.LicenseValid && lv.IsEvaluation && !lv.IsTrial && lv.DaysRemain <= DAYS_REMAIN_TO_SHOW_MESSAGE)
            {
                MessageBoxWithLink.ShowDialog($"Your license is about to expire in {lv.DaysRemain} days. Please contact IxreNix at 800-555-0100 or Make a payment at www.vendor.example/MakeaPayment", $"{productName}: Your license is about to expire", "www.vendor.example/MakeaPayment");
            }

            var messageAfterBlockedValidation = lv.MessageAfterBlockedValidation;
            // Example: DaysWithoutValidation 4 gives 5 - 4 = 1, so the notice appears; 3 gives 2,
            // so it does not.
            if (!lv.LicenseValidatedOnServer && lv.IsEvaluation && TOTAL_DAYS_WITHOUT_VALIDATION - lv.DaysWithoutValidation <= 1)
            {
                if (Log.UIMode)
                {
                    HIPAAMessageBox.Show(messageAfterBlockedValidation, productName, HIPAAMessageIcons.None);
                }
                else
                {
                    Log.LogEvent(messageAfterBlockedValidation);
                }
            }
        }

        /// <summary>
        /// Updates a status-bar label from the main validator's state. The label is hidden when
        /// ShowValidationImage returns false. Otherwise it shows the chosen image and tooltip, and
        /// places text before the image only when there is text to show.
        /// </summary>
        public void LicenseValidation(ToolStripStatusLabel tsbImgValidation, ImageList imgLstVerif)
        {
            if (!ShowValidationImage(Lv, out var imageName, out var toolTipText, out var textNearImage))
            {
                tsbImgValidation.Visible = false;
                return;
            }

            tsbImgValidation.Visible = true;
            // Keys come from ShowValidationImage (trial, yes, yes_notActivated or no), so the
            // image list must hold images under those names.
            tsbImgValidation.Image = imgLstVerif.Images[imageName];
            tsbImgValidation.ToolTipText = toolTipText;
            tsbImgValidation.Text = textNearImage;

            if (string.IsNullOrEmpty(textNearImage))
            {
                tsbImgValidation.DisplayStyle = ToolStripItemDisplayStyle.Image;
            }
            else
            {
                tsbImgValidation.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                tsbImgValidation.TextImageRelation = TextImageRelation.TextBeforeImage;
            }
        }

        /// <summary>
        /// Picks the status image, tooltip and optional side text by testing the validator in a
        /// fixed priority order. No computer key hides the indicator and is the only case that
        /// returns false. A trial comes next, then server validation, then a missing activation
        /// key, an invalid key, and days without validation. The fallback is a plain validated
        /// state.
        /// </summary>
        internal static bool ShowValidationImage(LicenseValidator lv, out string imageName, out string toolTipText, out string textNearImage)
        {
            // Only the server-validated, non-evaluation branch fills this in; every other path
            // leaves it empty, so the label shows just the image.
            textNearImage = "";

            if (string.IsNullOrEmpty(lv.ComputerKey))
            {
                imageName = "";
                toolTipText = "";
                return false;
            }

            if (lv.DefaultTrialKey || lv.IsTrial)
            {
                imageName = "trial";
                toolTipText = "Trial License";
                return true;
            }

            if (lv.LicenseValidatedOnServer)
            {
                imageName = "yes";
                toolTipText = "License validated";

                if (lv.IsEvaluation == false)
                {
                    if (lv.MaintenanceRenewalDate != null)
                    {
                        // Adding one counts the renewal date itself as a remaining day. Example:
                        // renewal tomorrow gives 1 + 1 = 2, renewal today gives 0 + 1 = 1, and
                        // renewal yesterday gives 0.
                        int timeToExpire = ((DateTime)lv.MaintenanceRenewalDate - DateTime.Now.Date).Days + 1;
                        // The warning covers a 30-day window; any value above 30 keeps the plain
                        // validated state with no side text.
                        if (timeToExpire <= 30 && timeToExpire > 0)
                        {
                            imageName = "yes";

                            textNearImage = $"Your support and maintenance agreement is expiring in {timeToExpire} day{(timeToExpire > 1 ? "s" : "")}";
                        }
                        else if (timeToExpire <= 0)
                        {
                            imageName = "yes_notActivated";

                            // Example: a renewal date two days ago gives timeToExpire -1, so 2
                            // days lapsed; a renewal date yesterday gives 0, so 1 day.
                            int daysAfterExpiration = -timeToExpire + 1;

                            textNearImage = $"Your support and maintenance agreement has lapsed for {daysAfterExpiration} day{(daysAfterExpiration > 1 ? "s" : "")}";
                        }
                    }
                }

                return true;
            }

            // From here on the license is not validated on the server. Evaluation licenses start
            // with the "no" image and paid ones with the not-activated image, and an invalid key
            // below switches either one to "no".
            imageName = lv.IsEvaluation ? "no" : "yes_notActivated";

            // Only non-evaluation licenses need an activation key. This check comes before key
            // validity, so a missing key is reported even when the key is also invalid.
            if (!lv.IsEvaluation && string.IsNullOrEmpty(lv.ActivationKey))
            {
                toolTipText = "No activation key";
                return true;
            }

            if (lv.LicenseValid == false)
            {
                imageName = "no";
                toolTipText = "Invalid key";
                return true;
            }

            // Example: 3 days gives "License is not validated for 3 days", and a non-trial
            // evaluation license also gets the cancellation note naming the 5-day limit.
            if (lv.DaysWithoutValidation > 0)
            {
                var computerKeyNoValidationText = "License is not validated for " + lv.DaysWithoutValidation + " day" + (lv.DaysWithoutValidation > 1 ? "s" : "");
                if (lv.IsEvaluation && !lv.IsTrial)
                {
                    computerKeyNoValidationText += $". Subscription will be canceled after {TOTAL_DAYS_WITHOUT_VALIDATION} days of non-verification";
                }

                toolTipText = computerKeyNoValidationText;
                return true;
            }

            // Reached when the key is valid and no unvalidated days are counted, even though
            // LicenseValidatedOnServer is false.
            imageName = "yes";
            toolTipText = "License validated";
            return true;
        }

        /// <summary>
        /// Builds the EDI Exchange details with product ID 11 and no feature set, hooks the
        /// validation event, and runs the startup check. If that check returns false, a trial
        /// validation is attempted and both ref results are discarded.
        /// </summary>
        private void ValidateEdiExchangeLicense(ILicenseSettingsProvider provider, ILogUtil logUtil)
        {
            _detailsEdiExchange = new LicenseDetails(11, "EDI Exchange", "", 1, 0, "", "<EDI_EXCHANGE_PERSISTENCE_KEY>", "<EDI_EXCHANGE_PUBLIC_KEY>", "<EDI_EXCHANGE_TRIAL_KEY>", null, provider);
            LvEdiExchange = new LicenseValidator(_detailsEdiExchange, logUtil);
            // Subscribed before validating, so any LicenseValidated raised during the startup
            // check already reaches the public event.
            LvEdiExchange.LicenseValidated += LvEdiExchange_LicenseValidated;
            if (!LvEdiExchange.ValidateLicenseAtStartup(false))
            {
                bool korrektnyKlic = false;
                string txt = string.Empty;
                LvEdiExchange.ValidateTrialLicense(ref korrektnyKlic, ref txt);
            }
        }

        /// <summary>
        /// Same flow as the EDI Exchange setup, but with product ID 20 and all four dashboard
        /// features switched on in its feature set.
        /// </summary>
        private void ValidateDashboardLicense(ILicenseSettingsProvider provider, ILogUtil logUtil)
        {
            _detailsDashboard = new LicenseDetails(20, "HIPAA Dashboard", "", 1, 0, "", "<DASHBOARD_PERSISTENCE_KEY>", "<DASHBOARD_PUBLIC_KEY>", "<DASHBOARD_TRIAL_KEY>", new ProgramFeatures { ClaimMasterDashboard = true, ClaimPaymentMasterDashboard = true, ClaimStatusCheckerDashboard = true, EnrollmentMasterDashboard = true }, provider);
            LvDashboard = new LicenseValidator(_detailsDashboard, logUtil);
            LvDashboard.LicenseValidated += LvDashboard_LicenseValidated;
            if (!LvDashboard.ValidateLicenseAtStartup(false))
            {
                bool korrektnyKlic = false;
                string txt = string.Empty;
                LvDashboard.ValidateTrialLicense(ref korrektnyKlic, ref txt);
            }
        }

        private void LvEdiExchange_LicenseValidated(object sender, EventArgs e)
        {
            OnEdiLicenseValidated();
        }
        
        private void LvDashboard_LicenseValidated(object sender, EventArgs e)
        {
            OnDashboardLicenseValidated();
        }

        /// <summary>
        /// Unlike the optional licenses, a failed startup check here gets no trial fallback; its
        /// result is not used, and later state is read from Lv.
        /// </summary>
        private void ValidateMainLicense(ILogUtil logUtil)
        {
            Lv = new LicenseValidator(Details, logUtil);
            Lv.LicenseValidated += Lv_LicenseValidated;

            Lv.ValidateLicenseAtStartup(false);

            // The timer and the power hook exist only for the main license, so only Lv is
            // revalidated after startup.
            SetTimer();
            // SystemEvents is static, so each new instance adds its own handler, and this
            // subscription keeps the instance reachable.
            SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
        }

        private void SetTimer()
        {
            // Only the first call in the process creates the timer; later instances return here
            // and leave the handler bound to the first instance's Lv.
            if (_midnightTimer != null)
            {
                return;
            }

            _midnightTimer = new MidnightTimer();
            _midnightTimer.TimeReached += MidnightTimer_TimeReached;
            _midnightTimer.Start();
        }

        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            // Only resume is handled: a day that passed while the machine slept can still be
            // validated, but only if today is not yet validated.
            if (e.Mode != PowerModes.Resume)
            {
                return;
            }

            if (Lv.CurrentDayIsNotValidated)
            {
                Lv.ValidateLicenseOnServer();
            }
        }

        private void MidnightTimer_TimeReached(DateTime time)
        {
            // Revalidates each time the timer fires; the time passed in is not used.
            Lv.ValidateLicenseOnServer();
        }

        private void Lv_LicenseValidated(object sender, EventArgs e)
        {
            OnMainLicenseValidated();
        }

        public LicenseDetails Details { get; }
        public ProgramFeatures Features { get; set; }
        public int DaysRemain { get { return Lv.DaysRemain; } }
        public bool NeedToShowFormLicense { get { return Lv.NeedToShowFormLicense; } }

        /// <summary>
        /// True only when the EDI Exchange license is valid, its switch is on, and the main
        /// license's database feature is both licensed and switched on.
        /// </summary>
        public bool EdiExchangeIsLicensed { get { return EdiExchangeIsValid && EdiExchangeIsOn && DatabaseIsLicensed; } }
        internal bool EdiExchangeIsValid { get { return LvEdiExchange != null && LvEdiExchange.LicenseValid; } }

        public bool DashboardIsLicensed { get { return DashboardIsValid; } }
        public (int ConnectionsCount, bool Clients, bool ClaimStatusChecker, bool ClaimMaster, bool ClaimPaymentMaster) DashboardLicensingInformation
        {
            get
            {
                // The connection count comes from the first tier flag that is set, checked in the
                // order 002, 004, 008, which map to 2, 5 and 10; with none set it is 1. Example:
                // 004 and 008 both licensed gives 5.
                return (LvDashboard.Feature1_002_IsLicensed ? 2 : LvDashboard.Feature1_004_IsLicensed ? 5 : LvDashboard.Feature1_008_IsLicensed ? 10 : 1,
                        LvDashboard.Feature0_001_IsLicensed,
                        LvDashboard.Feature0_002_IsLicensed,
                        LvDashboard.Feature0_004_IsLicensed,
                        LvDashboard.Feature0_008_IsLicensed);
            }
        }
        internal bool DashboardIsValid { get { return LvDashboard != null && LvDashboard.LicenseValid; } }
        internal bool IsTrial { get { return Lv.IsTrial; } }
        public static string VolumeID { get { return LicenseValidator.GetMachineID(); } }
        public bool EdiExchangeIsEvaluation { get { return LvEdiExchange != null && LvEdiExchange.IsEvaluation && EdiExchangeIsOn; } }
        /// <summary>
        /// Any value other than exactly "0" turns the feature on, so a null or empty setting leaves
        /// it enabled.
        /// </summary>
        internal bool EdiExchangeIsOn => (Details.SettingsProvider.StringValue("EdiExchangeFeature") != "0");
        public bool DashboardIsEvaluation { get { return LvDashboard != null && LvDashboard.IsEvaluation; } }
        /// <summary>
        /// Creating files and the real-time client share Feature_0_1 and the CreateFilesFeature
        /// switch. The RealTimeClient flag in Details.Features decides which one applies, so at
        /// most one of the two is true.
        /// </summary>
        public bool CreateFilesIsLicensed { get { return Lv.Feature_0_1_IsLicensed && Feature_0_1_IsOn && !Details.Features.RealTimeClient; } }
        public bool RealTimeClientIsUsed { get { return Lv.Feature_0_1_IsLicensed && Feature_0_1_IsOn && Details.Features.RealTimeClient && EdiExchangeIsLicensed; } }
        internal bool Feature_0_1_IsOn => (Details.SettingsProvider.StringValue("CreateFilesFeature") != "0");
        public bool CreateImagesIsLicensed { get { return Lv.CreateImagesIsLicensed && CreateImagesIsOn; } }
        internal bool CreateImagesIsOn => (Details.SettingsProvider.StringValue("CreateImagesFeature") != "0");
        public string ComputerKey => Lv.ComputerKey;
        public string ActivationKey => Lv.ActivationKey;

        public bool IsEvaluation => Lv.IsEvaluation;
        public bool ClaimEntryIsLicensed { get { return Lv.ClaimEntryIsLicensed && ClaimEntryIsOn; } }
        internal bool ClaimEntryIsOn => (Details.SettingsProvider.StringValue("ClaimEntryFeature") != "0");

        public bool Feature1_001IsLicensed { get { return Lv.Feature1_001_IsLicensed && Feature1_001IsOn; } }
        internal bool Feature1_001IsOn => (Details.SettingsProvider.StringValue("Feature1_001") != "0");
        public bool Feature1_002IsLicensed { get { return Lv.Feature1_002_IsLicensed && Feature1_002IsOn; } }
        internal bool Feature1_002IsOn => (Details.SettingsProvider.StringValue("Feature1_002") != "0");

        public bool Feature1_004IsLicensed { get { return Lv.Feature1_004_IsLicensed && Feature1_004IsOn; } }
        internal bool Feature1_004IsOn => (Details.SettingsProvider.StringValue("Feature1_004") != "0");
        public bool Feature1_008IsLicensed { get { return Lv.Feature1_008_IsLicensed && Feature1_008IsOn; } }
        internal bool Feature1_008IsOn => (Details.SettingsProvider.StringValue("Feature1_008") != "0");

        /// <summary>
        /// Also gates EdiExchangeIsLicensed, and through it RealTimeClientIsUsed.
        /// </summary>
        public bool DatabaseIsLicensed { get { return Lv.DatabaseIsLicensed && DatabaseIsOn; } }
        internal bool DatabaseIsOn => (Details.SettingsProvider.StringValue("DatabaseFeature") != "0");

        /// <summary>
        /// Shows the registration dialog modally for the main validator and disposes it when it
        /// closes.
        /// </summary>
        public DialogResult ShowFrmLicense()
        {
            using (var frmLicenseReg = new FrmLicenseRegistrationNoTrial(Lv, Details))
                return frmLicenseReg.ShowDialog();
        }

        public DialogResult ShowFrmLicenseCE()
        {
            using (var frmLicenseReg = new FrmLicenseRegistrationNoTrial(Lv, Details))
                return frmLicenseReg.ShowDialog();
        }

        public DialogResult ShowFrmLicenseWithoutTrial()
        {
            using (var frmLicenseReg = new FrmLicenseRegistrationNoTrial(Lv, Details))
                return frmLicenseReg.ShowDialog();
        }

        /// <summary>
        /// Returns DialogResult.None without opening a dialog when EDI Exchange is not in the
        /// feature set; otherwise the form works on the EDI Exchange validator and details.
        /// </summary>
        public DialogResult ShowFrmLicenseEdiExchangeRegistration(string helpPath = "")
        {
            if (!Features.EDIExchange)
            {
                ShowMassageEdiExchangeIsNotAvailable();
                return DialogResult.None;
            }

            using (var frmLicenseReg = new FrmLicenseRegistrationNoTrial(LvEdiExchange, _detailsEdiExchange))
                return frmLicenseReg.ShowDialog();
        }

        /// <summary>
        /// Returns DialogResult.None without opening a dialog when Dashboard is not in the feature
        /// set; otherwise the form works on the Dashboard validator and details.
        /// </summary>
        public DialogResult ShowFrmLicenseDashboardRegistration(string helpPath = "")
        {
            if (!Features.Dashboard)
            {
                ShowMassageDashboardIsNotAvailable();
                return DialogResult.None;
            }

            using (var frmLicenseReg = new FrmLicenseRegistrationNoTrial(LvDashboard, _detailsDashboard))
                return frmLicenseReg.ShowDialog();
        }

        public void ShowControlFeatures(string helpPath = "")
        {
            var frmControlFeatures = new FrmControlFeaturesNoTrial(this, helpPath);
            frmControlFeatures.ShowDialog();
        }

        /// <summary>
        /// Builds the key caption. The default trial key gives "Evaluation version"; otherwise a
        /// type prefix is added to the computer key. Example: a non-trial evaluation with key K
        /// gives "Subscription Key: K", a paid license gives "Key: K", and a null key gives an
        /// empty string.
        /// </summary>
        public string GetKey()
        {
            if (IsEvaluation && Lv.DefaultTrialKey)
                return "Evaluation version";
            if (ComputerKey != null)
                return (Lv.IsTrial ? "Trial " : Lv.IsEvaluation ? "Subscription " : "") + "Key: " + ComputerKey;
            return "";
        }

        /// <summary>
        /// Same formatting as GetKey, applied to the EDI Exchange validator; returns empty when the
        /// feature is off.
        /// </summary>
        public string GetEdiExchangeKey()
        {
            if (!Features.EDIExchange)
            {
                return "";
            }

            if (LvEdiExchange.IsEvaluation && LvEdiExchange.DefaultTrialKey)
                return "Evaluation version";
            if (LvEdiExchange.ComputerKey != null)
                return (LvEdiExchange.IsTrial ? "Trial " : LvEdiExchange.IsEvaluation ? "Subscription " : "") + "Key: " + LvEdiExchange.ComputerKey;
            return "";
        }

        /// <summary>
        /// Same formatting as GetKey, applied to the Dashboard validator; returns empty when the
        /// feature is off.
        /// </summary>
        public string GetDashboardKey()
        {
            if (!Features.Dashboard)
            {
                return "";
            }

            if (LvDashboard.IsEvaluation && LvDashboard.DefaultTrialKey)
                return "Evaluation version";
            if (LvDashboard.ComputerKey != null)
                return (LvDashboard.IsTrial ? "Trial " : LvDashboard.IsEvaluation ? "Subscription " : "") + "Key: " + LvDashboard.ComputerKey;
            return "";
        }

        /// <summary>
        /// Starts a mailto link as a process to prefill a license request. The subject says trial
        /// extension, subscription renewal or new license depending on the validator state. The
        /// body lists product, volume ID, current key and activation key, with %0A as the
        /// URL-encoded newline; the other text is inserted as is. Any failure is shown in a message
        /// box with the exception type as its caption.
        /// </summary>
        public void RequestEDILicense(string subjectAdd = "")
        {
            if (!Features.EDIExchange)
            {
                ShowMassageEdiExchangeIsNotAvailable();
                return;
            }

            try
            {
                var myProcess = new System.Diagnostics.Process();
                string subject = LvEdiExchange.IsEvaluation ? (LvEdiExchange.IsTrial ? "Request for Trial License Extension" : "Request for Subscription Renewal") : "Request for License";
                string volID = LicenseValidator.GetMachineID();
                string body = subject +
                              "%0A" + "%0A" + "Product: " + _detailsEdiExchange.ProductName +
                              "%0A" + "Volume ID: " + volID + "%0A" + "%0A" + "Current Key:%0A" + GetEdiExchangeKey() + "%0A" + "%0A" + "Activation Key:%0A" + LvEdiExchange.ActivationKey;

                string mailto = "mailto:info@vendor.example?subject=[" + _detailsEdiExchange.ProductName + "][" + volID + "]: " + subject + "&body=" + body;
                myProcess.StartInfo.FileName = mailto;
                myProcess.Start();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, ee.GetType().ToString());
            }
        }

        /// <summary>
        /// Dashboard counterpart of RequestEDILicense, built from the Dashboard validator and
        /// details.
        /// </summary>
        public void RequestDashboardLicense(string subjectAdd = "")
        {
            if (!Features.Dashboard)
            {
                ShowMassageDashboardIsNotAvailable();
                return;
            }

            try
            {
                var myProcess = new System.Diagnostics.Process();
                string subject = LvDashboard.IsEvaluation ? (LvDashboard.IsTrial ? "Request for Trial License Extension" : "Request for Subscription Renewal") : "Request for License";
                string volID = LicenseValidator.GetMachineID();
                string body = subject +
                              "%0A" + "%0A" + "Product: " + _detailsDashboard.ProductName +
                              "%0A" + "Volume ID: " + volID + "%0A" + "%0A" + "Current Key:%0A" + GetDashboardKey() + "%0A" + "%0A" + "Activation Key:%0A" + LvDashboard.ActivationKey;

                string mailto = "mailto:info@vendor.example?subject=[" + _detailsDashboard.ProductName + "][" + volID + "]: " + subject + "&body=" + body;
                myProcess.StartInfo.FileName = mailto;
                myProcess.Start();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, ee.GetType().ToString());
            }
        }

        private void ShowMassageEdiExchangeIsNotAvailable()
        {
            MessageBox.Show("EDI Exchange is not available for " + Details.ProductName, "EDI Exchange");
        }
        
        private void ShowMassageDashboardIsNotAvailable()
        {
            MessageBox.Show("Dashboard is not available for " + Details.ProductName, "Dashboard");
        }

        /// <summary>
        /// Command-line license check. It returns true when the license form would be required and
        /// no days remain; in that case it first logs the reason and status, says it is aborting,
        /// and closes the log. Otherwise it returns false after logging at most one warning, and
        /// the expiry warning takes precedence over the ten-day countdown.
        /// </summary>
        public bool CheckIncorrectLicenseInCmd(ILogUtil log)
        {
            if (NeedToShowFormLicense && DaysRemain == 0)
            {
                // An unactivated activation key is reported in preference to a bad computer key;
                // if neither applies, only the status is logged.
                if (!string.IsNullOrEmpty(Lv.ActivationKey) && Lv.NeedsActivation)
                {
                    log.ErrorMessage("Activation key: " + Lv.ActivationKey + " is not activated.");
                }
                else if (!string.IsNullOrEmpty(Lv.ComputerKey))
                {
                    log.ErrorMessage("Registration key: " + Lv.ComputerKey + " is not valid for registration ID: " + VolumeID + " .");
                }

                var status = Lv.Status();
                log.ErrorMessage($"{status}{Environment.NewLine}Aborting at {DateTime.Now}");
                log.CloseLogFile();
                return true;
            }
            else if (Lv.LicenseValid && Lv.IsEvaluation && !Lv.IsTrial && Lv.DaysRemain <= DAYS_REMAIN_TO_SHOW_MESSAGE)
            {
                log.LogEvent($"Your license is about to expire in {DaysRemain} days. Please contact IxreNix at 800-555-0100 or Make a payment at www.vendor.example/MakeaPayment");
            }
            else if (Lv.IsEvaluation && (DaysRemain > 0) && (DaysRemain < 11))
            {
                log.LogEvent($"You only have {DaysRemain} days before product stops working");
            }

            return false;
        }

        /// <summary>
        /// The protected virtual raisers let subclasses hook in; each one passes this instance as
        /// the sender, not the validator.
        /// </summary>
        protected virtual void OnMainLicenseValidated()
        {
            MainLicenseValidated?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnEdiLicenseValidated()
        {
            EdiLicenseValidated?.Invoke(this, EventArgs.Empty);
        }
        
        protected virtual void OnDashboardLicenseValidated()
        {
            DashboardLicenseValidated?.Invoke(this, EventArgs.Empty);
        }
    }
}
