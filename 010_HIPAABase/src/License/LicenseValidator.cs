/*
 * Decides whether the product may run by validating stored or trial license keys with a QlmLicense
 * object built from LicenseDetails, then rechecking them against the license server.
 * ValidateLicenseAtStartup reads keys (retrying, then falling back to
 * ProductsLicensingControlPanel) and validates them locally through ValidateLicense, which fills
 * the feature flags and status. It then starts CheckOnServer on a background task whose completion
 * raises LicenseValidated. State kept between runs goes through the settings provider: a revoked
 * marker, the list of days without server validation, the last validation date and timestamp, and
 * the maintenance renewal date. Most results are exposed as properties set as side effects, so
 * they only mean something after a validation call.
 */
using System;
using System.Management;
using System.Globalization;
using DynamicArrayNamespace;
using System.Text;
using System.Linq;
using System.Threading.Tasks;
using QlmLicenseLib;

namespace HIPAABase.License
{
    class LicenseValidator
    {
        private readonly LicenseDetails _details;
        private static readonly CultureInfo EngCulture = new CultureInfo("en-US", false);
        /// <summary>
        /// Starts true and only CheckStatus changes it (false for a valid key, true for an expired
        /// evaluation), so an instance that has not been validated counts as expired.
        /// </summary>
        private bool _evaluationExpired = true;
        /// <summary>
        /// Stays -1 until a non-expired evaluation reports its days left; CheckStatus clamps it to
        /// 0 when copying it into _daysRemain.
        /// </summary>
        private int _evaluationRemainingDays = -1;

        private readonly QlmLicense license;
        private string _activationKey;
        private string _computerKey;

        private bool _isEvaluation;
        private bool _databaseIsLicensed;
        private bool _createImagesIsLicensed;
        private bool _claimEntryIsLicensed;
        private bool _feature0_001_IsLicensed;
        private bool _feature0_002_IsLicensed;
        private bool _feature0_004_IsLicensed;
        private bool _feature0_008_IsLicensed;
        private bool _feature1_001_IsLicensed;
        private bool _feature1_002_IsLicensed;
        private bool _feature1_004_IsLicensed;
        private bool _feature1_008_IsLicensed;
        private int _daysRemain;
        private int _status;
        private ILogUtil _logUtil;

        /// <summary>
        /// Minimum gap between server checks; ShouldValidateWithServer compares it against the
        /// stored last-validation timestamp.
        /// </summary>
        private const int LicenseValidationOnServerIntervalHours = 24;

        /// <summary>
        /// Replaced each time a server validation starts; ValidateLicenseAtStartup blocks on its
        /// Result when asked to wait.
        /// </summary>
        public Task<bool> ValidationTask;
        public string ComputerKey => _computerKey;
        public string ActivationKey => _activationKey;
        public bool LicenseValidatedOnServer { get; private set; }
        public bool CheckIfLicenseIsRevoked { get; set; } = true;
        public bool LicenseValid { get; private set; }
        /// <summary>
        /// True in trial-like states as well as for invalid keys: an evaluation license that is not
        /// a subscription, or a key that still needs activation.
        /// </summary>
        public bool NeedToShowFormLicense => !LicenseValid || IsTrial || NeedsActivation;
        /// <summary>
        /// Trial and subscription both come from an evaluation status and are told apart only by
        /// the license model text "subscription".
        /// </summary>
        public bool IsTrial => _isEvaluation && _details.LicenseModel != "subscription";
        public bool IsSubsciption => _isEvaluation && _details.LicenseModel == "subscription";
        public bool NeedsActivation { get; private set; }
        public bool IsEvaluation => _isEvaluation;
        public bool EvaluationExpired => _evaluationExpired;
        public int DaysRemain => _daysRemain;
        public bool Feature_0_1_IsLicensed { get; private set; }
        public bool CreateImagesIsLicensed => _createImagesIsLicensed;
        public bool ClaimEntryIsLicensed => _claimEntryIsLicensed;
        public bool Feature1_001_IsLicensed => _feature1_001_IsLicensed;
        public bool Feature1_002_IsLicensed => _feature1_002_IsLicensed;
        public bool Feature1_004_IsLicensed => _feature1_004_IsLicensed;
        public bool Feature1_008_IsLicensed => _feature1_008_IsLicensed;
        public bool Feature0_001_IsLicensed => _feature0_001_IsLicensed;
        public bool Feature0_002_IsLicensed => _feature0_002_IsLicensed;
        public bool Feature0_004_IsLicensed => _feature0_004_IsLicensed;
        public bool Feature0_008_IsLicensed => _feature0_008_IsLicensed;
        public bool DatabaseIsLicensed => _databaseIsLicensed;
        internal int EvaluationRemainingDays => _evaluationRemainingDays;
        internal int NumberOfLicenses { get; private set; }
        public int Duration { get; private set; }
        public QlmLicense QlmLicense => license;
        public bool ReactivateSubscription { get; set; } = true;
        /// <summary>
        /// True while the built-in trial key is in use rather than a stored or server-issued
        /// computer key.
        /// </summary>
        public bool DefaultTrialKey => ComputerKey == _details.TrialKey;
        public int DaysWithoutValidation { get; private set; }
        public string LastValidation { get; private set; }
        public bool KeyIsRevoked { get; private set; }
        public DateTime? MaintenanceRenewalDate { get; private set; }
        /// <summary>
        /// Compares strings in en-US short date format, the same format KeySuccessfullyValidated
        /// writes, so a change of format on either side would make every day look unvalidated.
        /// </summary>
        public bool CurrentDayIsNotValidated => LastValidation != DateTime.Now.ToString("d", EngCulture);
        public LicenseDetails Details => _details;

