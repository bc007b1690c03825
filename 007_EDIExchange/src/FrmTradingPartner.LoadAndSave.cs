/*
 * Fills the trading-partner editor form from a stored record and writes the form back into a
 * record on save. LoadTradingPartner fetches the record into the shared tradingPartner field,
 * unless the form is in new mode, then copies it control by control. BtnSave_Click reverses this,
 * reusing that same object or creating one, so record values the form never edits keep what was
 * loaded. Several values are packed into one string: FTP host, user, password and port each hold a
 * primary value and an optional download-server value joined by Unidata.COLON, and the SFTP/FTPS
 * mode is built from flag fragments. After a save the form is cleared and the partner list is
 * reloaded.
 */
namespace EDI_Exchange
{
    using HIPAAUtilities;
    using System.Windows.Forms;
    using EDI_Exchange.Classes;
    using HIPAABase.Messages;
    using System;

    public partial class FrmTradingPartner : Form
    {
        /// <summary>
        /// Loads the partner identified by tradingPartnerID and fills every tab. When isNew is true
        /// no fetch happens and the current tradingPartner field is shown as it is. Any exception
        /// is only logged through _log, so a failure partway leaves the controls partly filled.
        /// </summary>
        public void LoadTradingPartner(string tradingPartnerID)
        {
            try
            {
                if (!isNew)
                {
                    // Uses the TradingPartner constructor that takes _objSql when one is present,
                    // otherwise the parameterless one. Each instance is disposed right after the
                    // fetch, and the result is kept in tradingPartner, which BtnSave_Click later
                    // edits.
                    if (_objSql != null)
                    using (var tp = new TradingPartner(_objSql))
                    {
                        tradingPartner = tp.GetTradingPartner(tradingPartnerID);
                    }
                    else
                    using (var tp = new TradingPartner())
                    {
                        tradingPartner = tp.GetTradingPartner(tradingPartnerID);
                    }
                }

                // A null partner stops here, before EnableFields, so the form stays as it was.
                if (tradingPartner == null) return;
                EnableFields(true);

                // Once a record is on screen the form is in edit mode, so the next load fetches
                // again.
                isNew = false;

                txtIDQual.Text = "46";
                // _lastReceiverID keeps the receiver ID as loaded, separate from the editable text
                // box.
                txtReceiverID.Text = _lastReceiverID = tradingPartner.EdiIdentification.ReceiverID;

                txtName.Text = tradingPartner.Name;
                txtEDINo.Text = tradingPartner.EdiIdentification.EDINo;
                cmbReceiverIDQual.Text = tradingPartner.EdiIdentification.ReceiverIDQualifier;
                txtContact.Text = tradingPartner.Contact.ContactName;

                var isa01Auth = tradingPartner.EdiIdentification.ISA01AuthInfoQualifier;
                // An empty ISA01 qualifier shows as "00". ISA02 is filled only for a non-"00"
                // qualifier, so with "00" the box keeps its earlier text. Save keeps ISA01 and
                // ISA02 only when "03" is chosen and blanks both otherwise.
                if (!string.IsNullOrEmpty(isa01Auth))
                {
                    StringFunc.FindIndex(cmbISA01, isa01Auth);

                    if (isa01Auth != "00")
                        txtISA02.Text = tradingPartner.EdiIdentification.ISA02AuthInfo;
                }
                else
                    cmbISA01.Text = "00";

                // Same pattern as ISA01/ISA02 above; on save, ISA03 and ISA04 are kept only when
                // "01" is chosen.
                var isa03Sec = tradingPartner.EdiIdentification.ISA03SecurityInfoQualifier;
                if (!string.IsNullOrEmpty(isa03Sec))
                {
                    StringFunc.FindIndex(cmbISA03, isa03Sec);

                    if (isa03Sec != "00")
                        txtISA04.Text = tradingPartner.EdiIdentification.ISA04SecurityInfo;
                }
                else
                    cmbISA03.Text = "00";


                // DgComm_RowValidating is detached so it does not run while the grid is emptied,
                // then reattached before the rows below are added.
                dgComm.RowValidating -= DgComm_RowValidating;
                dgComm.Rows.Clear();
                dgComm.RowValidating += DgComm_RowValidating;
                // Each non-empty contact channel gets its own row, with its code in column 0 (TE
                // phone, EX extension, FX fax, EM e-mail) and its value in column 1. Empty
                // channels get no row. For example, a partner with only a phone and an e-mail
                // yields two rows, TE then EM. The save loop maps the same codes back.
                if (!string.IsNullOrEmpty(tradingPartner.Contact.Phone))
                {

                    var rowID = dgComm.Rows.Add();
                    var row = dgComm.Rows[rowID];

                    StringFunc.FindIndex(row.Cells[0] as DataGridViewComboBoxCell, "TE");
                    row.Cells[1].Value = tradingPartner.Contact.Phone;
                }

                if (!string.IsNullOrEmpty(tradingPartner.Contact.Extension))
                {
                    var rowID = dgComm.Rows.Add();
                    var row = dgComm.Rows[rowID];

                    StringFunc.FindIndex(row.Cells[0] as DataGridViewComboBoxCell, "EX");
                    row.Cells[1].Value = tradingPartner.Contact.Extension;
                }

                if (!string.IsNullOrEmpty(tradingPartner.Contact.Fax))
                {
                    var rowID = dgComm.Rows.Add();
                    var row = dgComm.Rows[rowID];

                    StringFunc.FindIndex(row.Cells[0] as DataGridViewComboBoxCell, "FX");
                    row.Cells[1].Value = tradingPartner.Contact.Fax;
                }

                if (!string.IsNullOrEmpty(tradingPartner.Contact.eMail))
                {
                    var rowID = dgComm.Rows.Add();
                    var row = dgComm.Rows[rowID];

                    StringFunc.FindIndex(row.Cells[0] as DataGridViewComboBoxCell, "EM");
                    row.Cells[1].Value = tradingPartner.Contact.eMail;
                }

                // Only one login is kept. Row 0 holds the user name and password, and it is added
                // only when a user name exists.
                dgUsers.Rows.Clear();

                if (!string.IsNullOrEmpty(tradingPartner.Contact.UserName))
                {
                    dgUsers.Rows.Add();
                    dgUsers.Rows[0].Cells[0].Value = tradingPartner.Contact.UserName;
                    dgUsers.Rows[0].Cells[1].Value = tradingPartner.Contact.Password;
                }

                txtAddress.Text = tradingPartner.Address;
                txtAddress1.Text = tradingPartner.Address1;
                txtCity.Text = tradingPartner.City;
                txtState.Text = tradingPartner.State;
                txtZip.Text = tradingPartner.Zip;

                // Blanks the secondary host, user, password and port boxes before the split values
                // below are applied. s is reused later for the version string.
                var s = txtFTP2.Text = txtUser2.Text = txtPassword2.Text = txtPort2.Text = string.Empty;

                // RemoteFTP.FTP is split on Unidata.COLON. With two parts, hostA and hostB, txtFTP
                // gets hostA, txtFTP2 gets hostB and chkDifDownloadServer is ticked. With one part
                // the box is unticked and CheckBox1_CheckedChanged is called directly with null
                // event args. If the first part is empty, nothing here changes, the checkbox
                // included.
                var addresses = tradingPartner?.RemoteFTP?.FTP?.Split(Unidata.COLON);
                if (addresses != null && addresses.Length > 0 && !string.IsNullOrEmpty(addresses[0])) {
                    txtFTP.Text = addresses[0];
                    if (addresses.Length > 1 && !string.IsNullOrEmpty(addresses[1])) {
                        txtFTP2.Text = addresses[1];
                        chkDifDownloadServer.Checked = true;
                    }
                    else {
                        chkDifDownloadServer.Checked = false;
                        CheckBox1_CheckedChanged(this, null);
                    }
                }


                // An empty Put with an InboxFolder set shows the placeholder "File Type specific".
                // Save turns that placeholder back into an empty Put while InboxFolder is still
                // set.
                txtPut.Text = string.IsNullOrEmpty(tradingPartner.RemoteFTP.Put) 
                    && !string.IsNullOrEmpty(tradingPartner.RemoteFTP.InboxFolder) 
                        ? "File Type specific" : tradingPartner.RemoteFTP.Put;
                

                // Same placeholder rule as Put, paired with OutboxFolder.
                txtGet.Text = string.IsNullOrEmpty(tradingPartner.RemoteFTP.Get) 
                    && !string.IsNullOrEmpty(tradingPartner.RemoteFTP.OutboxFolder) 
                        ? "File Type specific" : tradingPartner.RemoteFTP.Get;

                txtArchive.Text = tradingPartner.RemoteFTP.Archive;

                // An empty archive path selects rbDeleteOnFTP, and any other value selects
                // rbMoveOnFTP. Save stores the archive path only when rbMoveOnFTP is checked, so
                // the path and the radio buttons mirror each other.
                if (string.IsNullOrEmpty(txtArchive.Text))
                {
                    rbDeleteOnFTP.Checked = true;
                }
                else
                {
                    rbMoveOnFTP.Checked = true;
                }

                // The archive box is editable only while the move option is selected.
                txtArchive.Enabled = !rbDeleteOnFTP.Checked;

                // The user, and below it the password, follow the host's split. The first part
                // fills the primary box, and a non-empty second part fills the download-server
                // box.
                var users = tradingPartner?.RemoteFTP?.RemoteUser?.Split(Unidata.COLON);
                if (users != null && users.Length > 0 && !string.IsNullOrEmpty(users[0]))
                {
                    txtRemoteUser.Text = users[0];
                    if (users.Length > 1 && !string.IsNullOrEmpty(users[1]))
                    {
                        txtUser2.Text = users[1];
                    }
                }

                var passwords = tradingPartner?.RemoteFTP?.RemotePassword?.Split(Unidata.COLON);
                if (passwords != null && passwords.Length > 0 && !string.IsNullOrEmpty(passwords[0]))
                {
                    txtRemotePassword.Text = passwords[0];
                    if (passwords.Length > 1 && !string.IsNullOrEmpty(passwords[1]))
                    {
                        txtPassword2.Text = passwords[1];
                    }
                }

                txtOutFolder.Text = tradingPartner.Folders.OutFolder;
                txtAppCode.Text = tradingPartner.EdiIdentification.SenderAppCode;
                txtReceiverAppCode.Text = tradingPartner.EdiIdentification.ReceiverAppCode;
                cmbSendMethod.Text = tradingPartner.SendMethod;

                // The SOAP version is shown only when the send method's index equals _indexSoap.
                // That index depends on cmbSendMethod.Text having matched a list item.
                if (cmbSendMethod.SelectedIndex == _indexSoap)
                    cmbSoapVersion.Text = tradingPartner.SoapVersion;

                // Stored e-mail addresses are split on Unidata.COLON, one per line. Save joins the
                // lines with Unidata.VM.
                txtEmail.Text = tradingPartner?.Email?.Replace(Unidata.COLON.ToString(), Environment.NewLine);
                txtProcessedFolder.Text = tradingPartner.Folders.ProcessedFolder;
                chk997.Checked = tradingPartner.Options.Send997;



                txtCertificate.Text = tradingPartner.Encryption.Certificate;
                txtAssignedID.Text = tradingPartner.EdiIdentification.AssignedID;

                // A stored "Cus" is widened to "Custom" before the lookup, since save stores only
                // the first three characters of the chosen item. An empty scheme selects item 0.
                string fileNaming = tradingPartner.Folders.FilenamingScheme;

                if (fileNaming == "Cus") fileNaming = "Custom";

                if (string.IsNullOrEmpty(fileNaming)) cmbFileNaming.SelectedIndex = 0;
                else
                    StringFunc.FindIndex(cmbFileNaming, fileNaming);

                chkRejectBadFiles.Checked = tradingPartner.Options.RejectBadFiles;
                chkSeparateClaims.Checked = tradingPartner.Options.SeparateClaims;
                chkReceiveDateInBHT04.Checked = tradingPartner.Options.ReceiveDateInBHT04;

                // Called directly because setting Checked to a value it already has raises no
                // CheckedChanged. The dependent controls still have to reflect the loaded value.
                ChkSeparateClaims_CheckedChanged(this, EventArgs.Empty);

                // Any value other than "PGP" selects rdbEncryption. Save writes either "PGP" or an
                // empty string.
                if (tradingPartner.Encryption.PGPorEncryption == "PGP") rdbPGP.Checked = true;
                else rdbEncryption.Checked = true;

                chkSendResults.Checked = tradingPartner.Options.SendResults;
                chkFileAck.Checked = tradingPartner.Options.NotifyReceive;
                chkSendAck.Checked = tradingPartner.Options.NotifySend;
                chk277CA.Checked = tradingPartner.Options.Create277U;
                chkCopySTintoBGN.Checked = tradingPartner.Options.CopyST02IntoBGN;
                chkZipPayload.Checked = tradingPartner.Options.ZipPayload;
                chkAddCRLFAfterST.Checked = tradingPartner.Options.AddCRLFAfterST;

                cmbStatus.Text = tradingPartner.Status;
                cmbType.Text = tradingPartner.Type;
                
                s = tradingPartner.EdiIdentification.Version4010or5010;

                // Versions other than "4010" and "5010" leave both radio buttons as they were.
                switch (s)
                {
                    case "4010": rdb4010.Checked = true; break;
                    case "5010": rdb5010.Checked = true; break;
                }

                // optFTP is the default, and the branches below may override it. A value
                // containing "SFTP" selects SFTP, and the "PK" and "UP" fragments tick the key and
                // user/password boxes; for example, "SFTPUPPK" ticks both. "Explicit" and
                // "Implicit" select FTPS with SSL, and anything else clears the SSL options and
                // the port.
                optFTP.Checked = true;

                if (tradingPartner?.RemoteFTP?.FTPorSFTP?.Contains("SFTP") == true)
                {
                    optSFTP.Checked = true;
                    if (tradingPartner.RemoteFTP.FTPorSFTP.Contains("PK"))
                        chkSFTP_privateauth.Checked = true;
                    if (tradingPartner.RemoteFTP.FTPorSFTP.Contains("UP"))
                        chkSFTPuserpw.Checked = true;
                }
                else if (tradingPartner?.RemoteFTP?.FTPorSFTP == "Explicit")
                {
                    chkSSL.Checked = true;
                    optExplicitFTPS.Checked = true;
                }
                else if (tradingPartner?.RemoteFTP?.FTPorSFTP == "Implicit")
                {
                    chkSSL.Checked = true;
                    optImplicitFTPS.Checked = true;
                }
                else {
                    chkSSL.Checked = false;
                    optExplicitFTPS.Checked = false;
                    optImplicitFTPS.Checked = false;
                    txtPort.Text = "";
                }


                // The port is split on Unidata.COLON like the host. Each part goes through
                // FtpScanner.GetCurrentPortStr with the protocol choices, so those choices must be
                // set first, as they are above. ChangeFTP(false) then runs with all protocol
                // controls already set.
                var ftpPorts = tradingPartner?.RemoteFTP?.Port?.Split(Unidata.COLON);

                if (ftpPorts != null && ftpPorts.Length > 0) {
                    txtPort.Text = FtpScanner.GetCurrentPortStr(ftpPorts[0], optFTP.Checked, optSFTP.Checked, chkSSL.Checked);

                    if (ftpPorts.Length > 1 && !string.IsNullOrEmpty(ftpPorts[1]))
                        txtPort2.Text = FtpScanner.GetCurrentPortStr(ftpPorts[1], optFTP.Checked, optSFTP.Checked, chkSSL.Checked);

                }
                ChangeFTP(false);



                txtCoreUser.Text = tradingPartner.Core.Username;
                txtCorePassword.Text = tradingPartner.Core.Password;
                txtCoreRTMimeAddr.Text = tradingPartner.Core.RTMimeAddr;
                txtCoreRTSoapAddr.Text = tradingPartner.Core.RTSoapAddr;
                txtCoreBatchMimeSub.Text = tradingPartner.Core.BatchMimeSub;
                txtCoreBatchMimeRe.Text = tradingPartner.Core.BatchMimeRe;
                txtCoreBatchSoapSub.Text = tradingPartner.Core.BatchSoapSub;
                txtCoreBatchSoapRe.Text = tradingPartner.Core.BatchSoapRe;
                txtSSLCertificate.Text = tradingPartner.Core.SSLCertificate;

                StringFunc.FindIndex(cboSourceEntity, tradingPartner.EdiIdentification.SourceEntityID);

                StringFunc.FindIndex(cboSourceIDQual, tradingPartner.EdiIdentification.SourceIDQualifier);

                txtSourceID.Text = tradingPartner.EdiIdentification.SourceID;
                txtSourceName.Text = tradingPartner.EdiIdentification.SourceName;

                // Assigning a NumericUpDown Value outside its Minimum..Maximum throws
                // ArgumentOutOfRangeException. Here the catch below would only log it.
                LimitClaimsPerInterchangeCbx.Checked = tradingPartner.ClaimsLimitationOption.LimitClaimsPerInterchange;
                LimitClaimsPerInterchangeNumeric.Value = tradingPartner.ClaimsLimitationOption.ClaimsPerInterchange;

                LimitClaimsPerTransactionSetCbx.Checked = tradingPartner.ClaimsLimitationOption.LimitClaimsPerTransactionSet;
                LimitClaimsPerTransactionSetNumeric.Value = tradingPartner.ClaimsLimitationOption.ClaimsPerTransactionSet;
            }
            catch (Exception exception)
            {
                _log.ErrorMessage(exception.Message);
            }
        }

