/*
 * Shows a tabbed settings form that copies exchange folders, checking options, PGP/SFTP and mail
 * settings from the registry wrapper into its controls on load. It writes them back only after
 * CheckValues accepts the input. Loading runs the folder, option, PGP and mail groups in turn; the
 * last three end by calling their CheckedChanged handler so that enabled states match the loaded
 * values. Saving first notes whether hashing across folders is being switched on, while the old
 * flag is still stored. It then writes the four groups, and only then moves already archived
 * files. Folder and file buttons find their target text box through their Tag, and the root folder
 * drives the default subfolders.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using EDI_Exchange.Classes;
using HIPAABase;
using HIPAABase.Messages;
using Newtonsoft.Json.Linq;

namespace EDI_Exchange
{
    /// <summary>
    /// Edits the ExchangeSetup, PGP and Email settings. With initialSetup the exchange is switched
    /// on and empty folders are preset under the default root, as a first deployment needs them.
    /// </summary>
    public partial class FrmExchangeSetup : Form
    {
        /// <summary>
        /// Shared store: the Load methods read it, and the Save methods write it through its
        /// indexer and SetEncryptedValue.
        /// </summary>
        private readonly Registry _reg;
        private readonly bool _initialSetup;
        /// <summary>
        /// One dialog serves every folder button, so RootFolder and SelectedPath are set again on
        /// each click.
        /// </summary>
        private readonly FolderDialog _folderDialog;

        public FrmExchangeSetup(bool initialSetup)
        {
            InitializeComponent();
            // Only LoadFolders reads this flag.
            _initialSetup = initialSetup;
            _reg = Registry.GetRegistryWrapper();
            _folderDialog = new FolderDialog();
        }

        private void FrmExchangeSetup_Load(object sender, EventArgs e)
        {
            try
            {
                // An exception in one group skips the groups after it, leaving their controls at
                // designer defaults; the error is logged and the form still opens.
                LoadFolders();
                LoadOptions();
                LoadPgp();
                LoadEmail();
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage(ex);
            }
        }

        #region Load

        private void LoadFolders()
        {
            // On initial setup the box is checked whatever the stored value is.
            chkEdiExchange.Checked = _initialSetup || _reg.BooleanValue("EdiExchangeChecked");
            txtRootDir.Text = _reg.RegistryValue("RootDir");
            txtInbox.Text = _reg.RegistryValue("Inbox");
            txtOutbox.Text = _reg.RegistryValue("Outbox");
            txtProcessed.Text = _reg.RegistryValue("Processed");
            txtCrypt.Text = _reg.RegistryValue("Crypt");
            txtSuspense.Text = _reg.RegistryValue("Suspense");
            // A first deployment gets the folders FtpScanner falls back to:
            // ProgramData\HIPAASuite\<product>\<setting>.
            if (_initialSetup && string.IsNullOrEmpty(txtRootDir.Text))
            {
                // With CommonApplicationData at C:\ProgramData this gives
                // C:\ProgramData\HIPAASuite\<product>; FillEmptyFolders then fills only subfolder
                // boxes that are still empty.
                txtRootDir.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "HIPAASuite", Application.ProductName);
                FillEmptyFolders();
            }
            chkDoNotHash.Checked = _reg.BooleanValue("DoNotHashFilesAccrossFolders");
        }

        private void LoadOptions()
        {
            chkCheckOutgoing.Checked = _reg.BooleanValue("CheckOutgoing");
            chkHaultOutgoing.Checked = _reg.BooleanValue("HaultOutgoing");
            chkReject.Checked = _reg.BooleanValue("Reject");
            // Clamped because setting Value outside Minimum..Maximum throws; for example, a stored
            // value above Maximum shows as Maximum.
            numRejectCount.Value = Math.Max(numRejectCount.Minimum, Math.Min(numRejectCount.Maximum, _reg.IntegerValue("RejectCount")));
            chkIgnoredCodes.Checked = _reg.BooleanValue("IgnoredCodesEnabled");
            txtIgnoredCodes.Text = _reg.RegistryValue("IgnoredCodesList");
            chkSearchForAnotherProgram.Checked = _reg.BooleanValue("SearchForAnotherProgram");
            // Called with null arguments, since the handler only reads the check boxes.
            ChkOption_CheckedChanged(null, null);
        }

        private void LoadPgp()
        {
            // Encryption reads "Yes" as GnuPG, "No" as key ring files and anything else as not set
            // up.
            switch (_reg.RegistryValue("UseGnuPG"))
            {
                case "Yes":
                    rdbGnuPG.Checked = true;
                    break;
                case "No":
                    rdbKeyRings.Checked = true;
                    break;
                default:
                    rdbPgpNone.Checked = true;
                    break;
            }
            txtGnuPGExe.Text = _reg.RegistryValue("GnuPGExe");
            txtPubRing.Text = _reg.RegistryValue("PubRing");
            txtPriRing.Text = _reg.RegistryValue("PriRing");
            txtPubKey.Text = _reg.RegistryValue("PubKey");
            // The stored passphrase is shown decrypted in the text box.
            txtPassPhrase.Text = _reg.GetEncryptedValue("PassPhrase");
            // A missing value counts as "Yes", as in Encryption.
            chkKeepCopy.Checked = _reg["KeepCopy"] == null || _reg.RegistryValue("KeepCopy") == "Yes";
            txtPrivatKeyFile.Text = _reg.RegistryValue("PrivatKeyFile");
            txtSftpPassPhrase.Text = _reg.RegistryValue("SFTP_PassPhrase");
            RdbPgp_CheckedChanged(null, null);
        }

        private void LoadEmail()
        {
            txtMailSMTP.Text = _reg.RegistryValue("MailSMTP");
            txtMailPort.Text = _reg.RegistryValue("MailPort");
            chkUseSSL.Checked = _reg.BooleanValue("UseSSL");
            txtMailSender.Text = _reg.RegistryValue("MailSender");
            chkSMTPLogon.Checked = _reg.BooleanValue("SMTPLogon");
            txtMailUsername.Text = _reg.RegistryValue("MailUsername");
            txtMailPassword.Text = _reg.GetEncryptedValue("MailPassword");
            // A lowercase "yes" is accepted here, but saving writes Checked.ToString(), so the
            // value becomes "True" or "False" after the next save.
            chkSendMessage.Checked = _reg.RegistryValue("SendMessage") == "yes" || _reg.BooleanValue("SendMessage");
            if (_reg["EmailRecipients"] != null)
            {
                // Stored as a string array; a settings file gives it back as a JSON array.
                string[] recipients = _reg["EmailRecipients"] is JArray jRecipients
                    ? jRecipients.ToObject<string[]>()
                    : (string[])_reg["EmailRecipients"];
                // Each recipient appears on its own line, which SaveEmail splits back into an
                // array.
                txtEmailRecipients.Lines = recipients;
            }
            ChkSMTPLogon_CheckedChanged(null, null);
        }

        #endregion

        #region Save

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // When validation fails, nothing is written and the form stays open on the offending
            // tab.
            if (!CheckValues())
            {
                return;
            }
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Read before SaveFolders overwrites the flag. It is true only when the stored
                // value was on and the box is now cleared; checking the box again moves nothing.
                bool hashingTurnedOn = _reg.BooleanValue("DoNotHashFilesAccrossFolders") && !chkDoNotHash.Checked;
                SaveFolders();
                SaveOptions();
                SavePgp();
                SaveEmail();
                // Written after the groups, so an exception in any Save method leaves the groups
                // written so far in place and this flag unchanged.
                _reg["EdiExchangeChecked"] = chkEdiExchange.Checked.ToString();

                // Files kept so far straight in the type folders move into the date folders that
                // GetDirectoryPathByDate now builds, and TRANS_LOG follows them.
                if (hashingTurnedOn)
                {
                    var archive = new FileArchiveService();
                    archive.MoveOutboxFilesToDateHashedFolder();
                    archive.MoveProcessedFilesToDateHashedFolder();
                }

                // The form is also shown modeless (FileProcessor), where DialogResult alone does
                // not close it.
                DialogResult = DialogResult.OK;
                // Any exception in the writes or the moves ends up here: it is logged, and the
                // form stays open.
                Close();
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage(ex);
            }
            finally
            {
                // Runs on success and on failure, so the wait cursor never stays.
                Cursor.Current = Cursors.Default;
            }
        }

        private bool CheckValues()
        {
            if (chkEdiExchange.Checked)
            {
                // Only checked while the exchange is enabled; the first blank box in this order
                // gets the focus, and whitespace counts as blank.
                foreach (var folder in new[] { txtRootDir, txtInbox, txtOutbox, txtProcessed, txtCrypt, txtSuspense })
                {
                    if (string.IsNullOrWhiteSpace(folder.Text))
                    {
                        tabSetup.SelectedTab = tpFolders;
                        folder.Focus();
                        HIPAAMessageBox.ShowWarning("Please set up all EDI Exchange folders.");
                        return false;
                    }
                }
            }
            // ComplianceCheck parses every entry of the list as a number.
            if (chkIgnoredCodes.Checked && (IgnoredCodes().Length == 0 || IgnoredCodes().Any(code => !int.TryParse(code, out _))))
            {
                // For example, "12, 7a" fails on "7a", and ", ," fails as an empty list; with the
                // box unchecked the text is not checked at all.
                tabSetup.SelectedTab = tpOptions;
                txtIgnoredCodes.Focus();
                HIPAAMessageBox.ShowWarning("Please enter the ignored error codes as numbers separated by commas.");
                return false;
            }
            // A blank port passes; "25" passes; "smtp" fails.
            if (!string.IsNullOrWhiteSpace(txtMailPort.Text) && !int.TryParse(txtMailPort.Text, out _))
            {
                tabSetup.SelectedTab = tpEmail;
                txtMailPort.Focus();
                HIPAAMessageBox.ShowWarning("The SMTP port must be a number.");
                return false;
            }
            return true;
        }

        private string[] IgnoredCodes()
        {
            // " 12, ,7 " gives ["12", "7"], which SaveOptions joins to "12,7".
            return txtIgnoredCodes.Text.Split(',').Select(code => code.Trim()).Where(code => code.Length > 0).ToArray();
        }

        private void SaveFolders()
        {
            // SaveFolder may create directories and can throw on a bad path, after earlier keys
            // here were already written.
            _reg["RootDir"] = SaveFolder(txtRootDir);
            _reg["Inbox"] = SaveFolder(txtInbox);
            _reg["Outbox"] = SaveFolder(txtOutbox);
            _reg["Processed"] = SaveFolder(txtProcessed);
            _reg["Crypt"] = SaveFolder(txtCrypt);
            _reg["Suspense"] = SaveFolder(txtSuspense);
            _reg["DoNotHashFilesAccrossFolders"] = chkDoNotHash.Checked.ToString();
        }

        /// <summary>
        /// The readers append "\" and a name to the folder, so it is stored without a trailing
        /// separator; a missing folder is created.
        /// </summary>
        private static string SaveFolder(TextBox txtFolder)
        {
            // "  D:\Edi\Inbox\ " becomes "D:\Edi\Inbox"; a blank box stays empty and creates
            // nothing.
            string folder = txtFolder.Text.Trim().TrimEnd('\\', '/');
            if (folder.Length > 0 && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return folder;
        }

        private void SaveOptions()
        {
            _reg["CheckOutgoing"] = chkCheckOutgoing.Checked.ToString();
            _reg["HaultOutgoing"] = chkHaultOutgoing.Checked.ToString();
            _reg["Reject"] = chkReject.Checked.ToString();
            // The decimal Value is written without decimals, e.g. 3 as "3".
            _reg["RejectCount"] = numRejectCount.Value.ToString("0");
            _reg["IgnoredCodesEnabled"] = chkIgnoredCodes.Checked.ToString();
            _reg["IgnoredCodesList"] = string.Join(",", IgnoredCodes());
            _reg["SearchForAnotherProgram"] = chkSearchForAnotherProgram.Checked.ToString();
        }

        private void SavePgp()
        {
            // The empty string for no encryption falls to LoadPgp's default case and selects the
            // none button again.
            _reg["UseGnuPG"] = rdbGnuPG.Checked ? "Yes" : rdbKeyRings.Checked ? "No" : "";
            // Paths and key names are trimmed, while both passphrases are stored exactly as typed.
            _reg["GnuPGExe"] = txtGnuPGExe.Text.Trim();
            _reg["PubRing"] = txtPubRing.Text.Trim();
            _reg["PriRing"] = txtPriRing.Text.Trim();
            _reg["PubKey"] = txtPubKey.Text.Trim();
            // Encryption reads it back through GetEncryptedValue.
            _reg.SetEncryptedValue("PassPhrase", txtPassPhrase.Text);
            _reg["KeepCopy"] = chkKeepCopy.Checked ? "Yes" : "No";
            _reg["PrivatKeyFile"] = txtPrivatKeyFile.Text.Trim();
            _reg["SFTP_PassPhrase"] = txtSftpPassPhrase.Text;
        }

        /// <summary>
        /// Also called before a test mail, which FrmTestMail sends with the stored settings.
        /// </summary>
        private void SaveEmail()
        {
            _reg["MailSMTP"] = txtMailSMTP.Text.Trim();
            _reg["MailPort"] = txtMailPort.Text.Trim();
            _reg["UseSSL"] = chkUseSSL.Checked.ToString();
            _reg["MailSender"] = txtMailSender.Text.Trim();
            _reg["SMTPLogon"] = chkSMTPLogon.Checked.ToString();
            _reg["MailUsername"] = txtMailUsername.Text.Trim();
            _reg.SetEncryptedValue("MailPassword", txtMailPassword.Text);
            _reg["SendMessage"] = chkSendMessage.Checked.ToString();
            // Lines are trimmed and blank ones dropped, and the result is stored as the string
            // array that LoadEmail reads back.
            _reg["EmailRecipients"] = txtEmailRecipients.Lines.Select(line => line.Trim()).Where(line => line.Length > 0).ToArray();
        }

        #endregion

        #region Folders

        /// <summary>
        /// Empty folder fields get the setting's name under the root, e.g. Root\Inbox; processed
        /// files go to Root\ProcessedFiles, where FileArchiveService looks for them.
        /// </summary>
        private void FillEmptyFolders()
        {
            // The trailing separator is removed first, so both "D:\Edi" and "D:\Edi\" give
            // "D:\Edi\Inbox".
            string root = txtRootDir.Text.TrimEnd('\\', '/');
            // Only blank boxes are filled, so choosing a new root keeps subfolders that were
            // already set.
            if (string.IsNullOrWhiteSpace(txtInbox.Text)) txtInbox.Text = Path.Combine(root, "Inbox");
            if (string.IsNullOrWhiteSpace(txtOutbox.Text)) txtOutbox.Text = Path.Combine(root, "Outbox");
            if (string.IsNullOrWhiteSpace(txtProcessed.Text)) txtProcessed.Text = Path.Combine(root, "ProcessedFiles");
            if (string.IsNullOrWhiteSpace(txtCrypt.Text)) txtCrypt.Text = Path.Combine(root, "Crypt");
            if (string.IsNullOrWhiteSpace(txtSuspense.Text)) txtSuspense.Text = Path.Combine(root, "Suspense");
        }

        private void BtnRootDir_Click(object sender, EventArgs e)
        {
            using (var folderBrowser = new FolderBrowserDialog())
            {
                // The browser opens at the current root; an empty root leaves the dialog at its
                // own default.
                folderBrowser.SelectedPath = txtRootDir.Text;
                if (folderBrowser.ShowDialog(this) == DialogResult.OK)
                {
                    txtRootDir.Text = folderBrowser.SelectedPath;
                    FillEmptyFolders();
                }
            }
        }

        /// <summary>
        /// Each "..." button's Tag names the text box it fills. The folders are picked under the
        /// root folder.
        /// </summary>
        private void BtnFolder_Click(object sender, EventArgs e)
        {
            // Every button wired to this handler must carry a TextBox in its Tag, otherwise the
            // cast throws.
            var txtFolder = (TextBox)((Button)sender).Tag;
            // The root must already exist on disk; a typed root that does not exist yet is created
            // only by saving.
            if (!Directory.Exists(txtRootDir.Text))
            {
                HIPAAMessageBox.ShowWarning("Please choose an existing root folder first.");
                return;
            }
            _folderDialog.RootFolder = txtRootDir.Text;
            // Browsing starts at the field's folder when it exists, otherwise at the root.
            _folderDialog.SelectedPath = Directory.Exists(txtFolder.Text) ? txtFolder.Text : txtRootDir.Text;
            if (_folderDialog.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(_folderDialog.SelectedPath))
            {
                txtFolder.Text = _folderDialog.SelectedPath;
            }
        }

        private void BtnFile_Click(object sender, EventArgs e)
        {
            // Uses the same Tag convention as the folder buttons.
            var txtFile = (TextBox)((Button)sender).Tag;
            using (var openFile = new OpenFileDialog())
            {
                openFile.CheckFileExists = true;
                // The dialog is prefilled only when the current text names an existing file.
                if (File.Exists(txtFile.Text))
                {
                    openFile.InitialDirectory = Path.GetDirectoryName(txtFile.Text);
                    openFile.FileName = Path.GetFileName(txtFile.Text);
                }
                if (openFile.ShowDialog(this) == DialogResult.OK)
                {
                    txtFile.Text = openFile.FileName;
                }
            }
        }

        #endregion

        #region Options, PGP and mail

        private void ChkOption_CheckedChanged(object sender, EventArgs e)
        {
            // Halting applies only to files that are checked.
            chkHaultOutgoing.Enabled = chkCheckOutgoing.Checked;
            // Each control is enabled only while its check box is checked; disabling it keeps the
            // value, and the value is still saved.
            numRejectCount.Enabled = chkReject.Checked;
            txtIgnoredCodes.Enabled = chkIgnoredCodes.Checked;
        }

        private void RdbPgp_CheckedChanged(object sender, EventArgs e)
        {
            // GnuPG enables the executable path and key rings enable both ring files. Either
            // choice enables the key, passphrase and keep-copy controls, which none disables. The
            // SFTP fields are not touched here.
            txtGnuPGExe.Enabled = btnGnuPGExe.Enabled = rdbGnuPG.Checked;
            txtPubRing.Enabled = btnPubRing.Enabled = txtPriRing.Enabled = btnPriRing.Enabled = rdbKeyRings.Checked;
            txtPubKey.Enabled = txtPassPhrase.Enabled = chkKeepCopy.Enabled = !rdbPgpNone.Checked;
        }

        private void ChkSMTPLogon_CheckedChanged(object sender, EventArgs e)
        {
            // Username and password stay filled and saved even while disabled.
            txtMailUsername.Enabled = txtMailPassword.Enabled = chkSMTPLogon.Checked;
        }

        private void BtnTestMail_Click(object sender, EventArgs e)
        {
            // Repeats the port check from CheckValues, because SaveEmail writes without
            // validating.
            if (!string.IsNullOrWhiteSpace(txtMailPort.Text) && !int.TryParse(txtMailPort.Text, out _))
            {
                HIPAAMessageBox.ShowWarning("The SMTP port must be a number.");
                return;
            }
            // The mail settings are written at once and stay written even if the form is later
            // cancelled.
            SaveEmail();
            using (var frmTestMail = new FrmTestMail())
            {
                frmTestMail.ShowDialog(this);
            }
        }

        #endregion

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Cancel writes nothing more, but mail settings already saved for a test mail remain.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void BtnHelp_Click(object sender, EventArgs e)
        {
            HelpBase.ShowHelp(this, "edi_exchange_setup.htm");
        }

        /// <summary>
        /// F1 opens the same help topic as the Help button.
        /// </summary>
        private void FrmExchangeSetup_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpBase.ShowHelp(this, "edi_exchange_setup.htm");
        }
    }
}