        public event EventHandler LicenseValidated;

        /// <summary>
        /// _limitOfDWV is the number of days without validation at which CountDaysWV invalidates an
        /// evaluation license.
        /// </summary>
        internal string MessageAfterBlockedValidation => string.Format("You license has not been validated since {0}. After {1} days license expires", LastValidation, _limitOfDWV);

        /// <summary>
        /// The product is defined with minor version 0, and keys are kept in the registry by
        /// default. Proxy settings are loaded last because GetProxySettings reads from _details.
        /// </summary>
        public LicenseValidator(LicenseDetails details, ILogUtil logUtil)
        {
            _details = details;

            _logUtil = logUtil;

            license = new QlmLicense();
            license.DefineProduct
            (
                details.ProductID, details.ProductName, details.MajorVersion,
                0, details.EncriptionKey, details.PersistenceKey
            );
            license.LimitTerminalServerInstances = true;
            license.PublicKey = details.PublicKey;
            license.FavorMachineLevelLicenseKey = true;
            license.StoreKeysLocation = EStoreKeysTo.Registry;
            license.CommunicationEncryptionKey = LicenseDetails.CommunicationEncryptionKey;
            license.AllowGenericKeys = true;
            GetProxySettings();
        }

        //returnMsg: should contains license description or error message
        //needsActivation: true keys are ok but activation is needed
        public bool ValidateLicenseAtStartup(string computerID, ref bool needsActivation, ref string returnMsg,
            bool waitForValidationResult = false)
        {
            returnMsg = string.Empty;
            needsActivation = false;
            
            // Stored keys replace the in-memory ones only when non-empty, so keys set by an
            // earlier ValidateLicense survive a failed read.
            var storedActivationKey = string.Empty;
            var storedComputerKey = string.Empty;
            TryReadLicenseKeys(ref storedActivationKey, ref storedComputerKey);
            if (!string.IsNullOrEmpty(storedActivationKey))
                _activationKey = storedActivationKey;
            if (!string.IsNullOrEmpty(storedComputerKey))
                _computerKey = storedComputerKey;

            // When no key exists at all, a revoked marker in settings ends validation before any
            // check; otherwise the built-in trial key is used.
            KeyIsRevoked = false;
            if (string.IsNullOrEmpty(_activationKey) && string.IsNullOrEmpty(_computerKey))
            {
                if (!string.IsNullOrEmpty(_details.SettingsProvider.StringValue(_details.RegHiveRev)))
                {
                    KeyIsRevoked = true;
                    return false;
                }
                _computerKey = _details.TrialKey;
            }

            // Still reached when the trial key itself is empty, in which case there is nothing to
            // validate.
            if (string.IsNullOrEmpty(_activationKey) && string.IsNullOrEmpty(_computerKey))
                return false;

            LicenseValid
                = ValidateLicense(_activationKey, _computerKey, computerID, ref needsActivation, ref returnMsg);

            // Once a key is chosen, the server check starts even after a failed local validation,
            // because CheckOnServer may reactivate an expired key. Waiting on Result blocks this
            // thread until the check ends and lets the server outcome override the local one.
            ValidateLicenseOnServer(computerID, waitForValidationResult);
            if (waitForValidationResult)
                LicenseValid = ValidationTask.Result;//wait for result

            return LicenseValid;
        }
        
