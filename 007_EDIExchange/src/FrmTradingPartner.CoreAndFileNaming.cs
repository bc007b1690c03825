/*
 * Event handlers for the trading partner form cover endpoint entry and testing, send-method tabs,
 * custom file naming, ISA authorization and security fields, FTP folder links and help. Endpoint
 * boxes are normalized through ValidateURI, and the test buttons check the endpoints for the
 * selected send method before opening a TestingInterface dialog. The send method decides whether
 * the CORE and FTP tabs and the SOAP version combo are shown. Custom file naming, and the inbox
 * and outbox links, edit settings stored on tradingPartner, so each requires that object to exist
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DynamicArrayNamespace;
using EDI_Exchange.Classes.FileNames;
using HIPAABase;
using HIPAABase.License;
using HIPAABase.Messages;
using HIPAAUtilities;

namespace EDI_Exchange
{
	public partial class FrmTradingPartner : Form
	{
		#region Events
		/// <summary>
		/// Each Validated handler replaces the box's text with whatever ValidateURI returns, so
		/// that result becomes the stored endpoint.
		/// </summary>
		private void TxtCoreRTSoapAddr_Validated(object sender, System.EventArgs e)
		{
			txtCoreRTSoapAddr.Text = ValidateURI(txtCoreRTSoapAddr.Text);
		}
		private void TxtCoreBatchMimeSub_Validated(object sender, System.EventArgs e)
		{
			txtCoreBatchMimeSub.Text = ValidateURI(txtCoreBatchMimeSub.Text);
		}
		private void TxtCoreBatchMimeRe_Validated(object sender, System.EventArgs e)
		{
			txtCoreBatchMimeRe.Text = ValidateURI(txtCoreBatchMimeRe.Text);
		}
		private void TxtCoreBatchSoapSub_Validated(object sender, System.EventArgs e)
		{
			txtCoreBatchSoapSub.Text = ValidateURI(txtCoreBatchSoapSub.Text);
		}
		private void TxtCoreBatchSoapRe_Validated(object sender, System.EventArgs e)
		{
			txtCoreBatchSoapRe.Text = ValidateURI(txtCoreBatchSoapRe.Text);
		}
		private void BtnRTTest_Click(object sender, EventArgs e)
		{
			// Only the realtime endpoint for the selected method is required; for a method other
			// than MIME or SOAP neither check applies and the dialog opens.
			if ((cmbSendMethod.Text == "MIME" && string.IsNullOrWhiteSpace(txtCoreRTMimeAddr.Text)) || (cmbSendMethod.Text == "SOAP" && string.IsNullOrWhiteSpace(txtCoreRTSoapAddr.Text)))
			{
				HIPAAMessageBox.ShowWarning("Please enter the required " + cmbSendMethod.Text + " Realtime Address(es)/Endpoint(s) first.", "");
				return;
			}
			// All six addresses are passed whichever method is selected.
			TestingInterface test = new TestingInterface(TestingInterface.Test.Realtime, tradingPartner, txtCoreRTMimeAddr.Text, txtCoreRTSoapAddr.Text, txtCoreBatchMimeSub.Text, txtCoreBatchMimeRe.Text, txtCoreBatchSoapSub.Text, txtCoreBatchSoapRe.Text);
			test.ShowDialog();
		}
		private void BtnBatchTest_Click(object sender, EventArgs e)
		{
			// The warning appears only when both the submit and response endpoints for the method
			// are blank; filling either one is enough.
			if ((cmbSendMethod.Text == "MIME" && string.IsNullOrWhiteSpace(txtCoreBatchMimeSub.Text) && string.IsNullOrWhiteSpace(txtCoreBatchMimeRe.Text)) || cmbSendMethod.Text == "SOAP" && string.IsNullOrWhiteSpace(txtCoreBatchSoapSub.Text) && string.IsNullOrWhiteSpace(txtCoreBatchSoapRe.Text))
			{
				HIPAAMessageBox.ShowWarning("Please enter the required " + cmbSendMethod.Text + " Batch Address(es)/Endpoint(s) first.", "");
				return;
			}
			TestingInterface test = new TestingInterface(TestingInterface.Test.Batch, tradingPartner, txtCoreRTMimeAddr.Text, txtCoreRTSoapAddr.Text, txtCoreBatchMimeSub.Text, txtCoreBatchMimeRe.Text, txtCoreBatchSoapSub.Text, txtCoreBatchSoapRe.Text);
			test.ShowDialog();
		}
		private void CmbSendMethod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ShowOrHideCore();
		}

		private void ShowOrHideCore()
		{
			// Responder and authorizer projects keep their tab set unchanged.
			if (_responderProj || _authorizerProj)
				return;
			// Tabs are added only when absent and removed only when present, so repeated calls
			// never duplicate a page.
			if (cmbSendMethod.SelectedIndex == _indexSoap || cmbSendMethod.SelectedIndex == _indexMime)
			{
				if (ssTab.Contains(tpCore) == false) ssTab.TabPages.Add(tpCore);
			}
			else if (ssTab.Contains(tpCore)) ssTab.TabPages.Remove(tpCore);
			if (cmbSendMethod.SelectedIndex == _indexFTP)
			{
				if (ssTab.Contains(tpFtp) == false) ssTab.TabPages.Add(tpFtp);
			}
			else if (ssTab.Contains(tpFtp)) ssTab.TabPages.Remove(tpFtp);
		}

		private void CmbSendMethod_SelectedValueChanged(object sender, EventArgs e)
		{
			// Hiding the combo leaves Enabled as it was; choosing SOAP again shows and enables it.
			if (cmbSendMethod.Text == "SOAP")
			{
				cmbSoapVersion.Visible = true;
				cmbSoapVersion.Enabled = true;
			}
			else cmbSoapVersion.Visible = false;
		}

		private void BtnCustomFileName_Click(object sender, EventArgs e)
		{
			// File names are kept on tradingPartner.Folders, so there is nothing to edit before
			// the partner exists.
			if (tradingPartner == null)
			{
				MessageBox.Show("Before taking this action, you must save the trading partner.");
				return;
			}
			Dictionary<string, int> dictFileNamePositouArr = CustomFileNaming.FillFileNamePosInArr();
			Dictionary<string, string> dictFileNames = new Dictionary<string, string>();
			string docTypeNaming = ProgramLicense.CurrentLicense.Details.ProductCode;
			// The licensed product code is swapped for its paired transaction, e.g. a 277 license
			// edits names under the 276 key and a 271 license under 270; other codes such as 837
			// are used unchanged.
			switch (docTypeNaming)
			{
				case "277":
					docTypeNaming = "276";
					break;
				case "276":
					docTypeNaming = "277";
					break;
				case "270":
					docTypeNaming = "271";
					break;
				case "271":
					docTypeNaming = "270";
					break;
				default:
					break;
			}
			DynamicArray tpFolders = new DynamicArray();
			// A partner not saved yet has no custom names.
			tpFolders.Field(1).StringValue = (tradingPartner.Folders.CustomFileNames ?? "").Replace(Unidata.SEMICOLON.ToString(), Unidata.VM);
			// Each key must have a position in FillFileNamePosInArr, or the dictionary lookup
			// throws KeyNotFoundException.
			dictFileNames.Add(docTypeNaming, tpFolders.Value(1, dictFileNamePositouArr[docTypeNaming]).StringValue);
			dictFileNames.Add("999", tpFolders.Value(1, dictFileNamePositouArr["999"]).StringValue);
			dictFileNames.Add("TA1", tpFolders.Value(1, dictFileNamePositouArr["TA1"]).StringValue);
			// The 277CA name is offered only for 837.
			if (docTypeNaming == "837")
			{
				dictFileNames.Add("277CA", tpFolders.Value(1, dictFileNamePositouArr["277CA"]).StringValue);
			}

			Dictionary<string, string> dictFileNameExtensions = CustomFileNaming.GetFileNameExtension();
			// Value 13 of field 1 holds the extensions joined by colons.
			string[] arrFileExtensions = tpFolders.Value(1, 13).StringValue.Split(Unidata.COLON);
			// Stored extensions overwrite the defaults by position: with three default keys and a
			// stored "a:b", the first two become a and b and the third keeps its default; extra
			// stored entries are ignored.
			for (int i = 0; i < dictFileNameExtensions.Count; i++)
			{
				if (i < arrFileExtensions.Length)
				{
					dictFileNameExtensions[dictFileNameExtensions.ElementAt(i).Key] = arrFileExtensions[i];
				}
			}
			using (FrmFileNaming fileNaming = new FrmFileNaming(dictFileNames, dictFileNameExtensions, txtReceiverID.Text))
			{
				fileNaming.ShowDialog(this);
				// Names from the dialog are written back to their positions once it closes,
				// whatever button closed it.
				foreach (KeyValuePair<string, string> fileName in fileNaming.DictFileNames)
				{
					tpFolders.Value(1, dictFileNamePositouArr[fileName.Key]).StringValue = fileName.Value;
				}
				string commpressedExtensions = "";
				foreach (KeyValuePair<string, string> kvp in fileNaming.DictFileExtensions)
				{
					// For extensions "txt" and "dat" this builds "txt:dat:", and the trim below
					// yields "txt:dat"; a trailing empty extension is trimmed as well.
					commpressedExtensions += kvp.Value + Unidata.COLON;
				}
				tpFolders.Value(1, 13).StringValue = commpressedExtensions.TrimEnd(Unidata.COLON);
			}
			// Value marks are turned back into semicolons before the string is stored on the
			// partner.
			tradingPartner.Folders.CustomFileNames = tpFolders.Field(1).StringValue.Replace(Unidata.VM, Unidata.SEMICOLON.ToString());
		}
		private void CmbFileNaming_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only index 1 of the naming combo enables the custom file name button.
			btnCustomFileName.Enabled = (cmbFileNaming.SelectedIndex == 1);
		}

		private void ChkSeparateClaims_CheckedChanged(object sender, EventArgs e)
		{
			// Receive date in BHT04 depends on separate claims, so unchecking the latter also
			// clears it.
			chkReceiveDateInBHT04.Enabled = chkSeparateClaims.Checked;
			if (!chkSeparateClaims.Checked && chkReceiveDateInBHT04.Checked)
			{
				chkReceiveDateInBHT04.Checked = false;
			}
		}
		private void CmbType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Selecting Provider shows the required markers on the four source fields; any other
			// type hides them.
			var makeRequired = cmbType.Text == "Provider";
			MakeSourceFieldsRequired(makeRequired);
		}
		private void MakeSourceFieldsRequired(bool showStars)
		{
			starSourceEntityID.Visible = showStars;
			starSourceID.Visible = showStars;
			starSourceName.Visible = showStars;
			starSourceIDQual.Visible = showStars;
		}

		private void CmbISA01_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Choosing qualifier "00" clears ISA02; that raises TextChanged below, which sets the
			// combo to index 0.
			if (cmbISA01.Text == "00")
			{
				txtISA02.Text = "";
			}
		}
		private void CmbISA03_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmbISA03.Text == "00")
			{
				txtISA04.Text = "";
			}
		}
		private void TxtISA02_TextChanged(object sender, EventArgs e)
		{
			// Entering text selects index 1, and clearing it selects index 0, so the qualifier
			// follows the field.
			cmbISA01.SelectedIndex = String.IsNullOrWhiteSpace(txtISA02.Text) ? 0 : 1;
		}

		private void TxtISA04_TextChanged(object sender, EventArgs e)
		{
			cmbISA03.SelectedIndex = String.IsNullOrWhiteSpace(txtISA04.Text) ? 0 : 1;
		}

		private void LinkInbox_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (tradingPartner == null)
			{
				MessageBox.Show("Before taking this action, you must save the trading partner.");
				return;
			}
			// The inbox check always passes false, while the outbox check passes the
			// different-download-server box; either folder is saved however the dialog closes.
			using (frmTPFolders f = new frmTPFolders(false, tradingPartner.RemoteFTP.InboxFolder, (dir) => CheckFtpDirectory(dir, false)))
			{
				f.ShowDialog(this);
				tradingPartner.RemoteFTP.InboxFolder = f.FolderSettings.ToString();
			}
		}
		private void LinkOutbox_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (tradingPartner == null)
			{
				MessageBox.Show("Before taking this action, you must save the trading partner.");
				return;
			}

			using (frmTPFolders f = new frmTPFolders(true, tradingPartner.RemoteFTP.OutboxFolder, (dir) => CheckFtpDirectory(dir, chkDifDownloadServer.Checked)))
			{
				f.ShowDialog(this);
				tradingPartner.RemoteFTP.OutboxFolder = f.FolderSettings.ToString();
			}
		}
		private void SsTab_Click(object sender, EventArgs e)
		{
			// The Folders tab is matched case-insensitively after trimming, and the button state
			// is refreshed from the naming combo.
			if (ssTab.SelectedTab != null && !String.IsNullOrEmpty(ssTab.SelectedTab.Text) && ssTab.SelectedTab.Text.Trim().ToLower() == "folders")
			{
				btnCustomFileName.Enabled = (cmbFileNaming.SelectedIndex == 1);
			}
		}
		#endregion

		#region Help Handling
		private void ShowHelp()
		{
            // Opens the trading partner setup topic with this form as owner.
            HelpBase.ShowHelp(this, "trading_partner_setup.htm");
		}

		private void BtnHelp_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer components when called from Dispose rather than a finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}

}
