/*
 * Validates and edits a trading partner's settings in a Windows Forms dialog, tests its FTP or
 * SFTP folders, and manages the partner list. HasInvalidSettings runs its field checks in a fixed
 * order and stops at the first failure, showing one message. When a saved partner's receiver ID
 * has changed, it also deletes the old record and switches the form to new mode.
 * ListTradingPartner rebinds lstTP while _dontChangeDataOnForm is set, so the list's double-click
 * handler ignores selection changes made during the rebind. ClearForm, BtnNew_Click and
 * BtnDelete_Click share the isNew flag and the form fields, and CheckFtpDirectory connects using
 * the same fields that the send method checks validate.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

using EDI_Exchange.Classes;

using HIPAABase;
using HIPAABase.Messages;

using HIPAAUtilities;

#endregion

namespace EDI_Exchange
{
    public partial class FrmTradingPartner : Form
    {
        #region Private methods
        
        /// <summary>
        /// Returns true as soon as one check fails, after showing its message, and returns false
        /// only when every check passes. The order decides which message the user sees first. It
        /// also ensures that the receiver ID rename at the end, which deletes data, runs only after
        /// all other checks have passed. Whitespace-only text passes the IsNullOrEmpty checks; only
        /// the ISA02 and ISA04 checks use IsNullOrWhiteSpace.
        /// </summary>
        private bool HasInvalidSettings()
        {
            // The core user name must be unique only for the SOAP and MIME send methods, whose
            // indexes are set in BindCombo. FTP, Outbox and an empty choice skip this database
            // lookup.
            if ((cmbSendMethod.SelectedIndex == _indexSoap) || (cmbSendMethod.SelectedIndex == _indexMime))
            {
                if (IsCoreUserAlreadyInDatabase())
                {
                    HIPAAMessageBox.ShowWarning("You have to specify a unique UserName for Trading Partner's Core UserName.");
                    return true;
                }
            }

            if (string.IsNullOrEmpty(txtReceiverID.Text))
            {
                HIPAAMessageBox.ShowWarning("You have to specify the Trading Partner's Receiver ID.");
                return true;
            }

            if (string.IsNullOrEmpty(txtReceiverAppCode.Text))
            {
                HIPAAMessageBox.ShowWarning("You have to specify the Trading Partner's Application Code.");
                return true; 
            }

            if (string.IsNullOrEmpty(cmbReceiverIDQual.Text))
            {
                HIPAAMessageBox.ShowWarning("You have to specify the Trading Partner's ISA ID Qualifier.");
                return true;
            }

            // Index 0 and no selection (-1) need no authorization text; any later ISA01 entry
            // requires a non-blank ISA02. The ISA03 check below applies the same rule to ISA04.
            if ((cmbISA01.SelectedIndex > 0) && (string.IsNullOrWhiteSpace(txtISA02.Text)))
            {
                HIPAAMessageBox.ShowWarning("You have to specify the Trading Partner's ISA Authorization Info.");
                return true;
            }

            if ((cmbISA03.SelectedIndex > 0) && (string.IsNullOrWhiteSpace(txtISA04.Text)))
            {
                HIPAAMessageBox.ShowWarning("You have to specify the Trading Partner's ISA Security Info.");
                return true;
            }

            // Keyed on the visible text rather than the index. "Outbox" and any typed text not
            // listed here add no requirement, while empty text fails with the send method message.
            switch (cmbSendMethod.Text)
            {
                case "Email":
                    if (string.IsNullOrEmpty(txtEmail.Text))
                    {
                        HIPAAMessageBox.ShowWarning("You need to specify the email address.");
                        return true;
                    }
                    break;
                case "MIME":
                    // Server addresses are required unless the type is the first cmbType entry; no
                    // selection (-1) also requires them. The SOAP case below follows the same
                    // rule.
                    if (cmbType.SelectedIndex != 0) // Type is not Provider
                    {
                        if (string.IsNullOrEmpty(txtCoreRTMimeAddr.Text))
                        {
                            HIPAAMessageBox.ShowWarning("You need to specify the RealTime MIME server address.");
                            return true;
                        }
                        if (string.IsNullOrEmpty(txtCoreBatchMimeSub.Text))
                        {
                            HIPAAMessageBox.ShowWarning("You need to specify the Batch MIME server address.");
                            return true;
                        }
                    }
                    break;
                case "SOAP":
                    if (cmbType.SelectedIndex != 0) // Type is not Provider
                    {
                        if (string.IsNullOrEmpty(txtCoreRTSoapAddr.Text))
                        {
                            HIPAAMessageBox.ShowWarning("You need to specify the RealTime SOAP server address.");
                            return true;
                        }
                        if (string.IsNullOrEmpty(txtCoreBatchSoapSub.Text))
                        {
                            HIPAAMessageBox.ShowWarning("You need to specify the Batch SOAP server address.");
                            return true;
                        }
                    }
                    break;
                case "FTP":
                    // Host and port are always needed. The remote user and password are required
                    // only when chkSFTPuserpw is checked, so without it both may be empty.
                    // CheckFtpDirectory applies its own, different rules to the first server.
                    if ((string.IsNullOrEmpty(txtFTP.Text)) || ((chkSFTPuserpw.Checked) && (string.IsNullOrEmpty(txtRemoteUser.Text) || (string.IsNullOrEmpty(txtRemotePassword.Text)))) ||
                        (string.IsNullOrEmpty(txtPort.Text)))
                    {
                        HIPAAMessageBox.ShowWarning("You need to specify FTP connection settings.");
                        return true;
                    }
                    // A separate download server needs all four of its fields, including the
                    // password, regardless of chkSFTPuserpw.
                    if (chkDifDownloadServer.Checked)
                    {
                        if ((string.IsNullOrEmpty(txtFTP2.Text)) || (string.IsNullOrEmpty(txtUser2.Text)) ||
                            (string.IsNullOrEmpty(txtPassword2.Text)) || (string.IsNullOrEmpty(txtPort2.Text)))
                        {
                            HIPAAMessageBox.ShowWarning("You need to specify FTP connection settings for download server.");
                            return true;
                        }
                    }
                    break;
                case "":
                    HIPAAMessageBox.ShowWarning("You have to specify a 'Send Method' for EDI transaction sets.");
                    return true;
            }

            // Both roots are filled on load from the XML settings or the registry, so an empty one
            // here means those main folder settings are missing.
            if ((string.IsNullOrEmpty(txtOutBoxRoot.Text)) || (string.IsNullOrEmpty(txtProcessedRoot.Text)))
            {
                HIPAAMessageBox.ShowWarning("You have not setup settings for main folders.");
                return true;
            }

            if (string.IsNullOrEmpty(txtOutFolder.Text))
            {
                HIPAAMessageBox.ShowWarning("You need to specify a folder for all the outbound EDI Messages.");
                return true;
            }
            
            if (string.IsNullOrEmpty(txtProcessedFolder.Text))
            {
                HIPAAMessageBox.ShowWarning("You have to indicate the 'Processed Files Folder' for this Trading Partner.");
                return true;
            }
            if (string.IsNullOrEmpty(txtName.Text))
            {
                HIPAAMessageBox.ShowWarning("You need to specify the name of this Trading Partner.");
                return true;
            }
            if ((rdbPGP.Checked) && (string.IsNullOrEmpty(txtCertificate.Text)))
            {
                HIPAAMessageBox.ShowWarning("Please enter PGP key value.");
                return true;
            }
            // This fails validation even though it is shown as information rather than a warning.
            if(chkReceiveDateInBHT04.Checked && !chkSeparateClaims.Checked)
            {
                HIPAAMessageBox.ShowInformation("The option to put the ReceiveDate into BHT_04 is only allowed when you have one transactionset per claim.");
                return true;
            }

            // Source fields are checked only when the source block is in use, the project is not
            // the authorizer one, and the required marker is shown. Each failure switches to the
            // first tab so the focused control is visible. The else-if chain reports only the
            // first missing field.
            if(_infoSourceIsUsed && !_authorizerProj && starSourceEntityID.Visible)
            {
                if(cboSourceEntity.SelectedIndex < 0)
                {
                    HIPAAMessageBox.ShowWarning("Please enter Source Entity ID.");
                    if(ssTab.SelectedIndex != 0)
                        ssTab.SelectTab(0);
                    cboSourceEntity.Focus();
                    return true;
                }
                else if(string.IsNullOrEmpty(txtSourceName.Text))
                {
                    HIPAAMessageBox.ShowWarning("Please enter Source Name.");
                    if(ssTab.SelectedIndex != 0)
                        ssTab.SelectTab(0);
                    txtSourceName.Focus();
                    return true;
                }
                else if(cboSourceIDQual.SelectedIndex < 0)
                {
                    HIPAAMessageBox.ShowWarning("Please enter Source ID Qualifier.");
                    if(ssTab.SelectedIndex != 0)
                        ssTab.SelectTab(0);
                    cboSourceIDQual.Focus();
                    return true;
                }
                else if(string.IsNullOrEmpty(txtSourceID.Text))
                {
                    HIPAAMessageBox.ShowWarning("Please enter Source ID.");
                    if(ssTab.SelectedIndex != 0)
                        ssTab.SelectTab(0);
                    txtSourceID.Focus();
                    return true;
                }
            }
            // Changing the receiver ID of a saved partner deletes the record under the old ID
            // right here, once every other check has passed. After a successful delete the form is
            // put in new mode, so the save that follows inserts a record under the new ID.
            // Answering No fails validation and keeps the old record.
            if (txtReceiverID.Text != _lastReceiverID && !isNew)
            {
                // The comparison is an exact, case-sensitive string compare, so a change only in
                // letter case or spaces also triggers the prompt.
                if(HIPAAMessageBox.ShowConfirmation($"Are you sure you want to change the Trading Partner's Receiver ID from {_lastReceiverID} to {txtReceiverID.Text}?", "Receiver ID Change", MessageBoxButtons.YesNo)==
                    DialogResult.Yes)
                {
                    // Uses the parameterless constructor when no Settings object is set; the using
                    // block disposes the instance after the delete.
                    using (TradingPartner tradingPartner = Settings == null ? new TradingPartner() : new TradingPartner(Settings))
                    {
                        // A failed delete does not fail validation.
                        if (tradingPartner.Delete(_lastReceiverID))
                        {
                            // Clearing the selection before relisting keeps the deleted partner
                            // from staying selected; ListTradingPartner also resets the selection
                            // after rebinding.
                            lstTP.SelectedIndex = -1;
                            ListTradingPartner();
                            isNew = true;
                        }
                        else MessageBox.Show(this, "");
                    }
                }
                else return true;
            }
            return false;
        }

        /// <summary>
        /// Passes a two-item list of the current and the last loaded receiver ID, together with
        /// txtCoreUser's text, to the SQL helper. Called only from HasInvalidSettings, for SOAP and
        /// MIME partners.
        /// </summary>
        private bool IsCoreUserAlreadyInDatabase()
        {
            return _objSql.DoesUserExistForOtherTradingPartners(new List<string>() { txtReceiverID.Text, _lastReceiverID }, txtCoreUser.Text);
        }

        /// <summary>
        /// Resets every editing control to empty, unchecked or unselected and disables the fields.
        /// Any exception is logged and swallowed, so a failure part-way leaves the remaining
        /// controls unchanged.
        /// </summary>
        private void ClearForm()
        {
            try
            {
                txtAddress.Text = "";
                txtAddress1.Text = "";
                txtAppCode.Text = "";
                txtCertificate.Text = "";
                txtCity.Text = "";
                txtContact.Text = "";
                txtArchive.Text = "";
                txtEDINo.Text = "";
                cmbISA01.SelectedIndex = -1;
                cmbISA03.SelectedIndex = -1;
                txtISA02.Text = "";
                txtISA04.Text = "";
                txtEmail.Text = "";
                txtFTP.Text = "";
                txtGet.Text = "";
                txtIDQual.Text = "";
                txtName.Text = "";
                txtOutFolder.Text = "";
                txtProcessedFolder.Text = "";
                txtPassword.Text = "";
                txtPut.Text = "";
                txtReceiverAppCode.Text = "";
                txtReceiverID.Text = "";
                cmbReceiverIDQual.Text = "";
                txtRemotePassword.Text = "";
                txtRemoteUser.Text = "";
                txtState.Text = "";
                txtUserName.Text = "";
                txtZip.Text = "";
                cmbSendMethod.Text = "";
                cmbStatus.Text = "";
                cmbType.Text = "";
                chk997.Checked = false;
                chkSendResults.Checked = false;
                chkFileAck.Checked = false;
                chkSendAck.Checked = false;
                chk277CA.Checked = false;
                chkSeparateClaims.Checked = false;
                chkCopySTintoBGN.Checked = false;
                chkZipPayload.Checked = false;
                chkAddCRLFAfterST.Checked = false;
                chkRejectBadFiles.Checked = false;
                dgComm.Rows.Clear();
                dgUsers.Rows.Clear();
                chkSSL.Checked = false;
                // Called directly with a null sender to hide and uncheck the FTPS options now that
                // SSL is off; it also writes a default port into txtPort.
                ChkSSL_CheckedChanged(null, EventArgs.Empty);
                optFTP.Checked = true;
                // Runs after the SSL handler and the protocol switch, so the port box ends up
                // empty whatever default those wrote.
                txtPort.Text = "";
                txtAssignedID.Text = "";
                txtFTP2.Text = "";
                txtUser2.Text = "";
                txtPassword2.Text = "";
                txtPort2.Text = "";
                chkDifDownloadServer.Checked = false;
                txtSourceName.Text = "";
                txtSourceID.Text = "";
                cboSourceIDQual.SelectedIndex = -1;
                cboSourceEntity.SelectedIndex = -1;
                // The chained assignment sets the numeric box's Enabled to false first, then
                // unchecks the checkbox with that same value. The next line does the same for the
                // transaction set limit.
                LimitClaimsPerInterchangeCbx.Checked = LimitClaimsPerInterchangeNumeric.Enabled = false;
                LimitClaimsPerTransactionSetCbx.Checked = LimitClaimsPerTransactionSetNumeric.Enabled = false;
                LimitClaimsPerInterchangeNumeric.Value = 0;
                LimitClaimsPerTransactionSetNumeric.Value = 0;


                ControlUtil.ClearContainer(grpCore);

                EnableFields(false);
                chkReceiveDateInBHT04.Checked = false;
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Rebinds lstTP to the partners from the database and leaves nothing selected. The guard
        /// flag is set for the whole rebind because assigning DataSource can change the selection.
        /// It is cleared after the try/catch, so it is reset even when loading fails and the error
        /// is only logged.
        /// </summary>
        private void ListTradingPartner()
        {
            _dontChangeDataOnForm = true;
            try
            {
                lstTP.DisplayMember = "Name";
                lstTP.ValueMember = "TradingPartnerID";
                lstTP.DataSource = _objSql.ListTradingPartner();
                // A null list closes the dialog; the selection reset below still runs on the
                // closing form.
                if (lstTP.DataSource == null) Close();
                lstTP.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
            _dontChangeDataOnForm = false;
        }

        #endregion

        #region Form Event Handlers

        /// <summary>
        /// Wires the two limit checkboxes and fills the combos. Then loads the list and either the
        /// preselected partner or an empty, disabled form, and finally fills the two root folder
        /// boxes.
        /// </summary>
        private void FrmTradingPartner_Load(object sender, EventArgs e)
        {
            // Each lambda keeps its numeric box enabled exactly when the matching checkbox is
            // checked. The two lines after them apply the same rule to the initial state, because
            // the handlers fire only on later changes.
            LimitClaimsPerInterchangeCbx.CheckedChanged += (s, ea) =>
            {
                LimitClaimsPerInterchangeNumeric.Enabled = LimitClaimsPerInterchangeCbx.Checked;
            };
            LimitClaimsPerTransactionSetCbx.CheckedChanged += (s, ea) =>
            {
                LimitClaimsPerTransactionSetNumeric.Enabled = LimitClaimsPerTransactionSetCbx.Checked;
            };

            LimitClaimsPerInterchangeNumeric.Enabled = LimitClaimsPerInterchangeCbx.Checked;
            LimitClaimsPerTransactionSetNumeric.Enabled = LimitClaimsPerTransactionSetCbx.Checked;

            // BindCombo runs before any partner is loaded, so the send method indexes used by
            // HasInvalidSettings are set by the time a partner can be edited.
            BindCombo();
            ListTradingPartner();
            // With no preselected partner and not in new mode, the form opens empty and read-only.
            // Otherwise the given ID is selected in the list and loaded.
            if (string.IsNullOrEmpty(_selectedValue) && !isNew)
            {
                ChkSSL_CheckedChanged(sender, e);
                EnableFields(false);
            }
            else
            {
                lstTP.SelectedValue = _selectedValue;
                LoadTradingPartner(_selectedValue);
            }
            // The outbox and processed roots come from the XML settings or from the registry
            // values "Outbox" and "Processed". The folder buttons, BtnNew_Click and
            // HasInvalidSettings all require both to be non-empty.
            if (IsUsingXML)
            {
                txtOutBoxRoot.Text = outbox;
                txtProcessedRoot.Text = processed;
            }
            else
            {
                Registry objReg = Registry.GetRegistryWrapper();
                txtOutBoxRoot.Text = objReg.RegistryValue("Outbox");
                txtProcessedRoot.Text = objReg.RegistryValue("Processed");
            }
            ToolTip toolTip1 = new ToolTip { ShowAlways = true };
            toolTip1.SetToolTip(txtAssignedID, "This is the ID that the trading partner gives you.");
        }

        /// <summary>
        /// Loads the selected partner, or clears the form when nothing is selected. Returns at once
        /// while ListTradingPartner is rebinding the list.
        /// </summary>
        private void LstTP_DoubleClick(object sender, EventArgs e)
        {
            if (_dontChangeDataOnForm)
                return;
            if (lstTP.SelectedIndex != -1)
                LoadTradingPartner(lstTP.SelectedValue.ToString());
            else if (lstTP.SelectedIndex == -1)
                ClearForm();
        }

        /// <summary>
        /// The send method indexes are taken from the values Add returns, so HasInvalidSettings stays
        /// correct if items are reordered. The cmbType order still matters, because index 0 is
        /// treated as Provider.
        /// </summary>
        private void BindCombo()
        {
            try
            {
                // _indexFTP, _indexMime and _indexSoap keep the positions returned by Add.
                // "Outbox" has no index field and is recognised only by its text in
                // HasInvalidSettings.
                _indexFTP = cmbSendMethod.Items.Add("FTP");
                cmbSendMethod.Items.Add("Outbox");
                _indexMime = cmbSendMethod.Items.Add("MIME");
                _indexSoap = cmbSendMethod.Items.Add("SOAP");

                cmbSoapVersion.Items.Add("SOAP 1.2");
                cmbSoapVersion.Items.Add("SOAP 1.2 WSA 10");
                cmbSoapVersion.Items.Add("SOAP 1.1");
                cmbSoapVersion.Items.Add("SOAP 1.1 WSA 10");

                cmbStatus.Items.Add("Inactive");
                cmbStatus.Items.Add("Test only");
                cmbStatus.Items.Add("Approved");
                cmbStatus.SelectedValue = "Inactive";

                colType.Items.Add("TE - Phone");
                colType.Items.Add("EX - Extension");
                colType.Items.Add("FX - Fax");
                colType.Items.Add("EM - Email");

                cmbType.Items.Add("Provider");
                cmbType.Items.Add("VAN");
                cmbType.Items.Add("Service Bureau");
                cmbType.Items.Add("Sponsor");
                cmbType.Items.Add("Payer");
                cmbType.Items.Add("HIX");
                cmbType.SelectedValue = "Provider";
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Moves the typed user name and password into dgUsers and clears the two boxes. The grid
        /// is emptied before the check, so it holds at most one user afterwards, and a missing name
        /// or password leaves it empty.
        /// </summary>
        private void BtnAddUser_Click(object sender, EventArgs e)
        {
            try
            {
                dgUsers.Rows.Clear();
                if (string.IsNullOrEmpty(txtUserName.Text) || string.IsNullOrEmpty(txtPassword.Text))
                {
                    HIPAAMessageBox.ShowWarning("Please enter number and type.");
                    return;
                }

                dgUsers.Rows.Add();
                dgUsers.Rows[dgUsers.Rows.Count - 1].Cells[0].Value = txtUserName.Text;
                dgUsers.Rows[dgUsers.Rows.Count - 1].Cells[1].Value = txtPassword.Text;

                txtUserName.Text = "";
                txtPassword.Text = "";
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Lets the user pick the partner's outbox folder under the outbox root and stores only the
        /// part below the root. The dialog starts in the current folder when it exists, otherwise
        /// at the root.
        /// </summary>
        private void BtnOutPath_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtOutBoxRoot.Text))
                {
                    HIPAAMessageBox.ShowWarning("You have not setup settings for main folders.");
                    return;
                }
                _folderDialog.RootFolder = txtOutBoxRoot.Text;
                _folderDialog.SelectedPath = Directory.Exists(txtOutBoxRoot.Text + "\\" + txtOutFolder.Text)
                    ? $"{txtOutBoxRoot.Text}\\{txtOutFolder.Text}"
                    : txtOutBoxRoot.Text;
                if (_folderDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The pick is accepted when its path contains the root text, and picking the
                    // root itself leaves the field unchanged. For root C:\Out and pick
                    // C:\Out\TP1\In, Substring(7) skips the root and its separator, giving TP1\In.
                    // Trim then removes any leading or trailing backslashes.
                    if (_folderDialog.SelectedPath.Contains(txtOutBoxRoot.Text))
                    {
                        if (_folderDialog.SelectedPath.Length <= txtOutBoxRoot.Text.Length)
                            return;
                        txtOutFolder.Text = _folderDialog.SelectedPath.Substring(txtOutBoxRoot.Text.Length + 1).Trim('\\');
                    }
                    else
                        HIPAAMessageBox.ShowWarning("Trading Partner's outbox must be located in " + txtOutBoxRoot.Text + ".");
                }
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Works like BtnOutPath_Click, applied to the processed root and txtProcessedFolder. With
        /// root D:\Done and pick D:\Done\ABC, the field becomes ABC.
        /// </summary>
        private void BtnProcessedPath_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtProcessedRoot.Text))
                {
                    HIPAAMessageBox.ShowWarning("You have not setup settings for main folders.");
                    return;
                }

                _folderDialog.RootFolder = txtProcessedRoot.Text;
                _folderDialog.SelectedPath = Directory.Exists(txtProcessedRoot.Text + "\\" + txtProcessedFolder.Text)
                    ? $"{txtProcessedRoot.Text}\\{txtProcessedFolder.Text}"
                    : txtProcessedRoot.Text;
                if (_folderDialog.ShowDialog(this) == DialogResult.OK)
                {
                    if (_folderDialog.SelectedPath.Contains(txtProcessedRoot.Text))
                    {
                        if (_folderDialog.SelectedPath.Length <= txtProcessedRoot.Text.Length)
                            return;
                        txtProcessedFolder.Text = _folderDialog.SelectedPath.Substring(txtProcessedRoot.Text.Length + 1).Trim('\\');
                    }
                    else
                        HIPAAMessageBox.ShowWarning($"Trading Partner's processed folder must be located in {txtProcessedRoot.Text}.");
                }
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Switches to new mode only when both root folders are set. isNew is set before ClearForm,
        /// and the ISA defaults are written after it so the clear does not erase them.
        /// </summary>
        private void BtnNew_Click(object sender, EventArgs e)
        {
            try
            {
                if ((string.IsNullOrEmpty(txtOutBoxRoot.Text)) || (string.IsNullOrEmpty(txtProcessedRoot.Text)))
                {
                    HIPAAMessageBox.ShowWarning("You have not setup settings for main folders.");
                    return;
                }

                isNew = true;
                ClearForm();
                lstTP.SelectedIndex = -1;
                txtIDQual.Text = "46";
                cmbISA01.Text = "00";
                cmbISA03.Text = "00";

                EnableFields(true);
                MakeSourceFieldsRequired(true);
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Deletes the selected partner after an OK confirmation. The name is read first because
        /// ListTradingPartner clears the selection, and with it the list's text. When the delete
        /// returns false, nothing else happens.
        /// </summary>
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstTP.SelectedIndex == -1)
                    return;
                string name = lstTP.Text;
                if (HIPAAMessageBox.ShowConfirmation("Are you sure you want to delete the record for " + name + "?", "Delete",
                    MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (_objSql.DeleteTradingPartner(lstTP.SelectedValue.ToString()))
                    {
                        MessageBox.Show("Trading Partner " + name + " has" + (char)0x00A0 + " been deleted.");
                        lstTP.SelectedIndex = -1;
                        ListTradingPartner();
                        ClearForm();
                    }
                }
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }

        private void BtnList_Click(object sender, EventArgs e)
        {
            try
            {
                ListTradingPartner();
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Resets new mode before closing the dialog.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                isNew = false;
                Close();
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Connects to the upload server, or to the separate download server when SecondServer is
        /// true, and checks that dir can be opened there. Returns true only after a successful
        /// connection and directory check, each ending in a success message. Any failed check or
        /// exception returns false. Both servers share the protocol, SSL and SFTP option controls.
        /// </summary>
        private bool CheckFtpDirectory(string dir, bool SecondServer)
        {
            try
            {
                if (!SecondServer)
                {
                    if (string.IsNullOrEmpty(txtFTP.Text))
                    {
                        HIPAAMessageBox.ShowWarning("No server is specified.");
                        return false;
                    }
                    if (string.IsNullOrEmpty(txtRemoteUser.Text))
                    {
                        HIPAAMessageBox.ShowWarning("No Username is specified.");
                        return false;
                    }
                    // The password may be empty only when SFTP private key authentication is
                    // checked; the second server's check below uses the same checkbox.
                    if (!chkSFTP_privateauth.Checked && string.IsNullOrEmpty(txtRemotePassword.Text))
                    {
                        HIPAAMessageBox.ShowWarning("No password is specified.");
                        return false;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(txtFTP2.Text))
                    {
                        HIPAAMessageBox.ShowWarning("No server is specified.");
                        return false;
                    }
                    if (string.IsNullOrEmpty(txtUser2.Text))
                    {
                        HIPAAMessageBox.ShowWarning("No username is specified.");
                        return false;
                    }
                    if (!chkSFTP_privateauth.Checked && string.IsNullOrEmpty(txtPassword2.Text))
                    {
                        HIPAAMessageBox.ShowWarning("No password is specified.");
                        return false;
                    }
                }

                FtpRunner ftp = new FtpRunner { ShowExceptionWindow = true };
                ftp.TradingPartnerName = txtName.Text;
                if (!SecondServer)
                {
                    ftp.Hostname = txtFTP.Text;
                    ftp.Password = txtRemotePassword.Text;
                    ftp.Username = txtRemoteUser.Text;
                    // The port is derived from the typed text together with the protocol and SSL
                    // choice. The second server uses the same choices with its own port text.
                    ftp.Port = FtpScanner.GetCurrentPort(txtPort.Text, optFTP.Checked, chkSSL.Checked);
                }
                else
                {
                    ftp.Hostname = txtFTP2.Text;
                    ftp.Password = txtPassword2.Text;
                    ftp.Username = txtUser2.Text;
                    ftp.Port = FtpScanner.GetCurrentPort(txtPort2.Text, optFTP.Checked, chkSSL.Checked);
                }

                // When neither protocol option is checked, both branches are skipped and the
                // method returns false after the finally block, with no message.
                if (optFTP.Checked)
                {
                    // Ftp object
                    var objFtp = FtpRunner.GetFtpObject();
                    if (!ftp.ConnectToFTP(objFtp, optExplicitFTPS.Checked, optImplicitFTPS.Checked))
                        return false;


                    // The directory is taken from the server root by prefixing a slash, so "out"
                    // becomes "/out" and an empty dir changes to "/".
                    if (!objFtp.ChangeRemoteDir("/" + dir))
                    {
                        Cursor.Current = Cursors.Default;
                        FtpRunner.ShowErrorMessage(true, $"Successfully connected but change of directory to '{dir}' has failed.",objFtp.LastErrorText);
                        objFtp.Disconnect();
                        return false;
                    }
                    Cursor.Current = Cursors.Default;
                    HIPAAMessageBox.ShowInformation("Successfully connected.");
                    objFtp.Disconnect();
                    return true;
                }
                else if (optSFTP.Checked)
                {
                    // SFtp object
                    Chilkat.SFtp objSftp = FtpRunner.GetSftpObject();
                    if (!ftp.ConnectToSftp(objSftp, chkSFTP_privateauth.Checked, chkSFTPuserpw.Checked))
                        return false;
                    string str = "Successfully connected";
                    // With an empty dir, the SFTP test only connects. Otherwise the folder is
                    // resolved against the home directory: home /home/tp and dir out give
                    // /home/tp/out. If the home path comes back empty, the relative form ./out is
                    // used instead.
                    if (!String.IsNullOrEmpty(dir))
                    {
                        string homeDir = objSftp.RealPath(".", "");
                        if (String.IsNullOrEmpty(homeDir))
                        {
                            homeDir = "";
                            dir = "./" + dir;
                        }
                        else
                            dir = homeDir + "/" + dir;

                        // OpenDir returns an empty handle on failure; a valid handle is closed
                        // before disconnecting.
                        string handle = objSftp.OpenDir(dir);
                        if (String.IsNullOrEmpty(handle))
                        {
                            FtpRunner.ShowErrorMessage(true, $"Opening of directory '{dir}' for trading partner {tradingPartner.Name ?? "(Not yet saved)"} failed.", objSftp.LastErrorText);
                            objSftp.Disconnect();
                            return false;
                        }
                        str += Environment.NewLine + "Successfully changed directory";
                        str += Environment.NewLine + "Current Directory is '" + dir + "'";
                        objSftp.CloseHandle(handle);
                    }
                    objSftp.Disconnect();
                    MessageBox.Show(str);
                    return true;
                }
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
                return false;
            }
            finally
            {
                // Restores the cursor on every exit, including the early returns and the exception
                // path.
                Cursor.Current = Cursors.Default;
            }
            return false;
        }

        /// <summary>
        /// Tests the upload folder, always on the first server.
        /// </summary>
        private void BtnTestPut_Click(object sender, EventArgs e)
        {
            CheckFtpDirectory(txtPut.Text, false);
        }

        /// <summary>
        /// Tests the download folder on the second server only when a separate download server is
        /// enabled.
        /// </summary>
        private void BtnTestGet_Click(object sender, EventArgs e)
        {
            CheckFtpDirectory(txtGet.Text, chkDifDownloadServer.Checked);
        }

        /// <summary>
        /// Shows the FTPS choices only while SSL is on, and picks explicit FTPS when neither is
        /// chosen. Turning SSL off hides and unchecks both. Every call also replaces txtPort with
        /// the default port for the current protocol and SSL setting, overwriting any port typed
        /// in.
        /// </summary>
        private void ChkSSL_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSSL.Checked)
            {
                optExplicitFTPS.Visible = true;
                optImplicitFTPS.Visible = true;
                if (!optExplicitFTPS.Checked && !optImplicitFTPS.Checked)
                    optExplicitFTPS.Checked = true;
            }
            else
            {
                optExplicitFTPS.Visible = false;
                optImplicitFTPS.Visible = false;
                optExplicitFTPS.Checked = false;
                optImplicitFTPS.Checked = false;
            }
            txtPort.Text = FtpScanner.GetDefaultPortStr(optFTP.Checked,
                optSFTP.Checked, chkSSL.Checked);
        }

        /// <summary>
        /// The typed name is first made valid by StringFunc, then checked under the outbox root,
        /// with a prompt to create it when missing.
        /// </summary>
        private void TxtOutFolder_Validating(object sender, CancelEventArgs e)
        {
            txtOutFolder.Text = StringFunc.MakeValidFolderName(txtOutFolder.Text);
            ValidateFolder(txtOutFolder, txtOutBoxRoot.Text, true);
        }

        private void TxtProcessedFolder_Validating(object sender, CancelEventArgs e)
        {
            txtProcessedFolder.Text = StringFunc.MakeValidFolderName(txtProcessedFolder.Text);
            ValidateFolder(txtProcessedFolder, txtProcessedRoot.Text, true);
        }

        /// <summary>
        /// Does nothing for an empty or blank name. When root\name does not exist, it creates the
        /// folder, without asking when askForCreate is false. If the user answers No to the prompt,
        /// it empties the text box instead.
        /// </summary>
        private static void ValidateFolder(TextBox txtFolder, string rootFolder, bool askForCreate)
        {
            if (string.IsNullOrEmpty(txtFolder.Text.Trim()))
                return;

            if (!Directory.Exists(rootFolder + "\\" + txtFolder.Text))
            {
                string message = "Directory " + rootFolder + "\\" + txtFolder.Text +
                              " doesn't exist. Do you want to create it?";
                bool create = !askForCreate;
                if (askForCreate)
                {
                    if (HIPAAMessageBox.ShowConfirmation(message, "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        create = true;
                }
                if (create)
                    Directory.CreateDirectory(rootFolder + "\\" + txtFolder.Text);
                else
                    txtFolder.Text = "";
            }
        }

        /// <summary>
        /// Uses the receiver ID, with trailing dots, spaces and commas removed, as both the outbox
        /// and processed folder name, and creates missing folders without asking. For example,
        /// "AB123 ,." becomes "AB123". Unlike the Validating handlers, this does not pass the name
        /// through MakeValidFolderName.
        /// </summary>
        private void BtnCreateDefaultFolders_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtReceiverID.Text))
            {
                HIPAAMessageBox.ShowWarning("You haven't fill ISA Identifier yet");
                return;
            }
            string sDirectory = txtReceiverID.Text.TrimEnd('.', ' ', ',');
            txtOutFolder.Text = sDirectory;
            ValidateFolder(txtOutFolder, txtOutBoxRoot.Text, false);
            txtProcessedFolder.Text = sDirectory;
            ValidateFolder(txtProcessedFolder, txtProcessedRoot.Text, false);
        }

        private void OptFTP_CheckedChanged(object sender, EventArgs e)
        {
            ChangeFTP(true);
        }

        /// <summary>
        /// The SSL checkbox and both FTPS options are shown only for plain FTP. When getDefaultPort
        /// is true, the port box is reset to the default for the chosen protocol.
        /// </summary>
        private void ChangeFTP(bool getDefaultPort)
        {
            chkSSL.Visible = optFTP.Checked;
            optExplicitFTPS.Visible = optFTP.Checked;
            optImplicitFTPS.Visible = optFTP.Checked;
            if (getDefaultPort)
                txtPort.Text = FtpScanner.GetDefaultPortStr(optFTP.Checked, optSFTP.Checked, chkSSL.Checked);
        }

        private void FrmTradingPartner_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpBase.ShowHelp(this, "trading_partner_setup.htm");
        }

        /// <summary>
        /// Shows the second server's four labels and four input boxes only while a separate
        /// download server is checked. Values typed there stay in the hidden boxes when it is
        /// unchecked.
        /// </summary>
        private void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDifDownloadServer.Checked)
            {
                label10.Visible = true;
                label26.Visible = true;
                label27.Visible = true;
                label31.Visible = true;

                txtFTP2.Visible = true;
                txtUser2.Visible = true;
                txtPassword2.Visible = true;
                txtPort2.Visible = true;
            }
            else
            {
                label10.Visible = false;
                label26.Visible = false;
                label27.Visible = false;
                label31.Visible = false;

                txtFTP2.Visible = false;
                txtUser2.Visible = false;
                txtPassword2.Visible = false;
                txtPort2.Visible = false;
            }
        }

        /// <summary>
        /// Choosing delete-on-server clears and disables the archive folder; any other choice
        /// re-enables it.
        /// </summary>
        private void RbDeleteOnFTP_CheckedChanged(object sender, EventArgs e)
        {
            if (rbDeleteOnFTP.Checked)
                txtArchive.Text = "";
            txtArchive.Enabled = !rbDeleteOnFTP.Checked;
        }

        /// <summary>
        /// Skips the placeholder new row. Both cells are checked before reporting, so each missing
        /// value gets its own error mark. Cancelling keeps focus on the row until it is fixed, and
        /// a valid row has its earlier marks removed.
        /// </summary>
        private void DgComm_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewRow row = dgComm.Rows[e.RowIndex];
            if (row.IsNewRow)
                return;

            bool isError = false;
            if (row.Cells[0].Value == null || string.IsNullOrEmpty(row.Cells[0].Value.ToString()))
            {
                row.Cells[0].ErrorText = "Type is missing";
                isError = true;
            }
            if (row.Cells[1].Value == null || string.IsNullOrEmpty(row.Cells[1].Value.ToString()))
            {
                row.Cells[1].ErrorText = "Contact Information is missing";
                isError = true;
            }
            if (isError)
            {
                HIPAAMessageBox.ShowWarning("Please enter Contact Information and Type");
                e.Cancel = true;
            }
            else
            {
                row.Cells[0].ErrorText = "";
                row.Cells[1].ErrorText = "";
            }
        }
        #endregion

        #region Connecting RT environment

        /// <summary>
        /// Normalises the real-time MIME address once the box has passed validation.
        /// </summary>
        private void TxtCoreRTMimeAddr_Validated(object sender, EventArgs e)
        {
            txtCoreRTMimeAddr.Text = ValidateURI(txtCoreRTMimeAddr.Text);
        }

        /// <summary>
        /// Trims spaces, asterisks and dots from both ends, then adds an https scheme when the text
        /// starts with a letter or digit and contains no "//". For " *srv01/rt. " the result is
        /// srv01/rt with the https prefix. Text already holding "//", or starting with a symbol, is
        /// only trimmed, and an empty result stays empty.
        /// </summary>
        private static string ValidateURI(string UriToValidate)
        {
            UriToValidate = UriToValidate.Trim(' ', '*', '.');
            if (!string.IsNullOrEmpty(UriToValidate))
            {
                if (char.IsLetterOrDigit(UriToValidate[0]) && !UriToValidate.Contains("//"))
                {
                    string tmp = UriToValidate;
                    UriToValidate = "https://" + tmp;
                }
            }
            return UriToValidate;
        }

        #endregion
    }
}