        /// <summary>
        /// Reads keys up to four times (attemptCount 0 to 3) with 300 ms pauses, treating a false
        /// result, an exception or two blank keys as a failure. After the last failure it looks up
        /// this product in ProductsLicensingControlPanel by persistence key, ignoring case, and
        /// takes the first licensing path that has both keys.
        /// </summary>
        private bool TryReadLicenseKeys(ref string storedActivationKey, ref string storedComputerKey,
            int attemptCount = 0)
        {
            var ret = false;
            Exception retEx = null;
            try
            {
                ret = license.ReadKeys(ref storedActivationKey, ref storedComputerKey);
            }
            catch (Exception ex)
            {
                retEx = ex;
            }
            if (!ret || retEx != null || string.IsNullOrWhiteSpace(storedActivationKey) && string.IsNullOrWhiteSpace(storedComputerKey))
            {
                if (attemptCount > 2)
                {
                    var licensingInfo = ProductsLicensingControlPanel.GetProductsLicensingInfo()
                        .FirstOrDefault(p => string.Equals(p.Product.PersistencyKey, Details.PersistenceKey,
                                StringComparison.InvariantCultureIgnoreCase));
                    if (licensingInfo != null)
                    {
                        var licFile = licensingInfo.LicensingPaths.FirstOrDefault(lf =>
                            !string.IsNullOrEmpty(lf.ActivationKey) && !string.IsNullOrEmpty(lf.ComputerKey));
                        if (licFile != null)
                        {
                            storedActivationKey = licFile.ActivationKey;
                            storedComputerKey = licFile.ComputerKey;

                            return true;
                        }
                    }

                    // Only an exception thrown by the final read is logged; exceptions from
                    // earlier attempts are dropped.
                    if ((!ret || retEx != null) && retEx != null)
                        _logUtil.ErrorMessage(retEx);
                    return false;
                }

                System.Threading.Thread.Sleep(300);
                attemptCount++;
                return TryReadLicenseKeys(ref storedActivationKey, ref storedComputerKey, attemptCount);
            }
            return true;
        }

        /// <summary>
        /// Uses the local machine ID and does not wait, so LicenseValidated is raised when the
        /// check finishes.
        /// </summary>
        public void ValidateLicenseOnServer()
        {
            ValidateLicenseOnServer(GetMachineID(), false/*WaitForValidationResults*/);
        }

        private void ValidateLicenseOnServer(string computerID, bool waitForValidationResult)
        {
            ValidationTask =
                Task.Run(() => CheckOnServer(computerID));
            // The continuation is registered after the task starts. When the caller waits, the
            // event is skipped, because that caller gets LicenseValid directly.
            ValidationTask.GetAwaiter().OnCompleted(() =>
            {
                //invoke event after check on server completed and we don't waiting for validation results
                if (!waitForValidationResult)
                    OnLicenseValidated();
            });
        }

        /// <summary>
        /// Server validation runs only for a locally valid, non-trial key. When the server did not
        /// confirm the key (unreachable, check not due, or an error) and today is not the recorded
        /// validation day, CountDaysWV records today. An invalid key whose evaluation is marked
        /// expired may then be reactivated, and any valid non-trial outcome clears the revoked
        /// marker.
        /// </summary>
        private bool CheckOnServer(string computerID)
        {
            LicenseValidatedOnServer = false;

            if (LicenseValid && _computerKey != _details.TrialKey)
            {
                LastValidation = _details.SettingsProvider.GetEncryptedValue(_details.RegHiveLastV);
                LicenseValid = ValidateOnServer(computerID);

                if (!LicenseValidatedOnServer && CurrentDayIsNotValidated)
                    CountDaysWV();
            }

            if (!LicenseValid && EvaluationExpired && ReactivateSubscription)
                LicenseValid = ReactivateKey(computerID);

            //if Valid reset revoked
            if (LicenseValid && _computerKey != _details.TrialKey)
                _details.SettingsProvider[_details.RegHiveRev] = "";

            return LicenseValid;
        }