        /// <summary>
        /// Validates the form, copies every control into tradingPartner (creating one when none is
        /// loaded), saves it through TradingPartner and reports the result. A result of -1 shows no
        /// message and keeps the form. A result of 0 reports success and any other value reports a
        /// partial save, and both then clear the form. Exceptions are shown in an error box.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Items 0 and 1 of the file naming list save without an Assigned ID, and any later
            // item requires one. This is checked first, as a changed receiver ID deletes the old
            // record once HasInvalidSettings passes.
            if (cmbFileNaming.SelectedIndex > 1 && string.IsNullOrEmpty(txtAssignedID.Text))
            {
                HIPAAMessageBox.ShowInformation("When you select a File Naming Schema, you will need an Assigned ID. See under EDI Identifiers tab.", "");
                
                return;
            }
            // Validation runs only after the Assigned ID check above, and an invalid form returns
            // without changing tradingPartner.
            if (HasInvalidSettings()) return;

            try
            {
                if (tradingPartner == null)
                    tradingPartner = new TradingPartnerUtility();

                tradingPartner.EdiIdentification.Version4010or5010 = rdb4010.Checked ? "4010" : "5010";
                tradingPartner.EdiIdentification.EDINo = txtEDINo.Text;
                tradingPartner.Name = txtName.Text;
                tradingPartner.EdiIdentification.ReceiverID = txtReceiverID.Text;
                tradingPartner.EdiIdentification.ReceiverIDQualifier = cmbReceiverIDQual.Text;
                tradingPartner.Contact.ContactName = txtContact.Text;

                // Only ISA01 "03" and ISA03 "01" keep their qualifier and paired value. Any other
                // choice stores empty strings for both, which a later load shows as "00".
                var bISA01 = cmbISA01.Text == "03";
                tradingPartner.EdiIdentification.ISA01AuthInfoQualifier = bISA01 ? cmbISA01.Text : "";
                tradingPartner.EdiIdentification.ISA02AuthInfo = bISA01 ? txtISA02.Text : "";

                var bISA03 = cmbISA03.Text == "01";
                tradingPartner.EdiIdentification.ISA03SecurityInfoQualifier = bISA03 ? cmbISA03.Text : "";
                tradingPartner.EdiIdentification.ISA04SecurityInfo = bISA03 ? txtISA04.Text : "";

                // Walks the contact grid and skips the placeholder new row. Codes other than TE,
                // EX, FX and EM are ignored. If two rows share a code, the later row's value is
                // the one stored.
                for (var i = 0; i < dgComm.Rows.Count; i++)
                {
                    var row = dgComm.Rows[i];
                    if (row.IsNewRow) continue;

                    var code = StringFunc.GetCode(row.Cells[0] as DataGridViewComboBoxCell);
                    var value = string.Empty;

                    // A cell with no value is saved as an empty string.
                    if (row.Cells[1].Value != null)
                        value = row.Cells[1].Value.ToString();

                    switch (code)
                    {
                        case "TE":
                            tradingPartner.Contact.Phone = value;
                            break;
                        case "EX":
                            tradingPartner.Contact.Extension = value;
                            break;
                        case "FX":
                            tradingPartner.Contact.Fax = value;
                            break;
                        case "EM":
                            tradingPartner.Contact.eMail = value;
                            break;
                    }
                }

                // User name and password are reset first, so an empty users grid saves blanks.
                // Convert.ToString turns a null cell into an empty string.
                tradingPartner.Contact.UserName = string.Empty;
                tradingPartner.Contact.Password = string.Empty;

                if (dgUsers.Rows.Count > 0)
                {
                    tradingPartner.Contact.UserName = Convert.ToString(dgUsers.Rows[0].Cells[0].Value);
                    tradingPartner.Contact.Password = Convert.ToString(dgUsers.Rows[0].Cells[1].Value);
                }

                tradingPartner.Address = txtAddress.Text;
                tradingPartner.Address1 = txtAddress1.Text;
                tradingPartner.City = txtCity.Text;
                tradingPartner.State = txtState.Text;
                tradingPartner.Zip = txtZip.Text;

                //RemoteFolder
                tradingPartner.RemoteFTP.FTP = chkDifDownloadServer.Checked && !string.IsNullOrEmpty(txtFTP2.Text) ? $"{txtFTP.Text}{Unidata.COLON}{txtFTP2.Text}" : txtFTP.Text;
                // The second user, and below it the second password, is appended after
                // Unidata.COLON only when chkDifDownloadServer is ticked and that box is not
                // empty. Otherwise only the primary value is stored, which is the format
                // LoadTradingPartner splits.
                tradingPartner.RemoteFTP.RemoteUser = chkDifDownloadServer.Checked && !string.IsNullOrEmpty(txtUser2.Text) ? $"{txtRemoteUser.Text}{Unidata.COLON}{txtUser2.Text}" : txtRemoteUser.Text;
                tradingPartner.RemoteFTP.RemotePassword = chkDifDownloadServer.Checked && !string.IsNullOrEmpty(txtPassword2.Text) ? $"{txtRemotePassword.Text}{Unidata.COLON}{txtPassword2.Text}" : txtRemotePassword.Text;


                // Encodes the protocol in one string. SFTP gives "SFTP" plus "UP" and/or "PK", so
                // private key alone gives "SFTPPK". FTPS gives "Explicit" or "Implicit", or an
                // empty string when SSL is ticked with neither option. Plain FTP stores an empty
                // string.
                if (optSFTP.Checked)
                {
                    var FTPorSFTP = "SFTP";

                    if (chkSFTPuserpw.Checked)
                        FTPorSFTP += "UP";

                    if (chkSFTP_privateauth.Checked)
                        FTPorSFTP += "PK";

                    tradingPartner.RemoteFTP.FTPorSFTP = FTPorSFTP;

                }
                else if (chkSSL.Checked)
                {
                    if(optExplicitFTPS.Checked)
                        tradingPartner.RemoteFTP.FTPorSFTP = "Explicit";
                    else
                        tradingPartner.RemoteFTP.FTPorSFTP = optImplicitFTPS.Checked ? "Implicit" : "";

                }
                else
                {
                    tradingPartner.RemoteFTP.FTPorSFTP = "";
                }



                // Both ports are stored, joined by Unidata.COLON, only when both boxes are
                // non-empty; otherwise only the primary port is stored. Each port is passed
                // through FtpScanner.GetCurrentPortStr with the current protocol choices.
                tradingPartner.RemoteFTP.Port = !string.IsNullOrEmpty(txtPort.Text) && !string.IsNullOrEmpty(txtPort2.Text)
                    ? $"{FtpScanner.GetCurrentPortStr(txtPort.Text, optFTP.Checked, optSFTP.Checked, chkSSL.Checked)}" +
                   $"{Unidata.COLON}{FtpScanner.GetCurrentPortStr(txtPort2.Text, optFTP.Checked, optSFTP.Checked, chkSSL.Checked)}"
                    : FtpScanner.GetCurrentPortStr(txtPort.Text, optFTP.Checked, optSFTP.Checked, chkSSL.Checked);


                // Reverses the load step: the placeholder becomes empty only while InboxFolder or
                // OutboxFolder is set. Those folder values are not edited here and keep what the
                // loaded record held.
                tradingPartner.RemoteFTP.Put = txtPut.Text == "File Type specific"
                    && !string.IsNullOrEmpty(tradingPartner.RemoteFTP.InboxFolder)
                        ? "" : txtPut.Text;
                tradingPartner.RemoteFTP.Get = txtGet.Text == "File Type specific"
                    && !string.IsNullOrEmpty(tradingPartner.RemoteFTP.OutboxFolder)
                        ? "" : txtGet.Text;
                // The archive path is kept only for the move option; delete stores an empty
                // string.
                tradingPartner.RemoteFTP.Archive = rbMoveOnFTP.Checked ? txtArchive.Text : "";

                //Folders
                tradingPartner.Folders.OutFolder = txtOutFolder.Text.TrimEnd('\\');
                
                
                
                tradingPartner.EdiIdentification.SenderAppCode = txtAppCode.Text;
                tradingPartner.EdiIdentification.ReceiverAppCode = txtReceiverAppCode.Text;
                // SelectedItem.ToString() throws NullReferenceException when no send method is
                // selected, and the catch then shows that as an error box.
                tradingPartner.SendMethod = cmbSendMethod.SelectedItem.ToString();
                tradingPartner.Email = txtEmail.Text.Replace(Environment.NewLine, Unidata.VM);
                // TrimEnd drops every trailing backslash, so a path typed as "C:\EDI\Done\" is
                // saved as "C:\EDI\Done".
                tradingPartner.Folders.ProcessedFolder = txtProcessedFolder.Text.TrimEnd('\\');

                //Options
                tradingPartner.Options.Send997 = chk997.Checked;
                tradingPartner.Encryption.Certificate = txtCertificate.Text;
                // Non-PGP is stored as an empty string, which a later load shows as rdbEncryption.
                tradingPartner.Encryption.PGPorEncryption = (rdbPGP.Checked ? "PGP" : "");
                tradingPartner.Options.SendResults = chkSendResults.Checked;
                tradingPartner.Options.NotifyReceive = chkFileAck.Checked;
                tradingPartner.Options.NotifySend = chkSendAck.Checked;
                tradingPartner.Options.Create277U = chk277CA.Checked;

                tradingPartner.Options.CopyST02IntoBGN = chkCopySTintoBGN.Checked;
                tradingPartner.Options.ReceiveDateInBHT04 = chkReceiveDateInBHT04.Checked;
                tradingPartner.Options.ZipPayload = chkZipPayload.Checked;
                tradingPartner.Options.AddCRLFAfterST = chkAddCRLFAfterST.Checked;

                // An empty status or type defaults to "Inactive" or "Provider". The combo text is
                // set as well, so the form shows the default that was saved.
                if (string.IsNullOrEmpty(cmbStatus.Text))
                    cmbStatus.Text = "Inactive";

                tradingPartner.Status = cmbStatus.Text;

                if (string.IsNullOrEmpty(cmbType.Text))
                    cmbType.Text = "Provider";

                tradingPartner.Type = cmbType.Text;

                tradingPartner.EdiIdentification.AssignedID = txtAssignedID.Text;

                // Stores a short code. When SelectedIndex is above 0, it is the first three
                // characters of the item, or the first two when the item has two characters. Index
                // 0, or no selection (-1), stores an empty string. For example, "Custom" becomes
                // "Cus", which the load widens back.
                tradingPartner.Folders.FilenamingScheme = (cmbFileNaming.SelectedIndex > 0 ?
                    (cmbFileNaming.SelectedItem.ToString().Length > 2 ?
                        cmbFileNaming.SelectedItem.ToString().Substring(0, 3) :
                        cmbFileNaming.SelectedItem.ToString().Substring(0, 2)) : "");

                tradingPartner.Options.RejectBadFiles = chkRejectBadFiles.Checked;
                tradingPartner.Options.SeparateClaims = chkSeparateClaims.Checked;

                tradingPartner.Core.Username = txtCoreUser.Text;
                tradingPartner.Core.Password = txtCorePassword.Text;
                tradingPartner.Core.RTMimeAddr = txtCoreRTMimeAddr.Text;
                tradingPartner.Core.RTSoapAddr = txtCoreRTSoapAddr.Text;
                tradingPartner.Core.BatchMimeSub = txtCoreBatchMimeSub.Text;
                tradingPartner.Core.BatchMimeRe = txtCoreBatchMimeRe.Text;
                tradingPartner.Core.BatchSoapSub = txtCoreBatchSoapSub.Text;
                tradingPartner.Core.BatchSoapRe = txtCoreBatchSoapRe.Text;
                // With no SOAP version selected, an empty string is stored.
                tradingPartner.SoapVersion = cmbSoapVersion.SelectedItem == null ? "" : cmbSoapVersion.SelectedItem.ToString();

                tradingPartner.EdiIdentification.SourceEntityID = cboSourceEntity.Text;
                tradingPartner.EdiIdentification.SourceIDQualifier = cboSourceIDQual.Text;

                tradingPartner.EdiIdentification.SourceID = txtSourceID.Text;
                tradingPartner.EdiIdentification.SourceName = txtSourceName.Text;

                tradingPartner.Core.SSLCertificate = txtSSLCertificate.Text;





                // An unticked limit stores false and a count of 0. A ticked limit stores true and
                // the numeric value cast to int.
                if (LimitClaimsPerInterchangeCbx.Checked)
                {
                    tradingPartner.ClaimsLimitationOption.LimitClaimsPerInterchange = true;
                    tradingPartner.ClaimsLimitationOption.ClaimsPerInterchange = (int)LimitClaimsPerInterchangeNumeric.Value;

                }
                else
                {
                    tradingPartner.ClaimsLimitationOption.LimitClaimsPerInterchange = false;
                    tradingPartner.ClaimsLimitationOption.ClaimsPerInterchange = 0;
                }

                if (LimitClaimsPerTransactionSetCbx.Checked)
                {
                    tradingPartner.ClaimsLimitationOption.LimitClaimsPerTransactionSet = true;
                    tradingPartner.ClaimsLimitationOption.ClaimsPerTransactionSet = (int)LimitClaimsPerTransactionSetNumeric.Value;
                }
                else
                {
                    tradingPartner.ClaimsLimitationOption.LimitClaimsPerTransactionSet = false;
                    tradingPartner.ClaimsLimitationOption.ClaimsPerTransactionSet = 0;

                }


                // Uses the TradingPartner constructor that takes Settings when it is set,
                // otherwise the parameterless one. The value returned by SaveChanges decides the
                // messages below.
                var result = Settings != null ? new TradingPartner(Settings).SaveChanges(tradingPartner) : new TradingPartner().SaveChanges(tradingPartner);

                // On -1 no message is shown and the form is not cleared.
                if (result != -1)
                {
                    if (result == 0) HIPAAMessageBox.ShowInformation("Records saved successfully.", "");
                    else HIPAAMessageBox.ShowInformation("Changes are saved except values in non-existing fields.", "Attention");

                    ClearForm();
                }

                // Whatever the save result, short of an exception, the selection is cleared and
                // ListTradingPartner reloads the list.
                _selectedValue = "";
                lstTP.SelectedIndex = -1;
                ListTradingPartner();
            }
            catch (Exception exception)
            {
                // LogUtil.MessageFromException builds the message text, and the exception's type
                // name becomes the box caption.
                var error = LogUtil.MessageFromException(exception);
                HIPAAMessageBox.ShowError(error, exception.GetType().ToString());
            }
        }
    }
}
