/*
 * Runs a wizard-style license dialog whose pages cover welcome status, operation choice,
 * activation method, online and offline activation, deactivation and validation. The constructor
 * stores the shared LicenseValidator and LicenseDetails and fills the product name, version and
 * icon. On Load, LoadData reads the stored keys, copies them into the text boxes, revalidates
 * them, and then InitializeWelcomeTab picks how the welcome page looks from the validator's flags.
 * Next and Back move between pages according to the radio buttons, and each action page changes
 * the validator's stored keys through its own button handler. Closing returns OK only while the
 * license is valid and not revoked.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using HIPAABase.Messages;
using HipaaCustomControls;
using QlmLicenseLib;

namespace HIPAABase.License
{
    /// <summary>
    /// Modal license registration form. 
    /// Can be used with any prduct.
    /// Validates license, activates license via online and offline methods, validate current activation, release activation key
    /// For evaluation project purchase can be performed on this dialog.
    /// </summary>
    internal class FrmLicenseRegistrationNoTrial : Form
    {
        #region Fields
        /// <summary>
        /// Holds the QlmLicense object, the stored keys and the status flags that every page reads
        /// and changes. InitializeWelcomeTab reports an error when this is null.
        /// </summary>
        private readonly LicenseValidator _lv;
        /// <summary>
        /// Supplies the product name and ID, the feature switches, the settings provider and the
        /// settings names that the activation handlers write to.
        /// </summary>
        private readonly LicenseDetails _details;
        private readonly string _productName;
        private readonly int _productID;
        /// <summary>
        /// Keeps the revoke dialog to one showing per form instance, because InitializeWelcomeTab
        /// runs again after activation and when Back returns to the welcome page.
        /// </summary>
        private bool _messageAboutRevokeWasShown;
        private IContainer components;
        private Label lblResult;
        private Label lblProductName;
        private PictureBox pictStatus;
        private Label lblMachineID;
        private Label lblMachineKey;
        private TextBox txtMachineID;
        private TextBox txtMachineKey;
        /// <summary>
        /// Small key-status pictures, looked up by names such as "certificate_ok.png" that
        /// InitializeComponent assigns.
        /// </summary>
        private ImageList imgList16;
        private ToolTip toolTip1;
        /// <summary>
        /// Large status pictures, looked up by ".ico" names such as "certificate_broken.ico".
        /// </summary>
        private ImageList imgList32;
        private Button btnClose;
        private Button btnActivate;
        private Label label1;
        private PictureBox pictActivationKey;
        private TextBox txtActivationKey;
        private PictureBox pictMachineKey;
        /// <summary>
        /// Its page order (Welcome, Operations, Activation method, Online, Offline, Deactivate,
        /// Validate) gives the indices that SetBottomButtons and BtnNext_Click test.
        /// </summary>
        private WizardPages wzrdActivation;
        private TabPage tabOnline;
        private TabPage tabOffline;
        private TabPage tabDeactivate;
        /// <summary>
        /// Product icons keyed by file name; the constructor derives the key from the product name.
        /// </summary>
        private ImageList imageListIcons;
        private Label lblTab;
        private TabPage tabActivation;
        private RadioButton radOnline;
        private RadioButton radManual;
        private PictureBox pctBoxActivation;
        private Label label3;
        private Label label2;
        private LinkLabel linkProxy;
        private Label label4;
        private Label label5;
        private TextBox txtActivationKeyOff;
        private PictureBox pictActivationKeyOff;
        private Button btnActivateOffline;
        private Label lblResultOff;
        private PictureBox pictStatusOff;
        private TabPage tabWelcome;
        private PictureBox pctBoxWelcome;
        private Button btnNext;
        private Label lblPurchase;
        private Label lblProductNumber;
        private Label label6;
        private Button btnBack;
        private Label lblValidated;
        private PictureBox pctValid;
        /// <summary>
        /// Keyed "no", "yes" and "yes_notActivated"; the key comes from
        /// ProgramLicense.ShowValidationImage.
        /// </summary>
        private ImageList imgLstVerif;
        private LinkLabel linkExpired;
        private TabPage tabOperations;
        private RadioButton rbDeactivate;
        private RadioButton rbActivate;
        private RadioButton rbValidate;
        private PictureBox pctBoxOptions;
        private Label label7;
        private Label label8;
        private TabPage tabValidate;
        private LinkLabel linkProxyDeactivate;
        private Label lblDeactivate;
        private Label label9;
        private Label label10;
        private TextBox txtDeactivateKey;
        private Button btnDeactivate;
        private LinkLabel linkProxyValidate;
        private Label label11;
        private Label label12;
        private TextBox txtValidateKey;
        private Button btnValidate;
        private Label lblValidate;
        private PictureBox pictStatusVal;
        private Label lblValidatedVal;
        private PictureBox pctValidV;
        private Button btnOrder;
        #endregion

        #region Constants
        /// <summary>
        /// These values are copied from LicenseDetails when the form is constructed and are passed
        /// to the license server calls in Activate.
        /// </summary>
        private readonly string webServiceUrl = LicenseDetails.WebServiceUrl;
        private readonly string communicationEncryptionKey = LicenseDetails.CommunicationEncryptionKey;
        private readonly string qlmVersion = LicenseDetails.QlmVersion;
        /// <summary>
        /// Sent as the user-data argument of ActivateLicense; it is always empty here.
        /// </summary>
        private readonly string qlmUserData = string.Empty;
        #endregion

        #region Constructor
        internal FrmLicenseRegistrationNoTrial(LicenseValidator lv, LicenseDetails details)
        {
            // Must run first, because the lines below set text and images on controls that it
            // creates.
            InitializeComponent();

            _lv = lv;
            _details = details;

            _productName = details.ProductName;
            lblProductName.Text = _productName;
            // GetProductVersion reads _details, so _details has to be assigned before this line.
            lblProductNumber.Text = GetProductVersion();

            _productID = details.ProductID;
            // Strips "HIPAA" and all spaces and then adds ".ico", so "HIPAA Claim Master" becomes
            // "ClaimMaster.ico". A name with no matching key in imageListIcons leaves the three
            // pictures without a background image.
            string imageName = _productName.Replace("HIPAA", "").Replace(" ", "") + ".ico";
            pctBoxWelcome.BackgroundImage = imageListIcons.Images[imageName];
            pctBoxOptions.BackgroundImage = imageListIcons.Images[imageName];
            pctBoxActivation.BackgroundImage = imageListIcons.Images[imageName];
        }

        #endregion

        #region InitializeWelcomeTab
        /// <summary>
        /// Shows the revoke dialog with two link targets only the first time it is called on this
        /// form, and sets the flag before the dialog opens.
        /// </summary>
        private void ShowRevokedMessage(string productName)
        {
            if (!_messageAboutRevokeWasShown)
            {
                _messageAboutRevokeWasShown = true;
                HIPAAMessageBox.ShowDialog("Your license for the product " + productName + " has been revoked." + Environment.NewLine +
                    "Contact support at 1-800-555-0100 or at support@licensing.example", "License Revoked",
                     new string[] { "emailto:support@licensing.example", "skype:call:1-800-555-0100" }, HIPAAMessageIcons.RevokedKey);
            }
        }
        /// <summary>
        /// Sets the welcome page from the validator state. The checks run in a fixed order: missing
        /// validator, then a valid permanent key, then the trial check, the revoke notice, an
        /// invalid license, a subscription, and last a valid evaluation. Each case that ends early
        /// sets up its own controls.
        /// </summary>
        private void InitializeWelcomeTab()
        {
            try
            {
                // 1- For permanent key:  license validated with Activation key and Computer key on user's PC  
                if (_lv == null)
                {
                    btnNext.Enabled = false;
                    MessageBox.Show("Error while checking license", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // A valid non-evaluation key skips the trial check, the revoke notice and the
                // status message entirely.
                if (_lv.LicenseValid && !_lv.IsEvaluation)
                {
                    SetControlsForPermanentKey();
                    return;
                }
                // 2- For evaluation key (Trial or evaluation project key or 60 days key) - license validated on user's PC only
                if (!_lv.KeyIsRevoked && _lv.ComputerKey == null && _lv.ActivationKey == null)
                {
                    CheckTrial();
                }

                if (_lv.KeyIsRevoked)
                {
                    ShowRevokedMessage(_lv.Details.ProductName);
                }

                // Runs after the revoke notice, so a revoked key gets both the dialog and the
                // revoked wording from SetControlForInvalidLicense.
                if (!_lv.LicenseValid)
                {
                    SetControlForInvalidLicense();
                    return;
                }

                if (_lv.IsSubsciption)
                {
                    SetControlsForSubsriptionKey();
                    return;
                }

                // A valid evaluation key that is not a subscription reaches this point and keeps
                // the purchase label and the Buy button visible.
                CheckStatus();
                ShowValidation();
            }
            catch (Exception ex)
            {
                // Any exception disables Next, so the user cannot move past the welcome page.
                btnNext.Enabled = false;
                ExceptionUtil.MessageBoxWithException(ex);
            }
        }

        /// <summary>
        /// Shows the validator's status text in a plain message box, but only when it is non-empty
        /// and the key is not revoked, because the revoke dialog already covers that case.
        /// </summary>
        private void CheckStatus()
        {
            string status = _lv.Status();
            if (!string.IsNullOrEmpty(status) && !_lv.KeyIsRevoked)
            {
                MessageBox.Show(status);
            }
        }

        /// <summary>
        /// Hides the purchase prompt, the Buy button and the expiry link, since a permanent key
        /// needs none of them.
        /// </summary>
        private void SetControlsForPermanentKey()
        {
            lblPurchase.Visible = false;
            btnOrder.Visible = false;
            linkExpired.Visible = false;
            ShowValidation();
        }
        private void SetControlForInvalidLicense()
        {
            // Picks the wording from the revoke flag, so any invalid key that is not revoked is
            // reported as expired. The link stays visible, as it is by default.
            string revokedOrExpired = _lv.KeyIsRevoked ? "been revoked" : "expired";
            linkExpired.Text = "Your license has " + revokedOrExpired +
                ". You can no longer use " + _details.ProductName + ". Please contact support@licensing.example for more information.";
            CheckStatus();
            ShowValidation();
        }

        private void SetControlsForSubsriptionKey()
        {
            // The expiry date is shown only after server validation. It is formatted with
            // EngCulture's short date pattern (M/d/yyyy), whatever the user's locale.
            if (_lv.LicenseValidatedOnServer)
            {
                lblPurchase.Visible = true;
                lblPurchase.Text = "Subscription expiry date: " + _lv.QlmLicense.ExpiryDate.ToString("d", EngCulture);
            }
            linkExpired.Visible = false;
            btnOrder.Visible = false;
            CheckStatus();
            ShowValidation();
        }

        private void ShowValidation()
        {
            ShowValidation(pctValid, lblValidated);
        }
        /// <summary>
        /// Hides the indicator pair when there is no computer key or when the helper declines.
        /// Otherwise it shows the helper's image, puts the result text in the label (or the general
        /// text when the result is empty), and always uses the general text as the tooltip.
        /// </summary>
        private void ShowValidation(PictureBox pctValidL, Label lblValidatedL)
        {
            if (string.IsNullOrEmpty(_lv.ComputerKey))
            {
                pctValidL.Visible = false;
                lblValidatedL.Visible = false;
                return;
            }
            string image, text, result;
            if (!ProgramLicense.ShowValidationImage(_lv, out image, out text, out result))
            {
                pctValidL.Visible = false;
                lblValidatedL.Visible = false;
                return;
            }
            
            pctValidL.Visible = true;
            pctValidL.Image = imgLstVerif.Images[image];
            lblValidatedL.Text = string.IsNullOrEmpty(result) ? text : result;
            lblValidatedL.Visible = true;
            toolTip1.SetToolTip(pctValidL, text);
        }
        #endregion

        #region Support Methods
        /// <summary>
        /// gets product version in string format, cuts off the last version segment
        /// </summary>
        /// <returns></returns>
        private string GetProductVersion()
        {
            // Returns the file version of EDI_Exchange.dll from the startup folder for EDI
            // Exchange, and otherwise the application's product version.
            string productVersion;
            if (_details.IsEDIExchange)
            {
                productVersion = FileVersionInfo.GetVersionInfo(Application.StartupPath + "\\EDI_Exchange.dll").FileVersion;
            }
            else
            {
                productVersion = Application.ProductVersion;
            }
            // Remove the last segment
            int pos = productVersion.LastIndexOf('.');
            if (pos > 0)
            {
                productVersion = productVersion.Substring(0, pos);
            }
            return productVersion;
        }

        /// <summary>
        /// Verifies entered keys:
        /// Sets result depending on validation result for appropriate control.
        /// Returns validation result.
        /// </summary>
        /// <param name="licenseKey">Activation Key</param>
        /// <param name="pict">Appropriate control</param>
        /// <param name="pictCurStatus">Box with Activation and Machine key current status</param>
        /// <param name="lblStatus">Box with Activation and Machine key current status</param>
        public bool ValidateLicenseKey(string licenseKey, PictureBox pict,
                                       PictureBox pictCurStatus, Label lblStatus)
        {
            // Validates the key against this machine's ID, then reads the result as a status bit
            // mask and maps it to an image and a pass/fail value.
            string machineID = LicenseValidator.GetMachineID();
            _lv.QlmLicense.ValidateLicenseEx(licenseKey, machineID);
            bool result = false;
            int status = (int)_lv.QlmLicense.GetStatus();
            string errorMessage = _lv.QlmLicense.GetErrorMessage(licenseKey, status);
            toolTip1.SetToolTip(pict, errorMessage);
            // Any of the bits 8, 16, 32, 128 or 256 gives the error image and false, ahead of
            // every other check. If no branch below matches, the result stays false and the
            // picture keeps its previous image.
            if (IsTrue(status, 8) || IsTrue(status, 16) || IsTrue(status, 32) ||
                IsTrue(status, 256) || IsTrue(status, 128))
            {
                pict.Image = imgList16.Images["certificate_error.png"];
                result = false;
            }
            else if (IsTrue(status, 4))
            {
                if (IsTrue(status, 64))
                {
                    pict.Image = imgList16.Images["certificate_broken.png"];
                    result = false;
                }
                else
                {
                    pict.Image = imgList16.Images["certificate_warning.png"];
                    result = true;
                }
            }
            else if (IsTrue(status, 2))
            {
                pict.Image = imgList16.Images["certificate_ok.png"];
                result = true;
            }
            // Bit 512 overrides every earlier outcome with the refresh image and true. Otherwise
            // an empty machine key box forces the error image and false, even when the activation
            // key alone would pass; this also applies when typing on the online page.
            if (IsTrue(status, 512))
            {
                pict.Image = imgList16.Images["certificate_refresh.png"];
                result = true;
            }
            else if (string.IsNullOrWhiteSpace(txtMachineKey.Text))
            {
                pict.Image = imgList16.Images["certificate_error.png"];
                result = false;
            }

            // Clears the status area tied to this key box, so an old activation result is not left
            // beside a key that has just been edited.
            pictCurStatus.Image = null;
            lblStatus.Text = string.Empty;
            return result;
        }
        /// <summary>
        /// Checks access to server
        /// </summary>
        /// <returns></returns>
        private bool CheckConnectionToServer()
        {
            // Sends a request with a 5-second timeout and the current Windows credentials. Only an
            // HTTP 200 reply counts as reachable; WebRequest throws for error statuses and
            // timeouts, and the catch turns those into false.
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(webServiceUrl);
                req.Timeout = 5000; // ms
                req.Credentials = CredentialCache.DefaultNetworkCredentials;
                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    if (resp.StatusCode == HttpStatusCode.OK)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public void Activate(object sender, EventArgs e)
        {
            string activatedMessage = @"Your license is now activated.";
            string failedMessage = @"Your license failed to activate.";
            try
            {
                // Checks that the server is reachable before anything else, so no activation call
                // is made and no keys change while offline.
                if (!CheckConnectionToServer())
                {
                    lblResult.Text = failedMessage +
                        @" Error contacting license server. There may be a problem with your internet connection, your firewall or the license server may be offline.";
                    pictStatus.Image = imgList32.Images["certificate_warning.ico"];
                    toolTip1.SetToolTip(pictActivationKey, failedMessage);
                    return;
                }

                string activationKey;
                string computerKey;
                string machineId = LicenseValidator.GetMachineID();
                string errors = string.Empty;
                // The encryption key has to be set on the QlmLicense object before
                // ActivateLicense, which gets its result back through the errors string.
                _lv.QlmLicense.CommunicationEncryptionKey = communicationEncryptionKey;
                _lv.QlmLicense.ActivateLicense(webServiceUrl, txtActivationKey.Text, machineId,
                    Environment.MachineName, qlmVersion, qlmUserData, out errors);

                // Called after the server call and before the reply is parsed, so it runs on both
                // success and failure.
                _details.ReleaseLicenseModel();

                ILicenseInfo li = new LicenseInfo();
                string errorMessage = string.Empty;
                if (_lv.QlmLicense.ParseResults(errors, ref li, ref errorMessage))
                {
                    // Setting this text raises TxtMachineKey_TextChanged, which revalidates the
                    // key and clears the offline page's result area.
                    txtMachineKey.Text = li.ComputerKey;
                    pictStatus.Image = imgList32.Images["certificate_ok.ico"];
                    pictActivationKey.Image = imgList16.Images["certificate_ok.png"];
                    li.ActivationKey = txtActivationKey.Text;

                    activationKey = li.ActivationKey;
                    computerKey = li.ComputerKey;
                    // Save License Model value in the registry
                    _details.SettingsProvider.SetEncryptedValue(_details.RegHiveLicenseModel, li.LicenseModel.ToString());
                    _details.LicenseModel = li.LicenseModel.ToString();
                    _lv.UpdateMaintanence();
                    _lv.KeySuccessfullyValidated();
                    _lv.QlmLicense.StoreKeys(activationKey, computerKey);
                    toolTip1.SetToolTip(pictActivationKey, activatedMessage);

                    // Revalidates the newly stored keys so that the validator's evaluation, trial
                    // and day counts are current before GetSuccessDescription reads them.
                    _lv.ValidateLicenseAtStartup(true);
                    GetSuccessDescription(lblResult);
                    // Clears the stored value under RegHiveRev once activation succeeds; offline
                    // activation clears it before validating.
                    _details.SettingsProvider[_details.RegHiveRev] = "";
                }
                else
                {
                    lblResult.Text = failedMessage + " " + errorMessage;
                    pictStatus.Image = imgList32.Images["certificate_broken.ico"];
                    toolTip1.SetToolTip(pictActivationKey, failedMessage);
                    // A failed activation deletes the stored keys and revalidates, so the
                    // validator no longer reports the old key.
                    _lv.DeleteKeys();
                    _lv.ValidateLicenseAtStartup(true);
                }
            }
            catch (Exception ex)
            {
                // Exceptions change only the label and the tooltip; the status pictures keep what
                // they showed before.
                lblResult.Text = failedMessage + " " + ex.Message;
                toolTip1.SetToolTip(pictActivationKey, failedMessage);
            }

        }

        /// <summary>
        /// True when the bits of one argument all lie inside the other. With a status of 6,
        /// IsTrue(6, 4) gives 6 &amp; 4 = 4, which equals the second argument, so it is true;
        /// IsTrue(6, 8) gives 0, which matches neither, so it is false.
        /// </summary>
        private static bool IsTrue(int nVal1, int nVal2)
        {
            return (nVal1 & nVal2) == nVal1 || (nVal1 & nVal2) == nVal2;
        }

        /// <summary>
        /// Writes the success text into the given label. A trial evaluation gets a days-left
        /// message; any other license gets a thank-you line or a registration line. In both cases
        /// the add-on list is appended afterward.
        /// </summary>
        private void GetSuccessDescription(Label lblRes, bool activation = true)
        {
            if (_lv.IsEvaluation && _lv.IsTrial)
            {
                lblRes.Text =
                    String.Format("{0}{1} is fully functional with certain trial limitations.{2}This evaluation version expires in {3} days{4}",
                                  activation ? "Thank you for evaluating " + _productName + "!" + Environment.NewLine : "",
                                  _productName,
                                  Environment.NewLine, 
                                  Math.Max(_lv.EvaluationRemainingDays, _lv.DaysRemain),
                                  Environment.NewLine
                                  );
                AddOns(lblRes);
            }
            else
            {
                // With activation true the thank-you line is appended to the label's current text.
                // With false, as the Validate page uses it, the text is replaced.
                lblRes.Text = activation ? lblRes.Text + "Thank you for purchasing " + _productName :
                    "The Key is successfully registered." + Environment.NewLine;

                AddOns(lblRes);
            } 
        }

        /// <summary>
        /// Appends one indented line for each licensed add-on. Image creation and database are
        /// listed only when the base product does not already include them.
        /// </summary>
        private void AddOns(Label lblRes)
        {
            string spaces = "        ";
            if (_lv.CreateImagesIsLicensed && !_details.Features.BaseContainsCreateImages)
            {
                lblRes.Text += spaces + "Image Creation Component is registered." + Environment.NewLine;
            }
            if (_lv.DatabaseIsLicensed && !_details.Features.BaseContainsDatabase)
            {
                lblRes.Text += spaces + "Work with Database Component is registered." + Environment.NewLine;
            }

            // One license flag covers different components, and the product's feature switches
            // pick the wording; the first switch that is set wins, and none matching adds nothing.
            if (_lv.Feature_0_1_IsLicensed)
            {
                if (_details.Features.CreateFiles)
                {
                    lblRes.Text += spaces + "Create EDI File Component is registered." + Environment.NewLine;
                }
                else if (_details.Features.RealTimeClient)
                {
                    lblRes.Text += spaces + "RealTime Client is registered." + Environment.NewLine;
                }
            }
            if (_lv.Feature1_001_IsLicensed)
            {
                if (_details.Features.Create277CA)
                {
                    lblRes.Text += spaces + "Create 277CA Files Component is registered." + Environment.NewLine;
                }
                else if (_details.Features.Adjudication)
                {
                    lblRes.Text += spaces + "Adjudication Component is registered." + Environment.NewLine;
                }
                else if (_details.Features.CreateRequestsFrom837)
                {
                    lblRes.Text += spaces + "Create Requests from EDI_Claims is registered." + Environment.NewLine;
                }
            }
            // Listed only when the product ID is 5.
            if (_productID == 5 && _lv.ClaimEntryIsLicensed)  
            {
                lblRes.Text += spaces + "Claim Edit Component is registered." + Environment.NewLine;
            }
            if (_lv.Feature1_002_IsLicensed)
            {
                lblRes.Text += spaces + "Excel Import is registered." + Environment.NewLine;
            }
            if (_lv.Feature1_004_IsLicensed)
            {
                lblRes.Text += spaces + "Excel Export is registered." + Environment.NewLine;
            }
        }

        #endregion

        #region Controls' Events

        /// <summary>
        /// Revalidates on every keystroke, so the key picture updates while the user types.
        /// </summary>
        private void TxtActivationKey_TextChanged(object sender, EventArgs e)
        {
            ValidateLicenseKey(txtActivationKey.Text, pictActivationKey, pictStatus, lblResult);
        }

        private void TxtActivationKeyOff_TextChanged(object sender, EventArgs e)
        {
            ValidateLicenseKey(txtActivationKeyOff.Text, pictActivationKeyOff, pictStatusOff, lblResultOff);
        }

        /// <summary>
        /// Public entry used by Load and after online activation. It refreshes the text boxes and
        /// the validator from the stored keys, then rebuilds the welcome page.
        /// </summary>
        public void LoadData(object sender, EventArgs e)
        {
            string activationKey = "";
            string computerKey = "";
            _lv.QlmLicense.ReadKeys(ref activationKey, ref computerKey);

            if (activationKey.Length > 0)
            {
                // Assigning the online and offline boxes raises their TextChanged handlers, which
                // validate the key right away.
                txtActivationKey.Text = activationKey;
                txtActivationKeyOff.Text = activationKey;
                txtDeactivateKey.Text = activationKey;
                txtValidateKey.Text = activationKey;
            }

            if (computerKey.Length > 0)
            {
                bool keyIsRevoked = false;
                string errorMessage = string.Empty;
                // Validation runs with the stored keys only when a computer key exists, so
                // InitializeWelcomeTab then sees up-to-date flags.
                _lv.ValidateLicense(activationKey, computerKey, LicenseValidator.GetMachineID(),
                                    ref keyIsRevoked, ref errorMessage, true);
                txtMachineKey.Text = computerKey;
            }

            txtMachineID.Text = LicenseValidator.GetMachineID();
            // Runs last, because it depends on the validation done just above.
            InitializeWelcomeTab();
        }

        private void FrmLicenseRegistration_Load(object sender, EventArgs e)
        {
            // Skips license work while the form is open in the Visual Studio designer.
            if (!DesignMode) LoadData(sender, e);
        }

        private void BtnActivate_Click(object sender, EventArgs e)
        {
            Activate(sender, e);
            // Reloads afterward so every key box and the welcome state show the outcome; the
            // revoke dialog does not appear again because of its flag.
            LoadData(sender, e);
        }

        /// <summary>
        /// Cancel in case license is invalid or key is revoked; OK in other cases
        /// </summary>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            // Cancel is returned whenever the license is invalid or revoked, whichever page the
            // user is on.
            DialogResult = _lv.LicenseValid && !_lv.KeyIsRevoked ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }

        private void TxtMachineKey_TextChanged(object sender, EventArgs e)
        {
            // The machine key gets its own picture but shares the offline page's status area,
            // which ValidateLicenseKey clears.
            ValidateLicenseKey(txtMachineKey.Text, pictMachineKey, pictStatusOff, lblResultOff);
        }

        private void WzrdActivation_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblTab.Text = wzrdActivation.SelectedTab.Text;
            // The tab title label follows the selected page, and the buttons are set by its index.
            SetBottomButtons(wzrdActivation.SelectedIndex);
        }

        private void LinkProxy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The three Proxy Settings links share this handler; the dialog edits the shared
            // QlmLicense and the settings provider and is disposed when it closes.
            using (var proxyDialog = new FrmLicenseProxy(_lv.QlmLicense, _details.SettingsProvider)) proxyDialog.ShowDialog(this);
        }
        /// <summary>
        /// Activates with keys typed by the user, with no server call. The machine key must be
        /// present; the stored RegHiveRev value and the license model are cleared before
        /// ValidateLicense runs, and the keys are stored only after it succeeds.
        /// </summary>
        private void BtnActivateOffline_Click(object sender, EventArgs e)
        {
            string activatedMessage = @"Your license is now activated.";
            string failedMessage = @"Your license failed to activate.";
            try
            {
                string errorMessage = string.Empty;
                bool keyRevoked = false;
                if (string.IsNullOrWhiteSpace(txtMachineKey.Text))
                {
                    lblResultOff.Text = "No machine key provided";
                    pictStatusOff.Image = imgList32.Images["certificate_broken.ico"];
                    toolTip1.SetToolTip(pictActivationKeyOff, failedMessage);
                    return;
                }

                _details.SettingsProvider[_details.RegHiveRev] = "";
                _details.ReleaseLicenseModel();
                if (_lv.ValidateLicense(txtActivationKeyOff.Text, txtMachineKey.Text,
                                        txtMachineID.Text, ref keyRevoked, ref errorMessage, true))
                {
                    // GetSuccessDescription runs before the pictures are set and, for non-trial
                    // keys, appends to whatever lblResultOff already shows.
                    GetSuccessDescription(lblResultOff);
                    pictStatusOff.Image = imgList32.Images["certificate_ok.ico"];
                    pictActivationKeyOff.Image = imgList16.Images["certificate_ok.png"];
                    string activationKey = txtActivationKeyOff.Text;
                    string ComputerKey = txtMachineKey.Text;
                    _lv.QlmLicense.StoreKeys(activationKey, ComputerKey);
                    toolTip1.SetToolTip(pictActivationKeyOff, activatedMessage);
                }
                else
                {
                    lblResultOff.Text = failedMessage + " " + errorMessage;
                    pictStatusOff.Image = imgList32.Images["certificate_broken.ico"];
                    toolTip1.SetToolTip(pictActivationKeyOff, failedMessage);
                }
            }
            catch (Exception ex)
            {
                lblResultOff.Text = failedMessage + " " + ex.Message;
                toolTip1.SetToolTip(pictActivationKeyOff, failedMessage);
            }
        }

        /// <summary>
        /// Fixed to en-US, with user overrides off, so dates shown on the welcome page do not
        /// follow the user's regional settings.
        /// </summary>
        private static readonly CultureInfo EngCulture = new CultureInfo("en-US", false);

        private void BtnOrder_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to start the target is shown through the exception message box
                // instead of closing the form.
                Process.Start("licensing.example");
            }
            catch(Exception ex)
            {
                ExceptionUtil.MessageBoxWithException(ex);
            }
        }

        /// <summary>
        /// Returns false after showing the server response when trial validation fails, and true
        /// when keys exist or the trial passes.
        /// </summary>
        bool CheckTrial()
        {
            // if key is permanent no validation is needed
            if (_lv.ActivationKey == null && _lv.ComputerKey == null)
            {
                bool test = false;
                string response = string.Empty;
                if (!_lv.ValidateTrialLicense(ref test, ref response))
                {
                    MessageBox.Show(response, "Trial Error");
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region Tabs Events
        #region FormButtonsEvents

        private void BtnNext_Click(object sender, EventArgs e)
        {
            // 0 - Welcome, 1 - Operation, 2 - Activation method, 3 - Activation, 4 - Offline activation
            if (wzrdActivation.SelectedIndex == wzrdActivation.TabCount - 1)
            {
                Close();
            }
            if (wzrdActivation.SelectedIndex == 0)
            {
                wzrdActivation.SelectedIndex = 1;
            }
            else
            {
                if (wzrdActivation.SelectedTab == tabOperations)
                {
                    // Validate is the fallback when neither of the other two options is checked.
                    if (rbActivate.Checked) wzrdActivation.SelectedTab = tabActivation;
                    else if (rbDeactivate.Checked) wzrdActivation.SelectedTab = tabDeactivate;
                    else wzrdActivation.SelectedTab = tabValidate;
                }
                else if (wzrdActivation.SelectedTab == tabActivation)
                {
                    // Offline is tested first; when neither radio button is checked the page stays
                    // as it is.
                    if (radManual.Checked)
                    {
                        wzrdActivation.SelectedTab = tabOffline;
                    }
                    else if (radOnline.Checked)
                    {
                        wzrdActivation.SelectedTab = tabOnline;
                    }
                }
            }
        }

        /// <summary>
        /// Back is shown on every page after Welcome. Pages 0 to 2 show Next, labeled
        /// "&amp;Activate License" on page 0 and "&amp;Next &gt;" on pages 1 and 2. Pages 3 and
        /// above hide Next and relabel Close as "Finish".
        /// </summary>
        private void SetBottomButtons(int selectedTabIndex)
        {
            btnBack.Visible = selectedTabIndex > 0;
            if (selectedTabIndex <= 2)
            {
                btnNext.Visible = true;
                btnNext.Text = selectedTabIndex == 0 ? "&Activate License" : "&Next >";
                btnClose.Text = "&Close";
            }
            else
            {
                btnNext.Visible = false;
                btnClose.Text = "Finish";
            }
        }
        /// <summary>
        /// Returns Operations to Welcome, the three action pages to Operations, and the Online and
        /// Offline pages to Activation method.
        /// </summary>
        private void BtnBack_Click(object sender, EventArgs e)
        {
            // 0 - Welcome, 1 - Operation, 2 - Activation method, 3 - Activation, 4 - Offline activation 
            if (wzrdActivation.SelectedIndex == 1)
            {
                wzrdActivation.SelectedIndex = 0;
                // Rebuilds the welcome page so it reflects any activation or deactivation done on
                // the other pages.
                InitializeWelcomeTab();
            }
            else if (wzrdActivation.SelectedTab == tabActivation || wzrdActivation.SelectedTab == tabDeactivate
                || wzrdActivation.SelectedTab == tabValidate)
            {
                wzrdActivation.SelectedTab = tabOperations;
            }
            else if (wzrdActivation.SelectedTab == tabOffline || wzrdActivation.SelectedTab == tabOnline)
            {
                wzrdActivation.SelectedTab = tabActivation;
            }
        }
        #endregion

        private void LinkExpired_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Marks the link as visited before opening the site.
            linkExpired.LinkVisited = true;
            System.Diagnostics.Process.Start("www.licensing.example");
        }

        /// <summary>
        /// With no activation key, a non-evaluation computer key is removed locally. With an
        /// activation key, the server's release reply is shown, and the keys are deleted only when
        /// its text contains "has been released".
        /// </summary>
        private void BtnDeactivate_Click(object sender, EventArgs e)
        {
            lblDeactivate.Text = "";
            lblValidatedVal.Text = "";
            if (string.IsNullOrEmpty(_lv.ActivationKey))
            {
                if (!string.IsNullOrEmpty(_lv.ComputerKey) && !_lv.IsEvaluation)
                {
                    string toDelete = _lv.ComputerKey;
                    _lv.DeleteAllKeys();
                    _lv.Details.ReleaseLicenseModel();
                    lblDeactivate.Text = "Key " + toDelete + " successfully removed from system.";
                }
                else
                {
                    lblDeactivate.Text = "No activation key";
                }
            }
            else
            {
                // An empty or whitespace-only reply is reported as no response, and the keys stay
                // in place.
                var response = _lv.ReleaseKey();
                if (string.IsNullOrWhiteSpace(response))
                {
                    lblDeactivate.Text = "No response from server";
                }
                else
                {
                    XmlDocument document = new XmlDocument();
                    document.LoadXml(response);
                    lblDeactivate.Text = document.InnerText;
                    if (document.InnerText.Contains("has been released"))
                    {
                        string toDelete = _lv.ActivationKey;
                        _lv.DeleteAllKeys();
                        _lv.Details.ReleaseLicenseModel();
                        lblDeactivate.Text = "Key " + toDelete + " successfully removed from system.";
                    }
                }
            }
        }

        /// <summary>
        /// Requires the machine key box to be filled, then reruns the startup validation for the
        /// shown machine ID. It replaces the result text, using GetSuccessDescription in
        /// non-activation mode, and refreshes the Validate page's indicator pair whatever the
        /// outcome.
        /// </summary>
        private void BtnValidate_Click(object sender, EventArgs e)
        {
            string unsucValidation = @"Your license failed to validate.";
            try
            {
                string errorMessage = string.Empty;
                bool keyRevoked = false;
                if (string.IsNullOrWhiteSpace(txtMachineKey.Text))
                {
                    lblValidate.Text = "No machine key provided";
                    pictStatusVal.Image = imgList32.Images["certificate_broken.ico"];
                }
                else if (_lv.ValidateLicenseAtStartup(txtMachineID.Text, ref keyRevoked, ref errorMessage, true))
                {
                    GetSuccessDescription(lblValidate, false);
                    pictStatusVal.Image = imgList32.Images["certificate_ok.ico"];
                }
                else
                {
                    lblValidate.Text = unsucValidation + " " + errorMessage;
                    pictStatusVal.Image = imgList32.Images["certificate_broken.ico"];
                }

                // Runs after either outcome, so the indicator matches the validator state that was
                // just refreshed.
                ShowValidation(pctValidV, lblValidatedVal);
            }
            catch (Exception ex)
            {
                lblValidate.Text = unsucValidation + " " + ex.Message;
                toolTip1.SetToolTip(pictActivationKeyOff, unsucValidation);
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the image lists and the tooltip created with it in
            // InitializeComponent, so disposing it releases them too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The order of the wzrdActivation.Controls.Add calls sets the page indices used by
        /// navigation. The image key names set here must match the strings looked up in code.
        /// ShowTabs is set to false, and page changes in this form come from the Next and Back
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmLicenseRegistrationNoTrial));
            imgList16 = new ImageList(components);
            toolTip1 = new ToolTip(components);
            imgList32 = new ImageList(components);
            btnClose = new Button();
            imageListIcons = new ImageList(components);
            lblTab = new Label();
            btnNext = new Button();
            btnBack = new Button();
            imgLstVerif = new ImageList(components);
            wzrdActivation = new WizardPages();
            tabWelcome = new TabPage();
            lblValidated = new Label();
            pctValid = new PictureBox();
            label6 = new Label();
            btnOrder = new Button();
            lblPurchase = new Label();
            lblProductName = new Label();
            lblProductNumber = new Label();
            pctBoxWelcome = new PictureBox();
            linkExpired = new LinkLabel();
            tabOperations = new TabPage();
            rbDeactivate = new RadioButton();
            rbActivate = new RadioButton();
            rbValidate = new RadioButton();
            pctBoxOptions = new PictureBox();
            label7 = new Label();
            label8 = new Label();
            tabActivation = new TabPage();
            radOnline = new RadioButton();
            radManual = new RadioButton();
            pctBoxActivation = new PictureBox();
            label3 = new Label();
            label2 = new Label();
            tabOnline = new TabPage();
            btnActivate = new Button();
            linkProxy = new LinkLabel();
            lblResult = new Label();
            label4 = new Label();
            label1 = new Label();
            txtActivationKey = new TextBox();
            pictActivationKey = new PictureBox();
            pictStatus = new PictureBox();
            tabOffline = new TabPage();
            lblResultOff = new Label();
            pictStatusOff = new PictureBox();
            label5 = new Label();
            txtActivationKeyOff = new TextBox();
            pictActivationKeyOff = new PictureBox();
            btnActivateOffline = new Button();
            pictMachineKey = new PictureBox();
            txtMachineID = new TextBox();
            lblMachineID = new Label();
            txtMachineKey = new TextBox();
            lblMachineKey = new Label();
            tabDeactivate = new TabPage();
            linkProxyDeactivate = new LinkLabel();
            lblDeactivate = new Label();
            label9 = new Label();
            label10 = new Label();
            txtDeactivateKey = new TextBox();
            btnDeactivate = new Button();
            tabValidate = new TabPage();
            lblValidatedVal = new Label();
            pctValidV = new PictureBox();
            lblValidate = new Label();
            pictStatusVal = new PictureBox();
            linkProxyValidate = new LinkLabel();
            label11 = new Label();
            label12 = new Label();
            txtValidateKey = new TextBox();
            btnValidate = new Button();
            wzrdActivation.SuspendLayout();
            tabWelcome.SuspendLayout();
            ((ISupportInitialize)pctValid).BeginInit();
            ((ISupportInitialize)pctBoxWelcome).BeginInit();
            tabOperations.SuspendLayout();
            ((ISupportInitialize)pctBoxOptions).BeginInit();
            tabActivation.SuspendLayout();
            ((ISupportInitialize)pctBoxActivation).BeginInit();
            tabOnline.SuspendLayout();
            ((ISupportInitialize)pictActivationKey).BeginInit();
            ((ISupportInitialize)pictStatus).BeginInit();
            tabOffline.SuspendLayout();
            ((ISupportInitialize)pictStatusOff).BeginInit();
            ((ISupportInitialize)pictActivationKeyOff).BeginInit();
            ((ISupportInitialize)pictMachineKey).BeginInit();
            tabDeactivate.SuspendLayout();
            tabValidate.SuspendLayout();
            ((ISupportInitialize)pctValidV).BeginInit();
            ((ISupportInitialize)pictStatusVal).BeginInit();
            SuspendLayout();
            // 
            // imgList16
            // 
            imgList16.ImageStream = (ImageListStreamer)resources.GetObject("imgList16.ImageStream");
            imgList16.TransparentColor = Color.Transparent;
            imgList16.Images.SetKeyName(0, "certificate.png");
            imgList16.Images.SetKeyName(1, "certificate_add.png");
            imgList16.Images.SetKeyName(2, "certificate_broken.png");
            imgList16.Images.SetKeyName(3, "certificate_delete.png");
            imgList16.Images.SetKeyName(4, "certificate_error.png");
            imgList16.Images.SetKeyName(5, "certificate_information.png");
            imgList16.Images.SetKeyName(6, "certificate_new.png");
            imgList16.Images.SetKeyName(7, "certificate_ok.png");
            imgList16.Images.SetKeyName(8, "certificate_preferences.png");
            imgList16.Images.SetKeyName(9, "certificate_refresh.png");
            imgList16.Images.SetKeyName(10, "certificate_view.png");
            imgList16.Images.SetKeyName(11, "certificate_warning.png");
            // 
            // imgList32
            // 
            imgList32.ImageStream = (ImageListStreamer)resources.GetObject("imgList32.ImageStream");
            imgList32.TransparentColor = Color.Transparent;
            imgList32.Images.SetKeyName(0, "certificate.ico");
            imgList32.Images.SetKeyName(1, "certificate_add.ico");
            imgList32.Images.SetKeyName(2, "certificate_broken.ico");
            imgList32.Images.SetKeyName(3, "certificate_delete.ico");
            imgList32.Images.SetKeyName(4, "certificate_error.ico");
            imgList32.Images.SetKeyName(5, "certificate_information.ico");
            imgList32.Images.SetKeyName(6, "certificate_new.ico");
            imgList32.Images.SetKeyName(7, "certificate_ok.ico");
            imgList32.Images.SetKeyName(8, "certificate_preferences.ico");
            imgList32.Images.SetKeyName(9, "certificate_refresh.ico");
            imgList32.Images.SetKeyName(10, "certificate_view.ico");
            imgList32.Images.SetKeyName(11, "certificate_warning.ico");
            // 
            // btnClose
            // 
            btnClose.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btnClose.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            btnClose.ImeMode = ImeMode.NoControl;
            btnClose.Location = new Point(463, 439);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(73, 38);
            btnClose.TabIndex = 17;
            btnClose.Text = "Clo&se";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(BtnClose_Click);
            // 
            // imageListIcons
            // 
            imageListIcons.ImageStream = (ImageListStreamer)resources.GetObject("imageListIcons.ImageStream");
            imageListIcons.TransparentColor = Color.Transparent;
            imageListIcons.Images.SetKeyName(0, "EDIExchange.ico");
            imageListIcons.Images.SetKeyName(1, "ClaimMaster.ico");
            imageListIcons.Images.SetKeyName(2, "EnrollmentMaster.ico");
            imageListIcons.Images.SetKeyName(3, "999Master.ico");
            imageListIcons.Images.SetKeyName(4, "Authorizer.ico");
            imageListIcons.Images.SetKeyName(5, "ClaimPaymentMaster.ico");
            imageListIcons.Images.SetKeyName(6, "ClaimStatusChecker.ico");
            imageListIcons.Images.SetKeyName(7, "ClaimStatusResponder.ico");
            imageListIcons.Images.SetKeyName(8, "EligibilityChecker.ico");
            imageListIcons.Images.SetKeyName(9, "EligibilityResponder.ico");
            imageListIcons.Images.SetKeyName(10, "PremiumPaymentMaster.ico");
            // 
            // lblTab
            // 
            lblTab.AutoSize = true;
            lblTab.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            lblTab.ForeColor = SystemColors.HotTrack;
            lblTab.Location = new Point(5, 6);
            lblTab.Margin = new Padding(2, 0, 2, 0);
            lblTab.Name = "lblTab";
            lblTab.Size = new Size(64, 19);
            lblTab.TabIndex = 21;
            lblTab.Text = "Welcome";
            // 
            // btnNext
            // 
            btnNext.AutoSize = true;
            btnNext.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            btnNext.ImeMode = ImeMode.NoControl;
            btnNext.Location = new Point(285, 439);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(172, 38);
            btnNext.TabIndex = 22;
            btnNext.Text = "Activate License";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += new EventHandler(BtnNext_Click);
            // 
            // btnBack
            // 
            btnBack.AutoSize = true;
            btnBack.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            btnBack.ImeMode = ImeMode.NoControl;
            btnBack.Location = new Point(8, 439);
            btnBack.Name = "btnBack";
            btnBack.Size = new Size(86, 38);
            btnBack.TabIndex = 23;
            btnBack.Text = "< &Back";
            btnBack.UseVisualStyleBackColor = true;
            btnBack.Visible = false;
            btnBack.Click += new EventHandler(BtnBack_Click);
            // 
            // imgLstVerif
            // 
            imgLstVerif.ImageStream = (ImageListStreamer)resources.GetObject("imgLstVerif.ImageStream");
            imgLstVerif.TransparentColor = Color.Transparent;
            imgLstVerif.Images.SetKeyName(0, "no");
            imgLstVerif.Images.SetKeyName(1, "yes");
            imgLstVerif.Images.SetKeyName(2, "yes_notActivated");
            // 
            // wzrdActivation
            // 
            wzrdActivation.Controls.Add(tabWelcome);
            wzrdActivation.Controls.Add(tabOperations);
            wzrdActivation.Controls.Add(tabActivation);
            wzrdActivation.Controls.Add(tabOnline);
            wzrdActivation.Controls.Add(tabOffline);
            wzrdActivation.Controls.Add(tabDeactivate);
            wzrdActivation.Controls.Add(tabValidate);
            wzrdActivation.ItemSize = new Size(60, 21);
            wzrdActivation.Location = new Point(8, 27);
            wzrdActivation.Margin = new Padding(2);
            wzrdActivation.Name = "wzrdActivation";
            wzrdActivation.SelectedIndex = 0;
            wzrdActivation.ShowTabs = false;
            wzrdActivation.Size = new Size(528, 406);
            wzrdActivation.SizeMode = TabSizeMode.Fixed;
            wzrdActivation.TabIndex = 20;
            wzrdActivation.SelectedIndexChanged += new EventHandler(WzrdActivation_SelectedIndexChanged);
            // 
            // tabWelcome
            // 
            tabWelcome.Controls.Add(lblValidated);
            tabWelcome.Controls.Add(pctValid);
            tabWelcome.Controls.Add(label6);
            tabWelcome.Controls.Add(btnOrder);
            tabWelcome.Controls.Add(lblPurchase);
            tabWelcome.Controls.Add(lblProductName);
            tabWelcome.Controls.Add(lblProductNumber);
            tabWelcome.Controls.Add(pctBoxWelcome);
            tabWelcome.Controls.Add(linkExpired);
            tabWelcome.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            tabWelcome.Location = new Point(0, 0);
            tabWelcome.Name = "tabWelcome";
            tabWelcome.Padding = new Padding(3);
            tabWelcome.Size = new Size(528, 406);
            tabWelcome.TabIndex = 5;
            tabWelcome.Text = "Welcome";
            tabWelcome.UseVisualStyleBackColor = true;
            // 
            // lblValidated
            // 
            lblValidated.AutoSize = true;
            lblValidated.Location = new Point(94, 144);
            lblValidated.Margin = new Padding(2, 0, 2, 0);
            lblValidated.Name = "lblValidated";
            lblValidated.Size = new Size(55, 15);
            lblValidated.TabIndex = 30;
            lblValidated.Text = "Validated";
            // 
            // pctValid
            // 
            pctValid.BackgroundImageLayout = ImageLayout.Zoom;
            pctValid.Location = new Point(71, 140);
            pctValid.Margin = new Padding(2);
            pctValid.Name = "pctValid";
            pctValid.Size = new Size(19, 19);
            pctValid.SizeMode = PictureBoxSizeMode.Zoom;
            pctValid.TabIndex = 29;
            pctValid.TabStop = false;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Segoe UI", 10.2F);
            label6.Location = new Point(66, 84);
            label6.Name = "label6";
            label6.Size = new Size(463, 19);
            label6.TabIndex = 27;
            label6.Text = "This wizard guides you through the steps required to activate your license.";
            label6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnOrder
            // 
            btnOrder.AutoSize = true;
            btnOrder.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnOrder.Location = new Point(423, 344);
            btnOrder.Name = "btnOrder";
            btnOrder.Size = new Size(99, 46);
            btnOrder.TabIndex = 26;
            btnOrder.Text = "Buy...";
            btnOrder.UseVisualStyleBackColor = true;
            btnOrder.Click += new EventHandler(BtnOrder_Click);
            // 
            // lblPurchase
            // 
            lblPurchase.AutoSize = true;
            lblPurchase.Font = new Font("Segoe UI", 10.2F);
            lblPurchase.Location = new Point(66, 282);
            lblPurchase.Name = "lblPurchase";
            lblPurchase.Size = new Size(444, 19);
            lblPurchase.TabIndex = 24;
            lblPurchase.Text = "You will have to purchase this software if you want to continue using it.";
            lblPurchase.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblProductName
            // 
            lblProductName.AutoSize = true;
            lblProductName.Font = new Font("Cambria", 15.75F, FontStyle.Bold);
            lblProductName.Location = new Point(70, 14);
            lblProductName.Name = "lblProductName";
            lblProductName.Size = new Size(151, 25);
            lblProductName.TabIndex = 8;
            lblProductName.Text = "Product Name";
            lblProductName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblProductNumber
            // 
            lblProductNumber.AutoSize = true;
            lblProductNumber.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
            lblProductNumber.Location = new Point(66, 55);
            lblProductNumber.Name = "lblProductNumber";
            lblProductNumber.Size = new Size(126, 18);
            lblProductNumber.TabIndex = 19;
            lblProductNumber.Text = "ProductNumber";
            lblProductNumber.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pctBoxWelcome
            // 
            pctBoxWelcome.BackgroundImageLayout = ImageLayout.Zoom;
            pctBoxWelcome.Location = new Point(11, 16);
            pctBoxWelcome.Margin = new Padding(2);
            pctBoxWelcome.Name = "pctBoxWelcome";
            pctBoxWelcome.Size = new Size(50, 45);
            pctBoxWelcome.TabIndex = 17;
            pctBoxWelcome.TabStop = false;
            // 
            // linkExpired
            // 
            linkExpired.Location = new Point(68, 223);
            linkExpired.Margin = new Padding(2, 0, 2, 0);
            linkExpired.Name = "linkExpired";
            linkExpired.Size = new Size(435, 36);
            linkExpired.TabIndex = 31;
            linkExpired.TabStop = true;
            linkExpired.Text = "linkExpired";
            linkExpired.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkExpired_LinkClicked);
            // 
            // tabOperations
            // 
            tabOperations.Controls.Add(rbDeactivate);
            tabOperations.Controls.Add(rbActivate);
            tabOperations.Controls.Add(rbValidate);
            tabOperations.Controls.Add(pctBoxOptions);
            tabOperations.Controls.Add(label7);
            tabOperations.Controls.Add(label8);
            tabOperations.Location = new Point(0, 0);
            tabOperations.Margin = new Padding(2);
            tabOperations.Name = "tabOperations";
            tabOperations.Padding = new Padding(2);
            tabOperations.Size = new Size(528, 406);
            tabOperations.TabIndex = 6;
            tabOperations.Text = "Operations to perform";
            tabOperations.UseVisualStyleBackColor = true;
            // 
            // rbDeactivate
            // 
            rbDeactivate.AutoSize = true;
            rbDeactivate.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            rbDeactivate.ImeMode = ImeMode.NoControl;
            rbDeactivate.Location = new Point(63, 236);
            rbDeactivate.Name = "rbDeactivate";
            rbDeactivate.Size = new Size(158, 23);
            rbDeactivate.TabIndex = 24;
            rbDeactivate.Text = "Deactivate my license";
            rbDeactivate.UseVisualStyleBackColor = true;
            // 
            // rbActivate
            // 
            rbActivate.AutoSize = true;
            rbActivate.Checked = true;
            rbActivate.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            rbActivate.ImeMode = ImeMode.NoControl;
            rbActivate.Location = new Point(63, 154);
            rbActivate.Name = "rbActivate";
            rbActivate.Size = new Size(143, 23);
            rbActivate.TabIndex = 22;
            rbActivate.TabStop = true;
            rbActivate.Text = "Activate my license";
            rbActivate.UseVisualStyleBackColor = true;
            // 
            // rbValidate
            // 
            rbValidate.AutoSize = true;
            rbValidate.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            rbValidate.ImeMode = ImeMode.NoControl;
            rbValidate.Location = new Point(63, 194);
            rbValidate.Name = "rbValidate";
            rbValidate.Size = new Size(142, 23);
            rbValidate.TabIndex = 23;
            rbValidate.Text = "Validate my license";
            rbValidate.UseVisualStyleBackColor = true;
            // 
            // pctBoxOptions
            // 
            pctBoxOptions.BackgroundImageLayout = ImageLayout.Zoom;
            pctBoxOptions.Location = new Point(11, 16);
            pctBoxOptions.Margin = new Padding(2);
            pctBoxOptions.Name = "pctBoxOptions";
            pctBoxOptions.Size = new Size(50, 45);
            pctBoxOptions.TabIndex = 21;
            pctBoxOptions.TabStop = false;
            // 
            // label7
            // 
            label7.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            label7.Location = new Point(59, 64);
            label7.Margin = new Padding(2, 0, 2, 0);
            label7.Name = "label7";
            label7.Size = new Size(443, 76);
            label7.TabIndex = 20;
            label7.Text = "Select the operation you want to perform. ";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new Font("Cambria", 15.75F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, (byte)204);
            label8.Location = new Point(58, 23);
            label8.Name = "label8";
            label8.Size = new Size(86, 25);
            label8.TabIndex = 19;
            label8.Text = "License";
            // 
            // tabActivation
            // 
            tabActivation.Controls.Add(radOnline);
            tabActivation.Controls.Add(radManual);
            tabActivation.Controls.Add(pctBoxActivation);
            tabActivation.Controls.Add(label3);
            tabActivation.Controls.Add(label2);
            tabActivation.Location = new Point(0, 0);
            tabActivation.Margin = new Padding(2);
            tabActivation.Name = "tabActivation";
            tabActivation.Padding = new Padding(2);
            tabActivation.Size = new Size(528, 406);
            tabActivation.TabIndex = 4;
            tabActivation.Text = "Activation method";
            tabActivation.UseVisualStyleBackColor = true;
            // 
            // radOnline
            // 
            radOnline.AutoSize = true;
            radOnline.Checked = true;
            radOnline.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            radOnline.ImeMode = ImeMode.NoControl;
            radOnline.Location = new Point(63, 154);
            radOnline.Name = "radOnline";
            radOnline.Size = new Size(184, 23);
            radOnline.TabIndex = 16;
            radOnline.TabStop = true;
            radOnline.Text = "Activate my license online";
            radOnline.UseVisualStyleBackColor = true;
            // 
            // radManual
            // 
            radManual.AutoSize = true;
            radManual.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            radManual.ImeMode = ImeMode.NoControl;
            radManual.Location = new Point(63, 194);
            radManual.Name = "radManual";
            radManual.Size = new Size(184, 23);
            radManual.TabIndex = 17;
            radManual.Text = "Activate my license offline";
            radManual.UseVisualStyleBackColor = true;
            // 
            // pctBoxActivation
            // 
            pctBoxActivation.BackgroundImageLayout = ImageLayout.Zoom;
            pctBoxActivation.Location = new Point(11, 16);
            pctBoxActivation.Margin = new Padding(2);
            pctBoxActivation.Name = "pctBoxActivation";
            pctBoxActivation.Size = new Size(50, 45);
            pctBoxActivation.TabIndex = 15;
            pctBoxActivation.TabStop = false;
            // 
            // label3
            // 
            label3.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            label3.Location = new Point(59, 64);
            label3.Margin = new Padding(2, 0, 2, 0);
            label3.Name = "label3";
            label3.Size = new Size(443, 76);
            label3.TabIndex = 14;
            label3.Text = resources.GetString("label3.Text");
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Cambria", 15.75F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, (byte)204);
            label2.Location = new Point(58, 23);
            label2.Name = "label2";
            label2.Size = new Size(191, 25);
            label2.TabIndex = 13;
            label2.Text = "License Activation";
            // 
            // tabOnline
            // 
            tabOnline.Controls.Add(btnActivate);
            tabOnline.Controls.Add(linkProxy);
            tabOnline.Controls.Add(lblResult);
            tabOnline.Controls.Add(label4);
            tabOnline.Controls.Add(label1);
            tabOnline.Controls.Add(txtActivationKey);
            tabOnline.Controls.Add(pictActivationKey);
            tabOnline.Controls.Add(pictStatus);
            tabOnline.Location = new Point(0, 0);
            tabOnline.Margin = new Padding(2);
            tabOnline.Name = "tabOnline";
            tabOnline.Padding = new Padding(2);
            tabOnline.Size = new Size(528, 406);
            tabOnline.TabIndex = 1;
            tabOnline.Text = "Online Activation";
            tabOnline.UseVisualStyleBackColor = true;
            // 
            // btnActivate
            // 
            btnActivate.AutoSize = true;
            btnActivate.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnActivate.ImeMode = ImeMode.NoControl;
            btnActivate.Location = new Point(394, 131);
            btnActivate.Name = "btnActivate";
            btnActivate.Size = new Size(125, 31);
            btnActivate.TabIndex = 18;
            btnActivate.Text = "Ac&tivate";
            btnActivate.UseVisualStyleBackColor = true;
            btnActivate.Click += new EventHandler(BtnActivate_Click);
            // 
            // linkProxy
            // 
            linkProxy.AutoSize = true;
            linkProxy.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            linkProxy.Location = new Point(19, 131);
            linkProxy.Margin = new Padding(2, 0, 2, 0);
            linkProxy.Name = "linkProxy";
            linkProxy.Size = new Size(81, 15);
            linkProxy.TabIndex = 20;
            linkProxy.TabStop = true;
            linkProxy.Text = "Proxy Settings";
            linkProxy.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkProxy_LinkClicked);
            // 
            // lblResult
            // 
            lblResult.AutoEllipsis = true;
            lblResult.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            lblResult.Location = new Point(58, 165);
            lblResult.Name = "lblResult";
            lblResult.Size = new Size(461, 160);
            lblResult.TabIndex = 5;
            lblResult.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            label4.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            label4.Location = new Point(16, 6);
            label4.Margin = new Padding(2, 0, 2, 0);
            label4.Name = "label4";
            label4.Size = new Size(478, 58);
            label4.TabIndex = 15;
            label4.Text = resources.GetString("label4.Text");
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Segoe UI", 10.2F);
            label1.ImeMode = ImeMode.NoControl;
            label1.Location = new Point(16, 80);
            label1.Name = "label1";
            label1.Size = new Size(99, 19);
            label1.TabIndex = 19;
            label1.Text = "&Activation Key:";
            // 
            // txtActivationKey
            // 
            txtActivationKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtActivationKey.Font = new Font("Segoe UI", 10.2F, FontStyle.Bold);
            txtActivationKey.Location = new Point(19, 101);
            txtActivationKey.Name = "txtActivationKey";
            txtActivationKey.Size = new Size(451, 26);
            txtActivationKey.TabIndex = 17;
            txtActivationKey.TextChanged += new EventHandler(TxtActivationKey_TextChanged);
            // 
            // pictActivationKey
            // 
            pictActivationKey.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictActivationKey.ImeMode = ImeMode.NoControl;
            pictActivationKey.Location = new Point(475, 101);
            pictActivationKey.Name = "pictActivationKey";
            pictActivationKey.Size = new Size(27, 19);
            pictActivationKey.TabIndex = 18;
            pictActivationKey.TabStop = false;
            // 
            // pictStatus
            // 
            pictStatus.ImeMode = ImeMode.NoControl;
            pictStatus.Location = new Point(19, 165);
            pictStatus.Name = "pictStatus";
            pictStatus.Size = new Size(31, 31);
            pictStatus.TabIndex = 15;
            pictStatus.TabStop = false;
            // 
            // tabOffline
            // 
            tabOffline.Controls.Add(lblResultOff);
            tabOffline.Controls.Add(pictStatusOff);
            tabOffline.Controls.Add(label5);
            tabOffline.Controls.Add(txtActivationKeyOff);
            tabOffline.Controls.Add(pictActivationKeyOff);
            tabOffline.Controls.Add(btnActivateOffline);
            tabOffline.Controls.Add(pictMachineKey);
            tabOffline.Controls.Add(txtMachineID);
            tabOffline.Controls.Add(lblMachineID);
            tabOffline.Controls.Add(txtMachineKey);
            tabOffline.Controls.Add(lblMachineKey);
            tabOffline.Location = new Point(0, 0);
            tabOffline.Margin = new Padding(2);
            tabOffline.Name = "tabOffline";
            tabOffline.Size = new Size(528, 406);
            tabOffline.TabIndex = 2;
            tabOffline.Text = "Offline Activation";
            tabOffline.UseVisualStyleBackColor = true;
            // 
            // lblResultOff
            // 
            lblResultOff.AutoEllipsis = true;
            lblResultOff.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            lblResultOff.Location = new Point(48, 202);
            lblResultOff.Name = "lblResultOff";
            lblResultOff.Size = new Size(461, 205);
            lblResultOff.TabIndex = 25;
            lblResultOff.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictStatusOff
            // 
            pictStatusOff.ImeMode = ImeMode.NoControl;
            pictStatusOff.Location = new Point(11, 202);
            pictStatusOff.Name = "pictStatusOff";
            pictStatusOff.Size = new Size(31, 31);
            pictStatusOff.TabIndex = 26;
            pictStatusOff.TabStop = false;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Segoe UI", 10.2F);
            label5.ImeMode = ImeMode.NoControl;
            label5.Location = new Point(13, 19);
            label5.Name = "label5";
            label5.Size = new Size(99, 19);
            label5.TabIndex = 24;
            label5.Text = "&Activation Key:";
            // 
            // txtActivationKeyOff
            // 
            txtActivationKeyOff.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtActivationKeyOff.Font = new Font("Segoe UI", 10.2F, FontStyle.Bold);
            txtActivationKeyOff.Location = new Point(16, 40);
            txtActivationKeyOff.Name = "txtActivationKeyOff";
            txtActivationKeyOff.Size = new Size(446, 26);
            txtActivationKeyOff.TabIndex = 21;
            txtActivationKeyOff.TextChanged += new EventHandler(TxtActivationKeyOff_TextChanged);
            // 
            // pictActivationKeyOff
            // 
            pictActivationKeyOff.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictActivationKeyOff.ImeMode = ImeMode.NoControl;
            pictActivationKeyOff.Location = new Point(467, 44);
            pictActivationKeyOff.Name = "pictActivationKeyOff";
            pictActivationKeyOff.Size = new Size(27, 19);
            pictActivationKeyOff.TabIndex = 22;
            pictActivationKeyOff.TabStop = false;
            // 
            // btnActivateOffline
            // 
            btnActivateOffline.AutoSize = true;
            btnActivateOffline.Font = new Font("Segoe UI", 10.2F);
            btnActivateOffline.ImeMode = ImeMode.NoControl;
            btnActivateOffline.Location = new Point(386, 172);
            btnActivateOffline.Name = "btnActivateOffline";
            btnActivateOffline.Size = new Size(125, 29);
            btnActivateOffline.TabIndex = 23;
            btnActivateOffline.Text = "Ac&tivate";
            btnActivateOffline.UseVisualStyleBackColor = true;
            btnActivateOffline.Click += new EventHandler(BtnActivateOffline_Click);
            // 
            // pictMachineKey
            // 
            pictMachineKey.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictMachineKey.ImeMode = ImeMode.NoControl;
            pictMachineKey.Location = new Point(467, 142);
            pictMachineKey.Name = "pictMachineKey";
            pictMachineKey.Size = new Size(27, 23);
            pictMachineKey.TabIndex = 20;
            pictMachineKey.TabStop = false;
            // 
            // txtMachineID
            // 
            txtMachineID.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtMachineID.Font = new Font("Segoe UI", 10.2F, FontStyle.Bold);
            txtMachineID.Location = new Point(16, 92);
            txtMachineID.Name = "txtMachineID";
            txtMachineID.ReadOnly = true;
            txtMachineID.Size = new Size(446, 26);
            txtMachineID.TabIndex = 5;
            // 
            // lblMachineID
            // 
            lblMachineID.AutoSize = true;
            lblMachineID.Font = new Font("Segoe UI", 10.2F);
            lblMachineID.ImeMode = ImeMode.NoControl;
            lblMachineID.Location = new Point(14, 70);
            lblMachineID.Name = "lblMachineID";
            lblMachineID.Size = new Size(82, 19);
            lblMachineID.TabIndex = 4;
            lblMachineID.Text = "M&achine ID:";
            // 
            // txtMachineKey
            // 
            txtMachineKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtMachineKey.Font = new Font("Segoe UI", 10.2F, FontStyle.Bold);
            txtMachineKey.Location = new Point(16, 142);
            txtMachineKey.Name = "txtMachineKey";
            txtMachineKey.Size = new Size(446, 26);
            txtMachineKey.TabIndex = 7;
            txtMachineKey.TextChanged += new EventHandler(TxtMachineKey_TextChanged);
            // 
            // lblMachineKey
            // 
            lblMachineKey.AutoSize = true;
            lblMachineKey.Font = new Font("Segoe UI", 10.2F);
            lblMachineKey.ImeMode = ImeMode.NoControl;
            lblMachineKey.Location = new Point(14, 121);
            lblMachineKey.Name = "lblMachineKey";
            lblMachineKey.Size = new Size(90, 19);
            lblMachineKey.TabIndex = 6;
            lblMachineKey.Text = "Ma&chine Key:";
            // 
            // tabDeactivate
            // 
            tabDeactivate.Controls.Add(linkProxyDeactivate);
            tabDeactivate.Controls.Add(lblDeactivate);
            tabDeactivate.Controls.Add(label9);
            tabDeactivate.Controls.Add(label10);
            tabDeactivate.Controls.Add(txtDeactivateKey);
            tabDeactivate.Controls.Add(btnDeactivate);
            tabDeactivate.Location = new Point(0, 0);
            tabDeactivate.Margin = new Padding(2);
            tabDeactivate.Name = "tabDeactivate";
            tabDeactivate.Size = new Size(528, 406);
            tabDeactivate.TabIndex = 3;
            tabDeactivate.Text = "Deactivate License";
            tabDeactivate.UseVisualStyleBackColor = true;
            // 
            // linkProxyDeactivate
            // 
            linkProxyDeactivate.AutoSize = true;
            linkProxyDeactivate.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            linkProxyDeactivate.Location = new Point(14, 138);
            linkProxyDeactivate.Margin = new Padding(2, 0, 2, 0);
            linkProxyDeactivate.Name = "linkProxyDeactivate";
            linkProxyDeactivate.Size = new Size(81, 15);
            linkProxyDeactivate.TabIndex = 25;
            linkProxyDeactivate.TabStop = true;
            linkProxyDeactivate.Text = "Proxy Settings";
            linkProxyDeactivate.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkProxy_LinkClicked);
            // 
            // lblDeactivate
            // 
            lblDeactivate.AutoEllipsis = true;
            lblDeactivate.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            lblDeactivate.Location = new Point(14, 164);
            lblDeactivate.Name = "lblDeactivate";
            lblDeactivate.Size = new Size(461, 160);
            lblDeactivate.TabIndex = 24;
            lblDeactivate.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            label9.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            label9.Location = new Point(14, 6);
            label9.Margin = new Padding(2, 0, 2, 0);
            label9.Name = "label9";
            label9.Size = new Size(478, 58);
            label9.TabIndex = 20;
            label9.Text = "Select the operation you want to perform. Deactivate removes activation key from the system in case if you plan to reuse it on another computer.";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new Font("Segoe UI", 10.2F);
            label10.ImeMode = ImeMode.NoControl;
            label10.Location = new Point(14, 79);
            label10.Name = "label10";
            label10.Size = new Size(99, 19);
            label10.TabIndex = 23;
            label10.Text = "&Activation Key:";
            // 
            // txtDeactivateKey
            // 
            txtDeactivateKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDeactivateKey.Font = new Font("Segoe UI", 10.2F, FontStyle.Bold);
            txtDeactivateKey.Location = new Point(16, 100);
            txtDeactivateKey.Name = "txtDeactivateKey";
            txtDeactivateKey.ReadOnly = true;
            txtDeactivateKey.Size = new Size(457, 26);
            txtDeactivateKey.TabIndex = 21;
            // 
            // btnDeactivate
            // 
            btnDeactivate.AutoSize = true;
            btnDeactivate.Font = new Font("Segoe UI", 10.2F);
            btnDeactivate.ImeMode = ImeMode.NoControl;
            btnDeactivate.Location = new Point(392, 130);
            btnDeactivate.Name = "btnDeactivate";
            btnDeactivate.Size = new Size(156, 46);
            btnDeactivate.TabIndex = 22;
            btnDeactivate.Text = "Deactivate";
            btnDeactivate.UseVisualStyleBackColor = true;
            btnDeactivate.Click += new EventHandler(BtnDeactivate_Click);
            // 
            // tabValidate
            // 
            tabValidate.Controls.Add(lblValidatedVal);
            tabValidate.Controls.Add(pctValidV);
            tabValidate.Controls.Add(lblValidate);
            tabValidate.Controls.Add(pictStatusVal);
            tabValidate.Controls.Add(linkProxyValidate);
            tabValidate.Controls.Add(label11);
            tabValidate.Controls.Add(label12);
            tabValidate.Controls.Add(txtValidateKey);
            tabValidate.Controls.Add(btnValidate);
            tabValidate.Location = new Point(0, 0);
            tabValidate.Margin = new Padding(2);
            tabValidate.Name = "tabValidate";
            tabValidate.Size = new Size(528, 406);
            tabValidate.TabIndex = 7;
            tabValidate.Text = "Validate License";
            tabValidate.UseVisualStyleBackColor = true;
            // 
            // lblValidatedVal
            // 
            lblValidatedVal.Font = new Font("Segoe UI", 10.2F);
            lblValidatedVal.Location = new Point(44, 312);
            lblValidatedVal.Margin = new Padding(2, 0, 2, 0);
            lblValidatedVal.Name = "lblValidatedVal";
            lblValidatedVal.Size = new Size(460, 42);
            lblValidatedVal.TabIndex = 34;
            // 
            // pctValidV
            // 
            pctValidV.BackgroundImageLayout = ImageLayout.Zoom;
            pctValidV.Location = new Point(8, 312);
            pctValidV.Margin = new Padding(2);
            pctValidV.Name = "pctValidV";
            pctValidV.Size = new Size(31, 28);
            pctValidV.SizeMode = PictureBoxSizeMode.Zoom;
            pctValidV.TabIndex = 33;
            pctValidV.TabStop = false;
            // 
            // lblValidate
            // 
            lblValidate.AutoEllipsis = true;
            lblValidate.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            lblValidate.Location = new Point(45, 174);
            lblValidate.Name = "lblValidate";
            lblValidate.Size = new Size(461, 138);
            lblValidate.TabIndex = 31;
            lblValidate.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictStatusVal
            // 
            pictStatusVal.ImeMode = ImeMode.NoControl;
            pictStatusVal.Location = new Point(8, 174);
            pictStatusVal.Name = "pictStatusVal";
            pictStatusVal.Size = new Size(31, 31);
            pictStatusVal.TabIndex = 32;
            pictStatusVal.TabStop = false;
            // 
            // linkProxyValidate
            // 
            linkProxyValidate.AutoSize = true;
            linkProxyValidate.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            linkProxyValidate.Location = new Point(19, 140);
            linkProxyValidate.Margin = new Padding(2, 0, 2, 0);
            linkProxyValidate.Name = "linkProxyValidate";
            linkProxyValidate.Size = new Size(81, 15);
            linkProxyValidate.TabIndex = 30;
            linkProxyValidate.TabStop = true;
            linkProxyValidate.Text = "Proxy Settings";
            linkProxyValidate.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkProxy_LinkClicked);
            // 
            // label11
            // 
            label11.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            label11.Location = new Point(19, 8);
            label11.Margin = new Padding(2, 0, 2, 0);
            label11.Name = "label11";
            label11.Size = new Size(478, 58);
            label11.TabIndex = 26;
            label11.Text = "Select the operation you want to perform. Validate key allows you to check activation key current state.";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new Font("Segoe UI", 10.2F);
            label12.ImeMode = ImeMode.NoControl;
            label12.Location = new Point(19, 81);
            label12.Name = "label12";
            label12.Size = new Size(99, 19);
            label12.TabIndex = 29;
            label12.Text = "&Activation Key:";
            // 
            // txtValidateKey
            // 
            txtValidateKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtValidateKey.Font = new Font("Segoe UI", 10.2F, FontStyle.Bold);
            txtValidateKey.Location = new Point(22, 102);
            txtValidateKey.Name = "txtValidateKey";
            txtValidateKey.ReadOnly = true;
            txtValidateKey.Size = new Size(457, 26);
            txtValidateKey.TabIndex = 27;
            // 
            // btnValidate
            // 
            btnValidate.AutoSize = true;
            btnValidate.Font = new Font("Segoe UI", 10.2F);
            btnValidate.ImeMode = ImeMode.NoControl;
            btnValidate.Location = new Point(397, 131);
            btnValidate.Name = "btnValidate";
            btnValidate.Size = new Size(124, 46);
            btnValidate.TabIndex = 28;
            btnValidate.Text = "Validate";
            btnValidate.UseVisualStyleBackColor = true;
            btnValidate.Click += new EventHandler(BtnValidate_Click);
            // 
            // FrmLicenseRegistrationNoTrial
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            ClientSize = new Size(550, 489);
            Controls.Add(btnBack);
            Controls.Add(btnNext);
            Controls.Add(lblTab);
            Controls.Add(wzrdActivation);
            Controls.Add(btnClose);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmLicenseRegistrationNoTrial";
            SizeGripStyle = SizeGripStyle.Show;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Registration Form";
            TopMost = true;
            Load += new EventHandler(FrmLicenseRegistration_Load);
            wzrdActivation.ResumeLayout(false);
            tabWelcome.ResumeLayout(false);
            tabWelcome.PerformLayout();
            ((ISupportInitialize)pctValid).EndInit();
            ((ISupportInitialize)pctBoxWelcome).EndInit();
            tabOperations.ResumeLayout(false);
            tabOperations.PerformLayout();
            ((ISupportInitialize)pctBoxOptions).EndInit();
            tabActivation.ResumeLayout(false);
            tabActivation.PerformLayout();
            ((ISupportInitialize)pctBoxActivation).EndInit();
            tabOnline.ResumeLayout(false);
            tabOnline.PerformLayout();
            ((ISupportInitialize)pictActivationKey).EndInit();
            ((ISupportInitialize)pictStatus).EndInit();
            tabOffline.ResumeLayout(false);
            tabOffline.PerformLayout();
            ((ISupportInitialize)pictStatusOff).EndInit();
            ((ISupportInitialize)pictActivationKeyOff).EndInit();
            ((ISupportInitialize)pictMachineKey).EndInit();
            tabDeactivate.ResumeLayout(false);
            tabDeactivate.PerformLayout();
            tabValidate.ResumeLayout(false);
            tabValidate.PerformLayout();
            ((ISupportInitialize)pctValidV).EndInit();
            ((ISupportInitialize)pictStatusVal).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