        /// <summary>
        /// Maintains the stored list of distinct days on which server validation did not succeed;
        /// Count gives the number of days. An empty list gets today as entry 1. Otherwise the last
        /// entry is parsed as a date: if it is today, nothing changes and nothing is saved; if it
        /// is another day, today is added with position -1 and the count grows; if it cannot be
        /// parsed, today is written at the last position and the count stays the same.
        /// </summary>
        private void CountDaysWV()
        {
            if (!LicenseValid)
                return;

            var daysWV =
                new DynamicArray(_details.SettingsProvider.GetEncryptedValue(_details.RegHiveDaysWV));
            var daysWVEmpty = true;
            DaysWithoutValidation = daysWV.Count();
            if (DaysWithoutValidation == 0)
            {
                daysWV.Iconv(DateTime.Now.ToString(EngCulture), "D", 1);
                DaysWithoutValidation = 1;
            }
            else
            {
                DateTime lastDayWithoutValidation;
                if (DateTime.TryParse(daysWV.Oconv("D4/", DaysWithoutValidation), out lastDayWithoutValidation))
                {
                    if (lastDayWithoutValidation.Date == DateTime.Now.Date)
                    {
                        daysWVEmpty = false;
                    }
                    else
                    {
                        daysWV.Iconv(DateTime.Now.ToString(EngCulture), "D", -1);
                        DaysWithoutValidation = DaysWithoutValidation + 1;
                    }
                }
                else
                {
                    daysWV.Iconv(DateTime.Now.ToString(EngCulture), "D", DaysWithoutValidation);
                }
            }

            // Only evaluation licenses are blocked here. For example, with days stored on four
            // earlier dates plus today, the count is 5, which reaches the limit and turns
            // LicenseValid false.
            if (IsEvaluation && DaysWithoutValidation >= _limitOfDWV)
                LicenseValid = false;

            // daysWVEmpty is false only when today was already recorded, so an unchanged list is
            // not rewritten.
            if (!daysWVEmpty) return;
            _details.SettingsProvider.SetEncryptedValue(_details.RegHiveDaysWV, daysWV.ToString());
        }

        /// <summary>
        /// Returns true on every inconclusive path (checking disabled, no URL or activation key,
        /// check not due, failed ping, any exception), so an unreachable server never invalidates
        /// the key here. Only an invalid key status, a key that is not activated or a revoked key
        /// return false. LicenseValidatedOnServer becomes true only through
        /// KeySuccessfullyValidated.
        /// </summary>
        private bool ValidateOnServer(string computerID)
        {
            try
            {
                LicenseValidatedOnServer = false;

                if (!CheckIfLicenseIsRevoked)
                    return true;

                //Not validating if Web Address is not specified or no Activation Key exists
                if (string.IsNullOrEmpty(LicenseDetails.WebServiceUrl) ||
                    string.IsNullOrEmpty(_activationKey))
                    return true;

                //if license key is invalid return false
                if (IsTrue((int)license.GetStatus(), (int)EQlmLicenseStatus.QlmLicenseStatus_InvalidKey))
                    return false;

                if (!ShouldValidateWithServer())
                    return true;

                String returnMsg;
                DateTime currentServerTime;
                if (license.Ping(LicenseDetails.WebServiceUrl, out returnMsg, out currentServerTime) == false)
                    return true;

                // For non-evaluation keys the maintenance renewal date is fetched before
                // activation is checked, so it is updated even when the key then fails.
                if (!IsEvaluation)
                    UpdateMaintanence();

                if (!license.IsLicenseKeyActivated(LicenseDetails.WebServiceUrl, _activationKey, computerID, out returnMsg))
                    return false;

                if (CheckIfLicenseIsRevoked && license.IsLicenseKeyRevoked(LicenseDetails.WebServiceUrl, _activationKey))
                {
                    // On revocation, keys are deleted from both the registry and file locations,
                    // the revoked marker is written, and startup validation is rerun while this
                    // thread waits for its result.
                    DeleteAllKeys();
                    _details.SettingsProvider[_details.RegHiveRev] = 1;
                    KeyIsRevoked = true;
                    ValidateLicenseAtStartup(true);
                    return false;
                }

                KeySuccessfullyValidated();

                return true;
            }
            catch (Exception ex)
            {
                _logUtil.ErrorMessage(ex);
                return true;
            }
        }

        /// <summary>
        /// Resets the days-without-validation list. It writes the date string compared by
        /// CurrentDayIsNotValidated and the timestamp parsed by ShouldValidateWithServer, so the
        /// next server contact is at least 24 hours away.
        /// </summary>
        public void KeySuccessfullyValidated()
        {
            LicenseValidatedOnServer = true;
            _details.SettingsProvider[_details.RegHiveDaysWV] = "";
            _details.SettingsProvider.SetEncryptedValue(_details.RegHiveLastV,
                DateTime.Now.ToString("d", EngCulture));
            _details.SettingsProvider.SetEncryptedValue(_details.RegHiveLastDTV,
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", EngCulture));
        }

        /// <summary>
        /// Clears the in-memory keys and deletes the stored keys in both the registry and file
        /// locations. The previous location is restored in finally even if a delete throws, and
        /// errors are only logged.
        /// </summary>
        internal void DeleteAllKeys()
        {
            var oldStoreKeysLocation = license.StoreKeysLocation;
            try
            {
                _activationKey = "";
                _computerKey = "";
                license.StoreKeysLocation = EStoreKeysTo.Registry;
                license.DeleteKeys();
                license.StoreKeysLocation = EStoreKeysTo.File;
                license.DeleteKeys();
            }
            catch (Exception ex)
            {
                _logUtil.ErrorMessage(ex);
            }
            finally
            {
                license.StoreKeysLocation = oldStoreKeysLocation;
            }
        }

        /// <summary>
        /// Asks the server to activate the stored activation key for this computer and parses the
        /// response. Only a computer key different from the current one is validated. On success
        /// that key is stored, the license model is saved under the fixed name "LicenseModel" and
        /// in Details, and maintenance is refreshed. A failed parse or an unchanged key returns
        /// false.
        /// </summary>
        private bool ReactivateKey(string computerID)
        {
            if (string.IsNullOrEmpty(ActivationKey))
                return false;

            var validated = false;
            var newComputerKey = string.Empty;

            var responseStr = string.Empty;
            QlmLicense.ActivateLicense(LicenseDetails.WebServiceUrl, ActivationKey, computerID, Environment.MachineName,
                LicenseDetails.QlmVersion, String.Empty, out responseStr);

            ILicenseInfo licInfo = new LicenseInfo();
            String errorDescription = String.Empty;

            if (QlmLicense.ParseResults(responseStr, ref licInfo, ref errorDescription))
                if (ComputerKey != licInfo.ComputerKey)
                {
                    newComputerKey = licInfo.ComputerKey;
                    var needsActivation = false;
                    var retMsg = string.Empty;

                    validated = ValidateLicense(_activationKey, newComputerKey,
                        computerID, ref needsActivation, ref retMsg, true);
                    if (validated)
                    {
                        QlmLicense.StoreKeys(_activationKey, newComputerKey);
                        _details.SettingsProvider.SetEncryptedValue(@"LicenseModel", licInfo.LicenseModel.ToString());
                        _details.LicenseModel = licInfo.LicenseModel.ToString();
                        UpdateMaintanence();
                    }
                }

            return validated;
        }

        /// <summary>
        /// Renewal dates not later than the fixed cutoff are ignored, leaving both the stored
        /// setting and MaintenanceRenewalDate unchanged; later dates are saved in en-US short date
        /// format.
        /// </summary>
        public void UpdateMaintanence()
        {
            var renewalDate = QlmLicense.GetMaintenancePlanRenewalDate(LicenseDetails.WebServiceUrl, _activationKey);
            if (renewalDate <= new DateTime(2016, 1, 1))
                return;
            _details.SettingsProvider.SetEncryptedValue(_details.RegHiveMaintenance,
                renewalDate.ToString("d", EngCulture));
            MaintenanceRenewalDate = renewalDate;
        }

        /// <summary>
        /// Overload that uses the local machine ID and discards the activation flag and the
        /// message.
        /// </summary>
        internal bool ValidateLicenseAtStartup(bool waitForValidationResults)
        {
            var needsActivation = false;
            var returnMessage = string.Empty;
            var r = ValidateLicenseAtStartup(GetMachineID(), ref needsActivation, ref returnMessage,
                waitForValidationResults);
            return r;
        }

        /// <summary>
        /// The proxy password is read through GetEncryptedValue; the other proxy settings are read
        /// as plain values.
        /// </summary>
        private void GetProxySettings()
        {
            license.ProxyUser = _details.SettingsProvider.StringValue(@"ProxyUser");
            license.ProxyDomain = _details.SettingsProvider.StringValue(@"ProxyDomain");
            license.ProxyPassword = _details.SettingsProvider.GetEncryptedValue(@"ProxyPass");
            license.UseProxyServer = _details.SettingsProvider.BooleanValue(@"UseProxyServer");
            license.ProxyHost = _details.SettingsProvider.StringValue(@"ProxyHost");
            license.ProxyPort = _details.SettingsProvider.IntegerValue(@"ProxyPort");
        }

        /// <summary>
        /// Validates the computer key, or the activation key when no computer key is given, and
        /// fills Duration, the feature flags and the status. A passing key that is still an
        /// activation-type key sets NeedsActivation and returns false; any other passing key is
        /// stored and becomes the current key pair. LicenseValid always ends equal to the result.
        /// </summary>
        public bool ValidateLicense(string activationKey, string computerKey, string computerID,
            ref bool needsActivation, ref string returnMsg, bool changeMinorVersion = true)
        {
            NeedsActivation = needsActivation = false;
            var keyForValidation = computerKey;
            // When both keys are empty it returns before the library is called, so status and
            // features keep their previous values.
            if (string.IsNullOrEmpty(keyForValidation))
            {
                keyForValidation = activationKey;
                if (string.IsNullOrEmpty(keyForValidation))
                {
                    returnMsg = @"No license key was found.";
                    return false;
                }
            }

            //QLM Validation
            returnMsg = license.ValidateLicenseEx(keyForValidation, computerID);

            Duration = license.Duration;

            // _isEvaluation here still holds the result of the previous CheckStatus, which runs
            // below. For example, an installation on day 1 with expiry 29 days later gives
            // Duration 30.
            if (_isEvaluation && Duration <= 0)
            {
                //check license duration (by compare dates) because onLine-activated key shows incorrect(false) value of Duration parameter
                if ((license.InstallationDate.Year > 2000) && (license.ExpiryDate > license.InstallationDate))
                    Duration = (license.ExpiryDate - license.InstallationDate).Days + 1; //calculating days left
            }

            CheckFeatures();

            //Check Status
            var r = CheckStatus();
            if (r)
            {
                if (license.LicenseType == ELicenseType.QlmLicenseType_ActivationKey)
                {
                    NeedsActivation = needsActivation = true;
                    r = false;
                }
                else
                {
                    license.StoreKeys(activationKey, computerKey);

                    _activationKey = activationKey;
                    _computerKey = computerKey;
                }
            }

            LicenseValid = r;
            return r;
        }

        /// <summary>
        /// Maps the library status bits to a result. Any invalid or revoked bit fails; a
        /// non-expired evaluation passes with its days left; a valid status passes and clears the
        /// expired flag; a status matching none of these also fails. _isEvaluation and KeyIsRevoked
        /// are reset first, while _evaluationExpired and the remaining days keep their old values
        /// on paths that do not set them.
        /// </summary>
        private bool CheckStatus()
        {
            var retVal = false;

            NumberOfLicenses = license.NumberOfLicenses;

            //Get Evaluation Flags
            _isEvaluation = false;

            KeyIsRevoked = false;
            // Under IsTrue's subset rule, a status of 0 matches the first invalid check and the
            // revoked check, so it fails and sets KeyIsRevoked.
            _status = (int)license.GetStatus();


            //CASE 1: Expire and Invalid
            if (IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_InvalidKey) ||
                IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_InvalidProduct) ||
                IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_InvalidVersion) ||
                IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_InvalidMachine) ||
                IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_InvalidDigitalsignature) ||
                IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_RevokedIn) ||
                IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_SeatLimitationExceeded)
            )
            {
                if (IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_RevokedIn))
                    KeyIsRevoked = true;
            }
            //CASE 2:  Evaluation
            //  If Evaluation and expired
            else if (IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_Evaluation))
            {
                _isEvaluation = true;
                if (IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_EvaluationExpired)) //last day
                {
                    _evaluationExpired = true;
                }
                else

                {
                    // IF Evaluation and not expired
                    retVal = true;
                    _evaluationRemainingDays = license.DaysLeft;
                }
            }
            //CASE 3: Valid
            else if (IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_Valid))
            {
                _isEvaluation = false;
                _evaluationExpired = false;
                retVal = true;
            }

            // The revoked marker in settings overrides the library status, so a key may pass and
            // still report KeyIsRevoked.
            if (!string.IsNullOrEmpty(_details.SettingsProvider.StringValue(_details.RegHiveRev)))
                KeyIsRevoked = true;

            // The initial -1, meaning no evaluation days reported yet, becomes 0.
            _daysRemain = EvaluationRemainingDays < 0 ? 0 : EvaluationRemainingDays;

            return retVal;
        }

        /// <summary>
        /// The three combined flags are also granted when ProgramFeatures marks the feature as part
        /// of the base product (its separate flag off); the first of them additionally requires
        /// RealTimeClient to be off. Without ProgramFeatures these three are false whatever the key
        /// says. The remaining flags mirror key bits only: feature set 0 or 1, bit 1, 2, 4 or 8.
        /// </summary>
        private void CheckFeatures()
        {
            if (_details.Features != null)
            {
                Feature_0_1_IsLicensed = license.IsFeatureEnabledEx(0, 1) ||
                                         _details.Features.BaseContainsCreateFiles && !_details.Features.RealTimeClient;
                _createImagesIsLicensed = license.IsFeatureEnabledEx(0, 2) ||
                                          _details.Features.BaseContainsCreateImages;
                _databaseIsLicensed = license.IsFeatureEnabledEx(0, 4) || _details.Features.BaseContainsDatabase;
            }
            else
            {
                Feature_0_1_IsLicensed = false;
                _createImagesIsLicensed = false;
                _databaseIsLicensed = false;
            }

            _claimEntryIsLicensed = license.IsFeatureEnabledEx(0, 8);
            _feature0_001_IsLicensed = license.IsFeatureEnabledEx(0, 1);
            _feature0_002_IsLicensed = license.IsFeatureEnabledEx(0, 2);
            _feature0_004_IsLicensed = license.IsFeatureEnabledEx(0, 4);
            _feature0_008_IsLicensed = license.IsFeatureEnabledEx(0, 8);

            _feature1_001_IsLicensed = license.IsFeatureEnabledEx(1, 1);
            _feature1_002_IsLicensed = license.IsFeatureEnabledEx(1, 2);
            _feature1_004_IsLicensed = license.IsFeatureEnabledEx(1, 4);
            _feature1_008_IsLicensed = license.IsFeatureEnabledEx(1, 8);
        }

        /// <summary>
        /// Builds one line for each matching status bit, so several problems can appear together. A
        /// zero status returns only the revoked message or an empty string. An expired evaluation
        /// on the built-in trial key adds no expiry line.
        /// </summary>
        public string Status()
        {
            KeyIsRevoked = KeyIsRevoked ||
                           !string.IsNullOrEmpty(_details.SettingsProvider.StringValue(_details.RegHiveRev));

            var keyRevokedMsg = "Your license has been revoked. Please call 1-800-555-0100 to resolve";
            if (_status == 0)
            {
                if (!KeyIsRevoked)
                    return "";
                return keyRevokedMsg;
            }

            // CASE 1: Expire and Invalid
            var statusString = new StringBuilder();
            if (IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_InvalidKey))
                statusString.AppendLine("Provided key is invalid");
            if (IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_InvalidProduct))
                statusString.AppendLine("Provided key is for different product");
            if (IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_InvalidVersion))
                statusString.AppendLine("Provided key is for different version");
            if (IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_InvalidMachine))
                statusString.AppendLine("Provided key is for different computer");
            if (IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_InvalidDigitalsignature))
                statusString.AppendLine("Provided key is tampered");
            if (IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_RevokedIn))
                statusString.AppendLine(keyRevokedMsg);
            if (IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_Evaluation) &&
                IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_EvaluationExpired))
            {
                if (KeyIsRevoked)
                    statusString.AppendLine(keyRevokedMsg);
                else if (!DefaultTrialKey)
                    statusString.AppendLine("Your license has expired. Please call 1-800-555-0100 to resolve.");
            }

            // A license count of 0 is reported only when the seat limit was not exceeded.
            if (IsTrue(_status, (int)EQlmLicenseStatus.QlmLicenseStatus_SeatLimitationExceeded))
                statusString.AppendLine(string.Format("You exceeded the {0} allowed instances of {1}",
                    NumberOfLicenses, _details.ProductName));
            else if (NumberOfLicenses == 0)
                statusString.AppendLine("Number of embedded licenses: 0");

            return statusString.ToString();
        }

        /// <summary>
        /// Validates the built-in trial key with no activation key and an empty computer ID; on
        /// success it is stored like any other key.
        /// </summary>
        public bool ValidateTrialLicense(ref bool needsActivation, ref string returnMsg)
        {
            var result = ValidateLicense(null, _details.TrialKey, @"", ref needsActivation, ref returnMsg);
            return result;
        }

        /// <summary>
        /// Deletes keys only at the current store location, then removes this product's
        /// ProductsLicensingControlPanel entry. When no entry matches, First throws and the empty
        /// catch ignores it.
        /// </summary>
        public void DeleteKeys()
        {
            license.DeleteKeys();
            try
            {
                var startupProcessProduct = ProductsLicensingControlPanel.GetProductsLicensingInfo().First(
                    p => string.Equals(p.Product.PersistencyKey, _details.PersistenceKey,
                        StringComparison.InvariantCultureIgnoreCase));
                ProductsLicensingControlPanel.DeleteProductLicensingInformation(startupProcessProduct);
            }
            catch
            {
            }
        }

        #region Support methods

        /// <summary>
        /// Without an activation key nothing is sent and an empty string is returned; otherwise the
        /// raw server response is returned.
        /// </summary>
        internal string ReleaseKey()
        {
            if (string.IsNullOrEmpty(_activationKey))
                return "";
            
            var responseStr = string.Empty;
            license.ReleaseLicense(LicenseDetails.WebServiceUrl, _activationKey, GetMachineID(), _computerKey, out responseStr);
            return responseStr;
        }

        /// <summary>
        /// True when either value's bits all lie inside the other: IsTrue(6, 2) and IsTrue(2, 6)
        /// are true, IsTrue(5, 2) is false, and IsTrue(0, x) is always true.
        /// </summary>
        public static bool IsTrue(int nVal1, int nVal2)
        {
            if (((nVal1 & nVal2) == nVal1) || ((nVal1 & nVal2) == nVal2))
                return true;

            return false;
        }

        /// <summary>
        /// Queries WMI for the logical disk (drive "C" builds win32_logicaldisk.deviceid="C:") and
        /// returns its VolumeSerialNumber; any failure yields an empty string.
        /// </summary>
        private static string GetVolumeSerial(string drive)
        {
            try
            {
                const string wmiBase = @"win32_logicaldisk.deviceid=""";
                using (var disk = new ManagementObject(wmiBase + drive + ":\""))
                {
                    disk.Get();
                    var volumeSerial = disk[@"VolumeSerialNumber"].ToString();
                    return volumeSerial;
                }
            }
            catch
            {
                return @"";
            }
        }

        /// <summary>
        /// On a virtual machine the ID is the SMBIOS UUID, falling back to the machine name and
        /// then a system identifier; otherwise it is the volume serial of drive C, which can be
        /// empty.
        /// </summary>
        public static string GetMachineID()
        {
            var machineData = new QlmHardware();
            if (machineData.RunningOnVM())
            {
                var id = machineData.GetSMBiosUUID(); // all VM vendors
                if (string.IsNullOrWhiteSpace(id))
                    id = machineData.GetMachineName();
                if (string.IsNullOrWhiteSpace(id))
                    id = machineData.GetUniqueSystemIdentifier1();
                return id;
            }
            return GetVolumeSerial(@"C");
        }

        protected virtual void OnLicenseValidated()
        {
            LicenseValidated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns true when no timestamp is stored, when it cannot be parsed or reading throws, or
        /// when at least 24 hours have passed. For example, 23 hours after the last success it
        /// returns false and the server is not contacted.
        /// </summary>
        private bool ShouldValidateWithServer()
        {
            try
            {
                var lastVDTString = _details.SettingsProvider.GetEncryptedValue(_details.RegHiveLastDTV);
                if (string.IsNullOrWhiteSpace(lastVDTString))
                    return true;
                DateTime lastValidationDT;
                if (DateTime.TryParseExact(lastVDTString, "yyyy-MM-dd HH:mm:ss", EngCulture, DateTimeStyles.None,
                    out lastValidationDT))
                    return (DateTime.Now - lastValidationDT).TotalHours >= LicenseValidationOnServerIntervalHours;
                return true;
            }
            catch
            {
                return true;
            }
        }

        #endregion Support Methods

        #region Handmade Subscription

        /// <summary>
        /// Reaching this count, not only exceeding it, blocks an evaluation license.
        /// </summary>
        private const int _limitOfDWV = 5;

        #endregion Handmade Subscription
    }
}
